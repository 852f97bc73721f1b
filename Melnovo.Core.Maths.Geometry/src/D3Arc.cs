using System;
using System.Linq;

namespace Melnovo.Core.Maths.Geometry
{
	/// <summary>
	/// Abstract front for 3D arcs in an oriented plane. Instances come only from the static Create
	/// overloads.
	/// </summary>
	public abstract class D3Arc
	{
		#region Protected Static Field
		/// <summary>
		/// Every Create overload uses this prototype. It must be assigned before the first Create
		/// call, or Create throws NullReferenceException.
		/// </summary>
		protected static D3Arc m_internalD3Arc;
	  #endregion // PROTECTED STATIC FIELD
		public abstract D3Arc Clone();
		public abstract override string ToString();
		/// <summary>
		/// The == and != operators and Equals(object) reach only the overload without tolerance.
		/// Call this one directly to compare within tol.
		/// </summary>
		public abstract bool Equals(D3Arc a, double tol);
		public abstract bool Equals(D3Arc a);
		public abstract D3OrientedPlane OrientedPlane();
		/// <summary>
		/// Getter and setter share a name: OrientedPlane() reads and OrientedPlane(plane) writes.
		/// Radius, StartAngle and EndAngle follow the same pattern.
		/// </summary>
		public abstract void OrientedPlane(D3OrientedPlane plane);
		public abstract D3Point Centre();
		public abstract double Radius();
		public abstract void Radius(double rad);
		public abstract double StartAngle();
		public abstract void StartAngle(double angle);
		public abstract double EndAngle();
		public abstract void EndAngle(double angle);
		public abstract bool IsAnticlockwise();
		public abstract void SetAnticlockwise(bool isAnticlock);
		public abstract D3Point Start();
		public abstract D3Point End();
		public abstract D3Point Mid();

		/// <summary>
		/// Calculates a point defined by a general parameter (angle)
		/// </summary>
		public abstract D3Point Position(double angle);
		public abstract D3Vector StartTangent();
		public abstract D3Vector EndTangent();

		/// <summary>
		/// Calculates the tangent by a general parameter (angle)
		/// </summary>
		public abstract D3Vector Tangent(double angle);
		public abstract bool IsCircle();
		public abstract bool InValid();
		public abstract bool IsOnArc(D3Point p);
		public abstract bool Intersections(D3Arc a, D3Point pa, D3Point pb);

		/// <summary>
		/// Will try and bend only when this->OrientedPlane().Contains(lin)
		/// and this->OrientedPlane().Normal().IsPerpendicular(lin.Direction())
		/// both from this->OrientedPlane() and not from the bend itself!!
		/// Will return the first intersection if lin is along the tangent.
		/// </summary>
		public abstract bool Intersections(D3FiniteLine lin, D3Point pa, D3Point pb);

		/// <summary>
		/// Will try and bend only when this->OrientedPlane().Contains(plan)
		/// and this->OrientedPlane().Normal().IsPerpendicular(lin.Normal())
		/// both from this->OrientedPlane() and not from the bend itself!!
		/// Also location of plane is irrelevant.
		/// Will return the first intersection if plan is normal to the arc.
		/// </summary>
		public abstract bool Intersections(D3OrientedPlane plan, D3Point pa, D3Point pb);

		/// <summary>
		/// Method that implements the following
		/// suppose pIn holds the pole point as
		/// input. The plane of tangency is the
		/// plane of the input arc.
		/// The method will set its pole point to
		/// pa, pb as described as follows.
		/// </summary>
		public abstract bool TangentPoints(D3Point pIn, D3Point pa, D3Point pb);

        #region Protected Methods

        protected abstract D3Arc internalCreate();
        protected abstract D3Arc internalCreate(D3Arc arc);
        protected abstract D3Arc internalCreate(D3Point start, D3Point mid, D3Point end);
        protected abstract D3Arc internalCreate(D3OrientedPlane plane, double radius);
        protected abstract D3Arc internalCreate(D3Point pole, D3Point start, D3Point end, double radius);

        #endregion // PROTECTED METHODS

        #region Public Methods

        /// <summary>
        /// Dummy constructor.
        /// </summary>
        public static D3Arc Create()
        {
            return m_internalD3Arc.internalCreate();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public static D3Arc Create(D3Arc arc)
        {
            return m_internalD3Arc.internalCreate(arc);
        }

        /// <summary>
        /// Constructor by three points.
        /// </summary>
        public static D3Arc Create(D3Point start,
                                            D3Point mid,
                                          D3Point end)
        {
            // The points pass through in the order start, mid, end.
            return m_internalD3Arc.internalCreate(start, mid, end);
        }

        /// <summary>
        /// Constructor by points and radius.
        /// </summary>
        public static D3Arc Create(D3Point pole,
                                          D3Point start,
                                          D3Point end,
                                          double radius)
        {
            // Argument order is pole, start, end, radius.
            return m_internalD3Arc.internalCreate(pole, start, end, radius);
        }

        /// <summary>
        /// No start or end point is given here. Angles can be set afterwards through
        /// StartAngle(double) and EndAngle(double).
        /// </summary>
        public static D3Arc Create(D3OrientedPlane plane, double radius)
        {
            return m_internalD3Arc.internalCreate(plane, radius);
        }

        #endregion // PUBLIC METHODS


        #region Public Operators

        /// <summary>
        /// Implements the logical symbol '==' operator for D3Arc type
        /// </summary>
        public static bool operator == (D3Arc left, D3Arc right)
        {
            // Casting to Object keeps the null checks from re-entering this operator. A null left
            // equals only a null right.
            return ((Object)left == null ? (Object)right == null : left.Equals(right));
        }

        /// <summary>
        /// Implements the logical symbol '!=' operator for D3Arc type
        /// </summary>
        public static bool operator != (D3Arc left, D3Arc right)
        {
            return ((Object)left == null ? (Object)right != null : !left.Equals(right));
        }

        #endregion

        #region Public Overridden Methods

        /// <summary>
        /// Implements the logical symbol '=' operator for D3Arc type
        /// </summary>
        public override Boolean Equals(Object a)
        {
            // Only a D3Arc or null may be passed. Any other type makes the cast throw
            // InvalidCastException.
            return this.Equals((D3Arc)a);
        }

        /// <summary>
        /// to avoid compiler warning for unoverriden method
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
		protected D3Arc() {}

	#endregion
	}
}
