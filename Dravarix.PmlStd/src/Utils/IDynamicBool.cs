/*
 * Read-only holder that exposes a bool through its Value property.
 */
namespace Dravarix.PmlStd.Utils {
  public interface IDynamicBool {
    bool Value { get; }
  }
}
