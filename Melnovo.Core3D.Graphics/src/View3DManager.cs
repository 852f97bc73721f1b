using Melnovo.Core.Database;
using System.Collections.Generic;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Controls access to the 3D View window.
    /// </summary>
    public abstract class View3DManager
    {
        public static View3DManager Instance; // Singelton instance reference
        /// <summary>
        /// Static and shared by every subscriber. Adding a handler twice stores it twice, and each
        /// RemoveView3DSubscriber call takes out one entry.
        /// </summary>
        protected static List<View3DEventSubscriber> _subscribers = new List<View3DEventSubscriber>();

        /// <summary>
        /// A Reference to the Currently active View (from the Core3D perspective)
        /// </summary>
        public abstract View3D CurrentView
        {
            get;
        }

        /// <summary>
        /// A Dictionary of the active 3D Views within Core3D.
        /// </summary>
        public abstract Dictionary<int, View3D> Views
        {
            get;
        }


        /// <summary>
        /// Internal method used to perform the initial attachment process to the service.
        /// This creation process provides a subscriber/listener for all View3D events within Core3D.
        /// </summary>
        protected abstract void attach();


        /// <summary>
        /// Used to attach a listener/subscriber for 3D View Events within Core3D. 
        /// </summary>
        /// <param name="handler">A reference to the subscribing object.</param>
        public static void AddView3DSubscriber(View3DEventSubscriber handler)
        {
            // attach runs on every subscription, not only the first, and runs before the handler
            // is stored. Instance must already be set.
            Instance.attach();
            _subscribers.Add(handler);
        }

        /// <summary>
        /// Used to release a previously used attachment to the service. 
        /// This is usually performed when the subscriber is to be dismissed/closed.
        /// </summary>
        /// <param name="handler">A reference to the subscribing object.</param>
        public static void RemoveView3DSubscriber(View3DEventSubscriber handler)
        {
            if (_subscribers.Contains(handler))
                _subscribers.Remove(handler);
        }

        public static void ShowHidePrimitivesBelowType(DbElementType type, bool visibility)
        {
            // Only the current view's draw list is changed. CurrentView must not be null.
            View3D CurView = Instance.CurrentView;
            DrawList drawlist = DrawListManager.Instance.getViewDrawList(CurView.ViewId);
            
            foreach (DrawListMember dm in drawlist.Members())
            {
                // Matches only members whose own element type equals type. Elements of other types
                // are left as they are.
                if (dm.DbElement.ElementType == type)
                {
                    foreach (DrawListPrimitive prim in dm.Primitives)
                    {
                        // Sets every primitive of the member, text included. The member's own
                        // Visibility is left unchanged.
                        prim.Visibility = visibility;
                    }
                }
            }
        }
        
    }
}
