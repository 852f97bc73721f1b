using Dravarix.PmlStd.Elements.Catalogue;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface ICatalogueDefinedElement : IOrientedElement {
    /* 
     * Wrapper for STYLE attribute.
     */
    ISpecificationComponentLike SpecificationComponent { get; set; }

    // Convenience method that returns null if not a catalogue component.
    ICatalogueComponent CatalogueComponent { get; }

    /// <summary>
    /// Named numeric properties read from the catalogue reference.
    /// </summary>
    IReferenceProperties ReferenceProperties { get; }
  }
}
