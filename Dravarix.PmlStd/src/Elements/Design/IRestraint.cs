using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a restraint within the Spec Driven Model (SDM) that is used for compact pipe modelling.
   *
   * Hangers are created inside a restraint.
   */
  public interface IRestraint : IElement {
    /// <summary>
    /// Creates a hanger inside this restraint.
    /// </summary>
    IHanger CreateHanger();
  }
}
