// Stand-in for the CAD host's plane (Melnovo.Core.Geometry.Plane): a position and a normal
// direction; distances to it and where a line crosses it.
using System;
using Melnovo.Core.Geometry;

namespace CadHost
{
    /// <summary>
    /// A host plane.
    /// </summary>
    public class HostPlane : Plane
    {
        private readonly V3 anchor;
        private readonly V3 normal;

        private HostPlane(V3 anchor, V3 normal)
        {
            this.anchor = anchor;
            this.normal = normal.Unit();
        }

        internal static void Register()
        {
            m_plane = new HostPlane(new V3(), V3.Up);
        }

        /// <summary>
        /// The plane through pos with the normal d1.
        /// </summary>
        public override Plane internalCreate(Direction d1, Position pos)
        {
            return new HostPlane(HostPosition.Of(pos), HostDirection.Of(d1));
        }

        public override Position Intersection(Line lin)
        {
            return lin.Intersection(this);
        }

        /// <summary>
        /// The distance of a point from the plane, positive on the side the normal points to.
        /// </summary>
        internal double SignedDistance(V3 point)
        {
            return (point - anchor).Dot(normal);
        }

        /// <summary>
        /// Where the infinite line through start along the vector crosses the plane; null when it is
        /// parallel to the plane.
        /// </summary>
        internal Position Crossing(V3 start, V3 along)
        {
            var rate = along.Dot(normal);
            if (Math.Abs(rate) <= HostMaths.Colinear * along.Length())
            {
                return null;
            }
            return new HostPosition(start + along * (-SignedDistance(start) / rate));
        }

        public override string ToString() { throw new NotSupportedException(); }
        public override Plane internalCreate() { throw new NotSupportedException(); }
        public override Position Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override Orientation Orientation { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override Direction Normal() { throw new NotSupportedException(); }
        public override void Towards(Position pos) { throw new NotSupportedException(); }
        public override Position Intersection(PointVector pv) { throw new NotSupportedException(); }
        public override Position[] Intersections(Arc arc) { throw new NotSupportedException(); }
        public override Line Intersection(Plane pl1) { throw new NotSupportedException(); }
        public override Position Intersection(Plane pl1, Plane pl2) { throw new NotSupportedException(); }
        public override Line Line(double val) { throw new NotSupportedException(); }
        public override PointVector PointVector() { throw new NotSupportedException(); }
        public override Position Position3D(Position2D pos2) { throw new NotSupportedException(); }
        public override Position Near(Position pos) { throw new NotSupportedException(); }
        public override Position2D XYOffset(Position pos) { throw new NotSupportedException(); }
        public override bool Equals(Plane plane) { throw new NotSupportedException(); }
    }
}
