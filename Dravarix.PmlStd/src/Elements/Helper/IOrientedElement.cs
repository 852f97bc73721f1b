/*
 * Base contract for elements placed by a position together with an orientation.
 */
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IOrientedElement : IElement {
    IPosition Position { get; set; }

    IOrientation Orientation { get; set; }
  }
}
