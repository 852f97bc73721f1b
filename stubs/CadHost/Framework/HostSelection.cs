// Stand-in for the CAD host's current selection of elements: it keeps a copy of the elements
// given; a new selection raises Selection.SelectionChanged, as the host does when the user
// selects, and handlers read the members from Selection.CurrentSelection.
using Melnovo.Core.Database;
using Melnovo.Core.Presentation;

namespace CadHost
{
    /// <summary>
    /// The host's current selection.
    /// </summary>
    public class HostSelection : Selection
    {
        private DbElement[] members = new DbElement[0];

        /// <summary>
        /// Makes an empty selection the current one.
        /// </summary>
        internal static void Register()
        {
            CurrentSelection = new HostSelection();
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
}
