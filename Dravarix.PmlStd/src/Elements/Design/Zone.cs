/*
 * Wraps a ZONE element and appends new STRUCTURE or RESTRAINT members as its last child. Each is
 * returned through ElementFactory as the matching interface, and no attributes are set on it here.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;

  /// <summary>
  /// The Zone element (ZONE) acts as a container
  /// </summary>
  internal class Zone
      : Element, IZone {
    internal Zone(DbElement element)
      : base(element, DbElementTypeInstance.ZONE) {
    }

    /// <inheritdoc/>
    public IStructure CreateStructure() {
      return ElementFactory.Create<IStructure>(this.DbElement.CreateLast(DbElementTypeInstance.STRUCTURE));
    }

    /// <inheritdoc/>
    public IRestraint CreateRestraint() {
      return ElementFactory.Create<IRestraint>(this.DbElement.CreateLast(DbElementTypeInstance.RESTRAINT));
    }
  }
}
