using System;

namespace Melnovo.Core3D.Graphics {
    ///<summary>Primitive shape type</summary>
    public enum GFXPrimitiveTypes { BOX }

    /// <summary>
    /// GFX equivalent of the Drawing interface.
    /// </summary>
    public interface IGFXPrimitive {
        ///<summary>Get the representation's SGL ID.</summary>
        int[] GetSGLID();

        ///<summary>Get the representation's view ID.</summary>
        int GetViewID();

        ///<summary>Get associated drawing's key</summary>
        Tuple<int, int> UniqueKey {get;}

        ///<summary>Get associated drawing's type</summary>
        GFXPrimitiveTypes Type { get; }

        /// <summary>
        /// Get/set view-dependent visibility of the representation and any pushes visible in the same view.
        /// 
        /// This is not event driven so will not 'live' react to core modifications.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Tells the representation that some core property has changed that will require graphical updating.
        /// </summary>
        void OnCoreModified();

        /// <summary>
        /// True if the representation can be deleted and is not a special case (e.g. a strings panel).  
        /// False if the representation cannot be deleted.
        /// </summary>
        bool Deleteable { get; }

        ///<summary>
        ///Sets/gets ghosting status of primitive
        ///</summary>
        bool IsGhosting { get; set; }
    }
}
