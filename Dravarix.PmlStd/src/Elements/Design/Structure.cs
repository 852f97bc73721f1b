/*
 * Wraps a STRUCTURE element and creates its children. Each create method appends a new FRMWORK,
 * BOX or CYLINDER as the last member and returns it through ElementFactory as the matching
 * interface. These methods set no attributes on the new member.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;
  using Dravarix.PmlStd.Utils;

  /// <summary>
  /// A stucture (STRUCTURE) contains one or many primitives and pipes.
  /// </summary>
  internal class Structure
      : Element, IStructure {
    internal Structure(DbElement element)
     : base(element, DbElementTypeInstance.STRUCTURE) {
    }

    /// <inheritdoc/>
    public IFramework CreateFramework() {
      return ElementFactory.Create<IFramework>(this.DbElement.CreateLast(DbElementTypeInstance.FRMWORK));
    }

    /// <inheritdoc/>
    public IBox CreateBox() {
      return ElementFactory.Create<IBox>(this.DbElement.CreateLast(DbElementTypeInstance.BOX));
    }

    /// <inheritdoc/>
    public ICylinder CreateCylinder() {
      return ElementFactory.Create<ICylinder>(this.DbElement.CreateLast(DbElementTypeInstance.CYLINDER));
    }
  }
}
