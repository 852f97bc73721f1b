/*
 * Read-only holder that exposes a double through its Value property.
 */
namespace Dravarix.PmlStd.Utils {
  public interface IDynamicDouble {
    double Value { get; }
  }
}
