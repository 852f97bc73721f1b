/*
 * Point in 3D space with X, Y and Z coordinates and a distance query.
 */
namespace Dravarix.PmlStd.Geometry {
  public interface IPosition {
    double X { get; }
    double Y { get; }
    double Z { get; }

    double Distance(IPosition other);

    string ToString();
  }
}
