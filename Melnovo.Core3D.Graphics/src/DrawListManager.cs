using System;
using Melnovo.Core.Database;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Determines how the draw lists are create for each of the views.
    /// </summary>
    public enum DrawListType
    {
        /// <summary>
        /// Each view has its own draw list
        /// </summary>
        ByView,
        /// <summary>
        /// All the views share a common draw list
        /// </summary>
        Single,
        /// <summary>
        /// Each pane has its own draw list
        /// </summary>
        ByPane,
    }

    /// <summary>
    /// Provides access to DrawList.
    /// </summary>
    public abstract class DrawListManager
    {
        /// <summary>
        /// Public static field assigned by the concrete manager. Every static member here that uses
        /// it throws NullReferenceException until it is set.
        /// </summary>
        public static DrawListManager Instance; //Singleton instance reference
        /// <summary>
        /// Backing field for the static Changed event. It is kept separate so add and remove can
        /// swap it with Interlocked instead of a lock.
        /// </summary>
        private static DrawListEventHandler _Changed;

        /// <summary>
        /// Returns the draw list that is current for the main view.
        /// </summary>
        public abstract DrawList CurrentDrawList
        {
            get;
        }

        /// <summary>
        /// Provides access to a specific draw list
        /// </summary>
        /// <param name="sglId">The numeric Id of the draw list. 0xFFFFFF is the main draw list</param>
        /// <returns></returns>
        public abstract DrawList getDrawList(int sglId);

        /// <summary>
        /// Provides an array of the available draw lists
        /// </summary>
        /// <returns></returns>
        public abstract int[] getDrawLists();

        /// <summary>
        /// Provides access to the draw list for a specific view.
        /// </summary>
        /// <param name="viewId"></param>
        /// <returns></returns>
        public abstract DrawList getViewDrawList(int viewId);

        /// <summary>
        /// If set to true then changes to the draw list will not be displayed. This property allows many changes to be made
        /// then displayed all at once by calling UpdateGraphics. Make sure this property is set back to false after use.
        /// </summary>
        public abstract bool SuppressGraphicsUpdate
        {
            // Write-only. After setting it true, set it back to false and call UpdateGraphics, or
            // changes stay off screen.
            set;
        }

        /// <summary>
        /// Forces all the elements in the draw list to update, this call is only required if SuppressGraphicsUpdate is true
        /// </summary>
        public abstract void UpdateGraphics();

        public abstract void UpdateCurrentElement();

        public abstract void BeginUpdate();

        public abstract void EndUpdate();

        /// <summary>
        /// This event gets fired when anything changes to the draw list such as when an item is added or removed from the draw list or when an items visual properties change.
        /// Example - Subscribing to this event: DrawListManager.Changed += new DrawListEventHandler(Instance_Changed);
        /// </summary>
        public static event DrawListEventHandler Changed
        {
            add
            {
                // This version is safe for use in a multi-threaded
                // environment.
                DrawListEventHandler current = _Changed;
                DrawListEventHandler snapshot;
                // Builds the new chain from the snapshot. It stores it only if _Changed still equals
                // the snapshot, and otherwise retries with the value another thread stored.
                // Delegates are immutable, so the snapshot is never altered.
                do
                {
                    snapshot = current;
                    DrawListEventHandler updated = (DrawListEventHandler)Delegate.Combine(snapshot, value);
                    current = System.Threading.Interlocked.CompareExchange<DrawListEventHandler>(ref _Changed, updated, snapshot);
                } while (current != snapshot);
            }
            remove
            {
                DrawListEventHandler current = _Changed;
                DrawListEventHandler snapshot;
                do
                {
                    snapshot = current;
                    // Delegate.Remove takes out the last occurrence of value. Removing a handler
                    // that was never added leaves the chain unchanged.
                    DrawListEventHandler updated = (DrawListEventHandler)Delegate.Remove(snapshot, value);
                    current = System.Threading.Interlocked.CompareExchange<DrawListEventHandler>(ref _Changed, updated, snapshot);
                } while (current != snapshot);
            }
        }
        /// <summary>
        /// This method allows an external client to send the Changed event. This method is used by PML and might not 
        /// be used from C# or VB.Net because the 'Instance' object is not readily available to external clients unless they subclass DrawListManager.
        /// </summary>
        /// <param name="e"></param>
        public static void FireChangedEvent(DrawListEventArgs e)
        {
            if (_Changed != null)
            {
                // The sender is always null, so handlers must get the list from e.DrawList rather
                // than from sender.
                _Changed(null, e);
            }
        }
    }
}
