/*
 * Declares an abstract finite line segment in 3D with queries for its ends, direction, length and
 * distances, tests against points and other lines, and in-place edits such as move, mirror and
 * scale. Callers get instances only through the static Create overloads, each of which forwards
 * its arguments unchanged to the matching protected internalCreate of one shared instance held in
 * a static field. A subclass must therefore set that field before the first Create call. Equality
 * operators and Equals(Object) all route to the abstract Equals(D3FiniteLine).
 */
using System;

namespace Melnovo.Core.Maths.Geometry
{
	public abstract class D3FiniteLine
	{
		#region Protected Static Field
		/// <summary>
		/// Shared instance whose internalCreate overrides build every new line; while it is null,
		/// each Create overload throws a NullReferenceException.
		/// </summary>
		protected static D3FiniteLine m_internalD3FiniteLine;
	  #endregion // PROTECTED STATIC FIELD
		public abstract D3FiniteLine Clone();
		public abstract override string ToString();
		public abstract D3Point Start();
		public abstract D3Point End();
		public abstract D3Point Middle();

		/// <summary>
		/// Linear interpolation between Start and End. Parameterisation parameter is t
		/// </summary>
		public abstract D3Point InterPoint(double t);
		public abstract double Length();
		public abstract D3Vector Direction();
		public abstract D3Vector UnitDirection();
		public abstract D3Limits Box();
		public abstract bool OnLine(D3Point p, double tol);
		public abstract bool OnLine(D3Point p);
		public abstract bool Parallel(D3FiniteLine f, double tol);
		public abstract bool Parallel(D3FiniteLine f);
		public abstract bool Antiparallel(D3FiniteLine f, double tol);
		public abstract bool Antiparallel(D3FiniteLine f);
		public abstract bool Coplanar(D3FiniteLine f, double tol);
		public abstract bool Coplanar(D3FiniteLine f);
		public abstract bool CheckLength(double tol);
		public abstract bool CheckLength();
		public abstract D3Point NearestPointToOrigin();
		public abstract D3Point NearestPoint(D3Point pt);
		public abstract D3Point PerpendicularPoint(D3Point point);
		public abstract double PerpendicularDistance(D3Point point);
		public abstract double PolarAngleInRadians();
		public abstract double AzimuthalAngleInRadians();
		public abstract double DistanceFrom(D3Point pt);
		public abstract double DistanceFromOrigin();

		/// <summary>
		/// Returns t, if p lies on the line or NaNd3() otherwise
		/// </summary>
		public abstract double TValue(D3Point p);
		public abstract bool Equals(D3FiniteLine d2);
		public abstract void Start(D3Point start);
		public abstract void End(D3Point end);
		public abstract void Start(double x, double y, double z);
		public abstract void End(double x, double y, double z);
		/// <summary>
		/// Coordinates are taken as the start x, y, z followed by the end x, y, z.
		/// </summary>
		public abstract void SetValue(double x1, double y1, double z1, double x2, double y2, double z2);
		public abstract void SetValue(D3Point start, D3Point end);
		public abstract void Reverse();
		public abstract void MoveBy(D3Vector v);
		public abstract void MirrorX();
		public abstract void MirrorX(D3Point pivot);
		public abstract void MirrorY();
		public abstract void MirrorY(D3Point pivot);
		public abstract void MirrorZ();
		public abstract void MirrorZ(D3Point pivot);
		public abstract void ScaleBy(double s);
		public abstract void ScaleBy(double s, D3Point pivot);

        #region Protected Operations
        
        /// <summary>
        /// Construction hooks a concrete subclass implements; each one matches one public Create
        /// overload with the same arguments.
        /// </summary>
        protected abstract D3FiniteLine internalCreate();
        protected abstract D3FiniteLine internalCreate(D3Point start, D3Point end);
        protected abstract D3FiniteLine internalCreate(double x1, double y1, double z1, 
                                              double x2, double y2, double z2);

        #endregion // PROTECTED OPERATIONS

        #region Public Operations

        /// <summary>
        /// default constructor
        /// </summary>
        public static D3FiniteLine Create()
        {
            // Builds the line through the shared instance's parameterless hook.
            return m_internalD3FiniteLine.internalCreate();
        }

        /// <summary>
        /// constructor with start and end point
        /// </summary>
        public static D3FiniteLine Create(D3Point start, D3Point end)
        {
            return m_internalD3FiniteLine.internalCreate(start, end);
        }

        /// <summary>
        /// Constructor with start and end coordinates
        /// </summary>
        public static D3FiniteLine Create(double x1, double y1, double z1, 
                                     double x2, double y2, double z2)
        {
            // Coordinate order is kept as given, start x, y, z then end x, y, z, so swapping
            // groups here would reverse the line.
            return m_internalD3FiniteLine.internalCreate(x1, y1, z1, 
                                                         x2, y2, z2);
        }

        #endregion // PUBLIC OPERATIONS

        #region Public Overridden Methods

        public override Boolean Equals(Object obj)
        {
            // Sends the comparison to the typed overload that subclasses implement.
            return this.Equals((D3FiniteLine)obj);
        }

        public override Int32 GetHashCode() 
        {
            // Uses the default object hash rather than one computed from the line's points.
            return base.GetHashCode();
        }

        #endregion // PUBLIC OVERRIDDEN METHODS

        #region Public Operators

        /// <summary>
        /// implements the ==, != operators
        /// </summary>
        public static bool operator == (D3FiniteLine left, D3FiniteLine right)
        {
            // Casting to Object makes the null checks reference comparisons, so they do not call
            // this operator again; two nulls compare equal, a null on only one side compares
            // unequal, and otherwise the left operand's Equals(D3FiniteLine) decides.
            return ((Object)left == null ? (Object)right == null : left.Equals(right));
        }

        public static bool operator != (D3FiniteLine left, D3FiniteLine right)
        {
            // Same null handling as ==, with the result negated, so the two operators always
            // disagree.
            return ((Object)left == null ? (Object)right != null : !left.Equals(right));
        }
        #endregion

        #region Protected Constructors

		/// <summary>
		/// Constructor is protected so that only facade or derived classes can construct
		/// </summary>
		protected D3FiniteLine() {}


		#endregion
	}
}
