using System;
using Melnovo.Core.Database;
using Melnovo.Core.Maths.Geometry;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Base for drawn items that are identified through their segment ids and view id.
    /// </summary>
    public abstract class GFXPrimitive : IGFXPrimitive
    {
        /// <summary>
        ///  Return sgl pointer(s) to the segment(s) that help make up this primitive
        /// </summary>
        public abstract int[] GetSGLID();
        public abstract int GetViewID();
        
        public abstract GFXPrimitiveTypes Type { get; }
        
        public abstract bool Visible { get; set; }

        public abstract void OnCoreModified();
        
        public  abstract bool Deleteable { get; }
        
        public abstract bool IsGhosting { get; set; }

        /// <summary>
        ///  Returns a key made of the id of the view's drawlist and the first sgl segment id,
        ///  or (0, 0) if there is no segment or no drawlist for the view
        /// </summary>
        public static Tuple<int, int> GetUniqueKey(int viewID, int[] sglSegmentID)
        {
            Tuple<int,int> uniqueKey = new Tuple<int,int>(0, 0);
            
            // An empty id array gives (0, 0); a null array throws here.
            if (sglSegmentID.Length == 0)
            {
                return uniqueKey;
            }
            
            // A view with no drawlist also gives (0, 0), so that key can stand for several
            // primitives.
            DrawList drawList = DrawListManager.Instance.getViewDrawList(viewID);
            if (drawList == null)
                return uniqueKey;

            // Only the first segment id is used, so primitives sharing a first segment in one view
            // share a key.
            return new Tuple<int,int>(drawList.ID, sglSegmentID[0]);
        }

        public Tuple<int,int> UniqueKey { 
            get { 
                // Worked out on each read, so it follows changes to the view or segment ids.
                return GetUniqueKey(GetViewID(), GetSGLID()); 
            } 
        }
    }

    /// <summary>
    /// Describes a composite rectangular box.
    /// </summary>
    /// <remarks>
    /// A composite box consists of a frame (12-tube model) and six rectangular faces of uniform color.
    /// </remarks>
    public abstract class GFXBox : GFXPrimitive
    {
        public override GFXPrimitiveTypes Type { get { return GFXPrimitiveTypes.BOX; } }

        public abstract double[] Limits { get; set; }
        
        public abstract bool AxesAligned { get; set; }

        public abstract double[] Orientation { get; set; }

        public abstract int Colour { get; set; }
        public abstract bool Wireline { get; set; }
    }

    /// <summary>
    /// A composite rectangular box.
    /// </summary>
    /// <remarks>
    /// A composite box consists of a frame (12-tube model) and six rectangular faces of uniform color.
    /// </remarks>
    public class GFXBoxStub : GFXBox
    {
        /// <summary>
        /// Always two ids; the constructor copies the first two and throws if fewer are passed.
        /// </summary>
        private int[] sglID = new int[2];
        private double[] limits = new double[6];
        private bool axesAligned = false;
        private double[] orientation = new double[3];
        private int colour = 0;
        private bool wireline = false;
        private bool visible = true;
        private bool isGhosting = false;

        public GFXBoxStub(int[] sglId)
        {
            this.sglID[0] = sglId[0];
            this.sglID[1] = sglId[1];
        }

        /// <summary>
        /// Setters store the caller's array itself, so later changes to it show through.
        /// </summary>
        public override double[] Limits { get { return limits; } set { limits = value; } }

        public override bool AxesAligned { get { return axesAligned; } set { axesAligned = value; } }

        public override double[] Orientation { get { return orientation; } set { orientation = value; } }

        public override int Colour { get { return colour; } set { colour = value; } }

        public override bool Wireline { get { return wireline; } set { wireline = value; } }

        public override bool Visible { get { return visible; } set { visible = value; } }

        public override int[] GetSGLID()
        {
            return sglID;
        }

        public override int GetViewID()
        {
            // Always view 0, so the unique key depends on a drawlist existing for id 0.
            return 0;
        }

       public override void OnCoreModified()
       {
       }

        public override bool Deleteable { get { return true; } }

        public override bool IsGhosting { get { return isGhosting; } set { isGhosting = value; } }
    }
}
