namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Helper;

  /// <summary>
  /// A framework member (SUBF) which is owned by a FRMW
  /// </summary>
  internal class SubFramework
      : FrameworkLike, ISubFramework {
    /// <summary>
    /// Initializes a new instance of <see cref="SubFramework"/>
    /// </summary>
    /// <param name="element"></param>
    public SubFramework(DbElement element)
        : base(element, DbElementTypeInstance.SBFRAMEWORK) {
    }
  }
}
