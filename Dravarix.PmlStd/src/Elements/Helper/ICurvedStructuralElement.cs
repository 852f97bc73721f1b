using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  /// <summary>
  /// A section following a spine that may be curved; IsSingleStraightLine tells when the spine is
  /// one straight line.
  /// </summary>
  interface ICurvedStructuralElement : ICatalogueDefinedElement {
    ISpine SpinePath { get; }
    bool IsSingleStraightLine { get; }

    /*
     * Create a spine for THIS CURVED section only (not in derived classes!)
     *
     * This spine is created empty and should not need any additional parameters.
     */
    ISpine CreateOnlySpine();

    /*
     * Similar to premise for creating the spine, this JLD should not have to accept any further arguments.
     */
    IJustificationLineDatum CreateJustificationLineDatum();

    /// <summary>
    /// Ends of the section's spine path.
    /// </summary>
    IPosition StartPosition { get; }
    IPosition EndPosition { get; }

    IBoundedLine ToBoundedLine();

    /// <summary>
    /// Generic catalogue type, for example CIRCULAR.
    /// </summary>
    string GenericType { get; }

    IPLines PLines { get; }

    /// <summary>
    /// Joints attached at the start and end of the spine.
    /// </summary>
    IJointLike JointStart { get; set; }
    IJointLike JointEnd { get; set; }
  }
}
