/*
 * Infinite line based on ILineLike, adding position and distance queries.
 */
namespace Dravarix.PmlStd.Geometry {
  public interface IUnboundedLine : ILineLike {
    /// <summary>
    /// Redeclared with a setter, so an unbounded line's direction can be changed.
    /// </summary>
    new IDirection Direction { get; set; }

    IPosition GetPosition(double distance);

    double Distance(IBoundedLine other);
    IPosition NearestPointTo(IBoundedLine other);
  }
}
