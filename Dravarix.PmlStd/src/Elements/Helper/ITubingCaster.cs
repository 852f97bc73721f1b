/*
 * Element that can yield the next tubing, either through TryGetNextTubing or GetNextTubing.
 */
using Dravarix.PmlStd.Elements.Design;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface ITubingCaster : IElement {
    ITubing TryGetNextTubing();

    ITubing GetNextTubing();
  }
}
