// Stand-in for the CAD host's interaction manager (its graphics increments) and its GFX primitive
// manager, which is the in-memory GFXPrimitiveManagerStub that ships with the graphics API.
using System;
using Melnovo.Core3D.Graphics;

namespace CadHost
{
    /// <summary>
    /// The host's interaction manager.
    /// </summary>
    public class HostInteractionManager : InteractionManager
    {
        private readonly GraphicsManager graphics = new HostGraphicsManager();

        internal static void Register()
        {
            Instance = new HostInteractionManager();
        }

        public override GraphicsManager Graphics
        {
            get { return graphics; }
        }

        public override Tuple<int, int> FindSignificantElement(Tuple<int, int> segmentID) { throw new NotSupportedException(); }
        public override void DoSelection(int[] sglId, bool isModifierKeyDown) { throw new NotSupportedException(); }
        public override void SetModifyMode(bool newState) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The host's graphics settings: the move and rotate increments.
    /// </summary>
    public class HostGraphicsManager : GraphicsManager
    {
        public override double LinearIncrement { get; set; }
        public override double FineLinearIncrement { get; set; }
        public override double AngularIncrement { get; set; }

        public override void RedrawHandle(View3D v) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Registers the API's own in-memory manager as the GFX primitive manager.
    /// </summary>
    public class HostGFXPrimitiveManager : GFXPrimitiveManagerStub
    {
        internal static void Register()
        {
            instance = new HostGFXPrimitiveManager();
        }
    }
}
