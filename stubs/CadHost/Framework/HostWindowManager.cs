// Stand-in for the CAD host's window manager: it owns the main window (a plain Form, created when
// first asked for, as only then is a display needed). Docking, MDI, layouts and styling are the
// host's and are not rebuilt.
using System;
using System.Windows.Forms;
using ProgressBar = Melnovo.ApplicationFramework.Presentation.ProgressBar;
using StatusBar = Melnovo.ApplicationFramework.Presentation.StatusBar;
using Melnovo.ApplicationFramework;
using Melnovo.ApplicationFramework.Presentation;
using Melnovo.Core;

namespace CadHost
{
    /// <summary>
    /// The host's window manager.
    /// </summary>
    public class HostWindowManager : WindowManager
    {
        private Form mainForm;

        /// <summary>
        /// Makes this the window manager, both as WindowManager.Instance and as the IWindowManager
        /// service.
        /// </summary>
        internal static void Register()
        {
            Instance = new HostWindowManager();
            ServiceManager.Instance.AddService(typeof(IWindowManager), Instance);
        }

        public override Form MainForm
        {
            get
            {
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new Form { Text = PdmsVersion.GetShortBanner(), Name = "MainForm" };
                }
                return mainForm;
            }
        }

        public override bool Enabled
        {
            get { return MainForm.Enabled; }
            set { MainForm.Enabled = value; }
        }

        public override SplashScreen SplashScreen { get { throw new NotSupportedException(); } }
        public override StatusBar StatusBar { get { throw new NotSupportedException(); } }
        public override WindowsCollection Windows { get { throw new NotSupportedException(); } }
        public override bool TabbedMdi { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override ProgressBar ProgressBar { get { throw new NotSupportedException(); } }
        public override string StyleLibrary { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override DockedWindow CreateDockedWindow(string key, string title, Control control, DockedPosition position) { throw new NotSupportedException(); }
        public override MdiWindow CreateMdiWindow(string key, string title, Control control) { throw new NotSupportedException(); }
        public override void LoadWindowLayout() { throw new NotSupportedException(); }
        public override void SaveWindowLayout() { throw new NotSupportedException(); }
        public override void SaveWindowPlacement(Form form) { throw new NotSupportedException(); }
        public override bool RestoreWindowPlacement(Form form) { throw new NotSupportedException(); }
        public override void FirePreEventLoop() { throw new NotSupportedException(); }
        public override void RegisterControlForStyling(Control control) { throw new NotSupportedException(); }
        public override event EventHandler WindowLayoutLoading { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public override event EventHandler WindowLayoutLoaded { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public override event WindowEventHandler WindowAdded { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public override event EventHandler PreEventLoop { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public override event EventHandler ClipboardChanged { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
    }
}
