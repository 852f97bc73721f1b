using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Dravarix.PmlStd
{
    /// <summary>
    /// Helper class that provides access to the main form of the PDMS application.
    /// </summary>
    public static class MainForm
    {
        /// <summary>
        /// The Exiting event handler
        /// </summary>
        private static System.EventHandler ExitingHandler;

        /// <summary>
        /// Event triggered just prior to the PDMS application exiting
        /// </summary>
        public static event System.EventHandler Exiting
        {
            // The host event is attached only when the first handler arrives and detached when the
            // last one leaves, so the library never keeps a host subscription with nobody
            // listening.
            add
            {
                // Both the null test and the combine must happen under one lock, or two concurrent
                // adds could each subscribe to the host event and every handler would then fire
                // twice.
                lock (EventHandlerLock)
                {
                    if (ExitingHandler == null)
                    {
                        Melnovo.Core.PdmsApplication.BeforeFinished += OnBeforeFinished;
                    }
                    ExitingHandler += value;
                }
            }

            remove
            {
                lock (EventHandlerLock)
                {
                    // Removing a handler that was never added leaves the delegate unchanged, so
                    // the host subscription stays as it was.
                    ExitingHandler -= value;
                    if (ExitingHandler == null)
                    {
                        Melnovo.Core.PdmsApplication.BeforeFinished -= OnBeforeFinished;
                    }
                }
            }
        }

        /// <summary>
        /// Called just before the PDMS application finishes
        /// </summary>
        static void OnBeforeFinished(object sender, EventArgs e)
        {
            // The field is read once here, so a handler removed on another thread while this runs
            // cannot cause a null call.
            ExitingHandler?.Invoke(sender, e);
        }

        /// <summary>
        /// The Exited event handler
        /// </summary>
        private static System.EventHandler ExitedHandler;

        /// <summary>
        /// Event triggered when the PDMS application has exited
        /// </summary>
        public static event System.EventHandler Exited
        {
            // Same first-in, last-out subscription rule as for Exiting, applied to the host's
            // Finished event.
            add
            {
                lock (EventHandlerLock)
                {
                    if (ExitedHandler == null)
                    {
                        Melnovo.Core.PdmsApplication.Finished += new Melnovo.Core.FinishEventHandler(OnFinished);
                    }
                    ExitedHandler += value;
                }
            }

            remove
            {
                lock (EventHandlerLock)
                {
                    ExitedHandler -= value;
                    if (ExitedHandler == null)
                    {
                        // A newly created delegate for the same static method compares equal to
                        // the one added, so this removal matches it.
                        Melnovo.Core.PdmsApplication.Finished -= new Melnovo.Core.FinishEventHandler(OnFinished);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the PDMS application has finished
        /// </summary>
        private static void OnFinished(object sender, EventArgs e)
        {
            ExitedHandler?.Invoke(sender, e);
        }

        /// <summary>
        /// Gets an instance of the main form
        /// </summary>
        public static Form Instance
        {
            // The window manager is resolved again on every call, so the value tracks whatever the
            // host currently reports.
            get { return Melnovo.ApplicationFramework.DependencyResolver.GetImplementationOf<Melnovo.ApplicationFramework.Presentation.IWindowManager>().MainForm; }
        }

        /// <summary>
        /// Reports whether the host's window manager says it is enabled.
        /// </summary>
        public static bool AllEnabled
        {
            get
            {
                return Melnovo.ApplicationFramework.DependencyResolver.GetImplementationOf<Melnovo.ApplicationFramework.Presentation.IWindowManager>().Enabled;
            }
        }

        /// <summary>
        /// Is used for the lock statements.
        /// </summary>
        private static readonly object EventHandlerLock = new object();
    }
}
