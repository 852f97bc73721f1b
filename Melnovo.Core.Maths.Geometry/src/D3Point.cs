namespace Melnovo.Core.Maths.Geometry
{

    #region D3Point

    /// <summary>
    /// A point in 3D space. Implementations register themselves in m_internalD3Point.
    /// </summary>
    public abstract class D3Point
    {
        /// <summary>
        /// Registered instance that every Create overload forwards to; it must be set before first use.
        /// </summary>
        protected static D3Point m_internalD3Point;

        public abstract double X { get; set; }
        public abstract double Y { get; set; }
        public abstract double Z { get; set; }

        public abstract D3Vector Subtract(D3Point p2);

        protected abstract D3Point internalCreate(double x, double y, double z);
        protected abstract D3Point internalCreate(double[] v);

        public static D3Point Create(double x, double y, double z)
        {
            return m_internalD3Point.internalCreate(x, y, z);
        }

        public static D3Point Create(double[] v)
        {
            return m_internalD3Point.internalCreate(v);
        }

        /// <summary>
        /// Subtracting one point from another gives the vector from p2 to p1, not a point.
        /// </summary>
        public static D3Vector operator -(D3Point p1, D3Point p2)
        {
            return p1.Subtract(p2);
        }
    }
    #endregion
}
