using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design {
  /// <summary>
  /// A pipe element that can create restraints holding hangers.
  /// </summary>
  public interface IPipe : IElement {
    /* 
     * Helper, returns the TEMP of the module holding the current pipe (BRANCH or BOTTOB).
     */
    double Temperature { get; }

    /// <summary>
    /// Creates a restraint under this pipe; hangers are then created inside the restraint.
    /// </summary>
    IRestraint CreateRestraint();
  }
}
