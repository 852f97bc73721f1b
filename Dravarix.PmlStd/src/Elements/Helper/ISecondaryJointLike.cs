using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  /*
   * Represents a joint element that depends on an positioning datum.
   *
   * Examples:
   * 		bracing
   * 		flange
   * 		stiffener
   */
  public interface ISecondaryJointLike : IJointLike {
    /// <summary>
    /// Section whose positioning datum this joint depends on.
    /// </summary>
    ISectionLike OwningSection { get; }
  }
}
