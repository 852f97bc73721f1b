namespace Melnovo.Core3D.Graphics {
    /// <summary>
    /// Enumerates the types of motion that the middle (zoom) mouse button can be configured to perform.
    /// </summary>
    public enum MiddleMouseMode {
        /// <summary>
        /// Zoom View to the rectangle (Drag mouse to define rectangle).
        /// </summary>
        ZOOMRECT,
        /// <summary>
        /// Zoom View in/out (Click and mouse buttom will zoom View in. Alt-Click and mouse will zoom View out).
        /// </summary>
        ZOOM,
        /// <summary>
        /// Pan across the View (Click and Drag).
        /// </summary>
        PAN,
        /// <summary>
        /// Rotates the View.
        /// </summary>
        ROTATE,
        /// <summary>
        /// This is a three dimensional way to Locate Eye, Locate view and Locate Focus from your point of view.
        /// </summary>
        WALK
    }
}
