namespace Melnovo.Core3D.Graphics {
    /// <summary>
    /// Enumerates the methods to zoom out on the display to find elements
    /// </summary>
    public enum LimitsType : byte {
        /// <summary>
        /// Find the limits of all visible elements
        /// </summary>
        VIEW = 0,
        /// <summary>
        /// Find the limits of all elements on the drawlist
        /// </summary>
        DRAWLIST = 1,
        /// <summary>
        /// Find the limits based on a 3D box
        /// </summary>
        _3DBOX = 2
    }
}
