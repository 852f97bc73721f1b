/*
 * An abstract base for the application's window management: its main form, splash screen, status
 * bar, progress bar and window collection, factories for docked and MDI windows, layout and
 * placement saving and restoring, lifecycle and clipboard events, and style registration. One
 * concrete subclass instance is shared through the static Instance property, which holds it in a
 * single static field that callers must assign before reading.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation
{
	public abstract class WindowManager : IWindowManager
	{
		/// <summary>
		/// This one static slot backs Instance for the whole process.
		/// </summary>
		private static WindowManager _windowManager;

		/// <summary>
		/// The constructor is protected, so only subclasses can create instances.
		/// </summary>
		protected WindowManager() {}

		public abstract System.Windows.Forms.Form MainForm { get; }

		public abstract SplashScreen SplashScreen { get; }

		public abstract StatusBar StatusBar { get; }

		public abstract WindowsCollection Windows { get; }

        public abstract bool TabbedMdi { get; set; }

        public abstract ProgressBar ProgressBar { get; }
        
		/// <summary>
		/// key, title, control and position all go to the subclass; DockedPosition also offers
		/// Floating and the two priority values.
		/// </summary>
		public abstract DockedWindow CreateDockedWindow(string key, string title,
			System.Windows.Forms.Control control, DockedPosition position);
		
		public abstract MdiWindow CreateMdiWindow(string key, string title,
			System.Windows.Forms.Control control);
		
		/// <summary>
		/// LoadWindowLayout and SaveWindowLayout form a pair; WindowLayoutLoading and
		/// WindowLayoutLoaded are declared as events that bracket a load.
		/// </summary>
		public abstract void LoadWindowLayout();
		
		public abstract void SaveWindowLayout();

        public abstract void SaveWindowPlacement(System.Windows.Forms.Form form);
        
        /// <summary>
        /// This returns a bool, unlike SaveWindowPlacement, so a caller can tell whether any
        /// placement was restored.
        /// </summary>
        public abstract bool RestoreWindowPlacement(System.Windows.Forms.Form form);


		public abstract event EventHandler WindowLayoutLoading;
		
		public abstract event EventHandler WindowLayoutLoaded;
		
		public abstract event WindowEventHandler WindowAdded;

        /// <summary>
        /// This is a public trigger for the PreEventLoop event declared below; how and when it is
        /// raised is left to the subclass.
        /// </summary>
        public abstract void FirePreEventLoop();
		
		public abstract event EventHandler PreEventLoop;
		
		public abstract event EventHandler ClipboardChanged;

		public abstract bool Enabled { get; set; }

		public abstract string StyleLibrary { get; set; }

		/// <summary>
		/// Takes a control to register for styling; StyleLibrary names the library as a string.
		/// </summary>
		public abstract void RegisterControlForStyling( System.Windows.Forms.Control control );

		/// <summary>
		/// This getter returns null until a setter has run, and each assignment replaces the
		/// previous instance without any check.
		/// </summary>
		public static WindowManager Instance
		{
			get { return _windowManager; }
			set { _windowManager = value; }
		}
	}
}
