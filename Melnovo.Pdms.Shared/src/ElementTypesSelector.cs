/*
 * Lets the user build a list of element types in a dialog. The upper ElementTypeSelector, which
 * includes user-defined types and allows several selections, offers the types, and double-click or
 * Add copies its selection into the lower chosen list. The elementTypes table records every chosen
 * type, so each type appears once in the chosen list. The Add button is enabled only while the
 * upper selection holds a type not yet chosen, and Remove only while something in the lower list
 * is selected. SelectedTypes reads the result back from the lower list's items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melnovo.Core.Database;

namespace Melnovo.Pdms.Shared
{
	/// <summary>
	/// Dialog for choosing a list of element types.
	/// </summary>
	public class ElementTypesSelector : Form
	{
		private ElementTypeSelector typeSelector;

		/// <summary>
		/// Maps each chosen DbElementType to its ListViewItem in listView; adding and removing must
		/// keep it in step with listView.Items, since duplicate checks and the Add button state
		/// rely on it.
		/// </summary>
		private Hashtable elementTypes = new Hashtable();
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelSelector;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelList;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private SortedListView listView;
		private System.Windows.Forms.ColumnHeader headerName;
		private System.Windows.Forms.ColumnHeader headerShortName;
		private System.Windows.Forms.ColumnHeader headerDescription;
		private System.Windows.Forms.ColumnHeader headerBaseType;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelAvailable;
		private System.Windows.Forms.Label labelChosen;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="elemTypes">Already selected types.</param>
        public ElementTypesSelector(ArrayList elemTypes)
		{
			InitializeComponent();

            // Passing true adds user-defined types and the Base type column to the upper list.
            this.typeSelector = new ElementTypeSelector(true);
			this.typeSelector.ListView.MultiSelect = true;
            this.typeSelector.Dock = DockStyle.Fill;
			this.panelSelector.Controls.Add(this.typeSelector);
			// At index 0 the selector is docked last, so panel1 (docked Top) claims the label
			// strip first and the Fill selector takes the space below it.
			this.panelSelector.Controls.SetChildIndex(this.typeSelector, 0);

			this.typeSelector.ListView.SelectedIndexChanged += new EventHandler(ListViewAvailable_SelectedIndexChanged);
			this.typeSelector.ListView.DoubleClick += new EventHandler(ListViewAvailable_DoubleClick);

			this.listView.MultiSelect = true;
			this.listView.SetSorting(0);
			// Duplicates in elemTypes end up as one item, because AddElementType skips types
			// already in the table.
			foreach (DbElementType type in elemTypes)
				AddElementType(type);
			this.listView.SelectedIndexChanged += new EventHandler(ListViewChosen_SelectedIndexChanged);
		}

		/// <summary>
		/// Adds a list view item for the DbElementType to the chosen list view.
		/// </summary>
		/// <param name="elementType">The DbElementType to add.</param>
		private bool AddElementType(DbElementType elementType)
		{
			// Returns false for an already chosen type; callers ignore the result and simply skip
			// it.
			if (elementTypes.ContainsKey(elementType))
				return false;

			ListViewItem item = new ListViewItem(elementType.Name);
			item.Tag = elementType;
			item.SubItems.Add(elementType.ShortName);
			item.SubItems.Add(elementType.Description);
			item.SubItems.Add(elementType.BaseType.Name);
			
			listView.Items.Add(item);
			// Recording the item here stops a second copy of the type from being added later and
			// lets Remove drop it again.
			elementTypes.Add(elementType, item);

			return true;
		}

		/// <summary>
		/// The selection DbElementTypes.
		/// </summary>
		public ArrayList SelectedTypes
		{
			get
			{
				// A new list is built on each call from the chosen items, so changing it does not
				// change the dialog.
				ArrayList types = new ArrayList();

				foreach (ListViewItem item in listView.Items)
				{
					DbElementType type = item.Tag as DbElementType;
					if (type != null)
						types.Add(type);
				}

				return types;
			}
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
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.panelMain = new System.Windows.Forms.Panel();
			this.panelList = new System.Windows.Forms.Panel();
			this.listView = new SortedListView();
			this.headerName = new System.Windows.Forms.ColumnHeader();
			this.headerShortName = new System.Windows.Forms.ColumnHeader();
			this.headerDescription = new System.Windows.Forms.ColumnHeader();
			this.headerBaseType = new System.Windows.Forms.ColumnHeader();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.labelChosen = new System.Windows.Forms.Label();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.panelSelector = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelAvailable = new System.Windows.Forms.Label();
			this.panelBottom.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.panelList.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panelSelector.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.buttonCancel,
																					  this.buttonOK,
																					  this.buttonRemove});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 445);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(476, 40);
			this.panelBottom.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(396, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(316, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonRemove
			// 
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Location = new System.Drawing.Point(16, 8);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(112, 23);
			this.buttonRemove.TabIndex = 0;
			this.buttonRemove.Text = "Remove selected";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// panelMain
			// 
			this.panelMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panelList,
																					this.panelButtons,
																					this.panelSelector});
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.DockPadding.Left = 8;
			this.panelMain.DockPadding.Right = 8;
			this.panelMain.DockPadding.Top = 8;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(476, 445);
			this.panelMain.TabIndex = 0;
			// 
			// panelList
			// 
			this.panelList.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.listView});
			this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelList.Location = new System.Drawing.Point(8, 240);
			this.panelList.Name = "panelList";
			this.panelList.Size = new System.Drawing.Size(460, 205);
			this.panelList.TabIndex = 2;
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.headerName,
																					   this.headerShortName,
																					   this.headerDescription,
																					   this.headerBaseType});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(460, 205);
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// headerName
			// 
			this.headerName.Text = "Name";
			this.headerName.Width = 80;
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
			// panelButtons
			// 
			this.panelButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.labelChosen,
																					   this.buttonAdd});
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Location = new System.Drawing.Point(8, 200);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(460, 40);
			this.panelButtons.TabIndex = 1;
			// 
			// labelChosen
			// 
			this.labelChosen.Location = new System.Drawing.Point(8, 20);
			this.labelChosen.Name = "labelChosen";
			this.labelChosen.Size = new System.Drawing.Size(128, 16);
			this.labelChosen.TabIndex = 1;
			this.labelChosen.Text = "Chosen element types:";
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonAdd.Enabled = false;
			this.buttonAdd.Location = new System.Drawing.Point(340, 8);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(112, 23);
			this.buttonAdd.TabIndex = 0;
			this.buttonAdd.Text = "Add to list";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// panelSelector
			// 
			this.panelSelector.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.panel1});
			this.panelSelector.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSelector.Location = new System.Drawing.Point(8, 8);
			this.panelSelector.Name = "panelSelector";
			this.panelSelector.Size = new System.Drawing.Size(460, 192);
			this.panelSelector.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.labelAvailable});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(460, 24);
			this.panel1.TabIndex = 0;
			// 
			// labelAvailable
			// 
			this.labelAvailable.Location = new System.Drawing.Point(8, 4);
			this.labelAvailable.Name = "labelAvailable";
			this.labelAvailable.Size = new System.Drawing.Size(128, 16);
			this.labelAvailable.TabIndex = 0;
			this.labelAvailable.Text = "Available element types:";
			// 
			// ElementTypesSelector
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(476, 485);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelMain,
																		  this.panelBottom});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(312, 312);
			this.Name = "ElementTypesSelector";
			this.ShowInTaskbar = false;
			this.Text = "Select element types";
			this.Resize += new System.EventHandler(this.ElementTypesSelector_Resize);
			this.panelBottom.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.panelList.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panelSelector.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ElementTypesSelector_Resize(object sender, System.EventArgs e)
		{
			// Gives the upper panel half the usable height, with integer division; for a 445 px
			// panelMain with top padding 8 this is (445 - 8) / 2 = 218. The chosen list fills what
			// remains below the button strip.
			int height = this.panelMain.Height;
			height -= this.panelMain.DockPadding.Top + this.panelMain.DockPadding.Bottom;
			height /= 2;
			panelSelector.Height = height;
		}
		#endregion

		#region Event handling

		private void ListViewAvailable_DoubleClick(object sender, EventArgs e)
		{
			AddSelection();
		}
		
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			AddSelection();
		}

		/// <summary>
		/// Adds the current selection in the upper list to the lower list.
		/// </summary>
		private void AddSelection()
		{
			ArrayList newTypes = typeSelector.SelectedTypes;
			foreach (DbElementType elementType in newTypes)
				AddElementType(elementType);
			// Every selected type has just been added, so Add is disabled until the upper
			// selection changes again.
			this.buttonAdd.Enabled = false;
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listView.SelectedItems)
			{
				DbElementType type = item.Tag as DbElementType;
				if (type != null)
					elementTypes.Remove(type);
				item.Remove();
			}
			// A removed type may still be selected above, so Add may need to turn back on.
			UpdateButtonAdd();
		}
		
		private void ListViewAvailable_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtonAdd();
		}

		private void UpdateButtonAdd()
		{
			// Add is enabled if at least one upper selection is not chosen yet. With A and B
			// selected and A already chosen, it is enabled; with both chosen, it is disabled.
			bool newTypeIsSelected = false;
			ArrayList newTypes = typeSelector.SelectedTypes;
			foreach (DbElementType elementType in newTypes)
			{
				if (!elementTypes.ContainsKey(elementType))
				{
					newTypeIsSelected = true;
					break;
				}
			}
			
			this.buttonAdd.Enabled = newTypeIsSelected;		
		}
		
		private void ListViewChosen_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.buttonRemove.Enabled = listView.SelectedItems.Count > 0;		
		}
		#endregion
	}
}
