using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  /* 
   * Represents a joint element that is fully independant.
   *
   * Examples:
   * 		cap
   * 		cross
   * 		structural caps
   */
  public interface IPrimaryJointLike : IJointLike {
    /// <summary>
    /// Redeclared with a setter so independent joints can be reoriented directly.
    /// </summary>
    new IOrientation Orientation { get; set; }
  }
}
