/*
 * The two sides of a panel: Front (value 0) and Back (value 1).
 */
namespace Dravarix.PmlStd.Elements.Walls {
  enum PanelSide {
    Front,
    Back
  }
}
