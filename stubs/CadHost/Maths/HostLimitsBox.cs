// Stand-in for the CAD host's limits box (Melnovo.Core.Geometry.LimitsBox): an axis-aligned box
// between a minimum and a maximum position.
using System;
using Melnovo.Core.Geometry;

namespace CadHost
{
    /// <summary>
    /// A host limits box.
    /// </summary>
    public class HostLimitsBox : LimitsBox
    {
        private readonly V3 min;
        private readonly V3 max;

        private HostLimitsBox(V3 min, V3 max)
        {
            this.min = min;
            this.max = max;
        }

        internal static void Register()
        {
            m_limitsbox = new HostLimitsBox(new V3(), new V3());
        }

        /// <summary>
        /// The box with the two positions as opposite corners, in any order.
        /// </summary>
        protected override LimitsBox internalCreate(Position p1, Position p2)
        {
            V3 a = HostPosition.Of(p1), b = HostPosition.Of(p2);
            return new HostLimitsBox(new V3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z)), new V3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z)));
        }

        public override Position Minimum { get { return new HostPosition(min); } set { throw new NotSupportedException(); } }
        public override Position Maximum { get { return new HostPosition(max); } set { throw new NotSupportedException(); } }

        public override string ToString() { throw new NotSupportedException(); }
        protected override LimitsBox internalCreate() { throw new NotSupportedException(); }
        public override bool ContainsPoint(Position p) { throw new NotSupportedException(); }
        public override Position Centre() { throw new NotSupportedException(); }
        public override bool Contains(LimitsBox box) { throw new NotSupportedException(); }
        public override bool Intersects(LimitsBox box) { throw new NotSupportedException(); }
        public override LimitsBox Intersection(LimitsBox box) { throw new NotSupportedException(); }
        public override LimitsBox Merge(LimitsBox box) { throw new NotSupportedException(); }
        public override void ExpandToInclude(Position pos) { throw new NotSupportedException(); }
        public override void ExpandBy(double val) { throw new NotSupportedException(); }
        public override double Volume() { throw new NotSupportedException(); }
        public override bool Equals(LimitsBox box) { throw new NotSupportedException(); }
    }
}
