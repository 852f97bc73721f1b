/*
 * Presents one of a box's six sides as a wall face. Every geometric query recomputes the side's
 * plane and its in-plane extents from the box's current position, orientation and lengths. The
 * plane origin is the centre of the side, and its local axes run along the side's edges. This lets
 * GetNearestPointTo clamp, and Contains test, against half-extents. Equality and hashing use the
 * box and side, so two instances for the same side compare equal.
 */
using System;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls
{
    internal class BoxWallFace : BaseWallFace, IWallFace
    {
        private readonly IBox Box;
        private readonly BoxSide Side;

        public override IOrientedPlane Plane
        {
            get
            {
                // The extents are discarded here because only the plane is needed.
                double ulen, vlen;
                return GetPlaneAndExtends(out ulen, out vlen);
            }
        }

        /// <summary>
        /// Gives the side's lengths along the plane's local X and Y. For example, the PositiveX
        /// side of a box with lengths 2, 3 and 4 gives (3, 4).
        /// </summary>
        private IXYPosition Size
        {
            get
            {
                double ulen, vlen;
                GetPlaneAndExtends(out ulen, out vlen);
                return new XYPosition(ulen, vlen);
            }
        }

        public BoxWallFace(IBox box, BoxSide side)
            : base(box)
        {
            Box = box;
            Side = side;
        }

        public override IPosition GetNearestPointTo(IPosition position)
        {
            if (position == null) { throw new ArgumentNullException("position"); }

            double ulen, vlen;
            var plane = GetPlaneAndExtends(out ulen, out vlen);
            // The offset is in plane coordinates measured from the centre of the side.
            var offset = plane.NearestOffsetTo(position);
            // Clamping each coordinate to half the extent keeps the result on the rectangle; for
            // example, ulen 4 and offset.X 3 gives 2.
            var x = Math.Max(-ulen / 2, Math.Min(offset.X, ulen / 2));
            var y = Math.Max(-vlen / 2, Math.Min(offset.Y, vlen / 2));
            return plane.GetPosition(new XYPosition(x, y));
        }

        public override bool Contains(IXYPosition pointOnPlane)
        {
            if (pointOnPlane == null) { throw new ArgumentNullException("pointOnPlane"); }

            // Size recomputes the plane on every call. The test is inclusive, so points exactly on
            // an edge count as inside.
            var size = Size;
            return Math.Abs(pointOnPlane.X) <= size.X / 2
                && Math.Abs(pointOnPlane.Y) <= size.Y / 2;
        }

        /// <summary>
        /// Each case takes the two box lengths that lie in that side as extents. It places the
        /// plane at the box position moved half of the third length along the side's axis. For
        /// example, PositiveZ of a box with ZLength 4 sits 2 along its Z axis.
        /// </summary>
        private IOrientedPlane GetPlaneAndExtends(out double ulen, out double vlen)
        {
            var orientation = Box.Orientation;
            switch (Side)
            {
                case BoxSide.PositiveX:
                    ulen = Box.YLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(orientation.Y, orientation.Z).AsPlaneAt(Box.Position.Offset(orientation.X, Box.XLength / 2));
                case BoxSide.NegativeX:
                    ulen = Box.YLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(orientation.Y.Opposite(), orientation.Z).AsPlaneAt(Box.Position.Offset(orientation.X, -Box.XLength / 2));
                case BoxSide.PositiveY:
                    ulen = Box.XLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(orientation.X.Opposite(), orientation.Z).AsPlaneAt(Box.Position.Offset(orientation.Y, Box.YLength / 2));
                case BoxSide.NegativeY:
                    ulen = Box.XLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(orientation.X, orientation.Z).AsPlaneAt(Box.Position.Offset(orientation.Y, -Box.YLength / 2));
                case BoxSide.PositiveZ:
                    ulen = Box.XLength;
                    vlen = Box.YLength;
                    return OrientationFactory.CreateWithXY(orientation.X, orientation.Y).AsPlaneAt(Box.Position.Offset(orientation.Z, Box.ZLength / 2));
                case BoxSide.NegativeZ:
                    ulen = Box.XLength;
                    vlen = Box.YLength;
                    return OrientationFactory.CreateWithXY(orientation.X.Opposite(), orientation.Y).AsPlaneAt(Box.Position.Offset(orientation.Z, -Box.ZLength / 2));
                // Reached only for a BoxSide value outside the six handled cases.
                default:
                    throw new InvalidOperationException("invalid Side");
            }
        }

        public override string ToString()
        {
            return string.Format("{0} of {1}", Side, Box);
        }

        public override int GetHashCode()
        {
            // Uses the same two fields that Equals compares.
            return Box.GetHashCode() ^ Side.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as BoxWallFace;
            if (other == null) return false;

            return object.Equals(Box, other.Box)
                && Side == other.Side;
        }
    }
}
