/*
 * Contract for a zone that creates structures and restraints as new design elements.
 */
namespace Dravarix.PmlStd.Elements.Design {
  public interface IZone : IElement {
    IStructure CreateStructure();
    IRestraint CreateRestraint();
  }
}
