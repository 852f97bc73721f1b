/*
 * Wraps a HANGER database element with head and tail end points built over that same element, two
 * catalogue references stored in the HSPE and HSRO attributes, and factory methods that append
 * PCLAMP, HELEMENT or SCLAMP children and return each as IHangerMember. The two nested end-point
 * classes differ only in which attribute supplies their outside diameter.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using System.Diagnostics.CodeAnalysis;
    using Melnovo.Core.Database;
    using Dravarix.PmlStd.Elements.Catalogue;
    using Dravarix.PmlStd.Elements.Helper;

    internal class Hanger : Element, IHanger
    {
        public Hanger(DbElement element)
            : base(element, DbElementTypeInstance.HANGER)
        {
            // Both end points are built once here over the same DbElement, and the private setters
            // keep these two instances for the wrapper's lifetime.
            this.Head = new HeadEndPoint(element);
            this.Tail = new TailEndPoint(element);
        }

        public IEndPoint Head { get; private set; }

        public IEndPoint Tail { get; private set; }

        [System.Obsolete("Use Head.ConnectedElement instead")]
        public IAttachmentPoint HeadReference
        {
            // The as cast yields null rather than throwing when the head is connected to something
            // that is not an IAttachmentPoint; the setter writes through Head, so both paths share
            // one connection.
            get { return this.Head.ConnectedElement as IAttachmentPoint; }
            set { this.Head.ConnectedElement = value; }
        }

        public ICatalogueSpecification Specification
        {
            get { return this.DbElement.GetElement<ICatalogueSpecification>(DbAttributeInstance.HSPE); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.HSPE, value); }
        }

        public ISpecificationComponent HeadRodSpecificationComponent
        {
            get { return this.DbElement.GetElement<ISpecificationComponent>(DbAttributeInstance.HSRO); }
            set { this.DbElement.SetAttribute(DbAttributeInstance.HSRO, value); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Member", Justification = "reviewed.")]
        public IHangerMember CreatePipeClamp()
        {
            // Each Create method appends a child through CreateLast with its own element type and
            // hands it to ElementFactory; all three return IHangerMember, so callers cannot tell
            // the member kinds apart by the returned type.
            return ElementFactory.Create<IHangerMember>(this.DbElement.CreateLast(DbElementTypeInstance.PCLAMP));
        }

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Member", Justification = "reviewed.")]
        public IHangerMember CreateHangerElement()
        {
            return ElementFactory.Create<IHangerMember>(this.DbElement.CreateLast(DbElementTypeInstance.HELEMENT));
        }

        public IHangerMember CreateSteelClamp()
        {
            return ElementFactory.Create<IHangerMember>(this.DbElement.CreateLast(DbElementTypeInstance.SCLAMP));
        }

        private class HeadEndPoint : HeadEndPointBase
        {
            public HeadEndPoint(DbElement element)
                : base(element)
            {
            }

            /// <summary>
            /// This attribute choice is the only difference from the tail end point, which reads
            /// HTOD instead.
            /// </summary>
            protected override DbAttribute OutsideDiameterAttribute
            {
                get { return DbAttributeInstance.HHOD; }
            }
        }

        private class TailEndPoint : TailEndPointBase
        {
            public TailEndPoint(DbElement element)
                : base(element)
            {
            }

            protected override DbAttribute OutsideDiameterAttribute
            {
                get { return DbAttributeInstance.HTOD; }
            }
        }
    }
}
