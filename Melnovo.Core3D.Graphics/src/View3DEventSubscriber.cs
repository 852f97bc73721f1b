namespace Melnovo.Core3D.Graphics {
    /// <summary>
    /// Interface for API objects wishing to subscribe to view3D events
    /// </summary>
    public interface View3DEventSubscriber {
        /// <summary>
        /// Called when a view has just been created
        /// </summary>
        /// <param name="v">view3d that was created</param>
        void OnViewCreation(View3D v);

        /// <summary>
        /// Called just before a view is about to be deleted
        /// </summary>
        /// <param name="v">view3d that is to be deleted</param>
        void OnViewDeletion(View3D v);

        /// <summary>
        /// Called when a view is just about to be set as the current view
        /// </summary>
        /// <param name="v">view3d that is to become the current view</param>
        void OnCurrentViewChange(View3D v);
    }
}
