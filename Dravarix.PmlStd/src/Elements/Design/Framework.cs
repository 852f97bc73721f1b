namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;

  /// <summary>
  /// A framework (FRMWORK) which owns SUBFRAME or structural sections
  /// </summary>
  internal class Framework
    : FrameworkLike, IFramework {
    internal Framework(DbElement element)
      : base(element, DbElementTypeInstance.FRMWORK) {
    }

    /// <inheritdoc/>
    public ISubFramework CreateSubFramework() {
      // Appends the new SBFRAMEWORK as the last member of this framework.
      return ElementFactory.Create<ISubFramework>(this.DbElement.CreateLast(DbElementTypeInstance.SBFRAMEWORK));
    }
  }
}
