// Stand-in for the CAD host's line (Melnovo.Core.Geometry.Line): a segment between two positions,
// or an infinite line through a position along a direction; nearest points, distances and the
// crossing with a plane.
using System;
using Melnovo.Core.Geometry;

namespace CadHost
{
    /// <summary>
    /// A host line.
    /// </summary>
    public class HostLine : Line
    {
        private readonly V3 start;
        private readonly V3 along;
        private readonly bool bounded;

        private HostLine(V3 start, V3 along, bool bounded)
        {
            this.start = start;
            this.along = along;
            this.bounded = bounded;
        }

        internal static void Register()
        {
            m_line = new HostLine(new V3(), V3.East, false);
        }

        /// <summary>
        /// The segment from start to end.
        /// </summary>
        protected override Line internalCreate(Position start, Position end)
        {
            return new HostLine(HostPosition.Of(start), HostPosition.Of(end) - HostPosition.Of(start), true);
        }

        /// <summary>
        /// The line through p along dir, infinite both ways.
        /// </summary>
        protected override Line internalCreate(Direction dir, Position p)
        {
            return new HostLine(HostPosition.Of(p), HostDirection.Of(dir), false);
        }

        public override double Distance(Position pos)
        {
            return (HostPosition.Of(pos) - Nearest(HostPosition.Of(pos))).Length();
        }

        /// <summary>
        /// The nearest point on the line; on a segment it is kept between the ends.
        /// </summary>
        public override Position NearestPoint(Position pos)
        {
            return new HostPosition(Nearest(HostPosition.Of(pos)));
        }

        public override bool IsOnLine(Position p)
        {
            return Distance(p) <= HostMaths.Tolerance;
        }

        /// <summary>
        /// Where the infinite line through this one crosses the plane; null when it is parallel to it.
        /// </summary>
        public override Position Intersection(Plane plane)
        {
            return ((HostPlane)plane).Crossing(start, along);
        }

        private V3 Nearest(V3 point)
        {
            var squared = along.Dot(along);
            if (squared == 0)
            {
                return start;
            }
            var t = (point - start).Dot(along) / squared;
            return start + along * (bounded ? Math.Max(0, Math.Min(1, t)) : t);
        }

        public override string ToString() { throw new NotSupportedException(); }
        protected override Line internalCreate(double x1, double y1, double z1, double x2, double y2, double z2) { throw new NotSupportedException(); }
        protected override Line internalCreate() { throw new NotSupportedException(); }
        public override Position Start { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override Position End { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override bool IsBounded() { throw new NotSupportedException(); }
        public override bool IsSemiBoundedAtStart() { throw new NotSupportedException(); }
        public override bool IsSemiBoundedAtEnd() { throw new NotSupportedException(); }
        public override Direction Direction() { throw new NotSupportedException(); }
        public override double Length() { throw new NotSupportedException(); }
        public override double Distance(Line line) { throw new NotSupportedException(); }
        public override Position Proportion(double ratio) { throw new NotSupportedException(); }
        public override bool Intersects(Line line) { throw new NotSupportedException(); }
        public override Position Intersection(Line line) { throw new NotSupportedException(); }
        public override Position[] Intersections(Arc arc) { throw new NotSupportedException(); }
        public override Line Perpendicular(Position p) { throw new NotSupportedException(); }
        public override Line Parallel(Position p) { throw new NotSupportedException(); }
        public override Line Parallel(Direction dir, double offset) { throw new NotSupportedException(); }
        public override bool IsParallel(Line line) { throw new NotSupportedException(); }
        public override void Reverse() { throw new NotSupportedException(); }
        public override Line Overlap(Line line) { throw new NotSupportedException(); }
        public override Line Union(Line line) { throw new NotSupportedException(); }
        public override bool DoesOverlap(Line l1) { throw new NotSupportedException(); }
        public override bool DoesUnion(Line l1) { throw new NotSupportedException(); }
        public override bool Equals(Line line) { throw new NotSupportedException(); }
    }
}
