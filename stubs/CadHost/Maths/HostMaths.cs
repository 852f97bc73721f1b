// Stand-in for the CAD host's vector maths: registers the implementations behind the geometry
// facades (Melnovo.Core.Geometry and Melnovo.Core.Maths.Geometry) and holds the small vector
// type, tolerances and number text that they share. Angles are in degrees.
using System;
using System.Globalization;

namespace CadHost
{
    /// <summary>
    /// The host's maths: one entry that registers every geometry implementation.
    /// </summary>
    internal static class HostMaths
    {
        /// <summary>
        /// Distance below which a position counts as lying on a line.
        /// </summary>
        internal const double Tolerance = 1e-6;

        /// <summary>
        /// Sine of the angle below which two directions count as parallel.
        /// </summary>
        internal const double Colinear = 1e-9;

        /// <summary>
        /// The message module of the host's maths errors.
        /// </summary>
        internal const int Module = 61;

        internal static void Register()
        {
            HostPosition.Register();
            HostDirection.Register();
            HostOrientation.Register();
            HostLine.Register();
            HostPlane.Register();
            HostLimitsBox.Register();
            HostD3Vector.Register();
            HostD3Point.Register();
            HostD2Point.Register();
            HostD3Matrix.Register();
            HostD3OrientedPlane.Register();
            HostD3Transform.Register();
        }

        /// <summary>
        /// A number as the host writes it: invariant culture, up to ten decimals.
        /// </summary>
        internal static string Text(double value)
        {
            return value.ToString("0.##########", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A 3D vector value: X, Y and Z are East, North and Up.
    /// </summary>
    internal struct V3
    {
        internal static readonly V3 East = new V3(1, 0, 0);
        internal static readonly V3 North = new V3(0, 1, 0);
        internal static readonly V3 Up = new V3(0, 0, 1);

        internal readonly double X;
        internal readonly double Y;
        internal readonly double Z;

        internal V3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static V3 operator +(V3 a, V3 b) { return new V3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static V3 operator -(V3 a, V3 b) { return new V3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static V3 operator -(V3 a) { return new V3(-a.X, -a.Y, -a.Z); }
        public static V3 operator *(V3 a, double s) { return new V3(a.X * s, a.Y * s, a.Z * s); }

        internal double Dot(V3 b)
        {
            return X * b.X + Y * b.Y + Z * b.Z;
        }

        internal V3 Cross(V3 b)
        {
            return new V3(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);
        }

        internal double Length()
        {
            return Math.Sqrt(Dot(this));
        }

        /// <summary>
        /// The unit vector; the zero vector stays zero.
        /// </summary>
        internal V3 Unit()
        {
            var length = Length();
            return length == 0 ? this : this * (1 / length);
        }

        /// <summary>
        /// The angle to another vector in degrees, 0 to 180.
        /// </summary>
        internal double Angle(V3 b)
        {
            var cos = Unit().Dot(b.Unit());
            return Math.Acos(Math.Max(-1, Math.Min(1, cos))) * 180 / Math.PI;
        }

        /// <summary>
        /// True when the two vectors lie along one line (either sense), or either is zero.
        /// </summary>
        internal bool IsColinear(V3 b)
        {
            return Unit().Cross(b.Unit()).Length() <= HostMaths.Colinear;
        }

        /// <summary>
        /// This vector rotated about a unit axis by the right-hand rule.
        /// </summary>
        internal V3 Rotate(V3 axis, double degrees)
        {
            var r = degrees * Math.PI / 180;
            return this * Math.Cos(r) + axis.Cross(this) * Math.Sin(r) + axis * (axis.Dot(this) * (1 - Math.Cos(r)));
        }

        /// <summary>
        /// Each coordinate with the host's axis letters, e.g. "E 1 S 2 U 3".
        /// </summary>
        internal string ToPositionText()
        {
            return Axis(X, "E", "W") + " " + Axis(Y, "N", "S") + " " + Axis(Z, "U", "D");
        }

        private static string Axis(double value, string positive, string negative)
        {
            return (value < 0 ? negative : positive) + " " + HostMaths.Text(Math.Abs(value));
        }
    }
}
