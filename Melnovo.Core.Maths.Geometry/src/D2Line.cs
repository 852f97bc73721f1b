/*
 * Declares the abstract 2D line type, which covers the four LTYPE kinds: infinite, semi-infinite
 * from a start, semi-infinite to an end, and finite. Each static Create forwards to the matching
 * internalCreate on the shared prototype in m_internalD2Line, which must be assigned before any
 * Create call or that call throws NullReferenceException. The equality operators and
 * Equals(object) route to the abstract Equals(D2Line). All geometry, queries and in-place
 * transforms are left to the derived class.
 */
namespace Melnovo.Core.Maths.Geometry 
{
	using System;
	/// <summary>
	/// 
	/// D2Line is a 2d Line base class, which must be created using ConcreteD2Line.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2Line 
	{		 
		/// <summary>
		/// Protected, so instances come only from derived classes and reach callers through Create.
		/// </summary>
		protected D2Line() {}
		/// <summary>
		/// 
		/// Line types
		/// 
		/// </summary>
		public enum LTYPE {infinite, semiWithStart, semiWithEnd, finite};

		// static functions create an object of this type and this can then be used to create 
		// derived objects.  See equivalents in the derived objects
		
		protected static D2Line m_internalD2Line;	
		public abstract D2Line Clone();
		/// <summary>
		/// The overloads that take an LTYPE pass it through unchanged. The overloads without one
		/// leave the line type to the implementation of internalCreate.
		/// </summary>
		public static D2Line Create()	{ return (m_internalD2Line.internalCreate());}                            
		public static D2Line Create(D2Point start, D2Point end, LTYPE type) { return (m_internalD2Line.internalCreate(start,  end, type));}                
		/// <summary>
		/// The point-plus-direction form differs from the two-point form only in the type of its
		/// second argument, D2Vector instead of D2Point.
		/// </summary>
		public static D2Line Create(D2Point start, D2Vector dir, LTYPE type) { return (m_internalD2Line.internalCreate(start, dir, type));}              
		public static D2Line Create(double x1, double y1, double x2, double y2, LTYPE type) {  return (m_internalD2Line.internalCreate(x1,y1,x2,y2,type));}       
		public static D2Line Create(D2Point start, D2Point end)                { return (m_internalD2Line.internalCreate(start,end));}                    
		public static D2Line Create(D2Point start, D2Vector dir)               { return (m_internalD2Line.internalCreate(start,dir));}                    
		public static D2Line Create(double x1, double y1, double x2, double y2) { return (m_internalD2Line.internalCreate(x1,y1,x2,y2));}         
		/// <summary>
		/// Builds a line from a D2FiniteLine, and the type must be given explicitly.
		/// </summary>
		public static D2Line Create(D2FiniteLine fLine, LTYPE type)  { return (m_internalD2Line.internalCreate(fLine, type));}      
		/// <summary>
		/// This member is private and non-static, so it can only be called from inside D2Line on an
		/// existing instance. It still calls the shared prototype, not this.
		/// </summary>
		private D2Line Create(D2Line orig) { return (m_internalD2Line.internalCreate(orig)); }                

		// overridden operators               
		
		/// <summary>
		/// 
		/// Equality test on 2 lines
		/// 
		/// </summary>
		/// <param name="left">Left line.</param>
		/// <param name="right">Right line.</param>
		/// <returns>True if equal.</returns>
		public static bool operator== (D2Line left, D2Line right)			
		{ 
			// The cast to object compares references, which avoids calling this operator again. A
			// null right with a non-null left is passed to Equals(D2Line).
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}
		
		/// <summary>
		/// 
		/// Inequality test on 2 lines
		/// 
		/// </summary>
		/// <param name="left">Left line.</param>
		/// <param name="right">Right line.</param>
		/// <returns>True if not equal.</returns>
		public static bool operator!= (D2Line left, D2Line right)			
		{ 
			// Uses the same null handling as ==, so a != b is always the negation of a == b.
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}

		public override bool Equals(object a)
		{
			// A null argument goes on to Equals(D2Line), while an argument of any other type makes
			// the cast throw InvalidCastException.
			return Equals((D2Line) a); 
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		public abstract override string ToString();

		// functions implemented in sub-class.
		// Look for descriptions also in derived objects.

		public abstract String LTypeToString(LTYPE lt);
		public abstract D2Point Start();
		public abstract D2Point End();
		/// <summary>
		/// The parameterless LineType returns the LTYPE, and the void LineType(LTYPE) overload
		/// further down takes one.
		/// </summary>
		public abstract LTYPE LineType();
		public abstract D2Point InterPoint(double t);
		public abstract double Length();
		public abstract D2Vector Direction();
		public abstract D2Vector UnitDirection();
		public abstract bool IsFinite();
		public abstract bool IsInfinite();
		public abstract bool IsSemiInfinite();
		public abstract bool IsSemiWithStart();
		public abstract bool IsSemiWithEnd();
		/// <summary>
		/// CheckLength(minLength) takes an explicit threshold. The derived class decides what
		/// threshold the parameterless form uses.
		/// </summary>
		public abstract bool CheckLength(double minLength);
		public abstract bool CheckLength();
		public abstract D2Point NearestPointToOrigin();
		public abstract D2Point NearestPoint(D2Point point);
		public abstract D2Point PerpendicularPoint(D2Point point);
		public abstract double PerpendicularDistance(D2Point point);
		public abstract double PolarAngleInRadians();
		public abstract double DistanceFromOrigin();
		public abstract double DistanceFrom(D2Point point);
		/// <summary>
		/// DistanceFrom is overloaded by argument type: a D2Point, another D2Line or a
		/// D2FiniteLine.
		/// </summary>
		public abstract double DistanceFrom(D2Line line);
		public abstract double DistanceFrom(D2FiniteLine FiniteLine);
		public abstract bool Intersects(D2Line line, D2Point intersection);
		public abstract bool OnLine(D2Point p, double tol);
		public abstract bool OnLine(D2Point p);
		public abstract bool Parallel(D2Line line, double tol);
		public abstract bool Parallel(D2Line line);
		public abstract bool Antiparallel(D2Line line, double tol);
		public abstract bool Antiparallel(D2Line line);
		/// <summary>
		/// TValue and UValue each take a point and return a double.
		/// </summary>
		public abstract double TValue(D2Point p);
		public abstract double UValue(D2Point p);
		public abstract bool Equals(D2Line d2);
		/// <summary>
		/// The Start and End setters accept either a D2Point or separate x and y values. SetValues
		/// changes both ends in a single call.
		/// </summary>
		public abstract void Start(D2Point p);
		public abstract void Start(double x, double y);
		public abstract void End(D2Point p);
		public abstract void End(double x, double y);
		public abstract void SetValues(double x1, double y1, double x2, double y2);
		public abstract void SetValues(D2Point start, D2Point end);
		public abstract void LineType(LTYPE type);
		public abstract void MoveBy(D2Vector v);                       
		public abstract void Reverse();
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
		// PROTECTED FUNCTIONS

		// An object of this type is provided by using a static function on the ConcreteD2Line,
		// and this can then be used to create derived objects.
		
		protected abstract D2Line internalCreate();	                                 
		/// <summary>
		/// Each internalCreate matches one Create overload. internalCreate(D2Line) serves the
		/// private copy method.
		/// </summary>
		protected abstract D2Line internalCreate(D2Point start, D2Point end, LTYPE type);
		protected abstract D2Line internalCreate(D2Point start, D2Vector dir, LTYPE type);
		protected abstract D2Line internalCreate(double x1, double y1, double x2, double y2, LTYPE type);
		protected abstract D2Line internalCreate(D2Point start, D2Point end);           
		protected abstract D2Line internalCreate(D2Point start, D2Vector dir);          
		protected abstract D2Line internalCreate(double x1, double y1, double x2, double y2);
		protected abstract D2Line internalCreate(D2FiniteLine fLine, LTYPE type);                      
		protected abstract D2Line internalCreate(D2Line orig);                            
	}
}
