/*
 * Hides the rows of a SortedListView whose columns do not contain the filter text. Hidden rows are
 * parked in filteredItems and put back when a later filter matches them. On each change of the
 * text, parked rows are checked first and visible rows second.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melnovo.Pdms.Shared
{
	/// <summary>
	/// Sorted list view with a text filter above it.
	/// </summary>
	public class FilteredListView : UserControl
	{
		/// <summary>
		/// Rows removed from the list view because they fail the current filter; this list keeps
		/// them so they can be restored.
		/// </summary>
		private ArrayList filteredItems = new ArrayList();
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.TextBox textBoxFilter;
		private System.Windows.Forms.Label labelFilter;
		private SortedListView listView;


		/// <summary>
		/// Constructor.
		/// </summary>
		public FilteredListView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The underlying ListView.
		/// </summary>
		public SortedListView ListView => listView;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code from template

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTop = new System.Windows.Forms.Panel();
			this.textBoxFilter = new System.Windows.Forms.TextBox();
			this.labelFilter = new System.Windows.Forms.Label();
			this.listView = new SortedListView();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.textBoxFilter,
																				   this.labelFilter});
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
		#endregion
		#endregion

		private void textBoxFilter_TextChanged(object sender, EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
            
			// Suppresses repainting while many rows are removed and added.
			listView.BeginUpdate();

			// Remove filtered items that match
			ArrayList matched = new ArrayList();
			// The index only advances when nothing is removed, because RemoveAt shifts the next
			// item into position i.
			for (int i = 0; i < filteredItems.Count; )
			{
				if (filteredItems[i] is ListViewItem item && MatchFilter(item))
				{
					matched.Add(item);
					filteredItems.RemoveAt(i);
				}
				else
					++i;
			}
			
			// Remove items that do not match
			for (int i = 0; i < listView.Items.Count; )
			{
				ListViewItem item = listView.Items[i];
				if (!MatchFilter(item))
				{
					// Rows that fail are parked only after the parked rows have been checked, so
					// this change does not look at them twice.
					filteredItems.Add(item);
					listView.Items.RemoveAt(i);
				}
				else
					++i;
			}

			// Add items back that now match
			foreach (ListViewItem item in matched)
				listView.Items.Add(item);

			listView.EndUpdate();

			Cursor.Current = oldCursor;
		}

		/// <summary>
		/// A row matches when any column does; the item text is the first subitem.
		/// </summary>
		private bool MatchFilter(ListViewItem item)
		{
			// Find any sub item that matches
			foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
			{
				if (MatchFilter(subItem))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Matching ignores case and surrounding spaces. For example, filter " pip " becomes "PIP",
		/// which is found in "PIPE", so a subitem "Pipe" matches.
		/// </summary>
		private bool MatchFilter(ListViewItem.ListViewSubItem subItem)
		{
			// Get filter, it it is empty it always matches
			string filter = this.textBoxFilter.Text.Trim().ToUpperInvariant();
			if (filter == string.Empty)
				return true;

			// Does filter (case insensitive) match the subitem text
			if (subItem.Text.ToUpperInvariant().IndexOf(filter) >= 0)
				return true;

			return false;
		}	
	}
}
