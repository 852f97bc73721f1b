using System;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Contains utility extensions for an IPosition.
    /// </summary>
    public static class PositionExtensions
    {
        #region Unbounded Lines

        /// <summary>
        ///     Turns a position into an infinite line, which starts at the given position and goes in the given direction.
        /// </summary>
        /// <param name="position">A <see cref="IPosition">position</see> as a start point.</param>
        /// <param name="direction">A <see cref="IDirection">direction</see>, which specifies a line.</param>
        /// <returns>
        ///     a <see cref="IUnboundedLine">unbounded line</see>, which starts at the given <paramref name="position" /> and goes
        ///     in the
        ///     specified
        ///     <paramref name="direction" />
        /// </returns>
        public static IUnboundedLine ToUnboundedLine(this IPosition position, IDirection direction)
        {
            return new UnboundedLine(position, direction);
        }

        /// <summary>
        ///     Turns a position into an unbounded line, which starts at the given position and goes towards the given position.
        /// </summary>
        /// <param name="position">The <see cref="IPosition">position</see> to start the unbounded line.</param>
        /// <param name="positionToGoThrough">
        ///     The <see cref="IPosition">position</see> which specifies the direction in which the line
        ///     goes.
        /// </param>
        /// <returns>
        ///     an unbounded line, which starts at <paramref name="position" /> and goes towards
        ///     <paramref name="positionToGoThrough" />.
        /// </returns>
        public static IUnboundedLine ToUnboundedLine(this IPosition position, IPosition positionToGoThrough)
        {
            return new UnboundedLine(position, positionToGoThrough);
        }
        #endregion       

        /// <summary>
        ///     Copies the given IPosition such that the original, <c>this</c>, IPosition does not change although modifications
        ///     are
        ///     made to the copy.
        /// </summary>
        /// <param name="position">the <see cref="IPosition" /> <c>this</c> to make a copy of.</param>
        /// <returns>an Dravarix.PmlStd.Geometry IPosition with the same X,Y,Z as <paramref name="position" />.</returns>
        public static IPosition Copy(this IPosition position)
        {
            // A new instance is built from the coordinates, so later changes to the copy cannot
            // reach the original.
            return Melnovo.Core.Geometry.Position.Create(position.X, position.Y, position.Z).ToIPosition();
        }

        /// <summary>
        ///     Offsets a position a bit into the given direction and
        ///     returns the new position.<br />
        ///     The original position will be the same after the method is
        ///     executed. <br />
        ///     This is useful to e.g. move a position a bit outside, for checking
        ///     Intersection of Ray with other Objects.
        /// </summary>
        /// <param name="position">A <see cref="IPosition">position</see>  from where to go.</param>
        /// <param name="direction">The <see cref="IDirection">direction</see>, in which to move.</param>
        /// <param name="distance">The <see cref="double">distance</see>by which to move.</param>
        /// <returns>an Dravarix.PmlStd.Geometry.IPosition</returns>
        public static IPosition Offset(this IPosition position, IDirection direction, double distance)
        {
            // The move is applied to a fresh engine position converted from the input, so the
            // caller's position is left as it was.
            var reply = position.ToPdmsPosition();

            reply.MoveBy(direction.ToPdmsDirection(), distance);
            return reply.ToIPosition();
        }

        internal static IPosition ToIPosition(this Melnovo.Core.Geometry.Position position)
        {
            return new Position(position.X, position.Y, position.Z);
        }

        internal static IPosition ToIPositionOrNull(this Melnovo.Core.Geometry.Position position)
        {
            if (position != null)
            {
                return position.ToIPosition();
            }

            return null;
        }

        internal static Melnovo.Core.Geometry.Position ToPdmsPosition(this IPosition position)
        {
            // Each call creates a new engine position. Changing it does not change the IPosition
            // it came from.
            return Melnovo.Core.Geometry.Position.Create(position.X, position.Y, position.Z);
        }

        internal static IPosition ToIPosition(this Melnovo.Core.Maths.Geometry.D3Point original)
        {
            return new Position(original.X, original.Y, original.Z);
        }

        internal static Melnovo.Core.Maths.Geometry.D3Point ToD3Point(this IPosition position)
        {
            return Melnovo.Core.Maths.Geometry.D3Point.Create(position.X, position.Y, position.Z);
        }

        /// <summary>
        ///     Inverted version of Distance, which reports how far away the <paramref name="plane" /> is along the
        ///     <see cref="IPlane.NormalDirection">direction</see> to the given
        ///     <paramref name="position" />. A positive value indicates that the <see cref="IPosition">position</see> is on the
        ///     normal's side of the
        ///     plane, a negative indicates it is not.
        /// </summary>
        /// <param name="position">A IPosition to use as the source of the distance.</param>
        /// <param name="plane">A plane which has an anchor position and a normal direction.</param>
        /// <returns>
        ///     a double indicating along <c>this</c>'s normal whether the IPosition is closer or further away than the
        ///     closest point to the <param name="position"></param>.
        /// </returns>
        public static double Distance(this IPosition position, IPlane plane)
        {
            // Delegates to the plane's Distance, which is unsigned for the Plane and OrientedPlane
            // shown here.
            return plane.Distance(position);
        }

        /// <summary>
        ///     Reports a number indicating how close <c>this</c> is to <paramref name="direction" /> , across a line started at
        ///     <paramref name="position" /> and going towards <paramref name="destination" />. The number is
        ///     positive if <c>this</c> is closer <paramref name="position" /> than the point <c>this</c>
        ///     is closest to an an infinite unbounded having the given <paramref name="position" />and
        ///     <paramref name="destination" />as a direction and the return value is zero otherwise.
        /// </summary>
        /// <param name="position">a <see cref="IPosition" /> starting point of the line.</param>
        /// <param name="direction">a <see cref="IDirection" /> the way in which to project <c>this</c>, or -direction in that way.</param>
        /// <param name="destination">a <see cref="IPosition" />, <c>this</c> is compared to.</param>
        /// <returns>
        ///     a double, which is positive if <c>this</c> is closer to the projection of <c>this</c> along
        ///     <paramref name="direction" />, negative if it the direction was facing the other way, or zero if
        ///     <c>this</c> and <paramref name="destination" /> are the same.
        /// </returns>
        public static double DirectedDistance(this IPosition position, IDirection direction, IPosition destination)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            if (direction == null)
            {
                throw new ArgumentNullException("direction");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            // Returns early when the points are equal, because the Direction below would then need
            // two distinct points. A destination that lies beside the line but projects onto
            // position is handled after the projection below.
            if (position.Equals(destination))
            {
                return 0;
            }

            // Only the component along the direction counts. Example: position (0,0,0), direction
            // +X, destination (4,7,0) gives 4.
            var nearestPointOnLine = new UnboundedLine(position, direction).NearestPointTo(destination);
            var distance = position.Distance(nearestPointOnLine);

            if (position.Equals(nearestPointOnLine))
            {
                return 0;
            }

            var nearestPointDirection = new Direction(position, nearestPointOnLine);
            // An angle above 90 degrees means the projection lies behind position, so the distance
            // is made negative.
            if (nearestPointDirection.Angle(direction) > 90)
            {
                return -distance;
            }

            return distance;
        }

        /// <summary>
        ///     Creates a <see cref="IBoundedLine">bounded line</see>, between the specified <paramref name="start"/> and <paramref name="end"/> positions.
        /// </summary>
        /// <param name="start">The start <see cref="IPosition"/> of the bounded line.</param>
        /// <param name="end">The end <see cref="IPosition"/> of the bounded line.</param>
        /// <returns>
        ///     a <see cref="IBoundedLine">bounded line</see>, between the specified <paramref name="start"/> and <paramref name="end"/> positions.
        /// </returns>
        public static IBoundedLine AsBoundedLineTo(this IPosition start, IPosition end)
        {
            return new BoundedLine(start, end);
        }

        /// <summary>
        ///     Creates a <see cref="IDirection">direction</see>, between the specified <paramref name="from"/> and <paramref name="to"/> positions.
        /// </summary>
        /// <param name="from">The start <see cref="IPosition"/> of a direction.</param>
        /// <param name="to">The end <see cref="IPosition"/> of a direction.</param>
        /// <returns>
        ///     a <see cref="IDirection">direction</see>, between the specified <paramref name="from"/> and <paramref name="to"/> positions.
        /// </returns>
        public static IDirection AsDirectionTo(this IPosition from, IPosition to)
        {
            return new Direction(from, to);
        }
    }
}
