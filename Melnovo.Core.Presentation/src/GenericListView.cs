/*
 * A user control that puts a filter text box above a sortable list view. Each change to the filter
 * text moves items that no longer match out of the view into a hidden list, and moves hidden items
 * that match again back in. Matching is a trimmed, case-insensitive substring test against any
 * sub-item's text. SortedListView keeps the current column and order in a ContentsSorter, toggles
 * the order on repeated header clicks, and draws the header sort arrow through Win32 header
 * messages.
 */
namespace Melnovo.Core.Presentation
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FilteredListView : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.TextBox textBoxFilter;
        private SortedListView listView;

        /// <summary>
        /// Items the filter has taken out of the view. Items move between this list and
        /// listView.Items, so together they hold every item that has been filtered.
        /// </summary>
        ArrayList filteredItems = new ArrayList();

        private System.ComponentModel.Container components = null;

        public FilteredListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Callers fill the inner list through this property; the next filter change then tests
        /// those items.
        /// </summary>
        public SortedListView ListView { get { return listView; } }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.labelFilter = new System.Windows.Forms.Label();
            this.listView = new Melnovo.Core.Presentation.SortedListView();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.textBoxFilter);
            this.panelTop.Controls.Add(this.labelFilter);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.DockPadding.Bottom = 4;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(432, 24);
            this.panelTop.TabIndex = 1;
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilter.Location = new System.Drawing.Point(40, 0);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(392, 20);
            this.textBoxFilter.TabIndex = 1;
            this.textBoxFilter.Text = "";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // labelFilter
            // 
            this.labelFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFilter.Location = new System.Drawing.Point(0, 0);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(40, 20);
            this.labelFilter.TabIndex = 0;
            this.labelFilter.Text = "Filter:";
            this.labelFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // listView
            // 
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 24);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(432, 280);
            this.listView.TabIndex = 2;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // FilteredListView
            // 
            this.Controls.Add(this.listView);
            this.Controls.Add(this.panelTop);
            this.Name = "FilteredListView";
            this.Size = new System.Drawing.Size(432, 304);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Example: with filter "ab", view items "Abc" and "xyz", and hidden item "xab", the first
        /// pass collects "xab", the second hides "xyz", and the view ends with "Abc" and "xab".
        /// </summary>
        private void textBoxFilter_TextChanged(object sender, System.EventArgs e)
        {
            // The current cursor is saved and restored after filtering. BeginUpdate stops redraws
            // until EndUpdate.
            Cursor cursor = Cursor.Current; Cursor.Current = Cursors.WaitCursor;
            listView.BeginUpdate();

            ArrayList matchList = new ArrayList();

            // The index advances only when nothing is removed, because RemoveAt shifts the later
            // items down.
            for (int n=0; n<filteredItems.Count;)
            {
                ListViewItem item = filteredItems[n] as ListViewItem;
                if ((MatchFilter(item)))
                {
                    matchList.Add(item);
                    filteredItems.RemoveAt( n );
                }
                else
                    ++n;
            }

            for (int n=0; n<listView.Items.Count;)
            {
                ListViewItem item = listView.Items[n];
                if ((MatchFilter(item)))
                    ++n;
                else
                {
                    filteredItems.Add( item );
                    listView.Items.RemoveAt( n );
                }
            }
            // Restored items are added after the second pass, so they are not tested twice.
            foreach(ListViewItem item in matchList)
                listView.Items.Add( item );

            listView.EndUpdate();
            Cursor.Current = cursor;
        }

        /// <summary>
        /// In WinForms, SubItems includes the item's own text as the first entry, so the main
        /// column is tested too.
        /// </summary>
        private bool MatchFilter(ListViewItem item)
        {
            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                if ((MatchFilter(subItem)))
                    return true;

            return false;
        }

        private bool MatchFilter(ListViewItem.ListViewSubItem subItem)
        {
            // The filter text is re-read for each sub-item. Empty or whitespace-only text matches
            // everything, so clearing the box restores every hidden item.
            string filterText = textBoxFilter.Text.Trim().ToUpperInvariant();
            if (filterText == string.Empty)
                return true;
            else if (subItem.Text.ToUpperInvariant().IndexOf(filterText) >= 0)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// A details-mode, single-select list view that sorts through its own ContentsSorter.
    /// </summary>
    public class SortedListView : System.Windows.Forms.ListView
    {
        ContentsSorter columnSorter;

        public ContentsSorter ColumnSorter { get { return columnSorter; } }

        public SortedListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.MultiSelect = false;
            columnSorter = new ContentsSorter();
            EnableSorting();
            this.ColumnClick += new ColumnClickEventHandler(ContentsListView_ColumnClick);
        }

        internal void DisableSorting()
        {
            // While the sorter is null, SetSorting still stores the column and order but does not
            // sort or draw an arrow.
            this.ListViewItemSorter = null;
        }

        internal void EnableSorting()
        {
            this.ListViewItemSorter = columnSorter;
        }

        public void SetSorting( int columnIndex )
        {
            SetSorting( columnIndex, SortOrder.Ascending );
        }

        public void SetSorting( int columnIndex, SortOrder sortOrder )
        {
            // The old column's arrow is cleared before the column index is replaced; otherwise no
            // later call would know which column to clear.
            SetSortIndicator( columnSorter.columnToSort, SortOrder.None );
            columnSorter.columnToSort = columnIndex;
            columnSorter.orderOfSort = sortOrder;

            if (ListViewItemSorter == null)
                return;

            SetSortIndicator( columnIndex, sortOrder );
            Sort();
        }

        private void ContentsListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Example: if column 2 is ascending, clicking 2 makes it descending and clicking 2
            // again makes it ascending. Clicking 0 then clears column 2's arrow and sorts column 0
            // ascending.
            if (e.Column == columnSorter.columnToSort)
            {
                if (columnSorter.orderOfSort == SortOrder.Ascending)
                    columnSorter.orderOfSort = SortOrder.Descending;
                else
                    columnSorter.orderOfSort = SortOrder.Ascending;
            }
            else
            {
                SetSortIndicator( columnSorter.columnToSort, SortOrder.None );
                columnSorter.columnToSort = e.Column;
                columnSorter.orderOfSort = SortOrder.Ascending;
            }
            SetSortIndicator( columnSorter.columnToSort, columnSorter.orderOfSort );
            Sort();
        }

        private void SetSortIndicator(int columnIndex, SortOrder order)
        {
            // Reading Handle creates the control's window if it does not exist yet. LVM_GETHEADER
            // returns the header control that owns the column buttons.
            IntPtr headerHandle = Win32.SendMessage( this.Handle, Win32.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero );

            Win32.HDITEM columnHeader = new Win32.HDITEM();
            columnHeader.mask = Win32.HDI_FORMAT;
            // The current format is read first so other format bits survive. Only the two sort
            // flags are changed, and SortOrder.None leaves both cleared.
            Win32.SendMessage( headerHandle, Win32.HDM_GETITEM, columnIndex, ref columnHeader );

            columnHeader.fmt &= ~(Win32.HDF_SORTUP | Win32.HDF_SORTDOWN);
            if (order == SortOrder.Ascending)
                columnHeader.fmt |= Win32.HDF_SORTUP;
            else if (order == SortOrder.Descending)
                columnHeader.fmt |= Win32.HDF_SORTDOWN;

            Win32.SendMessage( headerHandle, Win32.HDM_SETITEM, columnIndex, ref columnHeader );
        }
    }

}
