namespace Melnovo.Core.Maths.Geometry 
{
	using System;
	/// <summary>
	/// 
	/// D2FiniteLine is a finite line abstract base class, which must be created using ConcreteD2FiniteLine.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2FiniteLine
	{
		protected D2FiniteLine() {}

		// An object of this type is provided by using a static function on the ConcreteD2FiniteLine,
		// and this can then be used to create actual objects.

		protected static D2FiniteLine m_internalD2FiniteLine;
		public abstract D2FiniteLine Clone();
		public static D2FiniteLine Create() 
		{   
			return (m_internalD2FiniteLine.internalCreate());
		}
		public static D2FiniteLine Create(D2Point start, D2Point end) 
		{   
			return (m_internalD2FiniteLine.internalCreate(start, end));
		}
		/// <summary>
		/// Takes x1 and y1 as the start and x2 and y2 as the end, in that order, matching
		/// SetValues.
		/// </summary>
		public static D2FiniteLine Create(double x1, double y1, double x2, double y2) 
		{   
			return (m_internalD2FiniteLine.internalCreate(x1, y1, x2, y2));
		}
		public static D2FiniteLine Create(D2FiniteLine fline) 
		{ 
			return (m_internalD2FiniteLine.internalCreate(fline));
		}
		
		// inline functions

		/// <summary>
		/// 
		/// Test equality of two lines.
		/// 
		/// </summary>
		/// <param name="left">Left line.</param>
		/// <param name="right">Right line.</param>
		/// <returns>true if lines are equal.</returns>
		public static bool operator== (D2FiniteLine left, D2FiniteLine right)	
		{
			// Reference comparison through object avoids recursion. Two nulls are equal, and a
			// null against a non-null is not equal.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}

		/// <summary>
		/// 
		/// Test inequality of two lines.
		/// 
		/// </summary>
		/// <param name="left">Left line.</param>
		/// <param name="right">Right line.</param>
		/// <returns>true if lines are not equal.</returns>
		public static bool operator!= (D2FiniteLine left, D2FiniteLine right)	
		{
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}

		public override bool Equals(object a)
		{
			// A non-D2FiniteLine argument throws InvalidCastException, and null is passed on as
			// null.
			return Equals((D2FiniteLine) a); 
		}
		public override int GetHashCode()
		{
			// Identity hash. It does not follow endpoint equality.
			return base.GetHashCode ();
		}
		public abstract override string ToString();

		// implemented in derived objects

		public abstract D2Point Start();
		public abstract D2Point End();
		public abstract D2Point Middle();
		/// <summary>
		/// The mapping from t to a position is the implementation's. TValue and UValue give the
		/// parameters going the other way.
		/// </summary>
		public abstract D2Point InterPoint(double t);
		public abstract double Length();
		public abstract D2Vector Direction();
		public abstract D2Vector UnitDirection();
		public abstract D2Limits Box();
		public abstract bool OnLine(D2Point p, double tolp);
		public abstract bool OnLine(D2Point p);
		public abstract bool Parallel(D2FiniteLine fline, double tolerance);
		public abstract bool Parallel(D2FiniteLine fline);
		public abstract bool Antiparallel(D2FiniteLine fline, double tolerance);
		public abstract bool Antiparallel(D2FiniteLine fline);
		public abstract bool CheckLength(double tolerance);
		public abstract bool CheckLength();
		public abstract D2Point NearestPointToOrigin();
		public abstract D2Point NearestPoint(D2Point point);
		public abstract D2Point PerpendicularPoint(D2Point point);
		public abstract double PerpendicularDistance(D2Point point);
		/// <summary>
		/// The caller supplies intersection and it receives the result. The bool reports whether
		/// the lines intersect.
		/// </summary>
		public abstract bool Intersects(D2FiniteLine line, D2Point intersection);
		public abstract double PolarAngleInRadians();
		public abstract double DistanceFromOrigin();
		public abstract double DistanceFrom(D2Point p);
		public abstract double DistanceFrom(D2FiniteLine fline);
		public abstract double TValue(D2Point p);
		public abstract double UValue(D2Point p);
		public abstract bool Equals(D2FiniteLine d2);
		public abstract void Start(D2Point alpha);
		public abstract void End(D2Point beta);
		public abstract void Start(double x, double y);
		public abstract void End(double x, double y);
		public abstract void SetValues(double x1, double y1, double x2, double y2);
		public abstract void SetValues(D2Point alpha, D2Point beta);
		/// <summary>
		/// Changes this line in place. Direction, Start and End read afterwards reflect the swap.
		/// </summary>
		public abstract void Reverse();
		public abstract void MoveBy(D2Vector v);		
		public abstract void RotateByRadians(double ang);
		public abstract void RotateByRadians(double ang, D2Point pivot);
		public abstract void RotateByDegrees(double ang);
		public abstract void RotateByDegrees(double ang, D2Point pivot);
		public abstract void MirrorX();
		public abstract void MirrorX(D2Point pivot);
		public abstract void MirrorY();
		public abstract void MirrorY(D2Point pivot);
		public abstract void ScaleBy(double s);
		public abstract void ScaleBy(double s, D2Point pivot);

		// An object of this type is provided by using a static function on the ConcreteD2FiniteLine,
		// and this can then be used to create derived objects.

		protected abstract D2FiniteLine internalCreate();
		protected abstract D2FiniteLine internalCreate(D2Point start, D2Point end);
		protected abstract D2FiniteLine internalCreate(double x1, double y1, double x2, double y2);
		protected abstract D2FiniteLine internalCreate(D2FiniteLine fline);
	}
}
