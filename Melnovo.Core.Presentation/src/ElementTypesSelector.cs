/*
 * A modal dialog for building a list of element types: the upper half is a multi-select
 * ElementTypeSelector with user-defined types, and the lower half is the chosen list, seeded from
 * the constructor argument. Double-clicking or Add copies the selected available types into the
 * chosen list, and Remove deletes selected chosen rows. A hashtable of chosen types keeps the
 * chosen list free of duplicates and drives whether Add is enabled. OK and Cancel close the dialog
 * through their DialogResult, and the caller reads SelectedTypes afterwards.
 */
namespace Melnovo.Core.Presentation
{
  using System;
  using System.Drawing;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Infragistics.Win.Misc;
  using Melnovo.Core.Database;

  /// <summary>
  /// Summary description for ElementTypesSelector.
  /// </summary>
  public class ElementTypesSelector : System.Windows.Forms.Form
  {
    private ElementTypeSelector typeSelector;
    private Infragistics.Win.Misc.UltraButton buttonOK;
    private Infragistics.Win.Misc.UltraButton buttonCancel;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Panel panelSelector;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Panel panelList;
    private Infragistics.Win.Misc.UltraButton buttonAdd;
    private Infragistics.Win.Misc.UltraButton buttonRemove;
    private SortedListView listView;
    private System.Windows.Forms.ColumnHeader headerName;
    private System.Windows.Forms.ColumnHeader headerShortName;
    private System.Windows.Forms.ColumnHeader headerDescription;
    private System.Windows.Forms.ColumnHeader headerBaseType;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label labelAvailable;
    private System.Windows.Forms.Label labelChosen;
    
    /// <summary>
    /// Maps each chosen DbElementType to its row in the lower list; removing an entry lets that
    /// type be added again.
    /// </summary>
    Hashtable  elementTypes = new Hashtable();

    private System.ComponentModel.Container components = null;

    public ElementTypesSelector(ArrayList elemTypes)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      typeSelector = new ElementTypeSelector(true);
      this.typeSelector.ListView.MultiSelect = true;
      typeSelector.Dock = DockStyle.Fill;
      this.panelSelector.Controls.Add(typeSelector);
      // Index 0 makes the selector dock last, so its Fill takes the space left under panel1, which
      // is docked at the top.
      this.panelSelector.Controls.SetChildIndex(typeSelector, 0);
      
      // Selection changes in the available list re-evaluate the Add button, and double-clicking
      // adds the selection directly.
      typeSelector.ListView.SelectedIndexChanged += new EventHandler(ListViewAvailable_SelectedIndexChanged);
      typeSelector.ListView.DoubleClick += new EventHandler(ListViewAvailable_DoubleClick);
      this.listView.MultiSelect = true;
      this.listView.SetSorting(0);
      foreach (DbElementType elementType in elemTypes)
      {
        AddElementType(elementType);
      }
      this.listView.SelectedIndexChanged += new EventHandler(ListViewChosen_SelectedIndexChanged);		
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing)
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelBottom = new System.Windows.Forms.Panel();
      this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
      this.buttonOK = new Infragistics.Win.Misc.UltraButton();
      this.buttonRemove = new Infragistics.Win.Misc.UltraButton();
      this.panelMain = new System.Windows.Forms.Panel();
      this.panelList = new System.Windows.Forms.Panel();
      this.listView = new Melnovo.Core.Presentation.SortedListView();
      this.headerName = new System.Windows.Forms.ColumnHeader();
      this.headerShortName = new System.Windows.Forms.ColumnHeader();
      this.headerDescription = new System.Windows.Forms.ColumnHeader();
      this.headerBaseType = new System.Windows.Forms.ColumnHeader();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.labelChosen = new System.Windows.Forms.Label();
      this.buttonAdd = new Infragistics.Win.Misc.UltraButton();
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
      this.panelBottom.Controls.Add(this.buttonCancel);
      this.panelBottom.Controls.Add(this.buttonOK);
      this.panelBottom.Controls.Add(this.buttonRemove);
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
      this.buttonCancel.Location = new System.Drawing.Point(396, 8);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 2;
      this.buttonCancel.Text = "Cancel";
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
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
      this.buttonRemove.Click += new EventHandler(buttonRemove_Click);
      // 
      // panelMain
      // 
      this.panelMain.Controls.Add(this.panelList);
      this.panelMain.Controls.Add(this.panelButtons);
      this.panelMain.Controls.Add(this.panelSelector);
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
      this.panelList.Controls.Add(this.listView);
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
      this.panelButtons.Controls.Add(this.labelChosen);
      this.panelButtons.Controls.Add(this.buttonAdd);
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
      this.buttonAdd.Click += new EventHandler(buttonAdd_Click);
      // 
      // panelSelector
      // 
      this.panelSelector.Controls.Add(this.panel1);
      this.panelSelector.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSelector.Location = new System.Drawing.Point(8, 8);
      this.panelSelector.Name = "panelSelector";
      this.panelSelector.Size = new System.Drawing.Size(460, 192);
      this.panelSelector.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.labelAvailable);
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
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(476, 485);
      this.ControlBox = false;
      this.Controls.Add(this.panelMain);
      this.Controls.Add(this.panelBottom);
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
    /// <summary>
    /// Keeps the available list at half the usable height, using integer division: a main panel 445
    /// high with top padding 8 and bottom padding 0 gives (445 - 8) / 2 = 218.
    /// </summary>
    private void ElementTypesSelector_Resize(object sender, System.EventArgs e)
    {
      int height = this.panelMain.Height;
      height -= (this.panelMain.DockPadding.Top + this.panelMain.DockPadding.Bottom);
      height = height / 2;
      this.panelSelector.Height = height;
    }
    
    /// <summary>
    /// Returns false and changes nothing when the type is already chosen; otherwise adds a row with
    /// the same columns as the available list and records it in the hashtable.
    /// </summary>
    private bool AddElementType(DbElementType elementType)
    {
      if (this.elementTypes.ContainsKey(elementType))
        return false;
      ListViewItem listViewItem;
      listViewItem = new ListViewItem(elementType.Name);
      listViewItem.Tag = elementType;
      listViewItem.SubItems.Add(elementType.ShortName);
      listViewItem.SubItems.Add(elementType.Description);
      listViewItem.SubItems.Add(elementType.BaseType.Name);		
      this.listView.Items.Add(listViewItem);
      elementTypes.Add(elementType, listViewItem);
      return true;		
    }
    
    private void ListViewAvailable_DoubleClick(object sender, EventArgs e)
    {
      this.AddSelection();
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
      this.AddSelection();
    }
    /// <summary>
    /// Adding all selected types leaves none of them unchosen, so Add is disabled until the
    /// available selection changes or rows are removed.
    /// </summary>
    private void AddSelection()
    {
      ArrayList selected = typeSelector.SelectedTypes;
      foreach (DbElementType elementType in selected)
        AddElementType(elementType);
      buttonAdd.Enabled = false;
    }
    
    /// <summary>
    /// Removing a type from the hashtable as well as the list makes it addable again, so the Add
    /// button is re-evaluated against the current available selection.
    /// </summary>
    private void buttonRemove_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem listViewItem in this.listView.SelectedItems)
      {
        DbElementType elementType = listViewItem.Tag as DbElementType;
        if (elementType != null)
          this.elementTypes.Remove(elementType);
        listViewItem.Remove();
      }
      this.UpdateButtonAdd();
    }
    
    private void ListViewAvailable_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.UpdateButtonAdd();
    }
    /// <summary>
    /// Add is enabled if at least one selected available type is not chosen yet: with A and B
    /// selected and only A chosen, B enables it.
    /// </summary>
    private void UpdateButtonAdd()
    {
      bool enabled = false;
      ArrayList selected = typeSelector.SelectedTypes;
      foreach (DbElementType elementType in selected)
      {
        {
          if (!this.elementTypes.ContainsKey(elementType))
          {
            enabled = true;
            break;
          }
        }
      }
      this.buttonAdd.Enabled = enabled;
    }

    /// <summary>
    /// Remove is enabled only while at least one chosen row is selected.
    /// </summary>
    private void ListViewChosen_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.buttonRemove.Enabled = listView.SelectedItems.Count > 0;
    }

    /// <summary>
    /// Returns every chosen type in the lower list, not just the selected rows, whichever button
    /// closed the dialog.
    /// </summary>
    public ArrayList SelectedTypes
    {
      get
      {
        ArrayList selected = new ArrayList();
        foreach (ListViewItem item in this.listView.Items)
        {
          DbElementType elementType = item.Tag as DbElementType;
          if (elementType != null)
            selected.Add(elementType);
        }
        return selected;
      }
    }
  }  
}
