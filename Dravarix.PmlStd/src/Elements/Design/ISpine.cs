using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a structural spine, usually found in structural sections that require a path.
   *
   * Examples:
   * 		RO --- XA (straight line)
   * 		arc   (arc)
   * 		polyline (poly line)
   */
  public interface ISpine : IElement {
    /// <summary>
    /// Y direction kept for every point on the spine.
    /// </summary>
    IDirection YDirection { get; set; }

    // Straight line can be extracted from polyline
    bool IsSingleStraightLine { get; } // "SRAI" in PMLLIB

    IPointOnSpine Start { get; }
    IPointOnSpine End { get; }

    /// <summary>
    /// Straight line from Start to End; meaningful when IsSingleStraightLine is true.
    /// </summary>
    IBoundedLine AsStraightLine { get; }

    /// <summary>
    /// Plane normals at the spine ends, used to cut the section at each end.
    /// </summary>
    IDirection PlaneNormalAtStart { get; set; }
    IDirection PlaneNormalAtEnd { get; set; }

    /// <summary>
    /// Appends a point at the given position and joins it to the previous end.
    /// </summary>
    IPointOnSpine AddLineTo(IPosition position);

    IPointOnSpine CreatePointOnSpine();
  }
}
