using System;
using Melnovo.Core.Geometry;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Represents casted methods for an <see cref="IPlane"/>
    /// </summary>
    internal static class PlaneCastExtensions
    {
        public static IPlane ToIPlane(this Melnovo.Core.Geometry.Plane plane)
        {
            // Keeps only the position and the normal. Any in-plane axes of the engine plane are
            // lost.
            return new Plane(plane.Position.ToIPosition(), plane.Normal().ToIDirection());
        }

        public static Melnovo.Core.Geometry.Plane ToPdmsPlane(this IPlane plane)
        {
            // The engine's Create takes the normal first and the position second, the reverse of
            // this class's constructor.
            return Melnovo.Core.Geometry.Plane.Create(plane.NormalDirection.ToPdmsDirection(), plane.AnchorPosition.ToPdmsPosition());
        }
    }

    /// <summary>
    ///     Represents extended methods for an <see cref="IPlane"/>
    /// </summary>
    public static class PlaneExtensions
    {
        /// <summary>
        ///     Inverted version of Distance, which reports how far away the <paramref name="plane" /> is along its
        ///     <see cref="IPlane.NormalDirection">direction</see> to the given <paramref name="position" />. A positive value
        ///     indicates that the <see cref="IPosition">position</see> is on the normal's side of the plane, a negative indicates it
        ///     is not.
        /// </summary>
        /// <param name="plane">A plane which has an anchor position and a normal direction.</param>
        /// <param name="position">The IPosition to determine the distance for.</param>
        /// <returns>
        ///     a double indicating along <c>this</c>'s normal whether the IPosition is closer or further away than the
        ///     closest point to the <param name="position"></param>.
        /// </returns>
        public static double DirectedDistance(this IPlane plane, IPosition position)
        {
            // Positive on the side the normal points to. Example: anchor (0,0,0), normal +Z, point
            // (0,0,-2) gives -2.
            return plane.AnchorPosition.DirectedDistance(plane.NormalDirection, position);
        }
    }

    /// <summary>
    ///     A Plane is an infinite, flat 2DUnbounded space, which has an  <see cref="AnchorPosition">anchor position</see> as
    ///     well as a <see cref="NormalDirection">normal direction</see>.
    /// </summary>
    public class Plane : IPlane
    {
        /// <inheritdoc />
        public IPosition AnchorPosition { get; private set; }

        /// <inheritdoc />
        public IDirection NormalDirection { get; private set; }

        /// <summary>
        ///     Constructs a Plane, which goes through the given <paramref name="anchor" /> and which is orthogonal to the given
        ///     <paramref name="normalDirection" />
        /// </summary>
        /// <param name="anchor">One IPosition to go through.</param>
        /// <param name="normalDirection">A normal to the direction.</param>
        public Plane(IPosition anchor, IDirection normalDirection)
        {
            // No null checks here. A null anchor or normal fails later, once the plane is
            // converted to an engine plane.
            AnchorPosition = anchor;
            NormalDirection = normalDirection;
        }

        /// <summary>
        ///     Constructs a Plane, which goes through the given <paramref name="anchor" /> and which is orthogonal to the given
        ///     <paramref name="firstDir" />.
        /// </summary>
        /// <param name="anchor">One IPosition to go through.</param>
        /// <param name="firstDir">First direction.</param>
        /// <param name="secondDir">Second direction.</param>
        public Plane(IPosition anchor, IDirection firstDir, IDirection secondDir)
        {
            AnchorPosition = anchor;
            // The normal is the direction orthogonal to both inputs, so the plane contains both
            // directions. Parallel inputs give no unique normal.
            NormalDirection = firstDir.Orthogonal(secondDir);
        }

        /// <summary>
        ///     Constructs a plane, which intersects the given ILineLike and has the given normal direction.
        /// </summary>
        /// <param name="line">One ILineLike to go through.</param>
        public Plane(ILineLike line)
            : this(line.Start, line.Direction)
        {
        }

        /// <summary>
        ///     Constructs a plane, which intersects the given ILineLike and has the given normal direction.
        /// </summary>
        /// <param name="line">One ILineLike to go through.</param>
        /// <param name="secondDirection">A normal to the direction.</param>
        public Plane(ILineLike line, IDirection secondDirection)
            : this(line.Start, line.Direction, secondDirection)
        {
        }

        /// <summary>
        ///     Constructs the Plane at the given <paramref name="anchor" /> and which is orthogonal to the given
        ///     <paramref name="firstDir" />, without the second direction orthogonal to the face.
        /// </summary>
        /// <param name="anchor">One IPosition to go through.</param>
        /// <param name="firstDir">First direction.</param>
        /// <param name="endOfSecondDirection">End of the second direction.</param>
        public Plane(IPosition anchor, IDirection firstDir, IPosition endOfSecondDirection)
        {
            // A point on the first line gives no second direction, so the normal would be
            // undefined. That is rejected here, before any further work.
            if (new UnboundedLine(anchor, firstDir).Contains(endOfSecondDirection))
            {
                throw new Exception("Plane cannot be constructed, since end of Second Direction already in first Direction");
            }
            AnchorPosition = anchor;
            // Same rule as the two-direction constructor. The second direction runs from the
            // anchor to the given point.
            NormalDirection = firstDir.Orthogonal(new Direction(anchor, endOfSecondDirection));
        }

        /// <summary>
        ///     Constructs the Plane at the given <paramref name="anchor" /> and which is orthogonal to the given
        ///     <paramref name="firstDir" />, without the second direction orthogonal to the face.
        /// </summary>
        /// <param name="anchor">One IPosition to go through.</param>
        /// <param name="endOfFirstDirection">First direction.</param>
        /// <param name="endOfSecondDirection">End of the second direction.</param>
        public Plane(IPosition anchor, IPosition endOfFirstDirection, IPosition endOfSecondDirection)
            : this(anchor, new Direction(anchor, endOfFirstDirection), new Direction(anchor, endOfSecondDirection))
        {
        }

        /// <inheritdoc/>
        public bool Contains(IPosition position)
        {
            // Uses the same absolute Epsilon as OrientedPlane.
            return Distance(position) < Constants.Epsilon;
        }

        /// <inheritdoc/>
        public bool Contains(IBoundedLine line)
        {
            return Contains(line.Start) && Contains(line.End);
        }

        /// <inheritdoc/>
        public double Distance(IPosition position)
        {
            return position.ToPdmsPosition().Distance(this.ToPdmsPlane());
        }

        /// <inheritdoc/>
        public IPosition NearestPointTo(IPosition position)
        {
            // The foot of the perpendicular from the point. The line along the normal always meets
            // the plane, provided the normal is non-zero.
            return new UnboundedLine(position, NormalDirection).IntersectionOrNull(this);
        }
    }
}
