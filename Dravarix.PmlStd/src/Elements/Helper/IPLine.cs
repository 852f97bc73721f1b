using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  /*
   * Represents a boundary of a section.
   *
   * Occasionally a point of connection for connecting with another section.
   */
  public interface IPLine {
    /// <summary>
    /// PLINE name, used as the key in IPLines.
    /// </summary>
    string Name { get; }
    IPosition Start { get; }
    IPosition End { get; }
    IOrientation Orientation { get; }
  }
}
