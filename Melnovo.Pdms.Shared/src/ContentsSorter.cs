using System;
using System.Collections;
using System.Windows.Forms;

namespace Melnovo.Pdms.Shared
{
	/// <summary>
	/// Compares list view items by the text of one column, in the chosen order.
	/// </summary>
	public class ContentsSorter : IComparer
	{
		/// <summary>
		/// Index of the column compared.
		/// </summary>
		public int columnToSort = 0;

		/// <summary>
		/// Direction of sorting. None keeps the items as they are.
		/// </summary>
		public SortOrder orderOfSort = SortOrder.None;

		/// <summary>
		/// Compares the column's text of two ListViewItems, ignoring case. An item without that
		/// column counts as empty text.
		/// </summary>
		public int Compare(object x, object y)
		{
			int result = string.Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y), StringComparison.CurrentCultureIgnoreCase);
			if (orderOfSort == SortOrder.Ascending)
				return result;
			if (orderOfSort == SortOrder.Descending)
				return -result;
			return 0;
		}

		private string ColumnText(ListViewItem item)
		{
			return columnToSort < item.SubItems.Count ? item.SubItems[columnToSort].Text : "";
		}
	}
}
