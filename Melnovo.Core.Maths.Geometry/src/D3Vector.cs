namespace Melnovo.Core.Maths.Geometry
{
    using Melnovo.Core.Utilities.Messaging;

    /// <summary>
    /// Common base class for all D3Vector implementations, containing common static methods only.
    /// </summary>
    public abstract class D3Vector
    {
        /// <summary>
        /// Instantiation point for static constants.
        /// </summary>
        public static D3Vector D3EAST;
        /// <summary>
        /// Instantiation point for static constants.
        /// </summary>
        public static D3Vector D3WEST;
        /// <summary>
        /// Instantiation point for static constants.
        /// </summary>
        public static D3Vector D3NORTH;
        /// <summary>
        /// Instantiation point for static constants.
        /// </summary>
        public static D3Vector D3SOUTH;
        /// <summary>
        /// Instantiation point for static constants.
        /// </summary>
        public static D3Vector D3UP;
        /// <summary>
        /// Instantiation point for static constants.
        /// </summary>
        public static D3Vector D3DOWN;

        ///<summary>
        /// Instantiation point for creating objects of the implementation specific class.
        /// </summary>
        protected static D3Vector m_internalD3Vector;

        /// <summary>
        /// Protected constructor, use the static Create methods.
        /// </summary>
        protected D3Vector()
        {
        }

        /// <summary>
        /// The X component.
        /// </summary>
        public abstract double X { get; set; }
        /// <summary>
        /// The Y component.
        /// </summary>
        public abstract double Y { get; set; }
        /// <summary>
        /// The Z component.
        /// </summary>
        public abstract double Z { get; set; }

        /// <summary>
        /// Returns a copy of this vector.
        /// </summary>
        public abstract D3Vector Clone();
        /// <summary>
        /// Returns the string form of this vector.
        /// </summary>
        public abstract override string ToString();
        /// <summary>
        /// Parses a vector from a string.
        /// </summary>
        public abstract D3Vector Parse(string str);
        /// <summary>
        /// Implementation specific direction parsing.
        /// </summary>
        protected abstract bool internalParseDirection(string name, out D3Vector dir, out PdmsMessage error);
        /// <summary>
        /// Returns the negated vector.
        /// </summary>
        public abstract D3Vector Negate();
        /// <summary>
        /// Adds a vector.
        /// </summary>
        public abstract D3Vector Add(D3Vector v2);
        /// <summary>
        /// Subtracts a vector.
        /// </summary>
        public abstract D3Vector Subtract(D3Vector v2);
        /// <summary>
        /// Multiplies by a scalar.
        /// </summary>
        public abstract D3Vector Multiply(double d);
        /// <summary>
        /// Divides by a scalar.
        /// </summary>
        public abstract D3Vector Divide(double d);
        /// <summary>
        /// Returns the vector as a point.
        /// </summary>
        public abstract D3Point AsPoint();
        /// <summary>
        /// Returns true if this is the zero vector.
        /// </summary>
        public abstract bool IsZero();
        /// <summary>
        /// Returns the cross product.
        /// </summary>
        public abstract D3Vector Cross(D3Vector v);
        /// <summary>
        /// Returns the dot product.
        /// </summary>
        public abstract double Dot(D3Vector v);
        /// <summary>
        /// Returns the angle to another vector.
        /// </summary>
        public abstract double Angle(D3Vector v);
        /// <summary>
        /// Returns the magnitude.
        /// </summary>
        public abstract double Magnitude();
        /// <summary>
        /// Returns the unit vector.
        /// </summary>
        public abstract D3Vector GetUnit();
        /// <summary>
        /// Returns the nearest axis.
        /// </summary>
        public abstract D3Vector NearestAxis();
        /// <summary>
        /// Approximate projection.
        /// </summary>
        public abstract void ApproxProject(ref int ix, ref int iy);
        /// <summary>
        /// Projects onto a line.
        /// </summary>
        public abstract D3Vector ProjectOntoLine(D3Vector line);
        /// <summary>
        /// Projects onto a plane.
        /// </summary>
        public abstract D3Vector ProjectOntoPlane(D3Vector normal);
        /// <summary>
        /// Compares with another vector within magnitude and angle tolerances.
        /// </summary>
        public abstract bool Equals(D3Vector v, double deltaMag, double deltaAng);
        /// <summary>
        /// Compares with another vector within a magnitude tolerance.
        /// </summary>
        public abstract bool Equals(D3Vector v, double deltaMag);
        /// <summary>
        /// Compares with another vector.
        /// </summary>
        public abstract bool Equals(D3Vector v);
        /// <summary>
        /// Returns true if parallel within the tolerance.
        /// </summary>
        public abstract bool Parallel(D3Vector v, double tol);
        /// <summary>
        /// Returns true if parallel.
        /// </summary>
        public abstract bool Parallel(D3Vector v);
        /// <summary>
        /// Returns true if antiparallel within the tolerance.
        /// </summary>
        public abstract bool Antiparallel(D3Vector v, double tol);
        /// <summary>
        /// Returns true if antiparallel.
        /// </summary>
        public abstract bool Antiparallel(D3Vector v);
        /// <summary>
        /// Returns true if perpendicular within the tolerance.
        /// </summary>
        public abstract bool Perpendicular(D3Vector v, double delta);
        /// <summary>
        /// Returns true if perpendicular.
        /// </summary>
        public abstract bool Perpendicular(D3Vector v);
        /// <summary>
        /// Sets the components.
        /// </summary>
        public abstract void SetXYZ(double x, double y, double z);
        /// <summary>
        /// Scales the vector.
        /// </summary>
        public abstract void ScaleBy(double s);

        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Vector internalCreate();
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Vector internalCreate(double x, double y, double z);
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Vector internalCreate(double[] v);
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Vector internalCreate(D3Point pa, D3Point pb);
        /// <summary>
        /// Implementation specific creation.
        /// </summary>
        protected abstract D3Vector internalCreate(D3Vector v);

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <returns>Returns a new vector.</returns>
        public static D3Vector Create()
        {
            // Every vector factory forwards to m_internalD3Vector, so an implementation must
            // register itself before the first Create; until it does, each call throws a
            // NullReferenceException.
            return m_internalD3Vector.internalCreate();
        }

        /// <summary>
        /// Constructor from components.
        /// </summary>
        /// <returns>Returns a new vector.</returns>
        public static D3Vector Create(double x, double y, double z)
        {
            // The components go to the implementation unchanged, with no normalising or range
            // check here.
            return m_internalD3Vector.internalCreate(x, y, z);
        }

        /// <summary>
        /// Constructor from an array.
        /// </summary>
        /// <returns>Returns a new vector.</returns>
        public static D3Vector Create(double[] v)
        {
            // The length check on v belongs to the implementation; nothing here guards against a
            // null or short array.
            return m_internalD3Vector.internalCreate(v);
        }

        /// <summary>
        /// Constructor from two points.
        /// </summary>
        /// <returns>Returns a new vector.</returns>
        public static D3Vector Create(D3Point pa, D3Point pb)
        {
            // The operand order is passed through unchanged, so any swap of pa and pb happens in
            // the implementation, not here.
            return m_internalD3Vector.internalCreate(pa, pb);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="v2">The vector to clone.</param>
        /// <returns>Returns a copy of the vector <paramref name="v2"/>.</returns>
        public static D3Vector Create(D3Vector v2)
        {
            // Unlike Clone, this works from the static entry point, so it can copy a vector
            // without calling a member on it.
            return m_internalD3Vector.internalCreate(v2);
        }

        /// <summary>
        /// Static method for parsing strings and attempting to turn them into valid directions.
        /// </summary>
        /// <param name="name">String containing the direction name.</param>
        /// <param name="dir">When successful, holds the first of the requested direction.</param>
        /// <param name="error">When not successful, this provides a suitable PML compatible error.</param>
        /// <returns>Returns true if direction string was successfully parsed, false otherwise.</returns>
        public static bool ParseDirection(string name, out D3Vector dir, out PdmsMessage error)
        {
            // This is static but routed through the registered instance, so direction names parse
            // only after registration. The out values are set by the implementation, and callers
            // should read error only when the result is false.
            return m_internalD3Vector.internalParseDirection(name, out dir, out error);
        }

        /// <summary>
        /// Compares this vector with another object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any non-null object that is not a D3Vector compares unequal; a null or a vector
            // goes on to the typed comparison.
            if (obj != null && !(obj is D3Vector))
            {
                return false;
            }
            return Equals((D3Vector)obj);
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from reference identity, while Equals compares by value. Equal
            // vectors may therefore land in different hash buckets, so do not key hashed
            // collections on vector value.
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(D3Vector left, D3Vector right)
        {
            // The object casts test the references for null; without them this line would call
            // operator == again and recurse forever. Two nulls are equal.
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(D3Vector left, D3Vector right)
        {
            // This is the exact negation of operator ==, null cases included.
            return (object)left == null ? (object)right != null : !left.Equals(right);
        }

        /// <summary>
        /// Negation operator.
        /// </summary>
        public static D3Vector operator -(D3Vector v)
        {
            // A null operand throws here; the operator itself adds no null handling.
            return v.Negate();
        }

        /// <summary>
        /// Addition operator.
        /// </summary>
        public static D3Vector operator +(D3Vector v1, D3Vector v2)
        {
            // The operator forwards to Add on the left operand, so that operand must not be null.
            return v1.Add(v2);
        }

        /// <summary>
        /// Subtraction operator.
        /// </summary>
        public static D3Vector operator -(D3Vector v1, D3Vector v2)
        {
            // The result is v1 minus v2, and the operand order is kept as written.
            return v1.Subtract(v2);
        }

        /// <summary>
        /// Scalar multiplication operator.
        /// </summary>
        public static D3Vector operator *(D3Vector v1, double d)
        {
            // Only vector * scalar is defined; scalar * vector has no overload and will not
            // compile.
            return v1.Multiply(d);
        }

        /// <summary>
        /// Scalar division operator.
        /// </summary>
        public static D3Vector operator /(D3Vector v1, double d)
        {
            // Division by zero is not guarded here, so the result follows the implementation's
            // Divide.
            return v1.Divide(d);
        }
    }
}
