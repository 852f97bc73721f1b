/*
 * Oriented panel element that exposes its height and surface justification text.
 */
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IPanelLike : IOrientedElement {
    double Height { get; }

    string SurfaceJustification { get; }
  }
}
