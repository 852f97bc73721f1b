using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  /*
   * A joint element acts as a snap point to position other elements by.
   */
  public interface IJointLike : ICatalogueDefinedElement {
    /// <summary>
    /// finalPosition is optional and defaults to null.
    /// </summary>
    void SetPosition(ConnectionSide side, IPosition finalPosition = null);

    string GenericType { get; }

    /// <summary>
    /// Section this joint connects to.
    /// </summary>
    ISectionLike ConnectedStructualSection { get; set; }

    /// <summary>
    /// Write-only: the positioning line can be set but not read back here.
    /// </summary>
    IPLine PositioningLine { set; }

    IPLine JoiningLine { get; set; }

    /// <summary>
    /// Whether the joint is free.
    /// </summary>
    bool JFree { get; set; }
  }
}
