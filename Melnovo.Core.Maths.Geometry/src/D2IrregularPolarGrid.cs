namespace Melnovo.Core.Maths.Geometry 
{
	using System;
	/// <summary>
	/// 
	/// D2IrregularPolarGrid is a irregular polar grid abstract base class, which must be created using ConcreteD2IrregularPolarGrid.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2IrregularPolarGrid
	{

		// static functions create an object of this type and this can then be used to create 
		// derived objects.  See equivalents in the derived objects
		
		protected static D2IrregularPolarGrid m_internalD2IrregularPolarGrid;
		public abstract D2IrregularPolarGrid Clone();
		/// <summary>
		/// 
		/// Create a new grid.
		/// 
		/// </summary>
		/// <returns>New grid.</returns>
		public static D2IrregularPolarGrid Create()	{ return (m_internalD2IrregularPolarGrid.internalCreate());}  
		/// <summary>
		/// 
		/// Create a grid from plane and axes spacings.
		/// 
		/// </summary>
		/// <param name="p">Plane.</param>
		/// <param name="radius">Radii table.</param>
		/// <param name="angles">Angle table.</param>
		/// <returns>New grid.</returns>
		public static D2IrregularPolarGrid Create(D3OrientedPlane p, double[] radius, double[] angles) { return (m_internalD2IrregularPolarGrid.internalCreate(p, radius, angles));}  
		/// <summary>
		/// 
		/// Create a grid from another (copy constructor).
		/// </summary>
		/// <param name="g">Grid to copy from.</param>
		/// <returns>New grid.</returns>
		public static D2IrregularPolarGrid Create(D2IrregularPolarGrid g) { return (m_internalD2IrregularPolarGrid.internalCreate(g));}  

		/// <summary>
		/// 
		/// Test equality of two grids.
		/// 
		/// </summary>
		/// <param name="left">Left grid.</param>
		/// <param name="right">Right grid.</param>
		/// <returns>True if grids are equal.</returns>
		public static bool operator== (D2IrregularPolarGrid left, D2IrregularPolarGrid right)	
		{
			// The object casts keep the null test from recursing. Null equals only null.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}

		/// <summary>
		/// 
		/// Test inequality of two grids.
		/// 
		/// </summary>
		/// <param name="left">Left grid.</param>
		/// <param name="right">Right grid.</param>
		/// <returns>True if grids are not equal.</returns>
		public static bool operator!= (D2IrregularPolarGrid left, D2IrregularPolarGrid right)	
		{
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}

		public override bool Equals(object obj)
		{
			// Any other type throws InvalidCastException, and null reaches
			// Equals(D2IrregularPolarGrid) as null.
			return Equals((D2IrregularPolarGrid) obj); 
		}
		public override int GetHashCode()
		{
			// Identity hash. It does not follow table equality.
			return base.GetHashCode ();
		}
		public abstract override string ToString();
		/// <summary>
		/// 
		/// Test equality with another grid.
		/// 
		/// </summary>
		/// <param name="g">Grid to test.</param>
		/// <returns>True if grids are equal.</returns>
		public abstract bool Equals(D2IrregularPolarGrid g); 
		public abstract D3OrientedPlane GetPlane();		
		public abstract double [] GetRadii();  
		public abstract double [] GetAngles(); 
		/// <summary>
		/// 
		/// Set the radii values manually.
		/// 
		/// </summary>
		/// <param name="radius">Radii table.</param>
		public abstract void SetRadii(double [] radius); 	
		/// <summary>
		/// 
		/// Set the angle values manually.
		/// 
		/// </summary>
		/// <param name="angles">Angle table.</param>
		public abstract void SetAngles(double [] angles);
		/// <summary>
		/// 
		/// Set all values in one go.
		/// 
		/// </summary>
		/// <param name="plane">Initialisation plane.</param>
		/// <param name="radius">Radius table.</param>
		/// <param name="angles">Angle table.</param>
		public abstract void SetData(D3OrientedPlane plane, double [] radius, double [] angles);	
		/// <summary>
		/// Reports whether the radii and angle tables form a usable grid.
		/// </summary>
		public abstract bool GridValidity();
		/// <summary>
		/// 
		/// Retrieve the co-ordinates of a grid reference.
		/// 
		/// </summary>
		/// <param name="i">Identifer for radius.</param>
		/// <param name="j">Identifer for angle.</param>
		/// <param name="p">Return co-ordinates.</param>
		/// <returns>True if the reference is valid.</returns>
		public abstract bool GetGridPoint(int i, int j, D2Point p);  
		/// <summary>
		/// 
		/// Find the nearest grid reference to a point.
		/// 
		/// </summary>
		/// <param name="p">Test point.</param>
		/// <param name="i">Return index.</param>
		/// <param name="j">Return index.</param>
		public abstract void LocateControlPoint(D2Point p, ref int i, ref int j);	
		/// <summary>
		/// 
		/// Find the nearest grid position that doesn't coincide with a point. i.e.
		/// if p coincides with a node, snap to to the next nearest location.
		/// 
		/// </summary>
		/// <param name="p">Test point.</param>
		/// <param name="ps">Snapped point.</param>
		/// <returns>True if no snapping required.</returns>
		public abstract bool SnapToPoint(D2Point p, D2Point ps);
		/// <summary>
		/// 
		/// Find the nearest centre to a point.
		/// 
		/// </summary>
		/// <param name="p">Test point.</param>
		/// <param name="c">Snapped point.</param>
		/// <returns>True if grid enclosed point.</returns>
		public abstract bool SnapToCentre(D2Point p, D2Point c);
		

	    protected D2IrregularPolarGrid() {}

		protected abstract D2IrregularPolarGrid internalCreate();
		protected abstract D2IrregularPolarGrid internalCreate(D3OrientedPlane p, double [] radius, double [] angles);
		protected abstract D2IrregularPolarGrid internalCreate(D2IrregularPolarGrid g);                                              // copy constructor
	}
}
