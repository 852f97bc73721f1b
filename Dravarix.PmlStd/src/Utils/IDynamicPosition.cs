/*
 * Read-only holder that exposes a position and also its X, Y and Z coordinates.
 */
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Utils {
  public interface IDynamicPosition {
    IPosition Position { get; }

    double X { get; }
    double Y { get; }
    double Z { get; }
  }
}
