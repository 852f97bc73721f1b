using System;
using Melnovo.Core.Maths.Geometry;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Contains utility extension method to convert a ID3OrientedPlane into an IOrientedPlane.
    /// </summary>
    internal static class OrientedPlaneExtensions
    {
        /// <summary>
        /// The U axis becomes X and the V axis becomes Y. CreateWithXY derives Z, and that Z
        /// becomes the plane normal.
        /// </summary>
        public static IOrientedPlane ToIOrientedPlane(this D3OrientedPlane plane)
        {
            return new OrientedPlane(
                plane.GetOrigin().ToIPosition(),
                OrientationFactory.CreateWithXY(plane.GetUAxis().ToIDirection(), plane.GetVAxis().ToIDirection()));
        }

        /// <summary>
        /// Only X and Y are passed, so the engine plane's normal follows from them rather than from
        /// Orientation.Z.
        /// </summary>
        public static D3OrientedPlane ToD3OrientedPlane(this IOrientedPlane plane)
        {
            return D3OrientedPlane.Create(plane.AnchorPosition.ToD3Point(), plane.Orientation.X.ToD3Vector(), plane.Orientation.Y.ToD3Vector());
        }
    }

    /// <summary>
    ///     OrientedPlanes are planes, they are also another 3D object you can calculate with.
    /// </summary>
    public class OrientedPlane : IOrientedPlane, IPlane
    {
        /// <inheritdoc />
        public IPosition AnchorPosition { get; private set; }

        /// <inheritdoc />
        public IOrientation Orientation { get; private set; }

        /// <inheritdoc />
        public IDirection NormalDirection
        {
            // The normal is the orientation's Z axis. Points local to the plane therefore lie in
            // its X/Y axes.
            get { return Orientation.Z; }
        }

        /// <summary>
        ///     Constructs the <see cref="OrientedPlane">OrientedPlane</see> at the given <see cref="IPosition">anchor
        ///     position</see>, being orientated as specified.
        /// </summary>
        /// <param name="anchor">The anchor is the <see cref="IPosition">IPosition</see> to be at, O(0, 0), of the new plane.</param>
        /// <param name="orientation"> The IDirections which specify the orientation of the new plane.</param>
        public OrientedPlane(IPosition anchor, IOrientation orientation)
        {
            // Both arguments are required. The other constructor skips these checks and leaves the
            // null handling to Direction and OrientationFactory.
            if (anchor == null)
            {
                throw new ArgumentNullException("anchor");
            }
            if (orientation == null)
            {
                throw new ArgumentNullException("orientation");
            }
            AnchorPosition = anchor;
            Orientation = orientation;
        }

        /// <summary>
        ///     Constructs the <see cref="OrientedPlane">OrientedPlane</see> at the given coordinates center <see cref="IPosition">Position</see>,
        ///     being orientated along the defined <see cref="IDirection">IDirection</see> and the other direction from the anchor
        ///     to a given Position.
        /// </summary>
        /// <param name="anchor">The anchor is the <see cref="IPosition">IPosition</see> to be at, O(0, 0), of the new plane.</param>
        /// <param name="fixedDirection"> A IDirection for the X-direction. </param>
        /// <param name="endOfOtherDirection"> The end of the direction for the Y-direction, the anchor is considered  to be the start.</param>
        public OrientedPlane(IPosition anchor, IDirection fixedDirection, IPosition endOfOtherDirection)
        {
            AnchorPosition = anchor;
            // The Y axis comes from the anchor towards endOfOtherDirection. If that point lies on
            // the line of fixedDirection, no valid Y exists, and what happens then is up to
            // OrientationFactory.
            Orientation = OrientationFactory.CreateWithXY(fixedDirection, new Direction(anchor, endOfOtherDirection));
        }

        /// <inheritdoc />
        public IPosition GetPosition(IXYPosition xy)
        {
            // Local X/Y is mapped through the engine plane built from the anchor, X and Y.
            // Example: anchor (10,0,0), X east, Y north, local (2,3) gives (12,3,0).
            return this.ToD3OrientedPlane().ToWorld(xy.ToD2Point()).ToIPosition();
        }

        /// <inheritdoc />
        public IXYPosition NearestOffsetTo(IPosition position)
        {
            // Returns only the in-plane coordinates of the point's projection. The distance along
            // the normal is dropped.
            return this.ToD3OrientedPlane().ToLocal(position.ToD3Point()).ToIXYPosition();
        }

        #region IPlane Implementation

        /// <inheritdoc />
        public bool Contains(IPosition position)
        {
            // Epsilon is an absolute distance in model units (0.0001). It does not scale with the
            // size of the coordinates.
            return Distance(position) < Constants.Epsilon;
        }

        /// <inheritdoc />
        public bool Contains(IBoundedLine line)
        {
            // A bounded line lies in the plane when both endpoints do. Because the plane is flat,
            // the segment between them does too.
            return Contains(line.Start) && Contains(line.End);
        }

        /// <inheritdoc />
        public double Distance(IPosition position)
        {
            // Distance is delegated to the engine plane built from the anchor and the normal.
            // Unlike DirectedDistance, it carries no sign here.
            return position.ToPdmsPosition().Distance(this.ToPdmsPlane());
        }

        /// <inheritdoc />
        public IPosition NearestPointTo(IPosition position)
        {
            // Intersects the normal line through the point with the plane. This is the orthogonal
            // foot of the point on the plane.
            return new UnboundedLine(position, NormalDirection).IntersectionOrNull(this);
        }

        #endregion
    }
}
