namespace Melnovo.Core3D.Graphics
{
    ///<summary>
    ///A class which handles the creation/deletion of core primitives which are built upon the core.
    ///</summary>
    public abstract class GFXPrimitiveManager
    {
        ///
        ///<summary>
        ///A delegate which can be implemented to provide an acknowledgment of
        ///visualisation responses in general form.
        ///</summary>
        ///<param name="primitive">primitive around which the event is being raised</param>
        ///
        public delegate void PrimitiveEventHandler(IGFXPrimitive primitive);

        ///The singleton instance.
        protected static GFXPrimitiveManager instance;

        ///Event handler encompassing all PrimitiveCreated events raised during processing of the
        ///visualisation commands issued by an interaction.
        public event PrimitiveEventHandler PrimitiveCreated;

        ///Event handler encompassing all PrimitiveModified events raised during processing of the
        ///visualisation commands issued by an interaction.
        public event PrimitiveEventHandler PrimitiveModified;

        ///Event handler encompassing all PrimitiveDeleted events raised during processing of the
        ///visualisation commands issued by an interaction.
        public event PrimitiveEventHandler PrimitiveDeleted;

        /// <summary>
        /// Raises PrimitiveCreated with the given primitive; with no subscribers this does nothing.
        /// </summary>
        public void RaisePrimitiveCreated(IGFXPrimitive primitive)
        {
            // Reading the event field once into a local before the null check would avoid a race
            // with an unsubscribe between check and call.
            if (PrimitiveCreated != null)
                PrimitiveCreated(primitive);
        }

        /// <summary>
        /// Raises PrimitiveDeleted with the given primitive; with no subscribers this does nothing.
        /// </summary>
        public void RaisePrimitiveDeleted(IGFXPrimitive primitive)
        {
            if (PrimitiveDeleted != null)
                PrimitiveDeleted(primitive);
        }

        /// <summary>
        /// Raises PrimitiveModified; nothing here calls it, so an override of ModifyPrimitive must
        /// raise it itself if listeners need it.
        /// </summary>
        public void RaisePrimitiveModified(IGFXPrimitive primitive)
        {
            if (PrimitiveModified != null)
                PrimitiveModified(primitive);
        }

        ///Get the singleton.
        public static GFXPrimitiveManager Instance { get { return GFXPrimitiveManager.instance; } }

        ///Constructor.
        protected GFXPrimitiveManager() { }

        ///<summary>
        ///Create a primitive in the view corresponding to the specified drawing.
        ///</summary>
        ///<param name="type">primitive type</param>
        ///<param name="view">view in which to create the primitive</param>
        ///<returns>New primitive, or null if construction fails</returns>
        public abstract IGFXPrimitive CreatePrimitive(GFXPrimitiveTypes type, View3D view);

        ///<summary>Delete a primitive from its view, and the given parent if any.</summary>
        ///<param name="primitive">primitive to delete</param>
        public abstract void DeletePrimitive(IGFXPrimitive primitive);

        ///<summary>Recreate the graphic elements of the given primitive.</summary>
        ///<param name="primitive">primitive to recreate</param>
        public abstract void ModifyPrimitive(IGFXPrimitive primitive);

        ///<summary>Get a primitive from its SGL segment ID.</summary>
        ///<param name="viewID">the viewID for the primitive</param>
        ///<param name="sglSegmentID">the SGL segment ID for the primitive.</param>
        ///<returns>the primitive corresponding to the SGL segment</returns>
        public abstract IGFXPrimitive GetPrimitive(int viewID, int[] sglSegmentID);
    }
}
