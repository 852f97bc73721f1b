// Stand-in for the CAD host's transforms and rotation matrices (Melnovo.Core.Maths.Geometry
// D3Transform and D3Matrix).
//
// The twelve values of a transform (D3Transform.Create(double[12]) and the WTRANS attribute of
// an element) are, in this order:
//   [0..2]  the local X axis in world coordinates (E, N, U): the first column of the rotation,
//   [3..5]  the local Y axis, the second column,
//   [6..8]  the local Z axis, the third column,
//   [9..11] the translation: the world position of the local origin.
// A local point p maps to p.X * Xaxis + p.Y * Yaxis + p.Z * Zaxis + translation; a direction maps
// through the rotation alone. An element's WTRANS is its owner's WTRANS multiplied by the
// transform of the element's own POS (translation) and ORI (axes).
using System;
using Melnovo.Core.Maths.Geometry;

namespace CadHost
{
    /// <summary>
    /// A host transform: a 3x3 matrix given by its columns, then a translation.
    /// </summary>
    public class HostD3Transform : D3Transform
    {
        private readonly V3 x;
        private readonly V3 y;
        private readonly V3 z;
        private readonly V3 shift;

        private HostD3Transform(V3 x, V3 y, V3 z, V3 shift)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.shift = shift;
        }

        internal static void Register()
        {
            m_internalD3Transform = new HostD3Transform(V3.East, V3.North, V3.Up, new V3());
        }

        /// <summary>
        /// The identity.
        /// </summary>
        protected override D3Transform internalCreate()
        {
            return new HostD3Transform(V3.East, V3.North, V3.Up, new V3());
        }

        /// <summary>
        /// The transform from twelve values in the layout at the top of this file.
        /// </summary>
        protected override D3Transform internalCreate(double[] array12)
        {
            var a = array12;
            return new HostD3Transform(new V3(a[0], a[1], a[2]), new V3(a[3], a[4], a[5]), new V3(a[6], a[7], a[8]), new V3(a[9], a[10], a[11]));
        }

        public override D3Point Multiply(D3Point p2)
        {
            return new HostD3Point(Rotate(HostD3Point.Of(p2)) + shift);
        }

        public override D3Vector Multiply(D3Vector v2)
        {
            return new HostD3Vector(Rotate(HostD3Vector.Of(v2)));
        }

        /// <summary>
        /// The transform that undoes this one. A singular matrix has none.
        /// </summary>
        public override D3Transform Inverse()
        {
            var determinant = x.Dot(y.Cross(z));
            if (determinant == 0)
            {
                throw HostMessage.Error(HostMaths.Module, 4, "The transform is singular");
            }
            // The rows of the inverse matrix.
            V3 r0 = y.Cross(z) * (1 / determinant), r1 = z.Cross(x) * (1 / determinant), r2 = x.Cross(y) * (1 / determinant);
            return new HostD3Transform(new V3(r0.X, r1.X, r2.X), new V3(r0.Y, r1.Y, r2.Y), new V3(r0.Z, r1.Z, r2.Z), -new V3(r0.Dot(shift), r1.Dot(shift), r2.Dot(shift)));
        }

        private V3 Rotate(V3 v)
        {
            return x * v.X + y * v.Y + z * v.Z;
        }

        public override D3Transform Multiply(D3Transform m2) { throw new NotSupportedException(); }
        public override double[] AsArray12() { throw new NotSupportedException(); }
        public override string ToString() { throw new NotSupportedException(); }
        public override D3Transform Clone() { throw new NotSupportedException(); }
        public override bool IsIdentity() { throw new NotSupportedException(); }
        public override bool Transform(D3Plane plane) { throw new NotSupportedException(); }
        public override D3Limits Multiply(D3Limits lim1) { throw new NotSupportedException(); }
        public override bool Equals(D3Transform d2) { throw new NotSupportedException(); }
        public override bool IsOrthogonal(double tol) { throw new NotSupportedException(); }
        public override double Determinant() { throw new NotSupportedException(); }
        public override bool IsSingular() { throw new NotSupportedException(); }
        public override bool GetInverse(D3Transform result) { throw new NotSupportedException(); }
        public override D3Matrix GetRot() { throw new NotSupportedException(); }
        public override D3Vector GetShift() { throw new NotSupportedException(); }
        public override void SetValue(double[] v) { throw new NotSupportedException(); }
        public override void SetShift(D3Vector v) { throw new NotSupportedException(); }
        public override void SetRotation(D3Matrix m) { throw new NotSupportedException(); }
        public override void BeIdentity() { throw new NotSupportedException(); }
        public override void MoveBy(double x, double y, double z) { throw new NotSupportedException(); }
        public override void MoveBy(D3Vector v) { throw new NotSupportedException(); }
        public override void RotateX(double degrees) { throw new NotSupportedException(); }
        public override void RotateY(double degrees) { throw new NotSupportedException(); }
        public override void RotateZ(double degrees) { throw new NotSupportedException(); }
        public override void RotateBy(double degX, double degY, double degZ) { throw new NotSupportedException(); }
        public override void TakeToZAxis(D3Vector v) { throw new NotSupportedException(); }
        public override bool MapOriXTo(D3Point pos, D3Vector vec) { throw new NotSupportedException(); }
        public override bool MapOriXYTo(D3Point pos, D3Vector vec1, D3Vector vec2) { throw new NotSupportedException(); }
        public override bool Map(D3Point posFrom, D3Point posTo, D3Vector vecFrom, D3Vector vecTo) { throw new NotSupportedException(); }
        public override bool Map(D3Point posFrom, D3Point posTo, D3Vector vec1From, D3Vector vec1To, D3Vector vec2From, D3Vector vec2To) { throw new NotSupportedException(); }
        public override bool Invert() { throw new NotSupportedException(); }
        protected override D3Transform internalCreate(D3Matrix theRot, D3Vector theShift) { throw new NotSupportedException(); }
        protected override D3Transform internalCreate(D3Transform transform) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A host rotation matrix, given by its columns.
    /// </summary>
    public class HostD3Matrix : D3Matrix
    {
        private V3 x = V3.East;
        private V3 y = V3.North;
        private V3 z = V3.Up;

        internal static void Register()
        {
            m_internalD3Matrix = new HostD3Matrix();
        }

        /// <summary>
        /// The identity.
        /// </summary>
        protected override D3Matrix internalCreate()
        {
            return new HostD3Matrix();
        }

        public override void BeIdentity()
        {
            x = V3.East;
            y = V3.North;
            z = V3.Up;
        }

        /// <summary>
        /// Follows this rotation by x degrees about the X axis, then y about Y, then z about Z.
        /// </summary>
        public override void RotateBy(double x, double y, double z)
        {
            Func<V3, V3> turn = c => c.Rotate(V3.East, x).Rotate(V3.North, y).Rotate(V3.Up, z);
            this.x = turn(this.x);
            this.y = turn(this.y);
            this.z = turn(this.z);
        }

        public override D3Vector Multiply(D3Vector v2)
        {
            var v = HostD3Vector.Of(v2);
            return new HostD3Vector(x * v.X + y * v.Y + z * v.Z);
        }
    }
}
