// Stand-in for the CAD host's orientation (Melnovo.Core.Geometry.Orientation): three axis
// directions, rotation about a direction, and the text form "Y is <direction> and Z is <direction>"
// (X follows as Y x Z).
using System;
using System.Text.RegularExpressions;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A host orientation.
    /// </summary>
    public class HostOrientation : Orientation
    {
        private static readonly Regex Text = new Regex(@"^\s*Y\s+is\s+(.+?)\s+and\s+Z\s+is\s+(.+?)\s*$", RegexOptions.IgnoreCase);
        private V3 x;
        private V3 y;
        private V3 z;

        private HostOrientation(V3 x, V3 y, V3 z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal static void Register()
        {
            m_orientation = new HostOrientation(V3.East, V3.North, V3.Up);
        }

        protected override Orientation internalCreate()
        {
            return new HostOrientation(V3.East, V3.North, V3.Up);
        }

        /// <summary>
        /// Reads "Y is &lt;direction&gt; and Z is &lt;direction&gt;", each direction as HostDirection writes it.
        /// </summary>
        protected override Orientation internalCreate(string oristring)
        {
            var match = Text.Match(oristring ?? "");
            V3 yDir;
            V3 zDir;
            if (!match.Success || !HostDirection.TryParse(match.Groups[1].Value, out yDir) || !HostDirection.TryParse(match.Groups[2].Value, out zDir) || yDir.IsColinear(zDir))
            {
                throw HostMessage.Error(HostMaths.Module, 3, "Invalid orientation: " + oristring);
            }
            return new HostOrientation(yDir.Cross(zDir).Unit(), yDir, zDir);
        }

        public override Direction XDir()
        {
            return new HostDirection(x);
        }

        public override Direction YDir()
        {
            return new HostDirection(y);
        }

        public override Direction ZDir()
        {
            return new HostDirection(z);
        }

        /// <summary>
        /// Rotates all three axes about dir by degrees, by the right-hand rule.
        /// </summary>
        public override void Rotate(Direction dir, double degrees)
        {
            var axis = HostDirection.Of(dir).Unit();
            x = x.Rotate(axis, degrees);
            y = y.Rotate(axis, degrees);
            z = z.Rotate(axis, degrees);
        }

        public override string ToString()
        {
            return "Y is " + new HostDirection(y) + " and Z is " + new HostDirection(z);
        }

        protected override Orientation internalCreate(Direction xDir, Direction yDir) { throw new NotSupportedException(); }
        protected override Orientation internalCreate(Axis axis1, Direction dir1, Axis axis2, Direction dir2) { throw new NotSupportedException(); }
        protected override bool internalParseOrientation(string name, out Orientation pos, out PdmsMessage error) { throw new NotSupportedException(); }
        public override double AboutX { get { throw new NotSupportedException(); } }
        public override double AboutY { get { throw new NotSupportedException(); } }
        public override double AboutZ { get { throw new NotSupportedException(); } }
        public override Orientation Local(Orientation ori) { throw new NotSupportedException(); }
        public override Orientation Absolute(Orientation ori) { throw new NotSupportedException(); }
        public override Direction LocalDirection(Direction dir) { throw new NotSupportedException(); }
        public override Direction AbsoluteDirection(Direction dir) { throw new NotSupportedException(); }
        public override Position LocalPosition(Position pos) { throw new NotSupportedException(); }
        public override Position AbsolutePosition(Position pos) { throw new NotSupportedException(); }
        public override void RotateLocal(Axis axis, double degrees) { throw new NotSupportedException(); }
        public override void RotateLocal(Direction dir, double degrees) { throw new NotSupportedException(); }
        public override void Rotate(Axis axis, double degrees) { throw new NotSupportedException(); }
        public override double RotateTo(Axis axis1, Axis axis2, Direction dir) { throw new NotSupportedException(); }
        public override double RotateLocal(Direction ldir1, Direction ldir2, Direction adir) { throw new NotSupportedException(); }
        public override bool Equals(Orientation orientation) { throw new NotSupportedException(); }
    }
}
