/*
 * Three axis directions; Rotate takes an axis and an angle and returns an IOrientation.
 */
namespace Dravarix.PmlStd.Geometry {
  public interface IOrientation {
    IDirection X { get; }
    IDirection Y { get; }
    IDirection Z { get; }

    IOrientation Rotate(IDirection axis, double degrees);

    string ToString();
  }
}
