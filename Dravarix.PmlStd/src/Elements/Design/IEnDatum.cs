/*
 * Describes an element tied to an owning section, with a positioning line, a proportional distance
 * and a fixing joint that it can create.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Geometry;
    using Dravarix.PmlStd.Elements.Helper;

    public interface IEnDatum : IElement
    {
        ISectionLike Owner { get; }
        IPrimaryJointLike Fixing { get; }
        ISectionLike OwnerReference { get; set; }
        IPLine PositioningLine { get; set; }
        double ProportionalDistance { get; set; }

        IPrimaryJointLike CreatePrimaryJointLikeFixing();
    }
}
