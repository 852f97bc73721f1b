/*
 * Declares the abstract arc type that callers use to build and query circular arcs without naming
 * the concrete class. Every public static Create overload forwards its arguments to the matching
 * protected internalCreate on the single shared prototype in m_internalD2Arc. A derived class must
 * assign that field before any Create call; until then each Create throws NullReferenceException.
 * The equality operators and Equals(object) all route to the abstract Equals(D2Arc), and all
 * geometry is left to the derived class.
 */
namespace Melnovo.Core.Maths.Geometry
{
	using System;
	/// <summary>
	/// 
	/// D2Arc is a arc abstract base class, which must be created using ConcreteD2Arc
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2Arc
	{	
		/// <summary>
		/// Protected, so instances come only from derived classes and reach callers through Create.
		/// </summary>
		protected D2Arc() {}
		// some static pointers to ConcreteD2Arcs

		protected static D2Arc m_internalD2Arc;
		/// <summary>
		/// Clone is called on the arc itself, whereas Create(D2Arc) is dispatched on the shared
		/// prototype with the arc as an argument.
		/// </summary>
		public abstract D2Arc Clone();
		public abstract double Radius {get; set;}

		// static functions	

		public static D2Arc Create()   {  return m_internalD2Arc.internalCreate();  }                              		
		/// <summary>
		/// The copy is produced by the prototype's internalCreate, not by the arc being copied.
		/// </summary>
		public static D2Arc Create(D2Arc arc) {  return m_internalD2Arc.internalCreate(arc); }
		public static D2Arc Create(D2Point centre, double radius, double startRadians, double endRadians, bool anticlock)            
		{ 
			return m_internalD2Arc.internalCreate(centre, radius, startRadians, endRadians, anticlock);	
		}                                                                               
		/// <summary>
		/// Leaving out the direction passes true for anticlock, so Create(c, r, 0, π/2) builds the
		/// same arc as Create(c, r, 0, π/2, true).
		/// </summary>
		public static D2Arc Create(D2Point centre, double radius, double startRadians, double endRadians)
		{ 
			return m_internalD2Arc.internalCreate(centre, radius, startRadians, endRadians, true);	
		}                                             
		public static D2Arc Create(D2Point centre, double radius, D2Point start, D2Point end, bool anticlock)                  
		{ 
			return m_internalD2Arc.internalCreate(centre, radius, start, end, anticlock);	
		}                                                           
		/// <summary>
		/// The point-based form also defaults anticlock to true.
		/// </summary>
		public static D2Arc Create(D2Point centre, double radius, D2Point start, D2Point end)   
		{ 
			return m_internalD2Arc.internalCreate(centre, radius, start, end, true);	
		}                          
		/// <summary>
		/// This overload and the next differ only in the type of the third argument, so a double
		/// selects the bulge form and a D2Point selects the three-point form.
		/// </summary>
		public static D2Arc Create(D2Point start, D2Point end, double bulge)
		{ 
			return m_internalD2Arc.internalCreate(start, end, bulge);	
		}                                                  
		public static D2Arc Create(D2Point start, D2Point mid, D2Point end)                     
		{ 
			return m_internalD2Arc.internalCreate(start, mid, end);	
		}     
		/// <summary>
		/// Unlike the radian and point forms, this angle form has no overload that defaults the
		/// direction, so anticlock must always be given.
		/// </summary>
		public static D2Arc Create(D2Point centre, double radius, D2Angle startAngle, D2Angle endAngle, bool anticlock)        
		{ 
			return m_internalD2Arc.internalCreate(centre, radius, startAngle, endAngle, anticlock);	
		}  

		// overridden operators

		public static bool operator== (D2Arc left, D2Arc right)		
		{ 
			// Casting to object compares references, which keeps this overloaded operator from
			// calling itself. Two nulls are equal and a null left with a non-null right is
			// unequal. A non-null left with a null right is passed to Equals(D2Arc), which decides
			// the result.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}                                                                                                   
		public static bool operator!= (D2Arc left, D2Arc right)  
		{ 
			// Uses the same null handling as ==, so a != b is always the negation of a == b.
			return ((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}   
		public override bool Equals(object a)
		{
			// A null argument goes on to Equals(D2Arc) as a null arc, while an argument of any
			// other type makes the cast throw InvalidCastException.
			return Equals((D2Arc) a); 
		}
		public override int GetHashCode()
		{
			// Constant hash. Equals compares values, possibly within a tolerance, so every arc
			// shares one hash to keep equal arcs in the same bucket.
			return 0;
		}
		public abstract override string ToString();
		/// <summary>
		/// Equals, IsConcentric and OnArc each come as a tolerance-taking and a tolerance-free
		/// pair. The derived class decides what tolerance the tolerance-free form uses.
		/// </summary>
		public abstract bool Equals(D2Arc a, double tol);
		public abstract bool Equals(D2Arc a); 
		public abstract bool IsCircle();
		public abstract bool IsConcentric(D2Arc arc, double tol);
		public abstract bool IsConcentric(D2Arc arc);
		public abstract D2Point Start();
		public abstract D2Point End();
		public abstract D2Point Centre();
		public abstract double StartRadians();
		public abstract double EndRadians();
		public abstract double StartDegrees();
		public abstract double EndDegrees();
		public abstract D2Angle StartAngle();
		public abstract D2Angle EndAngle();
		public abstract void MoveBy(D2Vector vec);
		public abstract void MoveBy(double x, double y);
		public abstract void Centre(D2Point p);
		public abstract void Centre(double x, double y);
		public abstract void StartRadians(double rads);
		public abstract void EndRadians(double rads);
		public abstract void StartDegrees(double degs);
		public abstract void EndDegrees(double degs);
		public abstract bool Anticlockwise();
		public abstract bool Clockwise();
		public abstract void Anticlockwise(Boolean anti);
		public abstract void Clockwise(Boolean clock);
		public abstract double Bulge();
		public abstract void RotateByRadians(double radians, D2Point pivot);
		public abstract void RotateByRadians(double radians);
		public abstract void RotateByDegrees(double degrees, D2Point pivot);
		public abstract void RotateByDegrees(double degrees);
		public abstract double Height();
		public abstract double Length();
		public abstract double SpanRadians();
		public abstract double SpanDegrees();
		public abstract D2Angle SpanAngle();
		/// <summary>
		/// These overloads run in opposite directions by signature: Radians(D2Point) returns a
		/// double, and Radians(double) returns a D2Point. The Degrees pair does the same.
		/// </summary>
		public abstract double Radians(D2Point p);
		public abstract double Degrees(D2Point p);
		public abstract D2Point Radians(double rads);
		public abstract D2Point Degrees(double degs);
		public abstract D2Point NearestPointToOrigin();
		public abstract D2Point NearestPoint(D2Point p);
		public abstract bool Intersects(D2Arc arc, D2Point p1, D2Point p2);
		public abstract bool Intersects(D2Line line, D2Point p1, D2Point p2);
		public abstract bool Intersects(D2FiniteLine line, D2Point p1, D2Point p2);
		public abstract D2Vector EndTangent();
		public abstract D2Vector StartTangent();
		public abstract D2Vector TangentRadians(double rads);
		public abstract D2Vector TangentDegrees(double degs);
		public abstract bool WithinSpanRadians(double rads);
		public abstract bool WithinSpanDegrees(double degs);
		public abstract bool WithinSpan(D2Point p);
		public abstract bool OnArc(D2Point p, double tol);
		public abstract bool OnArc(D2Point p);
		public abstract bool LeftTangentPoint(D2Point p, D2Point tanPoint);
		public abstract bool RightTangentPoint(D2Point p, D2Point tanPoint);
		public abstract bool From3Points(D2Point start, D2Point thru, D2Point end);

		// An object of this type is provided by using a static function on the ConcreteD2Arc,
		// and this can then be used to create derived objects.

		protected abstract D2Arc internalCreate();
		/// <summary>
		/// Each internalCreate matches one public Create. The anticlock default is filled in by
		/// Create, so every implementation receives an explicit direction.
		/// </summary>
		protected abstract D2Arc internalCreate(D2Arc arc);
		protected abstract D2Arc internalCreate(D2Point centre, double radius, double startRadians, double endRadians, bool anticlock);
		protected abstract D2Arc internalCreate(D2Point centre, double radius, D2Point start, D2Point end, bool anticlock);
		protected abstract D2Arc internalCreate(D2Point start, D2Point end, double bulge);
		protected abstract D2Arc internalCreate(D2Point start, D2Point mid, D2Point end);
		protected abstract D2Arc internalCreate(D2Point centre, double radius, D2Angle startAngle, D2Angle endAngle, bool anticlock);
	}
}
