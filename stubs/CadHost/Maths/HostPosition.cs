// Stand-in for the CAD host's position (Melnovo.Core.Geometry.Position): East, North and Up
// coordinates, distances, moves and the text form "E 1 N 2 U 3".
using System;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A host position.
    /// </summary>
    public class HostPosition : Position
    {
        internal V3 value;

        internal HostPosition(V3 value)
        {
            this.value = value;
        }

        internal static void Register()
        {
            m_position = new HostPosition(new V3());
        }

        internal static V3 Of(Position position)
        {
            return ((HostPosition)position).value;
        }

        protected override Position internalCreate()
        {
            return new HostPosition(new V3());
        }

        protected override Position internalCreate(double x, double y, double z)
        {
            return new HostPosition(new V3(x, y, z));
        }

        /// <summary>
        /// Setting X, Y or Z throws in this stub, while the host's position takes the new
        /// coordinate.
        /// </summary>
        public override double X { get { return value.X; } set { throw new NotSupportedException(); } }
        public override double Y { get { return value.Y; } set { throw new NotSupportedException(); } }
        public override double Z { get { return value.Z; } set { throw new NotSupportedException(); } }

        public override double Distance(Position p)
        {
            return (Of(p) - value).Length();
        }

        /// <summary>
        /// The unsigned distance to the plane.
        /// </summary>
        public override double Distance(Plane plane)
        {
            return Math.Abs(((HostPlane)plane).SignedDistance(value));
        }

        /// <summary>
        /// Moves by val along the direction, taken as a unit vector.
        /// </summary>
        public override void MoveBy(Direction dir, double val)
        {
            value = value + HostDirection.Of(dir).Unit() * val;
        }

        public override string ToString()
        {
            return value.ToPositionText();
        }

        /// <summary>
        /// These members throw NotSupportedException in this stub, while the host's position
        /// carries them out.
        /// </summary>
        protected override Position internalCreate(string postring) { throw new NotSupportedException(); }
        protected override bool internalParsePosition(string name, out Position pos, out PdmsMessage error) { throw new NotSupportedException(); }
        public override Position Parse(string str) { throw new NotSupportedException(); }
        public override double Distance(Line line) { throw new NotSupportedException(); }
        public override double Angle(Position p1, Position p2) { throw new NotSupportedException(); }
        public override Position MidPoint(Position p) { throw new NotSupportedException(); }
        public override void MoveBy(double x, double y, double z) { throw new NotSupportedException(); }
        public override Position2D Position2D() { throw new NotSupportedException(); }
        public override Position2D Position2D(Plane plane) { throw new NotSupportedException(); }
        public override bool Equals(Position p) { throw new NotSupportedException(); }
    }
}
