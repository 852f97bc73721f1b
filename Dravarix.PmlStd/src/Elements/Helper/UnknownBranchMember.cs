/*
 * Wraps a branch member element of any type as a routed element. The one-argument constructor
 * passes the element's own actual type as the expected type, so the base type check accepts
 * whatever element it is given. The class narrows owner and neighbour navigation to branch types
 * and exposes the material items (MTOR), the leave tube component (LSTU) and the insulation
 * thickness. It keeps obsolete properties that forward to the arrive and leave points, and it can
 * look ahead for the next tubing element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    internal class UnknownBranchMember : RoutedElement, IBranchMember, ITubingCaster
    {
        public UnknownBranchMember(Melnovo.Core.Database.DbElement element)
            : this(element, element.GetActualType())
        {
        }

        public UnknownBranchMember(Melnovo.Core.Database.DbElement element, Melnovo.Core.Database.DbElementType expectedType)
            : base(element, expectedType)
        {
        }

        /// <summary>
        /// Casts the base owner, so an owner that is not a branch throws InvalidCastException.
        /// </summary>
        public IBranch Owner { get { return (IBranch)base.Owner; } }
        /// <summary>
        /// These hide the base members with a narrower type. A null neighbour passes through the
        /// cast, but a neighbour that is not a branch member throws.
        /// </summary>
        public new IBranchMember NextOrNull { get { return (IBranchMember)base.NextOrNull; } }
        public new IBranchMember PreviousOrNull { get { return (IBranchMember)base.PreviousOrNull; } }

        public IEnumerable<ISpecificationComponent> AdditionalItems
        {
            get
            {
                // The result is lazy: each enumeration wraps the referenced elements again through
                // ElementFactory.
                return DbElement.GetElementArray(Melnovo.Core.Database.DbAttributeInstance.MTOR).Select(element => ElementFactory.Create<ISpecificationComponent>(element));
            }
            set
            {
                // Assigning null clears the list by writing an empty array.
                if (value == null) { value = Enumerable.Empty<ISpecificationComponent>(); }
                // Null and invalid entries are dropped, and each remaining item is resolved again
                // by its reference number. For example, three items with one invalid store two
                // references.
                var items = value.Where(element => element != null && element.IsValid)
                    .Select(element => Melnovo.Core.Database.DbElement.GetElement(element.RefNo)).ToArray();
                DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.MTOR, items);
            }
        }

        public virtual ISpecificationComponent LeaveTubeSpecificationComponent
        {
            get { return DbElement.GetElement<ISpecificationComponent>(Melnovo.Core.Database.DbAttributeInstance.LSTU); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.LSTU, value); }
        }

        /// <summary>
        /// Each obsolete property only forwards to the matching ArrivePoint or LeavePoint member.
        /// </summary>
        [Obsolete("Use ArrivePoint.Position instead")]
        public IPosition ArrivePosition { get { return ArrivePoint.Position; } }
        [Obsolete("Use LeavePoint.Position instead")]
        public IPosition LeavePosition { get { return LeavePoint.Position; } }

        [Obsolete("Use ArrivePoint.Direction instead")]
        public IDirection ArriveDirection { get { return ArrivePoint.Direction; } }
        [Obsolete("Use LeavePoint.Direction instead")]
        public virtual IDirection LeaveDirection { get { return LeavePoint.Direction; } }

        [Obsolete("Use ArrivePoint.NominalDiameter instead")]
        public double ArriveNominalDiameter { get { return ArrivePoint.NominalDiameter; } }
        [Obsolete("Use LeavePoint.NominalDiameter instead")]
        public double LeaveNominalDiameter { get { return LeavePoint.NominalDiameter; } }

        [Obsolete("Use ArrivePoint.OutsideDiameter instead")]
        public double ArriveOutsideDiameter { get { return ArrivePoint.OutsideDiameter; } }
        [Obsolete("Use LeavePoint.OutsideDiameter instead")]
        public double LeaveOutsideDiameter { get { return LeavePoint.OutsideDiameter; } }

        public virtual double InsulationThickness
        {
            get { return DbElement.GetDouble(Melnovo.Core.Database.DbAttributeInstance.INTHK); }
        }

        public ITubing TryGetNextTubing()
        {
            var next = DbElement.Next(Melnovo.Core.Database.DbElementTypeInstance.TUBING);
            // The element returned by Next is type-checked before it is wrapped, so any result
            // other than TUBING gives null.
            if (next.GetElementType() == Melnovo.Core.Database.DbElementTypeInstance.TUBING)
            {
                return (ITubing)ElementFactory.Create(next);
            }
            return null;
        }

        public ITubing GetNextTubing()
        {
            // Throwing variant of TryGetNextTubing, for callers that need a tubing element to
            // follow.
            var value = this.TryGetNextTubing();
            if (value != null) { return value; }
            throw new InvalidOperationException("No tubing found");
        }
    }
}
