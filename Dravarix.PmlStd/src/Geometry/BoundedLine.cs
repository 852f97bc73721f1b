using Dravarix.PmlStd.Geometry;
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    /// Represents a bound line, i.e. with a start and an end point.
    /// </summary>
    public class BoundedLine : IBoundedLine
    {
        public IPosition Start { get; set; }

        public IPosition End { get; set; }

        public BoundedLine(IPosition start, IPosition end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Gets or sets the direction to return if Direction is called even though the line's start position equals its end.
        /// To be precise: start and end are the same instance.
        /// </summary>
        public IDirection FallbackDirection { private get; set; }

        /// <summary>
        /// Start == End compares references, so distinct but equal positions build a direction from
        /// two equal points instead of using the fallback.
        /// </summary>
        public IDirection Direction
        {
            get
            {
                if (Start == End)
                {
                    return this.FallbackDirection;
                }
                else
                {
                    return new Direction(Start, End);
                }
            }
        }

        public double Length
        {
            get
            {
                return Start.Distance(End);
            }
        }

        /// <summary>
        /// Distance is measured along Direction from Start, so negative values give points before
        /// Start.
        /// </summary>
        public IPosition GetPosition(double distance)
        {
            return Start.Offset(Direction, distance);
        }

        public IPlane PlaneAtStart
        {
            get
            {
                return new Plane(Start, Direction);
            }
        }

        public IPlane PlaneAtEnd
        {
            get
            {
                // The end plane faces back along the line, so both end planes point inward.
                return new Plane(End, Direction.Opposite());
            }
        }

        public IUnboundedLine ToUnboundedLine()
        {
            return new UnboundedLine(Start, End);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} to {1} (length={2})", Start, End, Length);
        }

        #region ILineLike
        public double Distance(IPosition position)
        {
            return this.ToPdms().Distance(position.ToPdmsPosition());
        }

        public double Distance(IUnboundedLine other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            return other.Distance(this);
        }

        public double Distance(IPlane plane)
        {
            // An intersection within the line means the distance is zero.
            if (IntersectionOrNull(plane) != null)
            {
                return 0;
            }

            // We aren't actually calculating the shortest distance from any point of the line to the
            // plane, we just consider the line's start and finish. But calculating the shortest distance
            // is harder and this should be reasonable accurate in most cases for MELNOVO Everything 3D models.
            return Math.Min(plane.Distance(Start), plane.Distance(End));
        }
        #endregion

        #region BoundedLine
        public bool Intersects(IPlane plane)
        {
            return IntersectionOrNull(plane) != null;
        }

        public IPosition IntersectionOrNull(IPlane plane)
        {
            IPosition intersectionPoint = this.ToPdms().Intersection(plane.ToPdmsPlane()).ToIPositionOrNull();
            // The host intersects the infinite line; a point farther than Epsilon from this
            // segment lies outside it and is dropped.
            if (intersectionPoint != null &&
                this.Distance(intersectionPoint) < Constants.Epsilon)
            {
                return intersectionPoint;
            }

            return null;
        }

        public bool Contains(IPosition position)
        {
            return this.ToPdms().IsOnLine(position.ToPdmsPosition());
        }

        public IPosition NearestPointTo(IPosition position)
        {
            return this.ToPdms().NearestPoint(position.ToPdmsPosition()).ToIPosition();
        }

        public IPosition NearestPointTo(IUnboundedLine other)
        {
            // Nearly parallel lines have no single nearest point, so Start is returned.
            if (Direction.IsAlmostSameOrOpposite(other.Direction, Constants.DefaultAngleTolerance))
            {
                return Start; // or End; they're equal for our tolerance purposes ...
                // (Unfortunately Distance(IBoundedLine) is not precise either - we'd have to use an Obb)
            }

            // Cannot be null as none of {Start,End,other} are null so at least one
            // direction is well-defined
            IDirection orthogonalDirection = Direction.Orthogonal(other.Direction);

            // Plane parallel to both self and other through other.Start
            IPlane helperPlane = new Plane(other.Start, other.Direction, orthogonalDirection);

            IPosition possiblyIntersectionPoint = this.ToUnboundedLine().IntersectionOrNull(helperPlane);
            if (possiblyIntersectionPoint == null)
            {
                return Start; // or End
            }
            if (Contains(possiblyIntersectionPoint)) // bounded line
            {
                return possiblyIntersectionPoint;
            }
            // Choose one of Start or End, whichever is closest
            if (other.Distance(Start) < other.Distance(End))
            {
                return Start;
            }
            else
            {
                return End;
            }
        }

        public IPosition GetCenter()
        {
            // For example, (0,0,0) to (2,4,6) gives (1,2,3).
            return new Position((Start.X + End.X) / 2, (Start.Y + End.Y) / 2, (Start.Z + End.Z) / 2);
        }
        #endregion
    }
}
