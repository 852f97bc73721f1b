using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a structural wall within the Spec Driven Model (SDM) that is used for structural modelling.
   *
   * This element origin is at the point on the centreline of the wall, and can only be created from a catalogue.
   * The XDirection is through the "width" of the wall.
   * The YDirection is through "height" of the wall.
   * The ZDirection is through the “length” of the wall.
   */
  public interface IStructuralWall : ICatalogueDefinedElement, IOrientedElement, IElement {
    /// <summary>
    /// Start and end of the wall's centreline, on which the origin sits.
    /// </summary>
    IPosition StartPosition { get; set; }
    IPosition EndPosition { get; set; }

    /// <summary>
    /// All wall PLINEs; the four properties below pick the inside and outside edges at top and
    /// bottom.
    /// </summary>
    IPLines PLines { get; }
    IPLine InsideBottomOfWall { get; }
    IPLine InsideTopOfWall { get; }
    IPLine OutsideBottomOfWall { get; }
    IPLine OutsideTopOfWall { get; }
  }
}
