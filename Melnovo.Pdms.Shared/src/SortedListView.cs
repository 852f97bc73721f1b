using System;
using System.Windows.Forms;

namespace Melnovo.Pdms.Shared
{
	/// <summary>
	/// Adds support for sorting to a ListView, with sort indicators in the column headers.
	/// </summary>
	public class SortedListView : ListView
	{
		private ContentsSorter columnSorter;

        /// <summary>
        /// The column sorter.
        /// </summary>
        public ContentsSorter ColumnSorter => columnSorter;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SortedListView()
		{
			View = View.Details;
			FullRowSelect = true;
			HideSelection = false;
			MultiSelect = false;
			columnSorter = new ContentsSorter();
			// Sorting is active from construction, so added items stay in order.
			EnableSorting();	

			// Register for click events on column headers
			ColumnClick += new ColumnClickEventHandler(ContentsListView_ColumnClick);
		}

		/// <summary>
		/// Disables sorting.
		/// </summary>
		internal void DisableSorting()
		{
			// While disabled, SetSorting stores the column and order but shows no indicator and
			// does not sort.
			ListViewItemSorter = null;
		}

		/// <summary>
		/// Enables sorting.
		/// </summary>
		internal void EnableSorting()
		{
			ListViewItemSorter = columnSorter;
		}

		/// <summary>
		/// Sets initial sorting
		/// </summary>
		/// <param name="columnIndex">Index of sorting column.</param>
		public void SetSorting(int columnIndex)
		{
			SetSorting(columnIndex, SortOrder.Ascending);
		}

		/// <summary>
		/// Sets initial sorting
		/// </summary>
		/// <param name="columnIndex">Index of sorting column.</param>
		/// <param name="sortOrder">Direction of sorting</param>
		public void SetSorting(int columnIndex, SortOrder sortOrder)
		{
			// Clears the arrow on the previous column before switching.
			SetSortIndicator(columnSorter.columnToSort, SortOrder.None);

			columnSorter.columnToSort = columnIndex;
			columnSorter.orderOfSort = sortOrder;

			// Without a sorter only the column and order are recorded.
			if (ListViewItemSorter == null)
				return;

			SetSortIndicator(columnIndex, sortOrder);
			Sort();
		}
		
		// Callback: Column clicked
		private void ContentsListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Clicking the current column flips the order, and any other order becomes Ascending.
			// A new column always starts Ascending.
			if (e.Column == columnSorter.columnToSort)
			{
				// If we already sort this column then change sort order
				if (columnSorter.orderOfSort == SortOrder.Ascending)
					columnSorter.orderOfSort = SortOrder.Descending;
				else
					columnSorter.orderOfSort = SortOrder.Ascending;
			}
			else
			{
				// Sort new column
				SetSortIndicator(columnSorter.columnToSort, SortOrder.None);
				columnSorter.columnToSort = e.Column;
				columnSorter.orderOfSort = SortOrder.Ascending;
			}

			SetSortIndicator(columnSorter.columnToSort, columnSorter.orderOfSort);
			Sort();
		}

		/// <summary>
		/// Reading Handle creates the window handle if it does not exist yet, including when called
		/// from a constructor.
		/// </summary>
		private void SetSortIndicator(int columnIndex, SortOrder order)
		{
			// Get header control
			IntPtr headerControl = Win32.SendMessage(Handle, 
				0x1000 + 31, 		// LVM_GETHEADER
				IntPtr.Zero, 
				IntPtr.Zero);

			// Get old header info
			Win32.HDITEM headerItem = new Win32.HDITEM();
			// Only the format field is read and written, so the header text and width are left
			// alone.
			headerItem.mask = 4;		// HDI_FORMAT
			// The existing format is read first so other flags survive and only the sort bits
			// change. SortOrder.None clears both bits.
			Win32.SendMessage(headerControl, 
				0x1200 + 11,		// HDM_GETITEM 
				columnIndex, 
				ref headerItem);
		
			// Remove any sort indicator
			headerItem.fmt &= ~(0x0200 | 0x0400);		// ~(HDF_SORTUP | HDF_SORTDOWN)

			// Set new sort indicator
			if (order == SortOrder.Ascending)
				headerItem.fmt |= 0x0400;				// HDF_SORTUP
			else if (order == SortOrder.Descending)
				headerItem.fmt |= 0x0200;				// HDF_SORTDOWN
		
			// Set new header info
			Win32.SendMessage(headerControl,
				0x1200 + 12,			// HDM_SETITEM
				columnIndex, 
				ref headerItem);
		}
	}
}
