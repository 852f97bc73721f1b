using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melnovo.Core.Database;

namespace Melnovo.Pdms.Shared
{
	/// <summary>
	/// Filterable, sortable list of the available element types.
	/// </summary>
	public class ElementTypeSelector : UserControl
	{
		/// <summary>
		/// Maps each listed DbElementType to its ListViewItem, so the selection setters find an
		/// item without scanning the list.
		/// </summary>
		private Hashtable elementTypes;
		private FilteredListView filteredListView;

		private System.ComponentModel.Container components = null;
		private ColumnHeader headerShortName;
		private ColumnHeader headerDescription;
		private ColumnHeader headerBaseType;
		private ColumnHeader headerName;
		
		/// <summary>
		/// Constructor.
		/// </summary>
        /// <param name="showUDET">Whether to add user defined element types to the 
        /// list of element types that can be selected.</param>
		public ElementTypeSelector(bool showUDET)
		{
			InitializeComponent();

            // Column order must match the sub-item order built in AddElementType. Without UDETs
            // the base-type sub-item is still added but has no column, and the filter still
            // matches its text.
            this.filteredListView.ListView.Columns.AddRange(
				showUDET ? 
				new ColumnHeader[]{this.headerName, this.headerShortName, this.headerDescription, this.headerBaseType } :
				new ColumnHeader[]{this.headerName, this.headerShortName, this.headerDescription });

			// Create elementTypes Hashtable (contains each DbElementType once)
			elementTypes = new Hashtable();
			
			// Add all DbElementTypes except pseudo types
			DbElementType[] types = DbElementType.GetAllElementTypes();
			for (int i = 0; i < types.Length; ++i)
			{
				DbElementType type = types[i];
				// Only built-in types are screened this way. UDETs below are added without these
				// checks.
				if (type.IsValid && type.Visible && !type.IsPseudo)
					AddElementType(type);
			}

			// Add User-defined element types
			if (showUDET)
			{
				// Hashtable.Add throws on a key already present, so a UDET equal to a type added
				// above would throw here.
				types = DbElementType.GetAllUdets();
				for (int i = 0; i < types.Length; ++i)
				{
					DbElementType type = types[i];
					AddElementType(type);
				}
			}

			// List is sorted on name by default
			this.filteredListView.ListView.SetSorting(0);
		}

		/// <summary>
		/// Adds a list view item for the DbElementType.
		/// </summary>
		/// <param name="elementType">The DbElementType to add.</param>
		private void AddElementType(DbElementType elementType)
		{
			ListViewItem item = new ListViewItem(elementType.Name);
			item.Tag = elementType;
			item.SubItems.Add(elementType.ShortName);
			item.SubItems.Add(elementType.Description);
			item.SubItems.Add(elementType.BaseType.Name);
			
			// Added while sorting is active, so the item goes straight to its sorted position.
			filteredListView.ListView.Items.Add(item);
			elementTypes.Add(elementType, item);
		}

		#region Code from template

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.filteredListView = new FilteredListView();
			this.headerShortName = new System.Windows.Forms.ColumnHeader();
			this.headerDescription = new System.Windows.Forms.ColumnHeader();
			this.headerBaseType = new System.Windows.Forms.ColumnHeader();
			this.headerName = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// filteredListView
			// 
			this.filteredListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filteredListView.Location = new System.Drawing.Point(0, 0);
			this.filteredListView.Name = "filteredListView";
			this.filteredListView.Size = new System.Drawing.Size(456, 256);
			this.filteredListView.TabIndex = 0;
			// 
			// headerShortName
			// 
			this.headerShortName.Text = "Short name";
			this.headerShortName.Width = 80;
			// 
			// headerDescription
			// 
			this.headerDescription.Text = "Description";
			this.headerDescription.Width = 200;
			// 
			// headerBaseType
			// 
			this.headerBaseType.Text = "Base type";
			this.headerBaseType.Width = 80;
			// 
			// headerName
			// 
			this.headerName.Text = "Name";
			this.headerName.Width = 80;
			// 
			// ElementTypeSelector
			// 
			this.Controls.Add(this.filteredListView);
			this.Name = "ElementTypeSelector";
			this.Size = new System.Drawing.Size(456, 256);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// The underlying list view.
		/// </summary>
		public SortedListView ListView => filteredListView.ListView;

		/// <summary>
		/// Gets or sets the currently selected DbElementType.
		/// </summary>
		public DbElementType SelectedType
		{
			get
			{
				// With several items selected, only the first one is returned.
				if (filteredListView.ListView.SelectedItems.Count == 0)
					return null;
				
				return filteredListView.ListView.SelectedItems[0].Tag as DbElementType;
			}
			set
			{
				// Clears the selection first, so assigning null leaves nothing selected.
				foreach (ListViewItem item in filteredListView.ListView.SelectedItems)
					item.Selected = false;

				if (value != null)
				{
					// The indexer gives null for a type that was never listed, so unknown types
					// are ignored.
					if (elementTypes[value] is ListViewItem item)
						item.Selected = true;
				}
			}
		}

		/// <summary>
		/// Returns the selected DbElementTypes.
		/// </summary>
		public ArrayList SelectedTypes
		{
			get
			{
				ArrayList types = new ArrayList();

				// Returns a new list on each call, in SelectedItems order. Changing it does not
				// affect the view.
				foreach (ListViewItem item in filteredListView.ListView.SelectedItems)
				{
					DbElementType type = item.Tag as DbElementType;
					if (type != null)
						types.Add(type);
				}

				return types;
			}
			set
			{
				foreach (ListViewItem item in filteredListView.ListView.SelectedItems)
					item.Selected = false;

				// Types that were never listed are skipped without error.
				foreach (DbElementType elementType in value)
				{
					if (elementTypes[elementType] is ListViewItem item)
						item.Selected = true;
				}
			}
		}

		/// <summary>
		/// Ensures that the first selected item is visible. Useful if the 
		/// control is loaded on a form that is not yet visible.
		/// </summary>
		public void FocusSelected()
		{
			// Does nothing when no item is selected.
			if (filteredListView.ListView.SelectedItems.Count == 0)
				return;
			
			filteredListView.ListView.SelectedItems[0].EnsureVisible();
		}
	}
}
