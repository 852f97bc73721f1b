using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a Structure within the Spec Driven Model (SDM) that is used for structural modelling.
   */
  public interface IStructure : IElement {
    /// <summary>
    /// Creates a framework inside this structure.
    /// </summary>
    IFramework CreateFramework();
    IBox CreateBox();
    ICylinder CreateCylinder();
  }
}
