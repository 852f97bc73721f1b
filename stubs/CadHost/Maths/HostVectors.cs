// Stand-in for the CAD host's vectors, points and oriented planes (Melnovo.Core.Maths.Geometry
// D3Vector, D3Point, D2Point and D3OrientedPlane): coordinates, the zero test, point differences,
// and the mapping between plane coordinates and 3D points.
using System;
using Melnovo.Core.Maths.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A host 3D vector.
    /// </summary>
    public class HostD3Vector : D3Vector
    {
        internal readonly V3 value;

        internal HostD3Vector(V3 value)
        {
            this.value = value;
        }

        /// <summary>
        /// Registers the vectors and sets the axis constants D3EAST to D3DOWN.
        /// </summary>
        internal static void Register()
        {
            m_internalD3Vector = new HostD3Vector(new V3());
            D3EAST = new HostD3Vector(V3.East);
            D3WEST = new HostD3Vector(-V3.East);
            D3NORTH = new HostD3Vector(V3.North);
            D3SOUTH = new HostD3Vector(-V3.North);
            D3UP = new HostD3Vector(V3.Up);
            D3DOWN = new HostD3Vector(-V3.Up);
        }

        internal static V3 Of(D3Vector vector)
        {
            return ((HostD3Vector)vector).value;
        }

        protected override D3Vector internalCreate(double x, double y, double z)
        {
            return new HostD3Vector(new V3(x, y, z));
        }

        /// <summary>
        /// The vector from the first three values.
        /// </summary>
        protected override D3Vector internalCreate(double[] v)
        {
            return new HostD3Vector(new V3(v[0], v[1], v[2]));
        }

        /// <summary>
        /// Setting X, Y or Z throws in this stub, while the host's vector takes the new coordinate.
        /// </summary>
        public override double X { get { return value.X; } set { throw new NotSupportedException(); } }
        public override double Y { get { return value.Y; } set { throw new NotSupportedException(); } }
        public override double Z { get { return value.Z; } set { throw new NotSupportedException(); } }

        public override bool IsZero()
        {
            return value.Length() == 0;
        }

        /// <summary>
        /// This and the members below throw NotSupportedException in this stub, while the host's
        /// vector carries them out.
        /// </summary>
        public override string ToString() { throw new NotSupportedException(); }
        protected override D3Vector internalCreate() { throw new NotSupportedException(); }
        public override D3Vector Clone() { throw new NotSupportedException(); }
        public override D3Vector Parse(string str) { throw new NotSupportedException(); }
        protected override bool internalParseDirection(string name, out D3Vector dir, out PdmsMessage error) { throw new NotSupportedException(); }
        public override D3Vector Negate() { throw new NotSupportedException(); }
        public override D3Vector Add(D3Vector v2) { throw new NotSupportedException(); }
        public override D3Vector Subtract(D3Vector v2) { throw new NotSupportedException(); }
        public override D3Vector Multiply(double d) { throw new NotSupportedException(); }
        public override D3Vector Divide(double d) { throw new NotSupportedException(); }
        public override D3Point AsPoint() { throw new NotSupportedException(); }
        public override D3Vector Cross(D3Vector v) { throw new NotSupportedException(); }
        public override double Dot(D3Vector v) { throw new NotSupportedException(); }
        public override double Angle(D3Vector v) { throw new NotSupportedException(); }
        public override double Magnitude() { throw new NotSupportedException(); }
        public override D3Vector GetUnit() { throw new NotSupportedException(); }
        public override D3Vector NearestAxis() { throw new NotSupportedException(); }
        public override void ApproxProject(ref int ix, ref int iy) { throw new NotSupportedException(); }
        public override D3Vector ProjectOntoLine(D3Vector line) { throw new NotSupportedException(); }
        public override D3Vector ProjectOntoPlane(D3Vector normal) { throw new NotSupportedException(); }
        public override bool Equals(D3Vector v, double deltaMag, double deltaAng) { throw new NotSupportedException(); }
        public override bool Equals(D3Vector v, double deltaMag) { throw new NotSupportedException(); }
        public override bool Equals(D3Vector v) { throw new NotSupportedException(); }
        public override bool Parallel(D3Vector v, double tol) { throw new NotSupportedException(); }
        public override bool Parallel(D3Vector v) { throw new NotSupportedException(); }
        public override bool Antiparallel(D3Vector v, double tol) { throw new NotSupportedException(); }
        public override bool Antiparallel(D3Vector v) { throw new NotSupportedException(); }
        public override bool Perpendicular(D3Vector v, double delta) { throw new NotSupportedException(); }
        public override bool Perpendicular(D3Vector v) { throw new NotSupportedException(); }
        public override void SetXYZ(double x, double y, double z) { throw new NotSupportedException(); }
        public override void ScaleBy(double s) { throw new NotSupportedException(); }
        protected override D3Vector internalCreate(D3Point pa, D3Point pb) { throw new NotSupportedException(); }
        protected override D3Vector internalCreate(D3Vector v) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A host 3D point.
    /// </summary>
    public class HostD3Point : D3Point
    {
        internal readonly V3 value;

        internal HostD3Point(V3 value)
        {
            this.value = value;
        }

        internal static void Register()
        {
            m_internalD3Point = new HostD3Point(new V3());
        }

        internal static V3 Of(D3Point point)
        {
            return ((HostD3Point)point).value;
        }

        protected override D3Point internalCreate(double x, double y, double z)
        {
            return new HostD3Point(new V3(x, y, z));
        }

        /// <summary>
        /// The point from the first three values.
        /// </summary>
        protected override D3Point internalCreate(double[] v)
        {
            return new HostD3Point(new V3(v[0], v[1], v[2]));
        }

        /// <summary>
        /// Setting X, Y or Z throws in this stub, while the host's point takes the new coordinate.
        /// </summary>
        public override double X { get { return value.X; } set { throw new NotSupportedException(); } }
        public override double Y { get { return value.Y; } set { throw new NotSupportedException(); } }
        public override double Z { get { return value.Z; } set { throw new NotSupportedException(); } }

        /// <summary>
        /// The vector from p2 to this point.
        /// </summary>
        public override D3Vector Subtract(D3Point p2)
        {
            return new HostD3Vector(value - Of(p2));
        }

        /// <summary>
        /// ToString throws in this stub, while the host's point returns its text form.
        /// </summary>
        public override string ToString() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A host 2D point.
    /// </summary>
    public class HostD2Point : D2Point
    {
        private readonly double x;
        private readonly double y;

        internal HostD2Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        internal static void Register()
        {
            m_internalD2Point = new HostD2Point(0, 0);
        }

        protected override D2Point internalCreate(double x, double y)
        {
            return new HostD2Point(x, y);
        }

        /// <summary>
        /// Setting X or Y throws in this stub, while the host's 2D point takes the new coordinate.
        /// </summary>
        public override double X { get { return x; } set { throw new NotSupportedException(); } }
        public override double Y { get { return y; } set { throw new NotSupportedException(); } }

        /// <summary>
        /// This and the members below throw NotSupportedException in this stub, while the host's 2D
        /// point carries them out.
        /// </summary>
        public override string ToString() { throw new NotSupportedException(); }
        public override D2Point Clone() { throw new NotSupportedException(); }
        public override D2Point Parse(string str) { throw new NotSupportedException(); }
        public override D2Vector AsVector() { throw new NotSupportedException(); }
        public override D2Point Add(D2Vector v2) { throw new NotSupportedException(); }
        public override D2Point Subtract(D2Vector v2) { throw new NotSupportedException(); }
        public override D2Vector Subtract(D2Point p2) { throw new NotSupportedException(); }
        public override double Ddistance(D2Point b) { throw new NotSupportedException(); }
        public override D2Point NearestPoint(D2Point a, D2Point b) { throw new NotSupportedException(); }
        public override bool Equals(D2Point p2, double delta) { throw new NotSupportedException(); }
        public override bool Equals(D2Point p2) { throw new NotSupportedException(); }
        public override void SetXY(double x, double y) { throw new NotSupportedException(); }
        public override void MoveTo(double x, double y) { throw new NotSupportedException(); }
        public override void MoveBy(double x, double y) { throw new NotSupportedException(); }
        public override void MoveBy(D2Vector v) { throw new NotSupportedException(); }
        public override void RotateByDegrees(double angle) { throw new NotSupportedException(); }
        public override void RotateByDegrees(double angle, D2Point pivot) { throw new NotSupportedException(); }
        public override void RotateByRadians(double angle) { throw new NotSupportedException(); }
        public override void RotateByRadians(double angle, D2Point pivot) { throw new NotSupportedException(); }
        public override void MirrorX() { throw new NotSupportedException(); }
        public override void MirrorY() { throw new NotSupportedException(); }
        public override void MirrorX(D2Point pivot) { throw new NotSupportedException(); }
        public override void MirrorY(D2Point pivot) { throw new NotSupportedException(); }
        public override void ScaleBy(double s) { throw new NotSupportedException(); }
        public override void ScaleBy(double s, D2Point pivot) { throw new NotSupportedException(); }
        protected override double internalDdistance(D2Point a, D2Point b) { throw new NotSupportedException(); }
        protected override D2Point internalLeftPoint(D2Point a, D2Point b) { throw new NotSupportedException(); }
        protected override D2Point internalRightPoint(D2Point a, D2Point b) { throw new NotSupportedException(); }
        protected override D2Point internalTopPoint(D2Point a, D2Point b) { throw new NotSupportedException(); }
        protected override D2Point internalBottomPoint(D2Point a, D2Point b) { throw new NotSupportedException(); }
        protected override D2Point internalMidPoint(D2Point a, D2Point b) { throw new NotSupportedException(); }
        protected override D2Point internalCreate() { throw new NotSupportedException(); }
        protected override D2Point internalCreate(double[] v) { throw new NotSupportedException(); }
        protected override D2Point internalCreate(D2Point p) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A host oriented plane: an origin and two unit axes U and V.
    /// </summary>
    public class HostD3OrientedPlane : D3OrientedPlane
    {
        private readonly V3 origin;
        private readonly V3 u;
        private readonly V3 v;

        private HostD3OrientedPlane(V3 origin, V3 u, V3 v)
        {
            this.origin = origin;
            this.u = u.Unit();
            this.v = v.Unit();
        }

        internal static void Register()
        {
            m_internalD3OrientedPlane = new HostD3OrientedPlane(new V3(), V3.East, V3.North);
        }

        protected override D3OrientedPlane internalCreate(D3Point origin, D3Vector uAxis, D3Vector vAxis)
        {
            return new HostD3OrientedPlane(HostD3Point.Of(origin), HostD3Vector.Of(uAxis), HostD3Vector.Of(vAxis));
        }

        public override D3Point GetOrigin()
        {
            return new HostD3Point(origin);
        }

        public override D3Vector GetUAxis()
        {
            return new HostD3Vector(u);
        }

        public override D3Vector GetVAxis()
        {
            return new HostD3Vector(v);
        }

        public override D3Point ToWorld(D2Point p)
        {
            return new HostD3Point(origin + u * p.X + v * p.Y);
        }

        /// <summary>
        /// The plane coordinates of the point's projection: its offset from the origin along U and V.
        /// </summary>
        public override D2Point ToLocal(D3Point p)
        {
            var offset = HostD3Point.Of(p) - origin;
            return new HostD2Point(offset.Dot(u), offset.Dot(v));
        }
    }
}
