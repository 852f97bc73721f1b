using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents an independant geometry attribute that controls ducts and pipes.
   * Primary nodes are used to create a single node in a network (SNETWORK-based), by controlling the position of the affected duct/pipe.
   *
   * The element origin is at the specified PPOINT of the owning duct/pipe.
   */
  interface IPrimaryNode : IElement {
    /// <summary>
    /// Position of this node; the node sits at a PPOINT of the owning duct or pipe.
    /// </summary>
    IPosition Nposition { get; set; }

    /// <summary>
    /// Creates an independent joint at this node.
    /// </summary>
    IPrimaryJointLike CreatePrimaryJoint();
  }
}
