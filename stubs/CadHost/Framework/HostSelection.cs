// Stand-in for the CAD host's current selection and clipboard of elements: each keeps a copy of
// the elements given; a new selection raises Selection.SelectionChanged, as the host does when the
// user selects, and handlers read the members from Selection.CurrentSelection.
using System;
using Melnovo.Core.Database;
using Melnovo.Core.Presentation;
using Clipboard = Melnovo.Core.Presentation.Clipboard;

namespace CadHost
{
    /// <summary>
    /// The host's current selection.
    /// </summary>
    public class HostSelection : Selection
    {
        private DbElement[] members = new DbElement[0];

        /// <summary>
        /// Makes an empty selection and an empty clipboard the current ones.
        /// </summary>
        internal static void Register()
        {
            CurrentSelection = new HostSelection();
            Clipboard.CurrentClipboard = new HostClipboard();
        }

        public override DbElement[] Members
        {
            get { return (DbElement[])members.Clone(); }
            set
            {
                members = (DbElement[])value.Clone();
                RaiseSelectionChanged(this, new SelectionChangedEventArgs());
            }
        }
    }

    /// <summary>
    /// The host's clipboard of elements.
    /// </summary>
    public class HostClipboard : Clipboard
    {
        private DbElement[] members = new DbElement[0];

        public override DbElement[] Members
        {
            get { return (DbElement[])members.Clone(); }
            set { members = (DbElement[])value.Clone(); }
        }

        public override EditMode Mode { get; set; }
    }
}
