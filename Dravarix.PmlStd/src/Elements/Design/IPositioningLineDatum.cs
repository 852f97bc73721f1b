using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a point and direction within a panel loop or structural section that the user can use to as a snap point to position geometry.
   * A positioning line datum is attached to a justification line datum.
   */
  interface IPositioningLineDatum : IElement {
    /// <summary>
    /// The justification line datum this positioning line datum is attached to.
    /// </summary>
    IJustificationLineDatum Owner { get; }

    /// <summary>
    /// The section line this datum snaps to.
    /// </summary>
    IPLine PositioningLine { get; set; }
    /// <summary>
    /// Y direction of this datum, copied to snap points created from it.
    /// </summary>
    IDirection YDirection { get; set; }

    /*
     * Creates a snap point at this positioning line datum in the given fittingtype specification.
     * 
     * The orientation of this snap point is copied from this positioning line datum.
     */
    IPrimaryJointLike CreatePrimaryJointLikeFixing();

    /*
     * Creates a snap point at this positioning line datum in the given bracingtype specification.
     * 
     * The orientation of this snap point is copied from this positioning line datum.
     */
    ISecondaryJointLike CreateSecondaryJointLikeFixing();

    /*
     * Creates an element which can be used as bracing, stiffener, or member.
     */
    IFittingLike CreateFittingLikeFixing();
  }
}
