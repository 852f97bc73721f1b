using System;

namespace Melnovo.Core.Maths.Geometry
{
	/// <summary>
	/// Abstract front for 2D profiles. Instances come only from the static Create overloads, which
	/// forward to the prototype held in m_internalD2Profile.
	/// </summary>
	public abstract class D2Profile
	{
		#region Protected Static Field

		/// <summary>
		/// Every Create overload uses this prototype. A derived class must assign it before the
		/// first Create call, or Create throws NullReferenceException.
		/// </summary>
		protected static D2Profile m_internalD2Profile;

		#endregion // PROTECTED STATIC FIELD
		public abstract D2Profile Clone();
		/// <summary>
		/// Declared abstract so that each derived class must supply its own text. Object's default
		/// cannot be inherited.
		/// </summary>
		public abstract override string ToString();
		public abstract bool Equals(D2Profile d2);
		public abstract D2Limits MinMaxBox();
		public abstract int NumberOfNodes();
		public abstract int NumberOfBulges();
		public abstract int NumberOfSpans();
		public abstract D2Point GetNode(int i);
		public abstract D2Point GetFirstNode();
		public abstract D2Point GetLastNode();
		public abstract double GetBulge(int i);
		public abstract D2Span GetSpan(int i);
		public abstract D2Span[] GetAllSpans();
		public abstract D2Profile WithoutDuplicatePoints();
		public abstract D2PolyLine GetApproxPolyLine(double tol);
		public abstract double Area();
		public abstract void SetNode(int i, D2Point node);
		public abstract void SetBulge(int i, double bulge);
		public abstract void AddSpan(double bulge, D2Point node);
		public abstract void Close(double bulge);
		public abstract void Close();
		public abstract void MoveBy(D2Vector v);
		public abstract void RotateBy(double angle);
		public abstract void RotateBy(double angle, D2Point pivot);
		public abstract void MirrorX();
		public abstract void MirrorX(D2Point pivot);
		public abstract void MirrorY();
		public abstract void MirrorY(D2Point pivot);
		public abstract void ScaleBy(double s);
		public abstract void ScaleBy(double s, D2Point pivot);
		public abstract void Reverse();

        #region Protected Methods

        protected abstract D2Profile internalCreate();
        protected abstract D2Profile internalCreate(int nspans);
        protected abstract D2Profile internalCreate(D2Point node, int nspans);
        protected abstract D2Profile internalCreate(D2Point node);
        protected abstract D2Profile internalCreate(D2Profile pro);

        #endregion // PROTECTED METHODS

        #region Public Methods

        /// <summary>
        /// Dummy constructor
        /// </summary>
        public static D2Profile Create()
        {
            // Forwards to the prototype's protected factory, so the concrete type returned is
            // whatever the prototype builds.
            return m_internalD2Profile.internalCreate();
        }

        /// <summary>
        /// Class instantiator / Constructor
        /// </summary>
        /// <param name="nspans">Allocate range for span collection</param>
        public static D2Profile Create(Int32 nspans)
        {
            return m_internalD2Profile.internalCreate(nspans);
        }

        /// <summary>
        /// Class instantiator / Constructor
        /// </summary>
        /// <param name="node">Start point</param>
        /// <param name="nspans">Allocate range for span collection</param>
        public static D2Profile Create(D2Point node, Int32 nspans)
        {
            return m_internalD2Profile.internalCreate(node, nspans);
        }

        /// <summary>
        /// Class instantiator / Constructor
        /// </summary>
        /// <param name="node">Start point</param>
        public static D2Profile Create(D2Point node)
        {
            return m_internalD2Profile.internalCreate(node);
        }

        /// <summary>
        /// Class instantiator / Constructor
        /// </summary>
        /// <param name="pro">Copies pro</param>
        public static D2Profile Create(D2Profile pro)
        {
            return m_internalD2Profile.internalCreate(pro);
        }

        #endregion // PUBLIC METHODS

        #region Public Operators

        /// <summary>
        /// Implements the logical symbol '==' operator for D2Profile type
        /// </summary>
        public static Boolean operator == (D2Profile left, D2Profile right)
        {
            // The casts to Object make the null tests reference comparisons instead of calls back
            // into this operator. A null left equals only a null right. Otherwise the result is
            // left.Equals(right), and a null right is passed on to Equals(D2Profile).
            return ((Object)left == null ? (Object)right == null : left.Equals(right));
        }

        /// <summary>
        /// Implements the logical symbol '!=' operator for D2Profile type
        /// </summary>
        public static Boolean operator != (D2Profile left, D2Profile right)
        {
            return ((Object)left == null ? (Object)right != null : !left.Equals(right));
        }

        #endregion

        #region Public Overridden Methods

        /// <summary>
        /// Implements the logical symbol '=' operator for D2Profile type
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // Only a D2Profile or null may be passed. Any other type makes the cast throw
            // InvalidCastException.
            return this.Equals((D2Profile)obj);
        }

        /// <summary>
        /// Hashcodes are equal for equal objects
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
        protected D2Profile() {}

        #endregion
    }
}
