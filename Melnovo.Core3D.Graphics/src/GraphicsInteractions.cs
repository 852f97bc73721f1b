/*
 * Defines abstract contracts for handling user interaction and graphics: the interaction manager
 * offers selection and a modify-mode switch, and exposes a graphics manager that redraws views and
 * holds linear and angular increments.
 */
using System;

using Melnovo.Core.Database;


namespace Melnovo.Core3D.Graphics
{
    public abstract class InteractionManager
    {
        /// <summary>
        /// This is a plain public static field with no initialiser, so it reads null until some
        /// code assigns it.
        /// </summary>
        public static InteractionManager Instance;
        
        public abstract GraphicsManager Graphics { get; }

        public abstract Tuple<int, int> FindSignificantElement(Tuple<int, int> segmentID);

        public abstract void DoSelection(int[] sglId, bool isModifierKeyDown);
        public abstract void SetModifyMode(bool newState);
    }

    public abstract class GraphicsManager
    {
        public abstract void RedrawHandle(View3D v);

        public abstract double LinearIncrement { get; set; }
        public abstract double FineLinearIncrement { get; set; }
        public abstract double AngularIncrement { get; set; }
    }
}
