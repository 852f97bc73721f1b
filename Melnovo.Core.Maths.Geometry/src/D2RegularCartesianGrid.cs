using System;

namespace Melnovo.Core.Maths.Geometry
{
	/// <summary>
	/// Abstract front for a regular 2D grid built from an oriented plane with separate X and Y
	/// spacings. Instances come only from the static Create overloads.
	/// </summary>
	public abstract class D2RegularCartesianGrid
	{
		#region Protected Static Field
	  /// <summary>
	  /// Every Create overload uses this prototype. It must be assigned before the first Create
	  /// call, or Create throws NullReferenceException.
	  /// </summary>
	  protected static D2RegularCartesianGrid m_internalD2RegularCartesianGrid;
	  #endregion // PROTECTED STATIC FIELD
		public abstract D2RegularCartesianGrid Clone();
		/// <summary>
		/// Abstract, so every derived grid must provide its own text rather than inherit Object's.
		/// </summary>
		public abstract override string ToString();
		public abstract bool Equals(D2RegularCartesianGrid g);
		public abstract D3OrientedPlane GetPlane();
		public abstract double GetXSpacing();
		public abstract double GetYSpacing();
		public abstract void SetXSpacing(double x);
		public abstract void SetYSpacing(double y);
		public abstract bool GridValidity();

		/// <summary>
		/// Computes grid point in row i and column j, returns true if
		/// successful, false otherwise
		/// </summary>
		public abstract bool GetGridPoint(Int32 i, Int32 j, D2Point p);

		/// <summary>
		/// Sets data for grid based on an oriented plane &amp; spacings
		/// </summary>
		public abstract void SetData(D3OrientedPlane plane, double xs, double ys);

		/// <summary>
		/// Computes row and column numbers of nearest grid point to a control point
		/// </summary>
		public abstract void LocateControlPoint(D2Point p, ref Int32 i, ref Int32 j);

		/// <summary>
		/// Snaps point p to its nearest grid point, return true if successful false otherwise,
		/// even if not successful the changed point sp is set to the nearest grid point
		/// </summary>
		public abstract bool SnapToPoint(D2Point p, D2Point sp);

		/// <summary>
		/// Snaps point p to its nearest grid centre point, return true if successful false otherwise,
		/// even if not successful the changed point c is set to the nearest grid centre point
		/// </summary>
		public abstract bool SnapToCentre(D2Point p, D2Point c);
      #region Protected Methods
      protected abstract D2RegularCartesianGrid internalCreate();
      protected abstract D2RegularCartesianGrid internalCreate(D3OrientedPlane plane, Double x_spacing, Double y_spacing);
      protected abstract D2RegularCartesianGrid internalCreate(D2RegularCartesianGrid g);
      #endregion // PROTECTED METHODS
      #region Public Methods
      /// <summary>
      /// Default constructor
      /// </summary>
      public static D2RegularCartesianGrid Create()
      {
          return m_internalD2RegularCartesianGrid.internalCreate();
      }

      /// <summary>
      /// Plane constructor
      /// </summary>
      public static D2RegularCartesianGrid Create(D3OrientedPlane plane, 
                                                  Double x_spacing, 
                                                  Double y_spacing)
      {
          // Arguments pass straight through in the same order: plane, X spacing, then Y spacing.
          return m_internalD2RegularCartesianGrid.internalCreate(plane, 
                                                                  x_spacing, 
                                                                  y_spacing);
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      public static D2RegularCartesianGrid Create(D2RegularCartesianGrid g)
      {
          return m_internalD2RegularCartesianGrid.internalCreate(g);
      }
      #endregion // PUBLIC METHODS
      #region Public Operators

      /// <summary>
      /// Implements the logical symbol '==' operator for D2RegularCartesianGrid type
      /// </summary>
      public static Boolean operator == (D2RegularCartesianGrid left, D2RegularCartesianGrid right)
      {
          // Casting to Object keeps the null tests as reference comparisons, so they do not
          // recurse into this operator. When left is not null, the result is left.Equals(right),
          // even for a null right.
          return ((Object)left == null ? (Object)right == null : left.Equals(right));
      }

      /// <summary>
      /// Implements the logical symbol '!=' operator for D2RegularCartesianGrid type
      /// </summary>
      public static Boolean operator != (D2RegularCartesianGrid left, D2RegularCartesianGrid right)
      {
          // The negation of ==. A null left differs from every non-null right.
          return ((Object)left == null ? (Object)right != null : !left.Equals(right));
      }

      #endregion
      #region Public Overridden Methods

      /// <summary>
      /// Implements the logical symbol '=' operator for D2RegularCartesianGrid type
      /// </summary>
      public override Boolean Equals(Object obj)
      {
          // Only a D2RegularCartesianGrid or null may be passed. Any other type throws
          // InvalidCastException from the cast.
          return this.Equals((D2RegularCartesianGrid)obj);
      }

      /// <summary>
      /// to avoid compiler warning for unoverriden method
      /// </summary>
      public override Int32 GetHashCode()
      {
          return base.GetHashCode();
      }

    #endregion // PUBLIC OVERRIDDEN METHODS
    #region Protected Constructors

		/// <summary>
		/// Constructor is protected so that only facade or derived classes can construct
		/// </summary>
		protected D2RegularCartesianGrid() {}

	#endregion
	}
}
