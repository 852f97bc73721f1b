/*
 * Plane with its own axes, mapping between 2D XY offsets and 3D positions.
 */
namespace Dravarix.PmlStd.Geometry {
  public interface IOrientedPlane : IPlane {
    IOrientation Orientation { get; }

    IPosition GetPosition(IXYPosition xy);

    IXYPosition NearestOffsetTo(IPosition position);
  }
}
