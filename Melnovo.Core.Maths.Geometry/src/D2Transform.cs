using System;
using System.Linq;

namespace Melnovo.Core.Maths.Geometry
{
	/// <summary>
	/// Abstract front for 2D transforms. They are built from an array, from a D2Matrix plus a
	/// D2Vector shift, or by copying. Instances come only from the static Create overloads.
	/// </summary>
	public abstract class D2Transform
	{
		#region PROTECTED FIELDS
		/// <summary>
		/// Every Create overload uses this prototype. It must be assigned before the first Create
		/// call, or Create throws NullReferenceException.
		/// </summary>
		protected static D2Transform m_internalD2Transform;
		#endregion // PROTECTED FIELDS
		public abstract override string ToString();
		public abstract D2Transform Multiply(D2Transform t2);
		public abstract D2Point Multiply(D2Point p2);
		public abstract D2Vector Multiply(D2Vector v2);
		public abstract D2Limits Multiply(D2Limits lim2);
		public abstract D2Transform Clone();
		public abstract bool Equals(D2Transform d2);
		public abstract bool IsIdentity();
		public abstract bool IsOrthogonal(double tol);
		public abstract double Determinant();
		public abstract bool IsSingular();
		public abstract bool GetInverse(D2Transform result);
		public abstract D2Transform Inverse();
		public abstract bool Invert();
		public abstract D2Matrix GetRot();
		public abstract D2Vector GetShift();
		public abstract double[] AsArray6();
		public abstract void SetValues(double[] v);
		public abstract void BeIdentity();
		public abstract void MoveBy(double x, double y);
		public abstract void MoveBy(D2Vector v);
		public abstract void RotateByDegrees(double degrees);
		public abstract void RotateByRadians(double radians);
		public abstract void TakeToYAxis(D2Vector v);
		public abstract void TakeToXAxis(D2Vector v);
		public abstract bool MapOriXTo(D2Point pos, D2Vector vec);
		public abstract bool Map(D2Point posFrom, D2Point posTo, D2Vector vecFrom, D2Vector vecTo);

        #region PROTECTED OPERATIONS

        protected abstract D2Transform internalCreate();
        protected abstract D2Transform internalCreate(Double[] v);
        protected abstract D2Transform internalCreate(D2Matrix theRot, D2Vector theShift);
        protected abstract D2Transform internalCreate(D2Transform transform);

        #endregion // PROTECTED OPERATIONS

        #region PUBLIC OPERATIONS

        /// <summary>
        /// Default constructor
        /// </summary>
        public static D2Transform Create()
        {
            return m_internalD2Transform.internalCreate();
        }

        /// <summary>
        /// Main constructor to construct a transform from an array
        /// </summary>
        public static D2Transform Create(Double[] v)
        {
            return m_internalD2Transform.internalCreate(v);
        }

        /// <summary>
        /// Main construstor to form transform from 2d matrix and 2d shift
        /// </summary>
        public static D2Transform Create(D2Matrix theRot, D2Vector theShift)
        {
            return m_internalD2Transform.internalCreate(theRot, theShift);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public static D2Transform Create(D2Transform transform)
        {
            return m_internalD2Transform.internalCreate(transform);
        }

        #endregion // PUBLIC OPERATIONS

        #region PUBLIC OBJECT METHODS

        /// <summary>
        /// Implements the logical symbol '==' operator for the D2Transform type
        /// </summary>
        public static Boolean operator == (D2Transform left, D2Transform right)
        {
            // The casts to Object compare references, so testing for null does not recurse into
            // this operator. A null left equals only a null right.
            return ((Object)left == null ? (Object)right == null : left.Equals(right));
        }

        /// <summary>
        /// Implements the logical symbol '!=' operator for the D2Transform type
        /// </summary>
        public static Boolean operator != (D2Transform left, D2Transform right)
        {
            return ((Object)left == null ? (Object)right != null : !left.Equals(right));
        }

        /// <summary>
        /// Implements the logical symbol '*' operator for the D2Transform type
        /// </summary>
        public static D2Transform operator * (D2Transform t1, D2Transform t)
        {
            // Transform composition is not commutative in general, so the left operand is kept as
            // the receiver of Multiply. A null t1 throws NullReferenceException.
            return t1.Multiply(t);
        }
        #endregion

        #region PUBLIC OVERRIDDEN FUNCTIONS

        /// <summary>
        /// Overrides the '=' operator for the D2Transform type
        /// </summary>
        public override Boolean Equals(Object o)
        {
            // Only a D2Transform or null may be passed. Any other type makes the cast throw
            // InvalidCastException.
            return this.Equals((D2Transform)o);
        }

        /// <summary>
        /// Avoids compiler warning for unoverridden method
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Protected Constructors

		/// <summary>
		/// Constructor is protected so that only facade or derived classes can construct
		/// </summary>
		protected D2Transform() {}

		#endregion
	}
}
