/*
 * Base for catalogue-defined elements routed through numbered points, with an arrive point and a
 * leave point chosen by ARRI and LEAV. ConnectToPrevious finds the point to join: the leave point
 * of the previous routed element, skipping tubing, or else the head of the owning hanger or
 * branch. It then picks the side that matches that point, swaps ARRI and LEAV if needed, and sets
 * orientation before position. That order matters because setting the arrive point's position
 * moves POS by the point's current offset, and that offset depends on orientation.
 */
using System;
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;
using DbService = Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal abstract class RoutedElement : CatalogueDefinedElement, IRoutedElement
    {
        public IPPoints PPoints { get; }

        protected RoutedElement(Melnovo.Core.Database.DbElement element, Melnovo.Core.Database.DbElementType expectedType)
            : base(element, expectedType)
        {
            // Built once over the same element, so the wrapper reads that element's points.
            PPoints = new PPoints(element);
        }

        public new ISpecificationComponent SpecificationComponent
        {
            get { return base.SpecificationComponent as ISpecificationComponent; }
            set { base.SpecificationComponent = value; }
        }

        public virtual IPPoint ArrivePoint
        {
            get
            {
                // Without a catalogue component, points 1 and 2 are used as the arrive and leave
                // points.
                return SpecificationComponent == null
                    ? PPoints[1]
                    : PPoints[ArrivePointNumber]; 
            }
        }

        public virtual IPPoint LeavePoint
        {
            get 
            {
                return SpecificationComponent == null
                    ? PPoints[2]
                    : PPoints[LeavePointNumber];
            }
        }

        public virtual int ArrivePointNumber
        {
            get { return DbElement.GetInteger(Melnovo.Core.Database.DbAttributeInstance.ARRI); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.ARRI, value); }
        }

        public virtual int LeavePointNumber
        {
            get { return DbElement.GetInteger(Melnovo.Core.Database.DbAttributeInstance.LEAV); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.LEAV, value); }
        }

        public bool IsPositioned
        {
            get { return DbElement.GetBool(Melnovo.Core.Database.DbAttributeInstance.POSI); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.POSI, value); }
        }

        public bool IsOriented
        {
            get { return DbElement.GetBool(Melnovo.Core.Database.DbAttributeInstance.ORIL); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.ORIL, value); }
        }

        public virtual void ConnectToPrevious()
        {
            var targetConnectionPoint = GetTargetConnectionPoint();
            var side = GetConnectionSideTo(targetConnectionPoint);
            if (side == Side.Leave)
            {
                // Swapping makes the matching point the arrive point, and every later step uses
                // only ArrivePoint.
                var number = ArrivePointNumber;
                ArrivePointNumber = LeavePointNumber;
                LeavePointNumber = number;
            }

            // Turns the arrive direction onto the opposite of the target direction, so the two
            // points face each other.
            Orientation = GetOrientationFor(targetConnectionPoint.Direction.Opposite());
            IsOriented = true;

            // Done after the orientation step because moving the arrive point shifts POS by the
            // point's current world offset; reorienting afterwards would move the point off the
            // target again.
            ArrivePoint.Position = targetConnectionPoint.Position;
            IsPositioned = true;
        }

        private IPPoint GetTargetConnectionPoint()
        {
            var routed = PreviousOrNull as IRoutedElement;
            // Tubing is skipped, so the connection is made to the nearest earlier routed element
            // that is not tubing.
            while (routed is ITubing)
                routed = routed.PreviousOrNull as IRoutedElement;

            if (routed != null)
            {
                if(!routed.IsPositioned)
                    throw ConnectionFailure(routed, "Element is not positioned correctly");

                if(!routed.IsOriented)
                    throw ConnectionFailure(routed, "Element is not oriented correctly");

                return routed.LeavePoint;
            }
           
            // With no routed predecessor the element joins the owner's head instead, and a hanger
            // owner is tried before a branch owner.
            var hanger = Owner as IHanger;
            if (hanger != null)
            {
                if(!hanger.Head.IsPositioned)
                    throw ConnectionFailure(hanger, "Hanger head is not positioned correctly");

                return hanger.Head;
            }

            var branch = Owner as IBranch;
            if (branch != null)
            {
                if (!branch.Head.IsPositioned)
                    throw ConnectionFailure(branch, "Branch head is not positioned correctly");

                return branch.Head;
            }

            // Reached when there is no routed predecessor and the owner is neither a hanger nor a
            // branch.
            throw new NotSupportedException("Cannot connect to " + Owner);
        }

        private Side GetConnectionSideTo(IPPoint target)
        {
            // Arrive is tried first. Leave is chosen only when the arrive connection type differs
            // and the leave point matches both type and nominal diameter. A matching arrive type
            // with a different bore throws without trying the leave side.
            if (ArrivePoint.ConnectionType != target.ConnectionType)
            {
                if (LeavePoint.ConnectionType != target.ConnectionType)
                {
                    throw ConnectionFailure(target.Owner, "Incompatible connection types");
                }

                // Nominal diameters are compared with exact equality.
                if (LeavePoint.NominalDiameter != target.NominalDiameter)
                {
                    throw ConnectionFailure(target.Owner, "Incompatible bores");
                }

                return Side.Leave;
            }

            if (ArrivePoint.NominalDiameter != target.NominalDiameter)
            {
                throw ConnectionFailure(target.Owner, "Incompatible bores");
            }

            return Side.Arrive;
        }

        private InvalidOperationException ConnectionFailure(IElement target, string reason)
        {
            return new InvalidOperationException(string.Format("Cannot connect {0} to {1}: {2}", this, target, reason));
        }

        private IOrientation GetOrientationFor(IDirection targetDirection)
        {
            // first, if the connection direction and the target direction is nearly parallel, one of them has to be adjusted
            // if one of the two is close to "up", we will simple use "north" as the orthogonal direction to align the elements
            var myDirection = ArrivePoint.Direction;
            IDirection orthogonalDirection;
            // When the two directions are almost parallel or opposite they give no usable rotation
            // axis, so the axis is taken against Up, or is North when the direction itself is near
            // vertical.
            if (myDirection.IsAlmostSameOrOpposite(targetDirection, Constants.DefaultAngleTolerance))
            {
                if (myDirection.IsAlmostSameOrOpposite(Direction.Up, Constants.DefaultAngleTolerance))
                {
                    orthogonalDirection = Direction.North;
                }
                else
                {
                    orthogonalDirection = myDirection.Orthogonal(Direction.Up);
                }
            }
            else
            {
                orthogonalDirection = myDirection.Orthogonal(targetDirection);
            }

            // Example: an arrive direction of east and a target of north give an axis
            // perpendicular to both and a quarter-turn angle, and the current orientation is
            // rotated by that angle about the axis.
            var ownToOrthogonalAngle = myDirection.OrientedAngle(targetDirection, orthogonalDirection);
            return Orientation.Rotate(orthogonalDirection, ownToOrthogonalAngle);
        }

        private enum Side
        {
            Arrive,
            Leave
        }
    }
}
