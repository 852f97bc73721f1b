namespace Melnovo.Core.Maths.Geometry 
{
	using System;
	/// <summary>
	/// 
	/// D2IrregularCartesianGrid is a irregular cartesian grid abstract base class, which must be created using ConcreteD2IrregularCartesianGrid.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2IrregularCartesianGrid
	{

		// static functions create an object of this type and this can then be used to create 
		// derived objects.  See equivalents in the derived objects
		
		protected static D2IrregularCartesianGrid m_internalD2IrregularCartesianGrid;
		public abstract D2IrregularCartesianGrid Clone();
		/// <summary>
		/// 
		/// Create a new grid.
		/// 
		/// </summary>
		/// <returns>New grid.</returns>
		public static D2IrregularCartesianGrid Create()	{ return (m_internalD2IrregularCartesianGrid.internalCreate());}  
		/// <summary>
		/// 
		/// Create a grid from plane and axes spacings.
		/// 
		/// </summary>
		/// <param name="p">Plane.</param>
		/// <param name="xs">X spacings.</param>
		/// <param name="ys">Y spacings.</param>
		/// <returns>New grid.</returns>
		public static D2IrregularCartesianGrid Create(D3OrientedPlane p, double[] xs, double[] ys) { return (m_internalD2IrregularCartesianGrid.internalCreate(p, xs, ys));}
		/// <summary>
		/// 
		/// Create a grid from another (copy constructor).
		/// 
		/// </summary>
		/// <param name="g">Grid to copy.</param>
		/// <returns>New grid.</returns>
		public static D2IrregularCartesianGrid Create(D2IrregularCartesianGrid g) { return (m_internalD2IrregularCartesianGrid.internalCreate(g));}

		/// <summary>
		/// 
		/// Test equality of two grids.
		/// 
		/// </summary>
		/// <param name="left">Left grid.</param>
		/// <param name="right">Right grid.</param>
		/// <returns>True if the grids are equal.</returns>
		public static bool operator== (D2IrregularCartesianGrid left, D2IrregularCartesianGrid right)	
		{
			// The object casts keep the null checks from calling this operator again. Null equals
			// only null.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}

		/// <summary>
		/// 
		/// Test inequality of two grids.
		/// 
		/// </summary>
		/// <param name="left">Left grid.</param>
		/// <param name="right">Right grid.</param>
		/// <returns>True if the grids are not equal.</returns>
		public static bool operator!= (D2IrregularCartesianGrid left, D2IrregularCartesianGrid right)	
		{
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}

		public override bool Equals(object obj)
		{
			// Throws InvalidCastException for a non-grid object, and passes null on to
			// Equals(D2IrregularCartesianGrid) as null.
			return Equals((D2IrregularCartesianGrid) obj); 
		}
		public override int GetHashCode()
		{
			// Identity hash. It is unrelated to the plane and spacings.
			return base.GetHashCode ();
		}
		public abstract override string ToString();
		/// <summary>
		/// 
		/// Test equality with another grid.
		/// 
		/// </summary>
		/// <param name="g">Grid to test.</param>
		/// <returns>True if the grids are equal.</returns>
		public abstract bool Equals(D2IrregularCartesianGrid g); 
		public abstract D3OrientedPlane GetPlane();		
		/// <summary>
		/// May return the grid's own array or a copy, depending on the implementation. Callers
		/// should not assume that writing to it leaves the grid unchanged.
		/// </summary>
		public abstract double [] GetXSpacings(); 
		public abstract double [] GetYSpacings(); 
		public abstract double GetXLimit();	
		public abstract double GetYLimit();	
		/// <summary>
		/// 
		/// Set the X spacings manually.
		/// 
		/// </summary>
		/// <param name="x">X Spacings.</param>
		public abstract void SetXSpacings(double [] x); 						
		/// <summary>
		/// 
		/// Set the Y spacings manually.
		/// 
		/// </summary>
		/// <param name="y">Y Spacings.</param>
		public abstract void SetYSpacings(double [] y); 	
		/// <summary>
		/// 
		/// Set the grid data in 1 go.
		/// 
		/// </summary>
		/// <param name="plane">Grid plane</param>
		/// <param name="xs">X Spacings</param>
		/// <param name="ys">Y Spacings</param>
		public abstract void SetData(D3OrientedPlane plane, double [] xs, double [] ys); 
		/// <summary>
		/// Reports whether the current plane and spacings form a usable grid. The point and snap
		/// queries depend on that.
		/// </summary>
		public abstract bool GridValidity();	
		/// <summary>
		/// 
		/// Retrieve the co-ordinates of a grid reference.
		/// 
		/// </summary>
		/// <param name="i">X index.</param>
		/// <param name="j">Y index.</param>
		/// <param name="p">Return co-ordinates.</param>
		/// <returns>True if the indices are valid.</returns>
		public abstract bool GetGridPoint(int i, int j, D2Point p); 		
		/// <summary>
		/// 
		/// Find the nearest grid reference to a point.
		/// 
		/// </summary>
		/// <param name="p">Test point.</param>
		/// <param name="i">Returned X index.</param>
		/// <param name="j">Returned Y index.</param>
		public abstract void LocateControlPoint(D2Point p, ref int i,ref int j);
		/// <summary>
		/// 
		/// Find the nearest grid position that doesn't coincide with a point. i.e.
		/// if p coincides with a node, snap to to the next nearest location.
		/// 
		/// </summary>
		/// <param name="p">Test point.</param>
		/// <param name="ps">Returned point.</param>
		/// <returns>False if snapped on to a node.</returns>
		public abstract bool SnapToPoint(D2Point p, D2Point ps);	
		/// <summary>
		/// 
		/// Find the nearest centre to a point.
		/// 
		/// </summary>
		/// <param name="p">Test point.</param>
		/// <param name="c">Returned centre.</param>
		/// <returns>False if the test point is outside the grid.</returns>
		public abstract bool SnapToCentre(D2Point p, D2Point c);	
						
		/// <summary>
		/// Protected so that grids come only from the Create methods or from derived
		/// implementations.
		/// </summary>
		protected D2IrregularCartesianGrid() {}

		protected abstract D2IrregularCartesianGrid internalCreate();
		protected abstract D2IrregularCartesianGrid internalCreate(D3OrientedPlane p, double [] xs, double [] ys);
		protected abstract D2IrregularCartesianGrid internalCreate(D2IrregularCartesianGrid g);
	}
}
