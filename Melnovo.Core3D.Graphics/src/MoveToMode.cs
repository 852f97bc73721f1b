namespace Melnovo.Core3D.Graphics {
    /// <summary>
    /// Enumerates how the Move-To operation should move the Selection of elements.
    /// </summary>
    public enum MoveToMode {
        /// <summary>
        /// To current element
        /// </summary>
        CE,
        /// <summary>
        /// To the Drawlist
        /// </summary>
        DRAWLIST,
        /// <summary>
        /// To Selection
        /// </summary>
        SELECTION,
        /// <summary>
        /// To Picking
        /// </summary>
        PICK,
        /// <summary>
        /// Move to set of Display Elements
        /// </summary>
        CENTRE
    }
}
