using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a member unique to the DMS that refers not to a specification component, but rather to 'as-built' attributes in the model.
   * It can either live in the root of a BRANCH or in between members of a zero length JLDIR - a connection.
   * 
   * Tubings are used when input data is of an “as-built” quality, usually lacking the nominal specification references for sizes and shapes that can be referenced from specification – pipes and fittings.
   * 
   * Simple Definition:
   * A straight section of pipe stretching from its start, to its end.
   */
  public interface ITubing : IBranchMember, ITubingCaster {
    // Same as PKEL - RPKEL, but calculated at spec/drawlist creation.
    double Length { get; }

    // Same as XDIR, but calculated ad spec/drawlist creation
    IDirection Direction { get; }

    /* 
     * General geometry functions.
     */
    IBoundedLine ToBoundedLine();
    /// <summary>
    /// Extends the tubing's start and direction into an infinite line.
    /// </summary>
    IUnboundedLine ToUnboundedLine();

    /// <summary>
    /// Creates an attachment point on this tubing at the given position.
    /// </summary>
    IAttachmentPoint CreateAttachmentAt(IPosition position);

    /// <summary>
    /// Lets the tubing be walked to the next tubing in its branch.
    /// </summary>
    ITubingCaster Caster { get; }
  }
}
