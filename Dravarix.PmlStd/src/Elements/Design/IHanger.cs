/*
 * Describes a hanger with head and tail end points, a specification and a head-rod component, and
 * factory methods for its three member kinds. The obsolete HeadReference is replaced by
 * Head.ConnectedElement.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Geometry;
    using Dravarix.PmlStd.Elements.Catalogue;
    using Dravarix.PmlStd.Elements.Helper;

    using System;

    public interface IHanger : IElement
    {
        [Obsolete("Use Head.ConnectedElement instead")]
        IAttachmentPoint HeadReference { get; set; }

        IEndPoint Head { get; }
        IEndPoint Tail { get; }

        ICatalogueSpecification Specification { get; set; }

        ISpecificationComponent HeadRodSpecificationComponent { get; set; }

        IHangerMember CreatePipeClamp();
        IHangerMember CreateHangerElement();
        IHangerMember CreateSteelClamp();
    }
}
