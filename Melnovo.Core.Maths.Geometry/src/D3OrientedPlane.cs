namespace Melnovo.Core.Maths.Geometry
{
    #region D3OrientedPlane

    /// <summary>
    /// A plane with an origin and two in-plane axes, mapping 2D plane coordinates to 3D and back.
    /// Implementations register themselves in m_internalD3OrientedPlane.
    /// </summary>
    public abstract class D3OrientedPlane
    {
        /// <summary>
        /// Factory target for Create; it must be set before first use.
        /// </summary>
        protected static D3OrientedPlane m_internalD3OrientedPlane;

        public abstract D3Point GetOrigin();
        public abstract D3Vector GetUAxis();
        public abstract D3Vector GetVAxis();
        /// <summary>
        /// The point origin + p.X * U + p.Y * V.
        /// </summary>
        public abstract D3Point ToWorld(D2Point p);
        /// <summary>
        /// The plane coordinates of the projection of p onto the plane.
        /// </summary>
        public abstract D2Point ToLocal(D3Point p);

        protected abstract D3OrientedPlane internalCreate(D3Point origin, D3Vector uAxis, D3Vector vAxis);

        public static D3OrientedPlane Create(D3Point origin, D3Vector uAxis, D3Vector vAxis)
        {
            return m_internalD3OrientedPlane.internalCreate(origin, uAxis, vAxis);
        }
    }
    #endregion
}
