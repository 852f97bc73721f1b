/*
 * Wraps an element that must sit directly under a HANGER, and narrows the owner and neighbour
 * properties of RoutedElement to hanger types. The public constructor passes the element's own
 * actual type as the expected type, so the type match in the base always agrees. The protected
 * constructor then checks the owner.
 */
using System;
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Exceptions;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal class HangerMember : RoutedElement, IHangerMember
    {
        public HangerMember(Melnovo.Core.Database.DbElement element)
            : this(element, GetExpectedTypeFor(element))
        {
        }

        private static global::Melnovo.Core.Database.DbElementType GetExpectedTypeFor(Melnovo.Core.Database.DbElement element)
        {
            // Runs before the base constructor, so a null or invalid element is rejected here and
            // does not fail inside GetActualType.
            if (element == null || !element.IsValid) throw new ArgumentNullException("element");

            return element.GetActualType();
        }

        protected HangerMember(Melnovo.Core.Database.DbElement element, global::Melnovo.Core.Database.DbElementType expectedType)
            : base(element, expectedType)
        {
            // Both checks throw the same message; the first one keeps GetActualType from being
            // called on a null owner.
            if (element.Owner.IsNull) throw new ArgumentException(element + " is not a hanger member.", "element");
            if (!element.Owner.GetActualType().Equals(Melnovo.Core.Database.DbElementTypeInstance.HANGER)) throw new ArgumentException(element + " is not a hanger member.", "element");
        }

        public new IHanger Owner
        {
            // The cast is backed by the constructor's check that the owner is a HANGER.
            get { return (IHanger)base.Owner; }
        }

        public new IHangerMember PreviousOrNull
        {
            get { return (IHangerMember)base.PreviousOrNull; }
        }

        public new IHangerMember NextOrNull
        {
            get { return (IHangerMember)base.NextOrNull; }
        }

        public ISpecificationComponent LeaveRodSpecificationComponent
        {
            get { return DbElement.GetElement<ISpecificationComponent>(Melnovo.Core.Database.DbAttributeInstance.LSRO); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.LSRO, value); }
        }
    }
}
