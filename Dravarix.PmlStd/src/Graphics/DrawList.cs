using Dravarix.PmlStd.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.PmlStd.Graphics
{
    /// <summary>
    /// Simplified way to manage the draw list, and react to its changes.
    /// </summary>
    public class DrawList
    {
        /// <summary>
        /// The draw list changed event handler.
        /// </summary>
        private static EventHandler<DrawListChangedEventArgs> ChangedHandler;

        /// <summary>
        /// Is called when the draw list has changed; e.g. because its elements, its position, or its orientation have changed and it has been redrawn.
        /// </summary>
        public static event EventHandler<DrawListChangedEventArgs> Changed
        {
            // The host draw list event is hooked on the first handler and unhooked after the last,
            // under one lock.
            add
            {
                lock (EventHandlerLock)
                {
                    if (ChangedHandler == null)
                    {
                        Melnovo.Core3D.Graphics.DrawListManager.Changed += OnDrawListChanged;
                    }
                    ChangedHandler += value;
                }
            }

            remove
            {
                lock (EventHandlerLock)
                {
                    ChangedHandler -= value;
                    if (ChangedHandler == null)
                    {
                        Melnovo.Core3D.Graphics.DrawListManager.Changed -= OnDrawListChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Is called from the original draw list changed event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event information.</param>
        private static void OnDrawListChanged(object sender, Melnovo.Core3D.Graphics.DrawListEventArgs e)
        {
            // Runs only while at least one handler is attached, because the host event is unhooked
            // once the last handler leaves.
            ChangedHandler(sender, new DrawListChangedEventArgs((DrawListChangeType)e.EventType));
        }

        /// <summary>
        /// Gets the element, or elements, that are currently being displayed as a member of the draw list
        /// </summary>
        public static IEnumerable<IElement> Members
        {
            get
            {
                // Lazily evaluated, so each enumeration reads the draw list as it is at that
                // moment.
                return from member in Melnovo.Core3D.Graphics.DrawListManager.Instance.CurrentDrawList.Members()
                       select ElementFactory.Create(member.DbElement);
            }
        }

        /// <summary>
        /// Is used for the lock statements.
        /// </summary>
        private static readonly object EventHandlerLock = new object();
    }

    /// <summary>
    /// Provides information for the draw list event.
    /// </summary>
    public class DrawListChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the type of change that has occurred.
        /// </summary>
        public DrawListChangeType Type { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawListChangedEventArgs"/> class.
        /// </summary>
        /// <param name="type">Type of the event.</param>
        public DrawListChangedEventArgs(DrawListChangeType type)
        {
            Type = type;
        }
    }
}
