using System;
using System.Linq;

namespace Melnovo.Core.Maths.Geometry
{
	/// <summary>
	/// Abstract front for a 2D span described by a first point, a bulge and a last point. Instances
	/// come only from the static Create overloads.
	/// </summary>
	public abstract class D2Span
	{
		#region Protected Static Field
		/// <summary>
		/// Every Create overload uses this prototype. It must be assigned before the first Create
		/// call, or Create throws NullReferenceException.
		/// </summary>
		protected static D2Span m_internalD2Span;
	  #endregion // PROTECTED STATIC FIELD
		public abstract D2Span Clone();
		public abstract override string ToString();
		public abstract bool Equals(D2Span d2);
		public abstract double GetFirstX();
		public abstract double GetFirstY();
		public abstract double GetLastX();
		public abstract double GetLastY();
		public abstract double GetBulge();
		public abstract double GetLength();
		public abstract double GetAreaUnder();
		public abstract double GetRadius();
		public abstract double GetAlpha0();
		public abstract double GetAlpha1();
		public abstract D2Point GetMidPoint();
		public abstract D2Point GetCentre();
		public abstract D2Point GetEndNearest(D2Point p);
		public abstract D2Point GetFirst();
		public abstract D2Point GetLast();
		public abstract bool IsNull();
		public abstract bool IsStraight();
		public abstract D2Limits MinMaxBox();

		/// <summary>
		/// Evaluates et D2Point from parameterisation of a D2Span for 0.0 &lt;= uarg &lt;= 1.0
		/// </summary>
		public abstract D2Point EvaluatePoint(double uarg);

		/// <summary>
		/// Evaluates the first derivative of D2Span from parameterisation for 0.0 &lt;= uarg &lt;= 1.0
		/// </summary>
		public abstract D2Vector EvaluateDeriv(double uarg);
		public abstract bool LeadsSmoothlyTo(D2Span next);

		// Create a polygonal version of the span
		public abstract D2PolyLine GetApproxPolyLine(Double tol);

		// Create a polygonal version of the span using a specified number of steps
		public abstract D2PolyLine GetApproxPolyLineInSteps(Int32 nSteps);

		// Create a polygonal version of D2Span turning a curved span
		// into a straight lined representation of the span with the tolerance given
		public abstract D2PolyLine FacetToTol(double tol);

		// Offset - will cause discontinuity if the span is a Navex
		public abstract void Offset(double dist);
		public abstract void MoveBy(D2Vector v);
		public abstract void RotateBy(double angle);
		public abstract void RotateBy(double angle, D2Point pivot);
		public abstract void Reverse();
		public abstract void Complement();
		public abstract void SetFirst(D2Point p);
		public abstract void SetLast(D2Point p);
		public abstract void SetBulge(double b);
		/// <summary>
		/// Sets both end points and the bulge in one call. The bulge sits between the points, as in
		/// Create(D2Point, double, D2Point).
		/// </summary>
		public abstract void SetValue(D2Point s, double b, D2Point e);


        #region PROTECTED OPERATIONS
        protected abstract D2Span internalCreate();
        protected abstract D2Span internalCreate(D2Point p, double b, D2Point q);
        protected abstract D2Span internalCreate(D2Point a, D2Point b, D2Point c);
        protected abstract D2Span internalCreate(D2Span a);
        #endregion // PROTECTED OPERATIONS
        #region PUBLIC OPERATIONS
        /// <summary>
        /// Default constructor
        /// </summary>
        public static D2Span Create()
        {
            return m_internalD2Span.internalCreate();
        }

        /// <summary>
        /// Constructor with known values
        /// </summary>
        public static D2Span Create(D2Point p, double b, D2Point q)
        {
            // This overload and Create(D2Point, D2Point, D2Point) differ only in the middle
            // argument. A numeric middle value selects this one and is taken as the bulge.
            return m_internalD2Span.internalCreate(p, b, q);
        }

        /// <summary>
        /// Constructor with three points, creates unknown bulge
        /// </summary>
        public static D2Span Create(D2Point a, D2Point b, D2Point c)
        {
            // Here b is a third point, not a bulge like the b of the overload above.
            return m_internalD2Span.internalCreate(a, b, c);
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public static D2Span Create(D2Span a)
        {
            return m_internalD2Span.internalCreate(a);
        }
        #endregion // PUBLIC OPERATIONS
        #region Public Overridden Methods

        /// <summary>
        /// Implements the logical symbol '=' operator for D2Span type
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // Only a D2Span or null may be passed. Any other type makes the cast throw
            // InvalidCastException.
            return this.Equals((D2Span)obj);
        }

        /// <summary>
        /// to avoid compiler warning for unoverriden method
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Public Operators

        /// <summary>
        /// Implements the logical symbol '==' operator for D2Span type
        /// </summary>
        public static Boolean operator == (D2Span left, D2Span right)
        {
            // The casts to Object avoid calling this operator again. A non-null left always
            // decides through Equals(D2Span), even when right is null.
            return ((Object)left == null ? (Object)right == null : left.Equals(right));
        }

        /// <summary>
        /// Implements the logical symbol '!=' operator for D2Span type
        /// </summary>
        public static Boolean operator != (D2Span left, D2Span right)
        {
            return ((Object)left == null ? (Object)right != null : !left.Equals(right));
        }
        #endregion

        #region Protected Constructors

		/// <summary>
		/// Constructor is protected so that only facade or derived classes can construct
		/// </summary>
		protected D2Span() {}

		#endregion
	}
}
