namespace Melnovo.Core.Maths.Geometry
{
    #region D3Matrix

    /// <summary>
    /// A 3x3 rotation matrix. Implementations register themselves in m_internalD3Matrix.
    /// </summary>
    public abstract class D3Matrix
    {
        /// <summary>
        /// Factory target for Create; it is set outside this class, and until then Create throws
        /// NullReferenceException.
        /// </summary>
        protected static D3Matrix m_internalD3Matrix;

        public abstract D3Vector Multiply(D3Vector v2);
        public abstract void BeIdentity();
        /// <summary>
        /// Rotates by the given angles in degrees about X, then Y, then Z.
        /// </summary>
        public abstract void RotateBy(double x, double y, double z);

        protected abstract D3Matrix internalCreate();

        public static D3Matrix Create()
        {
            return m_internalD3Matrix.internalCreate();
        }
    }
    #endregion
}
