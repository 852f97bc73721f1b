using System;

namespace Melnovo.Core.Maths.Geometry
{
	/// <summary>
	/// Abstract front for 2D vectors with value operators. Instances come only from the static
	/// Create overloads.
	/// </summary>
	public abstract class D2Vector
	{
		#region Public Static Fields
		/// <summary>
		/// These fields have no initializer here, so they stay null until assigned. They are shared
		/// references to mutable vectors. Clone one before calling SetXY, ScaleBy, Rotate90 or
		/// another mutating method, or every user of the field sees the change.
		/// </summary>
		public static D2Vector D2RIGHT;
		public static D2Vector D2LEFT;
		public static D2Vector D2UP;
		public static D2Vector D2DOWN;
		#endregion

		#region Public Properties
		public abstract double X { get; set; }
		public abstract double Y { get; set; }
		#endregion

		#region Protected Static Field
		/// <summary>
		/// Every Create overload uses this prototype. It must be assigned before the first Create
		/// call, or Create throws NullReferenceException.
		/// </summary>
		protected static D2Vector m_internalD2Vector;
		#endregion // PROTECTED STATIC FIELD

		public abstract D2Vector Clone();
		public abstract override string ToString();
		/// <summary>
		/// This is an instance method, so parsing needs an existing vector to call it on, for
		/// example one from Create().
		/// </summary>
		public abstract D2Vector Parse(String str);
		public abstract bool IsZero();
		public abstract D2Vector Negate();
		public abstract D2Vector Add(D2Vector v2);
		public abstract D2Vector Subtract(D2Vector v2);
		public abstract D2Vector Multiply(double d);
		public abstract D2Vector Divide(double d);
		public abstract D2Point AsPoint();
		/// <summary>
		/// The overloads take both deltaMag and deltaAng, deltaMag only, or no tolerance. The ==
		/// and != operators and Equals(object) all reach only the form with no tolerance argument.
		/// </summary>
		public abstract bool Equals(D2Vector v, double deltaMag, double deltaAng);
		public abstract bool Equals(D2Vector v, double deltaMag);
		public abstract bool Equals(D2Vector v);
		public abstract bool Parallel(D2Vector v, double delta);
		public abstract bool Parallel(D2Vector v);
		public abstract bool Antiparallel(D2Vector v, double delta);
		public abstract bool Antiparallel(D2Vector v);
		public abstract bool Perpendicular(D2Vector v, double delta);
		public abstract bool Perpendicular(D2Vector v);
		public abstract double Dot(D2Vector v);
		public abstract double Cross(D2Vector v);
		public abstract double Angle(D2Vector v);
		public abstract double Magnitude();
		public abstract double PolarAngle();
		public abstract D2Vector GetUnit();
		public abstract D2Vector NearestAxis();
		public abstract void SetXY(double x, double y);
		public abstract void RotateByDegrees(double degrees);
		public abstract void RotateByRadians(double radians);
		public abstract void Rotate90();
		public abstract void ScaleBy(double s);
		public abstract void MirrorX();
		public abstract void MirrorY();

        #region Protected Operations

        /// <summary>
        /// Dummy constructor
        /// </summary>
        protected abstract D2Vector internalCreate();

        /// <summary>
        /// Class constructor with two pass by value arguments
        /// </summary>
        protected abstract D2Vector internalCreate(double x, double y);
 
        /// <summary>
        /// Class constructor with one pass by value array argument
        /// </summary>
        protected abstract D2Vector internalCreate(double[] v);

        /// <summary>
        /// Class constructor with two pass by reference argument
        /// </summary>
        protected abstract D2Vector internalCreate(D2Point a, D2Point b);
 
        /// <summary>
        /// Class constructor with a pass by reference argument (copy constructor)
        /// </summary>
        protected abstract D2Vector internalCreate(D2Vector v);

        #endregion

        #region Public Operations

        /// <summary>
        /// Dummy constructor
        /// </summary>
        public static D2Vector Create()
        {
            return m_internalD2Vector.internalCreate();
        }

        /// <summary>
        /// Class constructor with two pass by value arguments
        /// </summary>
        public static D2Vector Create(double x, double y)
        {
            return m_internalD2Vector.internalCreate(x, y);
        }

        /// <summary>
        /// Class constructor with one pass by value array argument
        /// </summary>
        public static D2Vector Create(double[] v)
        {
            return m_internalD2Vector.internalCreate(v);
        }

        /// <summary>
        /// Class constructor with two pass by reference arguments
        /// </summary>
        public static D2Vector Create(D2Point a, D2Point b)
        {
            return m_internalD2Vector.internalCreate(a, b);
        }

        /// <summary>
        /// Class constructor with a pass by reference argument (copy constructor)
        /// </summary>
        public static D2Vector Create(D2Vector v)
        {
            return m_internalD2Vector.internalCreate(v);
        }

        #endregion // PUBLIC OPERATIONS

        #region Public Overridden Methods

        /// <summary>
        /// Compares two D2Vector objects for equal value
        /// </summary>
        public override bool Equals(object a)
        {
            // Only a D2Vector or null may be passed. Any other type makes the cast throw
            // InvalidCastException.
            return this.Equals((D2Vector)a);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion


        #region Public Operators

        /// <summary>
        /// Implements the equality operator
        /// </summary>
	    public static bool operator == (D2Vector left, D2Vector right)
	    {
            // The casts to Object stop the null checks from recursing into this operator. A
            // non-null left decides through Equals(D2Vector), not through the overloads that take
            // explicit tolerances.
            return ((Object)left == null ? (Object)right == null : left.Equals(right));
	    }
        
        /// <summary>
        /// Implements the inequality operator
        /// </summary>
        public static bool operator != (D2Vector left, D2Vector right)
        {
            return ((Object)left == null ? (Object)right != null : !left.Equals(right));
        }
        
        /// <summary>
        /// Negates a D2Vector
        /// </summary>
        public static D2Vector operator - (D2Vector v)
        {
            // Delegates to Negate. A null operand throws NullReferenceException.
            return v.Negate();
        }
        
        /// <summary>
        /// Adds two D2Vector objects
        /// </summary>
        public static D2Vector operator + (D2Vector v1, D2Vector v2)
        {
            return v1.Add(v2);
        }

        /// <summary>
        /// Subtracts one D2Vector from another
        /// </summary>
        public static D2Vector operator - (D2Vector v1, D2Vector v2)
        {
            return v1.Subtract(v2);
        }

        /// <summary>
        /// Multiplies a D2Vector by a scalar value
        /// </summary>
        public static D2Vector operator * (D2Vector v1, double d)
        {
            // Only vector * scalar is declared. Writing scalar * vector does not compile.
            return v1.Multiply(d);
        }

        /// <summary>
        /// Divides a D2Vector by a scalar value
        /// </summary>
        public static D2Vector operator / (D2Vector v1, double d)
        {
            return v1.Divide(d);
        }

        #endregion

        #region Protected Constructors

		/// <summary>
		/// Constructor is protected so that only facade or derived classes can construct
		/// </summary>
		protected D2Vector() {}

		#endregion
	}
}
