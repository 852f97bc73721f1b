/*
 * Collection of p-points keyed by number; Contains tests whether a number is present.
 */
using System.Collections;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IPPoints : System.Collections.Generic.IEnumerable<IPPoint> {
    IPPoint this[int number] { get; }

    bool Contains(int number);
  }
}
