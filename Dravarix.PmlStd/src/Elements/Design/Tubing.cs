/*
 * Models a run of tubing in a branch whose ends are not stored but derived from its neighbours.
 * The arrive point is the branch head when the tubing starts at the branch, and otherwise the
 * previous member's leave point. The leave point is the arrive point of the next member that ends
 * the tubing, or else the branch tail. Both are wrapped in TubingPPoint, which reverses the
 * borrowed direction. CreateAttachmentAt uses these ends to place a new attachment point in member
 * order by its distance along the tubing.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using System.Linq;

    using Dravarix.PmlStd.Geometry;
    using Dravarix.PmlStd.Elements.Catalogue;
    using Dravarix.PmlStd.Elements.Helper;

    using Melnovo.Core.Database;

    internal class Tubing : UnknownBranchMember, ITubing
    {
        internal Tubing(DbElement element)
            : base(element, DbElementTypeInstance.TUBING)
        {
        }

        public double Length
        {
            get
            {
                return this.DbElement.GetDouble(DbAttributeInstance.ITLE);
            }
        }

        public IDirection Direction
        {
            get
            {
                // Runs from the arrive point's position to the leave point's position, and both
                // are derived again on each call.
                return new Direction(this.ArrivePoint.Position, this.LeavePoint.Position);
            }
        }

        public override ISpecificationComponent LeaveTubeSpecificationComponent
        {
            get
            {
                // The leave-tube component is this element's own specification component.
                return this.SpecificationComponent;
            }

            set
            {
                this.SpecificationComponent = value;
            }
        }

        public override int ArrivePointNumber
        {
            get
            {
                return this.ArrivePoint.Number;
            }

            set
            {
                // Point numbers come from the neighbouring points, so they cannot be assigned.
                throw new System.NotSupportedException();
            }
        }

        public override int LeavePointNumber
        {
            get
            {
                return this.LeavePoint.Number;
            }

            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Wraps a neighbour's or a branch end's point and passes every member through unchanged
        /// except Direction, which is reversed.
        /// </summary>
        private class TubingPPoint : IPPoint
        {
            private readonly IPPoint RealPoint;

            public TubingPPoint(IPPoint realPoint)
            {
                this.RealPoint = realPoint;
            }

            public IElement Owner
            {
                get
                {
                    return this.RealPoint.Owner;
                }
            }

            public int Number
            {
                get
                {
                    return this.RealPoint.Number;
                }
            }

            public IPosition Position
            {
                get
                {
                    return this.RealPoint.Position;
                }

                set
                {
                    this.RealPoint.Position = value;
                }
            }

            public IDirection Direction
            {
                get
                {
                    return this.RealPoint.Direction.Opposite();
                }
            }

            public string ConnectionType
            {
                get
                {
                    return this.RealPoint.ConnectionType;
                }
            }

            public double NominalDiameter
            {
                get
                {
                    return this.RealPoint.NominalDiameter;
                }
            }

            public double OutsideDiameter
            {
                get
                {
                    return this.RealPoint.OutsideDiameter;
                }
            }
        }

        public override IPPoint ArrivePoint
        {
            get
            {
                // Assumes that a previous member exists whenever the caster is not the branch.
                return
                    this.StartsAtBranchHead
                        ? new TubingPPoint(this.Owner.Head)
                        : new TubingPPoint(this.PreviousOrNull.LeavePoint);
            }
        }

        public override IPPoint LeavePoint
        {
            get
            {
                // Walks forward from the next member, passes over attachment points whose
                // BreaksTubings is false and stops at the first other member; for a non-breaking
                // attachment A followed by a component B, the leave point is B's arrive point.
                for (var next = this.NextOrNull; next != null; next = next.NextOrNull)
                {
                    var attachment = next as IAttachmentPoint;
                    if (attachment != null && !attachment.BreaksTubings)
                    {
                        continue;
                    }

                    return new TubingPPoint(next.ArrivePoint);
                }

                // With no member to end it, the tubing runs to the branch tail.
                return new TubingPPoint(this.Owner.Tail);
            }
        }

        public IBoundedLine ToBoundedLine()
        {
            return new BoundedLine(this.ArrivePoint.Position, this.LeavePoint.Position);
        }

        public IUnboundedLine ToUnboundedLine()
        {
            return new UnboundedLine(this.ArrivePoint.Position, this.LeavePoint.Position);
        }

        public IAttachmentPoint CreateAttachmentAt(IPosition position)
        {
            if (position == null) throw new System.ArgumentNullException(nameof(position));
            // The position is checked against the bounded line between the two derived ends, so
            // points beyond either end are refused.
            if (!this.ToBoundedLine().Contains(position))
                throw new System.ArgumentException("Position must lie on the tubing.", nameof(position));

            DbElement newElement;
            var previousElement = this.GetPreviousElementFrom(position);
            // If no member lies before the position, the found element is the caster; when that is
            // the branch, the attachment goes first in it, and otherwise it goes right after the
            // found element.
            if (previousElement.GetElementType().Equals(DbElementTypeInstance.BRANCH))
            {
                newElement = previousElement.CreateFirst(DbElementTypeInstance.ATTACHMENT);
            }
            else
            {
                newElement = previousElement.CreateAfter(DbElementTypeInstance.ATTACHMENT);
            }

            var attachmentPoint = (IAttachmentPoint)ElementFactory.Create(newElement);

            attachmentPoint.Position = position;
            // The attachment is turned 90 degrees about the tubing's Z axis, then both flags are
            // set and it takes this tubing's specification component as its leave-tube component.
            attachmentPoint.Orientation = this.GetAttachmentOrientation();
            attachmentPoint.IsPositioned = true;
            attachmentPoint.IsOriented = true;
            attachmentPoint.LeaveTubeSpecificationComponent = this.SpecificationComponent;

            return attachmentPoint;
        }

        /// <summary>
        /// Finds the element after which a new member at the position belongs. Each following
        /// non-tubing member is projected onto the line, and the walk stops at the first one
        /// farther from the start than the position. Example: a line from 0 to 100 with members at
        /// 20 and 60 and a position at 40; 20 is not past 40 and becomes previous, 60 is, so the
        /// result is the member at 20.
        /// </summary>
        private DbElement GetPreviousElementFrom(IPosition position)
        {
            var unboundedLine = this.ToUnboundedLine();
            var distanceToThisPosition = unboundedLine.Start.Distance(position);

            var previous = this.Caster;
            // The walk also stops at the next tubing, so members beyond it are never considered.
            for (var next = this.NextOrNull; next != null && !(next is ITubing); next = next.NextOrNull)
            {
                var nearestPoint = unboundedLine.NearestPointTo(next.Position);
                if (unboundedLine.Start.Distance(nearestPoint) > distanceToThisPosition) break;

                previous = DbElement.GetElement(next.RefNo);
            }

            return previous;
        }

        public override void ConnectToPrevious()
        {
            // Nothing to do;
        }

        private IOrientation GetAttachmentOrientation()
        {
            return this.Orientation.Rotate(this.Orientation.Z, 90.0);
        }

        private bool StartsAtBranchHead
        {
            get
            {
                return this.Caster.GetElementType().Equals(DbElementTypeInstance.BRANCH);
            }
        }

        /// <summary>
        /// Resolves the database element from this tubing's own RefNo; StartsAtBranchHead and
        /// GetPreviousElementFrom both start from it.
        /// </summary>
        private DbElement Caster => DbElement.GetElement(this.RefNo);

        /// <summary>
        /// The interface view wraps the same element and casts it to ITubingCaster, which IBranch
        /// and IAttachmentPoint both extend.
        /// </summary>
        ITubingCaster ITubing.Caster => (ITubingCaster)ElementFactory.Create(this.Caster);
    }
}
