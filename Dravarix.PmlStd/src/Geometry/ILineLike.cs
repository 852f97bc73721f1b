/*
 * Line contract shared by bounded and unbounded lines. It combines a start position and a
 * direction with distance, containment, intersection and nearest-point queries against positions,
 * unbounded lines and planes.
 */
namespace Dravarix.PmlStd.Geometry {
  public interface ILineLike {
    IPosition Start { get; set; }

    IDirection Direction { get; }

    double Distance(IPosition position);
    double Distance(IUnboundedLine unboundedLine);
    double Distance(IPlane plane);

    bool Contains(IPosition position);

    bool Intersects(IPlane plane);
    IPosition IntersectionOrNull(IPlane plane);

    IPosition NearestPointTo(IPosition position);
    IPosition NearestPointTo(IUnboundedLine unboundedLine);

    IUnboundedLine ToUnboundedLine();
  }
}
