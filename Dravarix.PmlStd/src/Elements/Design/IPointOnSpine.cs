using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a single point on a structural spine (ISpine) as exposed by specific structural sections.
   *
   * This element is used to define arcs/polylines where each point has its own position and orientation.
   *
   * The origin is at the point location on the line or arc.
   * The local YDirection is preserved for all cases.
   * The spine determines how consecutive points are connected.
   */
  public interface IPointOnSpine : IElement {
    /// <summary>
    /// The spine that decides how this point connects to its neighbours.
    /// </summary>
    ISpine Owner { get; }
    /// <summary>
    /// Setting the position moves this point on the spine; the local Y direction is kept.
    /// </summary>
    IPosition Position { get; set; }
  }
}
