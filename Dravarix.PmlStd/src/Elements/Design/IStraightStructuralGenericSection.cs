using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a user defined generic structural section.
   *
   * These structural sections require joints and spines.
   * 
   * The origin is at the start position of this section.
   * The XDirection is aligned with the spine.
   */
  public interface IStraightStructuralGenericSection : ISectionLike, ICatalogueDefinedElement, IOrientedElement, IElement {
    /// <summary>
    /// The path this section follows; its X direction is aligned with it.
    /// </summary>
    ISpine Spine { get; }

    /// <summary>
    /// Creates the spine from start to end with topDirection as the section top.
    /// </summary>
    ISpine CreateSpine(IPosition start, IPosition end, IDirection topDirection);
  }
}
