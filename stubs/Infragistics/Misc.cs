// Stand-in for the Infragistics WinForms button and splitter (namespace Infragistics.Win.Misc),
// which no package registry serves: each is the WinForms control it stands for.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A push button.
    /// </summary>
    public class UltraButton : Button
    {
    }

    /// <summary>
    /// A splitter between docked controls.
    /// </summary>
    public class UltraSplitter : Splitter
    {
        /// <summary>
        /// The extent the neighbouring control gets back when it is restored from collapsed.
        /// </summary>
        public int RestoreExtent { get; set; }
    }
}
