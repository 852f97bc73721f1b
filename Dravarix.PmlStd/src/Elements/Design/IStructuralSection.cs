using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a design element that can be used to model structural aspects as per the specification. (DMS)
   * Structural sections are of one of the following “structural” types.
   * - Generic(s) (for example, extrusions or built-up structures).
   * - Steel (modelled by steel engineering packages).
   *
   * The origin is described, and usually at the start position of this section. Not all sections will have a generic type, or spine.
   *
   * Example:
   * 		FLAT = no generic type, no spine
   * 		FRMW = generic type 'CIRCULAR', no spine
   * 		FRMS = generic type 'CIRCULAR', has spine (can create a circular helix)
   * 
   * Other sections include beams, columns and floors.
   */
  public interface IStructuralSection : ISectionLike, ICatalogueDefinedElement, IOrientedElement, IElement {
    /// <summary>
    /// The PLINE used to join this section to others.
    /// </summary>
    IPLine JoiningLine { get; set; }
  }
}
