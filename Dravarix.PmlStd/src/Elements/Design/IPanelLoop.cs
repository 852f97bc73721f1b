using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a panel loop within the Spec Driven Model (SDM).
   * A panel loop is a simple box that usually represents Heating, Ventilation and Air Conditioning (HVAC) ducts/walls.
   *
   * This element origin is in the middle of the “minimal” internal box of this panel (smallest of the surrounding panels).
   * The XDirection is through the "width" of the panel.
   * The YDirection is through "height" of the panel.
   * The ZDirection is through the “length” of the panel.
   */
  interface IPanelLoop : IElement {
    /// <summary>
    /// Read-only here; the loop exposes its surface justification but does not set it.
    /// </summary>
    string SurfaceJustification { get; }
  }
}
