/*
 * Catalogue element routed through arrive and leave p-points, which are chosen by number from its
 * PPoints.
 */
using Dravarix.PmlStd.Elements.Catalogue;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IRoutedElement : ICatalogueDefinedElement {
    /// <summary>
    /// Hides the base SpecificationComponent with the narrower ISpecificationComponent type.
    /// </summary>
    new ISpecificationComponent SpecificationComponent { get; set; }

    bool IsPositioned { get; set; }
    bool IsOriented { get; set; }

    int ArrivePointNumber { get; set; }
    int LeavePointNumber { get; set; }

    IPPoint ArrivePoint { get; }
    IPPoint LeavePoint { get; }

    IPPoints PPoints { get; }

    void ConnectToPrevious();
  }
}
