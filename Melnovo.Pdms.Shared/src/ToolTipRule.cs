using System.Collections.ObjectModel;

namespace Melnovo.Pdms.Shared
{
    /// <summary>
    /// A tooltip rule: a selection of elements (a collection expression, such as "ALL PIPE") and
    /// the lines that their tooltip shows.
    /// </summary>
    public class ToolTipRule : IListItemValue
    {
        public string Value { get; set; } = "";

        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The rule's ToolTipLines, in the order they are shown.
        /// </summary>
        public ObservableCollection<object> ToolTipLines { get; } = new ObservableCollection<object>();
    }

    /// <summary>
    /// A tooltip line: an expression of the element (such as "NAME"), or one of [HEADER], [STATUS],
    /// [FOOTER] and [LINKS].
    /// </summary>
    public class ToolTipLine : IListItemValue
    {
        public string Value { get; set; } = "";

        public bool Enabled { get; set; } = true;
    }
}
