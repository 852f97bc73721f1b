namespace Melnovo.Core3D.Graphics
{
    ///<summary>Enumerates View3D output layers</summary>
    public enum View3DLayer
    {
        ///<summary>Sum of all layers</summary>
        ALL = 0,

        ///<summary>Top-most: overlaid on top of all other layers</summary>
        OVERLAY = 30,

        ///<summary>Primitives/annotation, logically behind the overlay those closer to the eye being closer to the overlay layer</summary>
        MAINSHALLOW = 20,

        ///<summary>Geometry, logically behind the primitives</summary>
        MAINDEEP = 10
    }
}
