using System;

namespace Melnovo.Core3D.Graphics {
    ///<summary>Graphics change that occurred</summary>
    public enum DrawListChange {
        ///<summary>No change; useful for clearing a DrawList modification</summary>
        None,
        ///<summary>Visual or view-dependent attributes were changed (e.g. visibility, ghosting, colour, linestyle, etc.)</summary>
        Visual,
        ///<summary>Membership of the draw list has changed</summary>
        Members,
        ///<summary>The graphical representation of the display object changed (e.g. moved, modified shape, added segments, etc.)</summary>
        Graphics
    }

    ///<summary>
    ///The method that will handle the various events that may occur on a drawlist
    ///</summary>
    public delegate void DrawListEventHandler(Object sender, DrawListEventArgs e);

}
