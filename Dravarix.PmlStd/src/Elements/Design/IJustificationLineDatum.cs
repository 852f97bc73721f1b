using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a point and direction within a section that the user can use to 
   * as a snap point to position gemoetry.
   *
   * This element origin is at the centre of the associated section's start.
   * The ZDirection is the same as the associated section's direction.
   */
  interface IJustificationLineDatum : IElement {
    /// <summary>
    /// The section this datum belongs to; its start centre is this datum's origin and its direction
    /// is this datum's Z axis.
    /// </summary>
    ISectionLike Owner { get; }

    double ProportionalDistance { get; set; }
    double ZDistance { get; set; }

    /// <summary>
    /// Creates a positioning line datum attached to this justification line datum.
    /// </summary>
    IPositioningLineDatum CreatePositioningLineDatum();
  }
}
