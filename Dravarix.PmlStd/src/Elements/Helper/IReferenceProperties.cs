/*
 * Named numeric properties, with an existence test, an indexer and a TryGet lookup.
 */
namespace Dravarix.PmlStd.Elements.Helper {
  public interface IReferenceProperties {
    bool Exists(string name);
    double this[string name] { get; }

    double TryGet(string name, bool suppressWarnings = false);
  }
}
