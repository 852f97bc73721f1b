namespace Melnovo.Core.Maths.Geometry 
{
    using System;
	/// <summary>
	/// 
	/// D2Circle is a circle abstract base class, which must be created using ConcreteD2Circle.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2Circle
	{
		protected D2Circle() {}

		// An object of this type is provided by using a static function on the ConcreteD2Circle,
		// and this can then be used to create actual objects.

		protected static D2Circle m_internalD2Circle;
		public static D2Circle   Create()		
		{ 
			return m_internalD2Circle.internalCreate();	
		}                              
		public static D2Circle   Create(D2Point centre, double radius)  
		{ 
			return m_internalD2Circle.internalCreate(centre, radius);	
		}                                          
		/// <summary>
		/// The second point is forwarded unchanged. Deriving the radius from it is left to the
		/// implementation.
		/// </summary>
		public static D2Circle   Create(D2Point centre, D2Point p)  
		{ 
			return m_internalD2Circle.internalCreate(centre, p);	
		}                                                             
		/// <summary>
		/// The meaning of bulgeFactor is defined by the implementation. This method only forwards
		/// it.
		/// </summary>
		public static D2Circle   Create(D2Point p, D2Point q, double bulgeFactor)
		{ 
			return m_internalD2Circle.internalCreate(p, q, bulgeFactor);	
		}                                             
		public static D2Circle   Create(D2Circle circ)	
		{ 
			return m_internalD2Circle.internalCreate(circ);	
		}                                                                

		// implemented in derived objects
		
		public abstract D2Circle Clone();
		public abstract double Radius {get; set;}
		public abstract double Diameter { get; set;}
		public abstract double Area {get;}
		public abstract double Circumference {get;}

		// inline functions

		/// <summary>
		/// 
		/// Test equality of two circles.
		/// 
		/// </summary>
		/// <param name="left">Left circle.</param>
		/// <param name="right">Right circle.</param>
		/// <returns>True if equal.</returns>
		public static bool operator == (D2Circle left, D2Circle right) 
		{ 
			// Reference checks through object avoid recursion into this operator. Null equals only
			// null, and otherwise Equals(D2Circle) decides.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}

		/// <summary>
		/// 
		/// Test inequality of two circles.
		/// 
		/// </summary>
		/// <param name="left">Left circle.</param>
		/// <param name="right">Right circle.</param>
		/// <returns>True if not equal.</returns>
	    public static bool operator != (D2Circle left, D2Circle right) 
		{ 
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}

		public override bool Equals(object o)
		{
			// Any non-circle object throws InvalidCastException, and null reaches Equals(D2Circle)
			// as null.
			return Equals((D2Circle) o); 
		}
		public override int GetHashCode()
		{
			// Constant hash, consistent with whatever value equality Equals(D2Circle) applies.
			return 0;
		}
		public abstract override string ToString();

        
		public abstract bool Equals(D2Circle c);
		public abstract D2Point Centre();
		public abstract bool OnCircle(D2Point p, double tol);
		public abstract bool OnCircle(D2Point p);
		public abstract bool Encloses(D2Point p);
		public abstract bool Encloses(D2Circle c);
		public abstract double Radians(D2Point p);
		public abstract double Degrees(D2Point p);
		public abstract D2Point Radians(double rads);
		public abstract D2Point Degrees(double degs);
		public abstract double DistanceFromCentre(D2Point p);
		public abstract double DistanceFromEdge(D2Point p);
		public abstract D2Point pointNearCentre(D2Line line);
		public abstract D2Point pointNearCentre(D2FiniteLine FiniteLine);
		/// <summary>
		/// Intersection results come back through the supplied p1 and p2 objects. The bool reports
		/// whether there is an intersection.
		/// </summary>
		public abstract bool Intersects(D2Line line, D2Point p1, D2Point p2);
		public abstract bool Intersects(D2FiniteLine FiniteLine, D2Point p1, D2Point p2);
		public abstract bool Intersects(D2Circle circ, D2Point p1, D2Point p2);
		public abstract bool LeftTangentPoint(D2Point p, D2Point tanPoint);
		public abstract bool RightTangentPoint(D2Point p, D2Point tanPoint);
		public abstract D2Limits box();
		public abstract void Centre(double x, double y);	
		public abstract void Centre(D2Point p);
		public abstract void MoveBy(D2Vector v);
		public abstract void RotateByDegrees(double ang);
		public abstract void RotateByRadians(double ang);
		public abstract void RotateByDegrees(double ang, D2Point pivot);
		public abstract void RotateByRadians(double ang, D2Point pivot);
		public abstract void MirrorX();
		public abstract void MirrorY();
		public abstract void MirrorX(D2Point pivot);
		public abstract void MirrorY(D2Point pivot);
		public abstract void ScaleBy(double s);
		public abstract void ScaleBy(double s, D2Point pivot);
		/// <summary>
		/// Works on this instance instead of creating a new circle. The bool reports whether the
		/// three points gave a circle.
		/// </summary>
		public abstract bool From3Points(D2Point p1, D2Point p2, D2Point p3);

		// An object of this type is provided by using a static function on the ConcreteD2Circle,
		// and this can then be used to create derived objects.

		protected abstract D2Circle internalCreate();
		protected abstract D2Circle internalCreate(D2Point centre, double radius);
		protected abstract D2Circle internalCreate(D2Point centre, D2Point p);
		protected abstract D2Circle internalCreate(D2Point p, D2Point q, double bulgeFactor);
		protected abstract D2Circle internalCreate(D2Circle circ);
	}
}
