/*
 * Event data that carries the IWindow an event refers to.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation
{
    public class WindowEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and exposed without a setter, so the reference never changes
        /// afterwards.
        /// </summary>
        IWindow _window;

        public WindowEventArgs(IWindow window)
        {
            _window = window;
        }

        public IWindow Window
        {
            get { return _window; }
        }
    }
}
