/*
 * Shared contract for structural sections: catalogue elements whose start and end positions fix
 * their direction and length. Each section carries plines, a start joint, an end joint and
 * fittings. Joints and fittings come from the Create methods, and joint placement is chosen with a
 * ConnectionSide flag value.
 */
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;
using System.Collections.Generic;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface ISectionLike : ICatalogueDefinedElement {
    /* 
     * Start and end positioning defines this section's:
     * - direction and orientation
     */
    IPosition StartPosition { get; }
    IPosition EndPosition { get; }

    /// <summary>
    /// Sets both ends in one call; topDirection is optional and defaults to null.
    /// </summary>
    void SetPosition(IPosition start, IPosition end, IDirection topDirection = null);

    IDirection Direction { get; }

    double Length { get; }

    IBoundedLine ToBoundedLine();

    string GenericType { get; }

    IPLine JustificationLine { get; set; }

    IDirection PlaneNormalAtStart { get; set; }
    IDirection PlaneNormalAtEnd { get; set; }

    IPLines PLines { get; }

    IJointLike JointStart { get; set; }
    IJointLike JointEnd { get; set; }

    double TrueCutLength { get; }

    double Depth { get; }
    double Width { get; }
    double FlangeThickness { get; }

    /// <summary>
    /// side is a ConnectionSide flag value, for example RegularStart (1), or Start (41), which
    /// combines the regular, bracing and cap start bits.
    /// </summary>
    IPrimaryJointLike CreatePrimaryJointLike(ConnectionSide side);
    IPrimaryJointLike CreateCrossPrimaryJointLike();
    /// <summary>
    /// A secondary joint also needs the section it attaches to, along with the side.
    /// </summary>
    ISecondaryJointLike CreateSecondaryJointLike(ISectionLike attachedSection, ConnectionSide side);

    IFittingLike CreateFittingLike();

    IEnumerable<IFittingLike> Fittings { get; }

    /*
     * Rotates top of this section towards a given direction.
     */
    void RotateTopTowards(IDirection direction);

    void RotateBy(double rotation);
  }
}
