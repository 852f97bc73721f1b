using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Elements.Catalogue;

namespace Dravarix.PmlStd.Elements.Helper {
  /*
   * Represents fittings that are independant and only parametrically related to these parents.
   * Fittings exist in the catalogue.
   *
   * Examples:
   * 		bracing	(x2)
   * 		cap
   * 		cross
   * 		flange
   * 		stiffener
   * 		structural member
   */
  public interface IFittingLike : ICatalogueDefinedElement {
    /// <summary>
    /// Distance along the owning section where this fitting sits.
    /// </summary>
    double ZDistance { get; }

    string GenericType { get; }

    /// <summary>
    /// Section this fitting is parametrically tied to.
    /// </summary>
    ISectionLike OwningSection { get; }

    IPLine PositioningLine { get; set; }

    IPosition LocalPosition { get; set; }

    /// <summary>
    /// Normal and inverted orientation flip the fitting about its positioning line;
    /// IsNormalOriented tells which is set.
    /// </summary>
    void SetNormalOrientation();
    void SetInvertedOrientation();

    bool IsNormalOriented();

    /// <summary>
    /// Whether the fitting sits at the section's start or end.
    /// </summary>
    bool IsAtStart();
    bool IsAtEnd();
  }
}
