// Stand-in for the CAD host's direction (Melnovo.Core.Geometry.Direction): East, North and Up
// components with angles, rotations and cross products in degrees, and the text form that turns
// from one axis towards others, e.g. "E", "E 30 N" or "E 30 N 20 U" (written with ten decimals,
// read back by Create(string)).
using System;
using System.Globalization;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A host direction. Directions built from positions, cross products and text are unit vectors;
    /// the components set one by one are kept as given.
    /// </summary>
    public class HostDirection : Direction
    {
        internal V3 value;

        internal HostDirection(V3 value)
        {
            this.value = value;
        }

        internal static void Register()
        {
            m_direction = new HostDirection(new V3());
        }

        internal static V3 Of(Direction direction)
        {
            return ((HostDirection)direction).value;
        }

        /// <summary>
        /// The zero direction, to be set component by component.
        /// </summary>
        protected override Direction internalCreate()
        {
            return new HostDirection(new V3());
        }

        /// <summary>
        /// The unit direction from p1 to p2; the zero direction when they are equal.
        /// </summary>
        protected override Direction internalCreate(Position p1, Position p2)
        {
            return new HostDirection((HostPosition.Of(p2) - HostPosition.Of(p1)).Unit());
        }

        protected override Direction internalCreate(string dirstring)
        {
            V3 parsed;
            if (!TryParse(dirstring, out parsed))
            {
                throw HostMessage.Error(HostMaths.Module, 1, "Invalid direction: " + dirstring);
            }
            return new HostDirection(parsed);
        }

        public override double East
        {
            get { return value.X; }
            set { this.value = new V3(value, this.value.Y, this.value.Z); }
        }

        public override double North
        {
            get { return value.Y; }
            set { this.value = new V3(this.value.X, value, this.value.Z); }
        }

        public override double Up
        {
            get { return value.Z; }
            set { this.value = new V3(this.value.X, this.value.Y, value); }
        }

        public override double Angle(Direction d)
        {
            return value.Angle(Of(d));
        }

        public override Direction Opposite()
        {
            return new HostDirection(-value);
        }

        /// <summary>
        /// The unit direction halfway between the two; this direction when they are opposite.
        /// </summary>
        public override Direction Midway(Direction d)
        {
            var sum = value.Unit() + Of(d).Unit();
            return new HostDirection(sum.Length() <= HostMaths.Colinear ? value.Unit() : sum.Unit());
        }

        /// <summary>
        /// The normalised cross product this x d; the zero direction when the two are colinear.
        /// </summary>
        public override Direction Orthogonal(Direction d)
        {
            return new HostDirection(value.IsColinear(Of(d)) ? new V3() : value.Cross(Of(d)).Unit());
        }

        /// <summary>
        /// Turns this direction towards dir by degrees, in the plane of the two (negative turns away).
        /// </summary>
        public override void RotateTowards(Direction dir, double degrees)
        {
            if (value.IsColinear(Of(dir)))
            {
                throw HostMessage.Error(HostMaths.Module, 2, "Cannot rotate towards a parallel direction");
            }
            value = value.Rotate(value.Cross(Of(dir)).Unit(), degrees);
        }

        /// <summary>
        /// Rotates this direction about the axis dir by degrees, by the right-hand rule.
        /// </summary>
        public override void RotateAbout(Direction dir, double degrees)
        {
            value = value.Rotate(Of(dir).Unit(), degrees);
        }

        public override bool IsParallel(Direction d)
        {
            return value.IsColinear(Of(d)) && value.Dot(Of(d)) > 0;
        }

        public override bool IsAntiParallel(Direction d)
        {
            return value.IsColinear(Of(d)) && value.Dot(Of(d)) < 0;
        }

        /// <summary>
        /// The text form: the nearest of E or W turned towards N or S, then towards U or D. A zero
        /// direction is written "null", which is not read back.
        /// </summary>
        public override string ToString()
        {
            var u = value.Unit();
            if (u.Length() == 0)
            {
                return "null";
            }
            var horizontal = Math.Sqrt(u.X * u.X + u.Y * u.Y);
            var vertical = u.Z < 0 ? "D" : "U";
            if (horizontal == 0)
            {
                return vertical;
            }
            return Turn(Turn(u.X < 0 ? "W" : "E", Math.Abs(u.X), u.Y < 0 ? "S" : "N", Math.Abs(u.Y)), horizontal, vertical, Math.Abs(u.Z));
        }

        /// <summary>
        /// The text of "from" turned towards "to" by the angle with the given cosine and sine parts.
        /// </summary>
        private static string Turn(string from, double along, string to, double across)
        {
            var angle = HostMaths.Text(Math.Atan2(across, along) * 180 / Math.PI);
            return angle == "0" ? from : angle == "90" ? to : from + " " + angle + " " + to;
        }

        /// <summary>
        /// Reads an axis letter followed by pairs of an angle and the axis to turn towards.
        /// </summary>
        internal static bool TryParse(string text, out V3 result)
        {
            var words = (text ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            result = new V3();
            if (words.Length % 2 == 0 || !TryAxis(words[0], out result))
            {
                return false;
            }
            for (var i = 1; i < words.Length; i += 2)
            {
                double angle;
                V3 towards;
                if (!double.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out angle) || !TryAxis(words[i + 1], out towards))
                {
                    return false;
                }
                var r = angle * Math.PI / 180;
                result = result * Math.Cos(r) + towards * Math.Sin(r);
            }
            result = result.Unit();
            return true;
        }

        private static bool TryAxis(string word, out V3 axis)
        {
            var index = "EWNSUD".IndexOf(word.ToUpperInvariant(), StringComparison.Ordinal);
            var axes = new[] { V3.East, -V3.East, V3.North, -V3.North, V3.Up, -V3.Up };
            axis = word.Length == 1 && index >= 0 ? axes[index] : new V3();
            return word.Length == 1 && index >= 0;
        }

        protected override Direction internalCreate(Axis axis) { throw new NotSupportedException(); }
        protected override Direction internalCreate(Axis axis, double ang1, Axis a2, double ang2, Axis a3) { throw new NotSupportedException(); }
        protected override Direction internalCreate(Axis axis, double ang1, Axis a2) { throw new NotSupportedException(); }
        protected override Direction internalCreate(Position p1) { throw new NotSupportedException(); }
        protected override bool internalParseDirection(string name, out Direction pos, out PdmsMessage error) { throw new NotSupportedException(); }
        public override Direction Parse(string str) { throw new NotSupportedException(); }
        public override double Project(Direction d) { throw new NotSupportedException(); }
        public override Axis NearestAxis() { throw new NotSupportedException(); }
        public override Plane Normal(Position pos) { throw new NotSupportedException(); }
        public override bool Equals(Direction dir) { throw new NotSupportedException(); }
    }
}
