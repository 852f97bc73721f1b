/*
 * Plane given by an anchor position and a normal direction, with containment, distance and
 * nearest-point queries.
 */
namespace Dravarix.PmlStd.Geometry {
  public interface IPlane {
    IPosition AnchorPosition { get; }
    IDirection NormalDirection { get; }

    bool Contains(IPosition position);
    bool Contains(IBoundedLine line);

    double Distance(IPosition position);
    IPosition NearestPointTo(IPosition position);
  }
}
