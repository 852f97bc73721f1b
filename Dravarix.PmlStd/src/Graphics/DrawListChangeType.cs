/*
 * Flags for draw list changes: Graphics (3) combines Visual (1) and Members (2).
 */
namespace Dravarix.PmlStd.Graphics {
  public enum DrawListChangeType {
    None = 0,

    Visual = 1 << 0,

    Members = 1 << 1,

    Graphics = Visual | Members,
  }
}
