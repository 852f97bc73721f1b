namespace Dravarix.PmlStd.Geometry {
  public interface IBoundedLine : ILineLike {
    IPosition End { get; set; }

    // Sets the direction, if both start and end are at the exact same position.
    IDirection FallbackDirection { set; }

    // Same as distance between Start and End
    double Length { get; }

    IPlane PlaneAtStart { get; }
    IPlane PlaneAtEnd { get; }

    /// <summary>
    /// Position at the given distance from Start along Direction.
    /// </summary>
    IPosition GetPosition(double distance);
    IPosition GetCenter();
  }
}
