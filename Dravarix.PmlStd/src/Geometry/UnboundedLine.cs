using System;
using System.Globalization;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Contains utility functions inverting the names IUnboundedLine and ILineLike in
    ///     <see cref="IUnboundedLine.Distance(ILineLike)" />. All functions here take the order
    ///     of <c>this</c> and the passed parameter, rather than the other way around.
    /// </summary>
    public static class UnboundedLineExtensions
    {
        internal static IUnboundedLine ToIUnboundedLine(this Melnovo.Core.Geometry.Line unboundedLine)
        {
            // An engine line may have no start. The point nearest the world origin is then used,
            // so the resulting Start may differ from the one originally set.
            return new UnboundedLine(
                (unboundedLine.Start ?? unboundedLine.NearestPoint(Melnovo.Core.Geometry.Position.Create())).ToIPosition(),
                unboundedLine.Direction().ToIDirection());
        }

        /// <summary>
        /// Engine calls such as Intersection return null when there is no result. That null is
        /// passed on instead of being dereferenced.
        /// </summary>
        internal static IUnboundedLine ToIUnboundedLineOrNull(this Melnovo.Core.Geometry.Line unboundedLine)
        {
            if (unboundedLine != null)
            {
                return unboundedLine.ToIUnboundedLine();
            }

            return null;
        }

        internal static Melnovo.Core.Geometry.Line ToPdms(this IUnboundedLine unboundedLine)
        {
            return Melnovo.Core.Geometry.Line.Create(unboundedLine.Direction.ToPdmsDirection(), unboundedLine.Start.ToPdmsPosition());
        }

        /// <summary>
        ///     Inverted version of Distance, which reports how far away <c>this</c> is along the direction to the given
        ///     <paramref name="position" />. A positive value indicates that the <see cref="IPosition">position</see> is on
        ///     <c>this</c>'s
        ///     <see cref="IUnboundedLine.Direction">direction</see> from
        ///     the <see cref="IUnboundedLine.Start">start</see>, a negative indicates it is not.
        /// </summary>
        /// <param name="unboundedLine">A IBoundedLine for which to determine the distance.</param>
        /// <param name="position">The IPosition to determine the distance for.</param>
        /// <returns>
        ///     a double indicating whether the IPosition is behind or on <c>this</c>'s
        ///     <see cref="IUnboundedLine.Start" />.
        /// </returns>
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IPosition position)
        {
            // Measured along the line's own direction from Start. Example: start (0,0,0),
            // direction +X, point (-3,5,0) gives -3.
            return unboundedLine.Start.DirectedDistance(unboundedLine.Direction, position);
        }

        /// <summary>
        ///     Determines the length between <c>this</c> and a ILineLike in the given direction. Calculation is done from line
        ///     analogous to <see cref="PositionExtensions.DirectedDistance">position.DirectedDistance</see>.
        /// </summary>
        /// <param name="unboundedLine">A IUnboundLine for which the length shall be determined.</param>
        /// <param name="otherLine">The ILineLike to calculate the length to.</param>
        /// <returns>
        ///     The distance from <c>this</c> to the given ILineLike <paramref name="otherLine" />. The value is positive
        ///     if the shortest line from <paramref name="otherLine" /> to <c>this</c> goes in the same direction as
        ///     <c>this</c>'s.
        /// </returns>
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IUnboundedLine otherLine)
        {
            // Measures from Start to the point on this line nearest the other line, not the gap
            // between the two lines.
            return unboundedLine.DirectedDistance(unboundedLine.NearestPointTo(otherLine));
        }

        /// <summary>
        ///     Determines the length between <c>this</c> and a bounded line in the given direction, analogous to
        ///     <see cref="PositionExtensions.DirectedDistance">position.DirectedDistance</see>.
        /// </summary>
        /// <param name="unboundedLine">A IUnboundLine for which the length shall be determined.</param>
        /// <param name="otherLine">The IBoundedLine to calculate the length to.</param>
        /// <returns>The directed distance from <c>this</c> to the nearest point towards <paramref name="otherLine" />.</returns>
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IBoundedLine otherLine)
        {
            return unboundedLine.DirectedDistance(unboundedLine.NearestPointTo(otherLine));
        }

        /// <summary>
        ///     Projects <c>this</c> onto a plane, represented by it's normal and one point. <c>This's Start</c> is no longer
        ///     taken in account, but simply a point which lies on <c>this</c>.
        /// </summary>
        /// <param name="line">a IUnboundedLine <c>this</c>.</param>
        /// <param name="plane">The IPlane to <c>this</c> be projected on.</param>
        /// <returns>a IUbnboundedLine, the projection of the <paramref name="line" /> onto the <paramref name="plane" />.</returns>
        public static IUnboundedLine ProjectedOn(this IUnboundedLine line, IPlane plane)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            if (plane == null)
            {
                throw new ArgumentNullException("plane");
            }

            // The new start is the plane's foot of the old start. Its direction is the old
            // direction projected onto the plane, which is undefined if the line is along the
            // normal.
            return new UnboundedLine(plane.NearestPointTo(line.Start), line.Direction.ProjectedOn(plane));
        }
    }

    /// <summary>
    ///     An UnboundedLine is defined as a Line, which starts at a certain IPosition and goes forever in the
    ///     IDirection given.
    /// </summary>
    public class UnboundedLine : IUnboundedLine, ILineLike
    {
        /// <inheritdoc />
        public IPosition Start { get; set; }

        /// <inheritdoc />
        public IDirection Direction { get; set; }

        /// <summary>
        ///     Constructs a 3D line at the given start position, which goes along the
        ///     given direction.
        /// </summary>
        /// <param name="position">The start of the new unbounded line.</param>
        /// <param name="direction">The direction of the new line.</param>
        public UnboundedLine(IPosition position, IDirection direction)
        {
            // No null checks; Start and Direction are also settable later. Every operation
            // converts them to engine types, so a null fails there.
            Start = position;
            Direction = direction;
        }

        /// <summary>
        ///     Constructs an unbounded line at the start, which goes to the given position.
        /// </summary>
        /// <param name="start">The start of the new unbounded line.</param>
        /// <param name="endForDirection">The point which specifies into which direction the line goes.</param>
        public UnboundedLine(IPosition start, IPosition endForDirection)
        {
            Start = start;
            // Start and endForDirection must differ, or no direction can be formed.
            Direction = new Direction(start, endForDirection);
        }

        /// <inheritdoc />
        public IUnboundedLine ToUnboundedLine()
        {
            return this;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Invariant culture keeps the decimal separator independent of the user's locale.
            return string.Format(CultureInfo.InvariantCulture, "{0} in direction {1}", Start, Direction);
        }

        /// <inheritdoc />
        public IPosition GetPosition(double distance)
        {
            return Start.Offset(Direction, distance);
        }

        /// <inheritdoc />
        public double Distance(IPosition position)
        {
            return this.ToPdms().Distance(position.ToPdmsPosition());
        }

        /// <inheritdoc />
        public double Distance(IBoundedLine other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Finds the point on this line nearest the other segment, then measures from that
            // point to the segment.
            return other.Distance(NearestPointTo(other));
        }

        /// <inheritdoc />
        public double Distance(IUnboundedLine other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            return other.Distance(NearestPointTo(other));
        }

        /// <inheritdoc />
        public double Distance(IPlane plane)
        {
            // A line that does not meet the plane is parallel to it, so the distance from any of
            // its points, including Start, is the same.
            if (IntersectionOrNull(plane) == null)
            {
                return plane.Distance(Start);
            }

            return 0;
        }

        /// <inheritdoc />
        public bool Intersects(IPlane plane)
        {
            // The line crosses the plane unless it runs within DefaultAngleTolerance degrees of
            // parallel.
            return !plane.NormalDirection.IsOrthogonalTo(Direction, Constants.DefaultAngleTolerance);
        }

        /// <inheritdoc />
        public IPosition IntersectionOrNull(IPlane plane)
        {
            return plane.ToPdmsPlane().Intersection(this.ToPdms()).ToIPositionOrNull();
        }

        /// <inheritdoc />
        public IPosition NearestPointTo(IBoundedLine other)
        {
            // Takes the segment's point nearest this line, then projects it back onto this line.
            // The cast selects the IUnboundedLine overload of the segment.
            return NearestPointTo(other.NearestPointTo((IUnboundedLine)this));
        }

        /// <inheritdoc />
        public bool Contains(IPosition position)
        {
            return this.ToPdms().IsOnLine(position.ToPdmsPosition());
        }

        /// <inheritdoc />
        public IPosition NearestPointTo(IPosition position)
        {
            return this.ToPdms().NearestPoint(position.ToPdmsPosition()).ToIPosition();
        }

        /// <inheritdoc />
        public IPosition NearestPointTo(IUnboundedLine other)
        {
            // Parallel or anti-parallel lines have no unique nearest point, so Start is returned
            // as a representative.
            if (Direction.IsAlmostSameOrOpposite(other.Direction, Constants.DefaultAngleTolerance))
            {
                return Start;
            }

            // The common perpendicular direction. The plane spanned by it and the other line meets
            // this line at the nearest point.
            var connectingDirection = Direction.Orthogonal(other.Direction);
            IPlane planeThroughOther = new Plane(other.Start, other.Direction, connectingDirection);
            var intersection = IntersectionOrNull(planeThroughOther);
            // Guards the case where the engine finds no intersection, for example when the
            // directions are almost parallel but beyond the tolerance above.
            if (intersection == null)
            {
                return Start;
            }

            return intersection;
        }
    }
}
