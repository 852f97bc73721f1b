using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a pyramid structure within the Spec Driven Model (SDM) that is used for structural modelling.
   *
   * This element origin is origin is in the middle at the top of this pyramid (XTOP 0/YTOP 0).
   * The XDirection is through the "width" of the plate.
   * The YDirection is through "height" of the plate.
   * The ZDirection is through the “length” of the plate.
   */
  public interface IPyramid : IOrientedElement, IElement {
    /// <summary>
    /// Distance between the top and bottom faces of the pyramid.
    /// </summary>
    double Height { get; set; }

    IPPoints PPoints { get; }

    /// <summary>
    /// The origin sits here, at the middle of the top face.
    /// </summary>
    IPPoint TopCenter { get; }
    IPPoint BottomCenter { get; }

    /// <summary>
    /// Bottom and top extents with offsets along X and Y; the origin is at the middle of the top
    /// face.
    /// </summary>
    double XBottom { get; set; }
    double XOffset { get; set; }
    double XTop { get; set; }
    double YBottom { get; set; }
    double YOffset { get; set; }
    double YTop { get; set; }
  }
}
