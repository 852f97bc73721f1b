using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a dependant geometry attribute that controls ducts and pipes.
   * Secondary nodes are used to create a single node of a network (SNETWORK-based), by controlling the position of the affected duct/pipe.
   *
   * The element origin is on the owning line at a certain distance from the start.
   */
  interface ISecondaryNode : IElement {
    /// <summary>
    /// Distance from the start of the owning line to this node's origin.
    /// </summary>
    double ZDistance { get; set; }

    /// <summary>
    /// Creates a joint that depends on this node.
    /// </summary>
    ISecondaryJointLike CreateSecondaryJoint();
  }
}
