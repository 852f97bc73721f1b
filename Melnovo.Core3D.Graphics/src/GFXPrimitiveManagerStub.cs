using System;
using System.Collections.Generic;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// In-memory manager that only builds boxes and indexes them by a two-part SGL ID, so
    /// primitives can be created, found and removed without a graphics core.
    /// </summary>
    public class GFXPrimitiveManagerStub : GFXPrimitiveManager
    {
        /// <summary>
        /// Keyed by the two SGL ID parts rather than the int array, because Tuple compares by value
        /// while arrays compare by reference.
        /// </summary>
        private Dictionary<Tuple<int, int>, IGFXPrimitive> map = new Dictionary<Tuple<int, int>, IGFXPrimitive>();

        //Make up some fake cool unique values...
        int sglIndexA = 107;
        /// <summary>
        /// Incremented on every CreatePrimitive call, so each ID is { 107, 31 }, { 107, 32 }, and
        /// so on; a type that builds nothing still uses up a number.
        /// </summary>
        int sglIndexB = 31;

        ///<summary>
        ///Create a primitive in the view corresponding to the specified drawing.
        ///</summary>
        ///<param name="type">primitive type</param>
        ///<param name="view">view in which to create the primitive</param>
        ///<returns>New primitive, or null if construction fails</returns>
        public override IGFXPrimitive CreatePrimitive(GFXPrimitiveTypes type, View3D view)
        {
            // The view argument is ignored here, so IDs are unique across all views.
            int[] sglID = new int[] { sglIndexA, sglIndexB++ };
            IGFXPrimitive primitive = null;

            // Only BOX is handled; any other type leaves primitive null and nothing is stored.
            switch (type)
            {
                case GFXPrimitiveTypes.BOX: primitive = new GFXBoxStub(sglID); break;
            }

            if (primitive != null)
            {
                // Add throws on a duplicate key; the counter makes that impossible unless it wraps
                // past int.MaxValue.
                map.Add(new Tuple<int, int>(sglID[0], sglID[1]), primitive);
            }

            return primitive;
        }

        ///<summary>Delete a primitive from its view, and the given parent if any.</summary>
        ///<param name="primitive">primitive to delete</param>
        public override void DeletePrimitive(IGFXPrimitive primitive)
        {
            // Needs a primitive whose ID has at least two parts; removing one that was never
            // stored is a no-op.
            int[] sglID = primitive.GetSGLID();
            map.Remove(new Tuple<int, int>(sglID[0], sglID[1]));
        }

        ///<summary>Recreate the graphic elements of the given primitive.</summary>
        ///<param name="primitive">primitive to recreate</param>
        public override void ModifyPrimitive(IGFXPrimitive primitive)
        {
        }

        ///<summary>Get a primitive from its SGL segment ID.</summary>
        ///<param name="viewID">the viewID for the primitive</param>
        ///<param name="sglSegmentID">the SGL segment ID for the primitive.</param>
        ///<returns>the primitive corresponding to the SGL segment</returns>
        public override IGFXPrimitive GetPrimitive(int viewID, int[] sglSegmentID)
        {
            IGFXPrimitive primitive;
            // viewID is ignored, so the lookup matches on the segment ID alone; sglSegmentID must
            // have at least two elements.
            if (!map.TryGetValue(new Tuple<int, int>(sglSegmentID[0], sglSegmentID[1]), out primitive))
                return null;
            return primitive;
        }
    }
}
