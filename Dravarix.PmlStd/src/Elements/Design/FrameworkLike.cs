/*
 * Base for framework-type elements that add structural members beneath themselves. Each create
 * method appends a new child of a fixed element type as the last member of the wrapped database
 * element and wraps it through ElementFactory. It then sets the new member's geometry from a start
 * position, an end position and a top direction before returning it.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;
  using Melnovo.Core.Database.Filters;

  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;
  using Dravarix.PmlStd.Utils;

  /// <summary>
  /// An object (the FRMWORK of SUBF element) that owns structural sections
  /// </summary>
  public class FrameworkLike
      : Element, IFrameworkLike {
    internal FrameworkLike(DbElement element, DbElementType expectedType)
        : base(element, expectedType) {
    }

    internal FrameworkLike(string name, DbElementType expectedType)
        : base(name, expectedType) {
    }

    /// <inheritdoc/>
    public IStructuralSection CreateStructuralSection(IPosition start, IPosition end, IDirection topDirection) {
      var element = ElementFactory.Create<IStructuralSection>(DbElement.CreateLast(DbElementTypeInstance.SCTN));

      element.SetPosition(start, end, topDirection);
      return element;
    }

    /// <inheritdoc/>
    public IStraightStructuralGenericSection CreateStraightGenericSection(IPosition start, IPosition end, IDirection topDirection) {
      var element = ElementFactory.Create<IStraightStructuralGenericSection>(DbElement.CreateLast(DbElementTypeInstance.GENSEC));

      element.CreateSpine(start, end, topDirection);

      return element;
    }

    /// <inheritdoc/>
    public ISectionLike CreateSection(IPosition start, IPosition end, IDirection topDirection) {
      // Delegates to the generic-section path, so a plain section request always yields a GENSEC
      // placed by a spine, never a SCTN.
      return this.CreateStraightGenericSection(start, end, topDirection);
    }
  }
}
