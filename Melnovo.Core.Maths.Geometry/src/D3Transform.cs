namespace Melnovo.Core.Maths.Geometry
{
    using System.Security;

    /// <summary>
    /// Common base class for all D3Transform imlementations, containing common static methods only.
    /// </summary>
    public abstract class D3Transform
    {
        ///<summary>
        /// Instantiation point for creating objects of the implementation specific class.
        /// </summary>
        protected static D3Transform m_internalD3Transform;

        /// <summary>
        /// Protected constructor, use the static Create methods.
        /// </summary>
        protected D3Transform()
        {
        }

        /// <summary>
        /// Returns a copy of this transform.
        /// </summary>
        public abstract D3Transform Clone();
        /// <summary>
        /// Returns the string form of this transform.
        /// </summary>
        public abstract override string ToString();
        /// <summary>
        /// Returns true if this is the identity transform.
        /// </summary>
        public abstract bool IsIdentity();
        /// <summary>
        /// Transforms the supplied plane.
        /// </summary>
        public abstract bool Transform(D3Plane plane);
        /// <summary>
        /// Multiplies this transform by another transform.
        /// </summary>
        public abstract D3Transform Multiply(D3Transform m2);
        /// <summary>
        /// Applies this transform to a point.
        /// </summary>
        public abstract D3Point Multiply(D3Point p2);
        /// <summary>
        /// Applies this transform to a vector.
        /// </summary>
        public abstract D3Vector Multiply(D3Vector v2);
        /// <summary>
        /// Applies this transform to limits.
        /// </summary>
        public abstract D3Limits Multiply(D3Limits lim1);
        /// <summary>
        /// Compares this transform with another transform.
        /// </summary>
        public abstract bool Equals(D3Transform d2);
        /// <summary>
        /// Returns true if the rotation is orthogonal within the tolerance.
        /// </summary>
        public abstract bool IsOrthogonal(double tol);
        /// <summary>
        /// Returns the determinant.
        /// </summary>
        public abstract double Determinant();
        /// <summary>
        /// Returns true if the transform is singular.
        /// </summary>
        public abstract bool IsSingular();
        /// <summary>
        /// Places the inverse of this transform into <paramref name="result"/>.
        /// </summary>
        public abstract bool GetInverse(D3Transform result);
        /// <summary>
        /// Returns the inverse of this transform.
        /// </summary>
        public abstract D3Transform Inverse();
        /// <summary>
        /// Returns the rotation part.
        /// </summary>
        public abstract D3Matrix GetRot();
        /// <summary>
        /// Returns the shift part.
        /// </summary>
        public abstract D3Vector GetShift();
        /// <summary>
        /// Returns the transform as an array of 12 values.
        /// </summary>
        public abstract double[] AsArray12();
        /// <summary>
        /// Sets the transform from an array of values.
        /// </summary>
        public abstract void SetValue(double[] v);
        /// <summary>
        /// Sets the shift part.
        /// </summary>
        public abstract void SetShift(D3Vector v);
        /// <summary>
        /// Sets the rotation part.
        /// </summary>
        public abstract void SetRotation(D3Matrix m);
        /// <summary>
        /// Makes this the identity transform.
        /// </summary>
        public abstract void BeIdentity();
        /// <summary>
        /// Moves the transform by the given offsets.
        /// </summary>
        public abstract void MoveBy(double x, double y, double z);
        /// <summary>
        /// Moves the transform by the given vector.
        /// </summary>
        public abstract void MoveBy(D3Vector v);
        /// <summary>
        /// Rotates about the X axis.
        /// </summary>
        public abstract void RotateX(double degrees);
        /// <summary>
        /// Rotates about the Y axis.
        /// </summary>
        public abstract void RotateY(double degrees);
        /// <summary>
        /// Rotates about the Z axis.
        /// </summary>
        public abstract void RotateZ(double degrees);
        /// <summary>
        /// Rotates about the X, Y and Z axes.
        /// </summary>
        public abstract void RotateBy(double degX, double degY, double degZ);
        /// <summary>
        /// Takes the supplied vector to the Z axis.
        /// </summary>
        public abstract void TakeToZAxis(D3Vector v);
        /// <summary>
        /// Maps the origin and X axis to the given position and vector.
        /// </summary>
        public abstract bool MapOriXTo(D3Point pos, D3Vector vec);
        /// <summary>
        /// Maps the origin, X and Y axes to the given position and vectors.
        /// </summary>
        public abstract bool MapOriXYTo(D3Point pos, D3Vector vec1, D3Vector vec2);
        /// <summary>
        /// Maps a position and vector to another position and vector.
        /// </summary>
        public abstract bool Map(D3Point posFrom, D3Point posTo, D3Vector vecFrom, D3Vector vecTo);
        /// <summary>
        /// Maps a position and two vectors to another position and two vectors.
        /// </summary>
        public abstract bool Map(D3Point posFrom, D3Point posTo, D3Vector vec1From, D3Vector vec1To, D3Vector vec2From, D3Vector vec2To);
        /// <summary>
        /// Inverts this transform.
        /// </summary>
        public abstract bool Invert();

        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Transform internalCreate();
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Transform internalCreate(double[] array12);
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Transform internalCreate(D3Matrix theRot, D3Vector theShift);
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Transform internalCreate(D3Transform transform);

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <returns>Returns a new transform instance.</returns>
        public static D3Transform Create()
        {
            // The static factories all forward to m_internalD3Transform, so an implementation must
            // assign that field before any Create call; while it is still null, each Create throws
            // a NullReferenceException.
            return m_internalD3Transform.internalCreate();
        }

        /// <summary>
        /// Constructor from an array of 12 values
        /// </summary>
        /// <param name="array12">The transform values.</param>
        /// <returns>Returns a new transform instance.</returns>
        public static D3Transform Create(double[] array12)
        {
            // The values go to the registered implementation unchanged, and any length or layout
            // check on array12 is left to it.
            return m_internalD3Transform.internalCreate(array12);
        }

        /// <summary>
        /// Constructor from a rotation and a shift
        /// </summary>
        /// <param name="theRot">The rotation.</param>
        /// <param name="theShift">The shift.</param>
        /// <returns>Returns a new transform instance.</returns>
        public static D3Transform Create(D3Matrix theRot, D3Vector theShift)
        {
            // Rotation and shift are handed over as given; whether they are copied or kept by
            // reference depends on the implementation.
            return m_internalD3Transform.internalCreate(theRot, theShift);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="transform">The transform to be cloned.</param>
        /// <returns>Returns a copy of the supplied transform instance.</returns>
        public static D3Transform Create(D3Transform transform)
        {
            // This forwards to the implementation's copy creation, giving the same kind of result
            // as Clone when the implementation keeps the two consistent.
            return m_internalD3Transform.internalCreate(transform);
        }

        /// <summary>
        /// Compares this transform with another object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The cast throws InvalidCastException when obj is some other non-null type, so
            // Equals(object) is only usable for comparing transforms. A null obj passes the cast
            // and reaches the abstract overload.
            return Equals((D3Transform)obj);
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from object identity, so two transforms that Equals reports as equal
            // can still hash differently. Dictionaries and hash sets keyed on transforms therefore
            // match by reference, not by value.
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(D3Transform left, D3Transform right)
        {
            // Casting to object forces a reference null test; using == on D3Transform here would
            // call this operator again and recurse without end. Two nulls are equal, and null
            // versus a transform is unequal.
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(D3Transform left, D3Transform right)
        {
            // This mirrors operator ==, giving the opposite result for every pair of operands,
            // nulls included.
            return (object)left == null ? (object)right != null : !left.Equals(right);
        }

        /// <summary>
        /// Multiplication operator.
        /// </summary>
        public static D3Transform operator *(D3Transform t1, D3Transform t2)
        {
            // A null t1 throws here. Which side is applied first is decided by the
            // implementation's Multiply, and the operator keeps the operand order.
            return t1.Multiply(t2);
        }
     }
}
