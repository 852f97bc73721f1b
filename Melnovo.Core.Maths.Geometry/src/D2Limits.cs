/*
 * Declares the abstract 2D limits type, a rectangular region described by its sides, its corners,
 * a centre and an extent. Each static Create forwards to the matching internalCreate on the shared
 * prototype in m_internalD2Limits, which must be assigned before the first call. The equality
 * operators and Equals(object) route to the abstract Equals(D2Limits). Queries, the Intersect and
 * Merge operations and the void edits are all implemented by the derived class.
 */
namespace Melnovo.Core.Maths.Geometry 
{
	using System;
 	using System.Runtime;
	/// <summary>
	/// 
	/// D2Limits is a 2d limits abstract base class, which must be created using ConcreteD2Limits.
	/// 
	/// </summary>
	/// <preliminary /> 
	public abstract class D2Limits
	{
		/// <summary>
		/// Protected, so instances come only from derived classes and reach callers through Create.
		/// </summary>
		protected D2Limits () {}

		// static functions create an object of this type and this can then be used to create 
		// derived objects.  See equivalents in the derived objects
		
		protected static D2Limits m_internalD2Limits;
		public abstract D2Limits Clone();
		public static D2Limits Create()	{ return (m_internalD2Limits.internalCreate());}                                            
		public static D2Limits Create(D2Point p) { return (m_internalD2Limits.internalCreate(p));}                                          
		public static D2Limits Create(D2Point min, D2Point max) { return (m_internalD2Limits.internalCreate(min,max));} 
		/// <summary>
		/// This overload and the two-point form differ only in the type of the second argument: a
		/// D2Vector selects the point-plus-extent form and a D2Point selects the corner form.
		/// </summary>
		public static D2Limits Create(D2Point p, D2Vector extent) { return (m_internalD2Limits.internalCreate(p,extent));}                                  
		public static D2Limits Create(D2Limits r)               { return (m_internalD2Limits.internalCreate(r));} 

		// functions implemented in derived objects		
		public abstract double GetBase();
		/// <summary>
		/// GetMinY, GetMaxY, GetMinX and GetMaxX are declared as separate abstract members beside
		/// GetBase, GetTop, GetLeft and GetRight, so each derived class implements both names.
		/// </summary>
		public abstract double GetMinY();                           
		public abstract double GetTop();
		public abstract double GetMaxY();                           
		public abstract double GetLeft();
		public abstract double GetMinX();                           
		public abstract double GetRight();
		public abstract double GetMaxX();                           
		public abstract double GetWidth();
		public abstract double GetHeight();
		public abstract double GetMaxSize();
		public abstract double GetMinSize();    
		public abstract D2Point GetBL();
		public abstract D2Point GetBR();
		public abstract D2Point GetTL();
		public abstract D2Point GetTR();
		public abstract D2Point GetCentre();                        
		public abstract D2Vector GetExtent();                       
		/// <summary>
		/// The delta overload compares within a tolerance. The single-argument overload is the one
		/// that the operators and Equals(object) call.
		/// </summary>
		public abstract bool Equals(D2Limits limits, double delta); 
		public abstract bool Equals(D2Limits limits);               
		public abstract bool ContainsPoint(D2Point p);              
		public abstract bool ContainsPointToTol(D2Point p, double tol);
		/// <summary>
		/// The exit point is the return value. SideOfRect is passed by ref so that the
		/// implementation can also set the caller's variable.
		/// </summary>
		public abstract D2Point Exits(D2Point start,D2Vector direction, ref int SideOfRect);
		public abstract bool Intersects(D2Limits limits);           
		/// <summary>
		/// Intersects only tests for an overlap, while Intersect and Merge return a D2Limits
		/// result. The void members that follow return nothing, so any effect they have lands on
		/// this object.
		/// </summary>
		public abstract D2Limits Intersect(D2Limits limits);        
		public abstract D2Limits Merge(D2Limits limits);            
		public abstract double Area();                              
		public abstract bool IsUnset();                             
		public abstract void SetCorners(D2Point p1, D2Point p2);    
		public abstract void SetCornerExtent(D2Point p, D2Vector ext);  
		public abstract void MoveBy(D2Vector v);                    
		public abstract void ScaleBy(double s);                              
		public abstract void ScaleBy(double s, D2Point pivot);      
		public abstract void MirrorX();                             
		public abstract void MirrorX(D2Point pivot);                
		public abstract void MirrorY();                             
		public abstract void MirrorY(D2Point pivot);                
		public abstract void ExpandToInclude(D2Point p);            
		public abstract void ExpandToInclude(D2Limits limits);      
		public abstract void ExpandBy(double delta);                           
		public abstract void ExpandBy(D2Vector v);                  
		public abstract void InsetBy(double delta);                            
		public abstract void InsetBy(D2Vector dext);                           
		public abstract void Clear();                               
		/// <summary>
		/// 
		/// Test equality of two limits.
		/// 
		/// </summary>
		/// <param name="left">Left limits.</param>
		/// <param name="right">Right limits.</param>
		/// <returns>True if equal.</returns>
		public static bool operator== (D2Limits left, D2Limits right)	
		{
			// The cast to object compares references, which avoids calling this operator again. A
			// null right with a non-null left is passed to Equals(D2Limits) to decide.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}
		
		/// <summary>
		/// 
		/// Test inequality of two limits.
		/// 
		/// </summary>
		/// <param name="left">Left limits.</param>
		/// <param name="right">Right limits.</param>
		/// <returns>True if not equal.</returns>
		public static bool operator!= (D2Limits left, D2Limits right)	
		{
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}
		
		public override bool Equals(object a)
		{
			// A null argument goes on to Equals(D2Limits), while an argument of any other type
			// makes the cast throw InvalidCastException.
			return Equals((D2Limits) a); 
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public abstract override string ToString();

		protected abstract D2Limits internalCreate();
		protected abstract D2Limits internalCreate(D2Point p);
		protected abstract D2Limits internalCreate(D2Point min, D2Point max);
		protected abstract D2Limits internalCreate(D2Point p, D2Vector extent);
		/// <summary>
		/// Each internalCreate matches one public Create, and the choice between overloads follows
		/// the argument types passed there.
		/// </summary>
		protected abstract D2Limits internalCreate(D2Limits r);
	}
}
