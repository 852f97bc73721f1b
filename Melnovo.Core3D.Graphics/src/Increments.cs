namespace Melnovo.Core3D.Graphics
{
    ///<summary>Provides a way to move elements by a fixed amount along a cartesian axis.</summary>
    /// <example>
    /// This example shows how to move all elements in the selection incrementally along a cartesian axis.
    /// <code language="cs">
    /// Selection selection = SelectionManager.Instance.GetSelection(0);
    /// foreach (IElement element in selection.GetSelectedMembers())  
    /// {
    ///      IGFXPrimitive gfxPrim = element.IGraphic;
    ///      if (gfxPrim != null)
    ///      {
    ///          element.Position = element.Position + Matrix3d.Identity * CartesianAxes.PlusX * Increments.LinearIncrement;
    ///          element.Increment = Melnovo.Core3D.Graphics.MoveToMode.CE;
    ///      }
    /// }
    /// </code>  
    /// </example>
    public static class Increments
    {
        ///<summary>Get/set the linear increment</summary>
        /// <remarks>
        /// Designed to be used with Element.Align() <see cref="IElement.Align"/>
        /// </remarks>
        public static double LinearIncrement
        {
            // Reads the live value from the interaction manager's graphics settings, so it stays
            // in step with changes made elsewhere.
            get { return InteractionManager.Instance.Graphics.LinearIncrement; }
            // Writes straight through to the graphics settings; no range check is made here.
            set { InteractionManager.Instance.Graphics.LinearIncrement = value; }
        }

        ///<summary>Get/set the fine linear increment</summary>
        /// <remarks>
        /// Designed to be used with Element.Align() <see cref="IElement.Align"/>
        /// </remarks>
        public static double FineLinearIncrement
        {
            // Same pass-through as LinearIncrement, for the finer step size.
            get { return InteractionManager.Instance.Graphics.FineLinearIncrement; }
            set { InteractionManager.Instance.Graphics.FineLinearIncrement = value; }
        }

        ///<summary>Get/set the angular increment</summary>
        /// <remarks>
        /// Designed to be used with Element.Rotate() <see cref="IElement.Rotate"/>
        /// </remarks>
        public static double AngularIncrement
        {
            // Pass-through to the graphics settings; the unit is whatever those settings use.
            get { return InteractionManager.Instance.Graphics.AngularIncrement; }
            set { InteractionManager.Instance.Graphics.AngularIncrement = value; }
        }
    }
}
