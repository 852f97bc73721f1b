/*
 * A user control that shows database element types in a filtered, sorted list, one row per type
 * with name, short name and description columns, plus a base-type column when user-defined types
 * are requested. The constructor builds the columns, fills the rows through AddElementType and
 * sorts them. AddElementType also records each type with its row in a hashtable, so callers can
 * read the selection as DbElementType objects or set it by passing types back in.
 */
namespace Melnovo.Core.Presentation
{
    using System.Windows.Forms;
    using Melnovo.Core.Database;
    using System.Collections;
    /// <summary>
    /// Summary description for ElementTypeSelector.
    /// </summary>
    public class ElementTypeSelector : UserControl
    {
    #region Private Data

    /// <summary>
    /// Maps each listed DbElementType to its ListViewItem, so the selection setters can find a row
    /// from a type; Hashtable.Add throws if the same type is added twice.
    /// </summary>
    Hashtable		elementTypes;
    #endregion



    #region Members

    System.Windows.Forms.ColumnHeader headerShortName;
    System.Windows.Forms.ColumnHeader headerDescription;
    System.Windows.Forms.ColumnHeader headerBaseType;
    private FilteredListView filteredListView;
    System.Windows.Forms.ColumnHeader headerName;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    #endregion

    /// <summary>
    /// showUDET adds the base-type column and appends every type from GetAllUdets without
    /// filtering; regular types are kept only when IsValid and Visible are both true and IsPseudo
    /// is false.
    /// </summary>
    public ElementTypeSelector(bool showUDET)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      ColumnHeader[] headerArray;
      if (showUDET )
      {
        headerArray = new System.Windows.Forms.ColumnHeader[] { headerName, headerShortName, 
                                         headerDescription, headerBaseType };

      }
      else
      {
        headerArray = new System.Windows.Forms.ColumnHeader[] { headerName, headerShortName, 
                                         headerDescription };
      }
      filteredListView.ListView.Columns.AddRange(headerArray);
      elementTypes = new Hashtable();		
      DbElementType[] dbElementTypeArray = DbElementType.GetAllElementTypes();
      for (int index = 0; index < dbElementTypeArray.Length; index++)
      {
        DbElementType dbElementType = dbElementTypeArray[index];
        bool visible = dbElementType.IsValid && dbElementType.Visible;
        if (visible && !dbElementType.IsPseudo)
        AddElementType(dbElementType);
      }
      if (showUDET)
      {
        dbElementTypeArray = DbElementType.GetAllUdets();
        for (int index = 0; index < dbElementTypeArray.Length; ++index)
        {
          DbElementType dbElementType = dbElementTypeArray[index];
          AddElementType(dbElementType);
        }
      }
      // Column 0 is the name column.
      this.filteredListView.ListView.SetSorting(0);
    }


    
    /// <summary>
    /// Sub-items follow the order name, short name, description, base type; the Tag keeps the type
    /// so the selection can be read back as DbElementType.
    /// </summary>
    private void AddElementType(DbElementType elementType)
    {
      ListViewItem listViewItem;
      listViewItem = new ListViewItem(elementType.Name);
      listViewItem.Tag = elementType;
      listViewItem.SubItems.Add(elementType.ShortName);
      listViewItem.SubItems.Add(elementType.Description);
      listViewItem.SubItems.Add(elementType.BaseType.Name);		
      this.filteredListView.ListView.Items.Add(listViewItem);
      elementTypes.Add(elementType, listViewItem);		
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Designer Code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.filteredListView = new Melnovo.Core.Presentation.FilteredListView();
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



    public SortedListView ListView
    {
      get{return this.filteredListView.ListView;}
    }

    /// <summary>
    /// Reading gives the type of the first selected row, or null when nothing is selected. Writing
    /// clears the whole selection first, so assigning null or a type with no row, such as a pseudo
    /// type, leaves nothing selected.
    /// </summary>
    public DbElementType SelectedType
    {
      get
      {
        if (this.filteredListView.ListView.SelectedItems.Count == 0)
          return null;
        else
          return this.filteredListView.ListView.SelectedItems[0].Tag as DbElementType;
      }
      set
      {
        foreach (ListViewItem item in this.filteredListView.ListView.SelectedItems)
          item.Selected = false;
        if (value != null)
        {
          ListViewItem item = this.elementTypes[value] as ListViewItem;
          if (item != null)
            item.Selected = true;
        }
      }
    }

    /// <summary>
    /// Reading skips rows whose Tag is not a DbElementType. Writing replaces the selection: it
    /// clears every selected row, then selects the row of each given type and skips types that have
    /// no row.
    /// </summary>
    public ArrayList SelectedTypes
    {
      get
      {
        ArrayList selected = new ArrayList();
        foreach (ListViewItem item in this.filteredListView.ListView.SelectedItems)
          {
            DbElementType elementType = item.Tag as DbElementType;
            if (elementType != null)
              selected.Add(elementType);
          }
        return selected;
      }
      set
      {
        foreach (ListViewItem item in this.filteredListView.ListView.SelectedItems)
          item.Selected = false;
        foreach (DbElementType elementType in value)
        {
          ListViewItem item = this.elementTypes[elementType] as ListViewItem;
          if (item != null)
              item.Selected = true;
        }
      }
    }

    /// <summary>
    /// Only the first selected row is scrolled into view; with no selection nothing happens.
    /// </summary>
    public void FocusSelected()
    {
      if (filteredListView.ListView.SelectedItems.Count == 0)
          return;
      filteredListView.ListView.SelectedItems[0].EnsureVisible();
    }
  }
}
