/*
 * Collection of plines that can be enumerated, counted, checked for a name and looked up by name.
 */
using Dravarix.PmlStd.Geometry;
using System.Collections.Generic;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IPLines : IEnumerable<IPLine> {
    int Count { get; }

    bool Exists(string pLineName);

    IPLine this[string name] { get; }
    IPLine NA { get; }
  }
}
