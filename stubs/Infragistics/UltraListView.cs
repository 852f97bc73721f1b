// Stand-in for the Infragistics list view (namespace Infragistics.Win.UltraWinListView), which no
// package registry serves: a WinForms ListView in details view whose first column shows each
// item's value and whose further columns show the sub-items, keyed by column. Items may be checked,
// edited in place and dragged. Only the members that the project's code uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle
    {
        Details
    }

    public enum SelectionType
    {
        Single,
        Extended
    }

    /// <summary>
    /// When an item's text is shown in a tooltip.
    /// </summary>
    public enum ItemTipStyle
    {
        Default,
        ShowOnTruncation
    }

    public enum CheckBoxStyle
    {
        None,
        CheckBox
    }

    public delegate void ItemCheckStateChangedEventHandler(object sender, ItemCheckStateChangedEventArgs e);

    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

    public delegate void ItemExitedEditModeEventHandler(object sender, ItemExitedEditModeEventArgs e);

    /// <summary>
    /// Carries the item whose check box changed.
    /// </summary>
    public class ItemCheckStateChangedEventArgs : EventArgs
    {
        public ItemCheckStateChangedEventArgs(UltraListViewItem item) { Item = item; }

        public UltraListViewItem Item { get; }
    }

    /// <summary>
    /// Carries the item that was double-clicked.
    /// </summary>
    public class ItemDoubleClickEventArgs : EventArgs
    {
        public ItemDoubleClickEventArgs(UltraListViewItem item) { Item = item; }

        public UltraListViewItem Item { get; }
    }

    /// <summary>
    /// Carries the items selected after the change.
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(UltraListViewSelectedItemsCollection selectedItems) { SelectedItems = selectedItems; }

        public UltraListViewSelectedItemsCollection SelectedItems { get; }
    }

    /// <summary>
    /// Carries the item whose edit ended; its Text and Value hold the edited text.
    /// </summary>
    public class ItemExitedEditModeEventArgs : EventArgs
    {
        public ItemExitedEditModeEventArgs(UltraListViewItem item) { Item = item; }

        public UltraListViewItem Item { get; }
    }

    /// <summary>
    /// A list of items with sub-item columns, on a WinForms ListView.
    /// </summary>
    public class UltraListView : ListView, ISupportInitialize, ISelectionManager
    {
        private readonly ColumnHeader mainColumn = new ColumnHeader();

        public UltraListView()
        {
            base.View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
            HideSelection = false;
            Columns.Add(mainColumn);
            ItemSettings = new UltraListViewItemSettings(this);
            MainColumn = new UltraListViewMainColumn(mainColumn);
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            ViewSettingsDetails = new UltraListViewDetailsSettings(this);
            Items = new UltraListViewItemsCollection(this);
            SelectedItems = new UltraListViewSelectedItemsCollection(this);
        }

        public UltraListViewItemSettings ItemSettings { get; }

        public UltraListViewMainColumn MainColumn { get; }

        public UltraListViewSubItemColumnsCollection SubItemColumns { get; }

        public UltraListViewDetailsSettings ViewSettingsDetails { get; }

        public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();

        public new UltraListViewItemsCollection Items { get; }

        public new UltraListViewSelectedItemsCollection SelectedItems { get; }

        public new UltraListViewStyle View { get; set; }

        public event ItemCheckStateChangedEventHandler ItemCheckStateChanged;

        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public new event ItemSelectionChangedEventHandler ItemSelectionChanged;

        public event ItemExitedEditModeEventHandler ItemExitedEditMode;

        /// <summary>
        /// The item at a point of the control, or null.
        /// </summary>
        public UltraListViewItem ItemFromPoint(Point point)
        {
            return GetItemAt(point.X, point.Y) as UltraListViewItem;
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        /// <summary>
        /// Scrolls by one row and the given number more toward the edge that the pointer is nearer.
        /// </summary>
        void ISelectionManager.DoDragScrollVertical(int rows)
        {
            if (TopItem == null)
            {
                return;
            }
            int height = Math.Max(1, GetItemRect(TopItem.Index).Height);
            bool up = PointToClient(Cursor.Position).Y < ClientSize.Height / 2;
            int index = up ? TopItem.Index - 1 - rows : TopItem.Index + ClientSize.Height / height + rows;
            base.Items[Math.Max(0, Math.Min(base.Items.Count - 1, index))].EnsureVisible();
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            ItemCheckStateChanged?.Invoke(this, new ItemCheckStateChangedEventArgs((UltraListViewItem)e.Item));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            UltraListViewItem item = ItemFromPoint(e.Location);
            if (item != null)
            {
                ItemDoubleClick?.Invoke(this, new ItemDoubleClickEventArgs(item));
            }
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(SelectedItems));
        }

        /// <summary>
        /// A finished edit (not a cancelled one) becomes the item's text and value before
        /// ItemExitedEditMode is raised.
        /// </summary>
        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (e.Label != null && !e.CancelEdit)
            {
                UltraListViewItem item = (UltraListViewItem)base.Items[e.Item];
                item.Value = e.Label;
                ItemExitedEditMode?.Invoke(this, new ItemExitedEditModeEventArgs(item));
            }
        }

        /// <summary>
        /// The main column takes the width that the sub-item columns leave.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            int width = ClientSize.Width;
            for (int i = 1; i < Columns.Count; i++)
            {
                width -= Columns[i].Width;
            }
            mainColumn.Width = Math.Max(40, width);
        }
    }

    /// <summary>
    /// How items are selected, edited and shown in tooltips.
    /// </summary>
    public class UltraListViewItemSettings
    {
        private readonly ListView listView;
        private DefaultableBoolean allowEdit;
        private SelectionType selectionType = SelectionType.Extended;
        private ItemTipStyle tipStyle;

        internal UltraListViewItemSettings(ListView listView)
        {
            this.listView = listView;
        }

        public DefaultableBoolean AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; listView.LabelEdit = value == DefaultableBoolean.True; }
        }

        public SelectionType SelectionType
        {
            get { return selectionType; }
            set { selectionType = value; listView.MultiSelect = value != SelectionType.Single; }
        }

        public ItemTipStyle TipStyle
        {
            get { return tipStyle; }
            set { tipStyle = value; listView.ShowItemToolTips = value == ItemTipStyle.ShowOnTruncation; }
        }

        /// <summary>
        /// Whether an item's tooltip lists its sub-items too.
        /// </summary>
        public bool SubItemsVisibleInToolTipByDefault { get; set; }
    }

    /// <summary>
    /// The first column, which shows each item's value.
    /// </summary>
    public class UltraListViewMainColumn
    {
        private readonly ColumnHeader header;

        internal UltraListViewMainColumn(ColumnHeader header)
        {
            this.header = header;
        }

        public string Text
        {
            get { return header.Text; }
            set { header.Text = value; }
        }
    }

    /// <summary>
    /// A further column, which shows each item's sub-item of the same key.
    /// </summary>
    public class UltraListViewSubItemColumn
    {
        internal readonly ColumnHeader Header = new ColumnHeader { Width = 100 };

        public UltraListViewSubItemColumn(string key)
        {
            Key = key;
        }

        public string Key
        {
            get { return Header.Name; }
            set { Header.Name = value; }
        }

        public string Text
        {
            get { return Header.Text; }
            set { Header.Text = value; }
        }
    }

    /// <summary>
    /// The sub-item columns, after the main column.
    /// </summary>
    public class UltraListViewSubItemColumnsCollection
    {
        private readonly ListView listView;

        internal UltraListViewSubItemColumnsCollection(ListView listView)
        {
            this.listView = listView;
        }

        public void AddRange(UltraListViewSubItemColumn[] columns)
        {
            foreach (UltraListViewSubItemColumn column in columns)
            {
                listView.Columns.Add(column.Header);
            }
        }
    }

    /// <summary>
    /// How the details view shows check boxes and images.
    /// </summary>
    public class UltraListViewDetailsSettings
    {
        private readonly ListView listView;
        private CheckBoxStyle checkBoxStyle;

        internal UltraListViewDetailsSettings(ListView listView)
        {
            this.listView = listView;
        }

        public CheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set { checkBoxStyle = value; listView.CheckBoxes = value == CheckBoxStyle.CheckBox; }
        }

        /// <summary>
        /// The size of an item's image, which also sets the row height.
        /// </summary>
        public Size ImageSize
        {
            get { return listView.SmallImageList == null ? Size.Empty : listView.SmallImageList.ImageSize; }
            set { listView.SmallImageList = new ImageList { ImageSize = value }; }
        }
    }

    /// <summary>
    /// The look of the scroll bars.
    /// </summary>
    public class ScrollBarLook
    {
        public ScrollBarViewStyle ViewStyle { get; set; }
    }

    /// <summary>
    /// The items of a list view, in display order.
    /// </summary>
    public class UltraListViewItemsCollection
    {
        private readonly ListView listView;

        internal UltraListViewItemsCollection(ListView listView)
        {
            this.listView = listView;
        }

        public int Count
        {
            get { return listView.Items.Count; }
        }

        public UltraListViewItem this[int index]
        {
            get { return (UltraListViewItem)listView.Items[index]; }
        }

        /// <summary>
        /// Adds an item under a key and returns it; its value is set afterwards.
        /// </summary>
        public UltraListViewItem Add(string key)
        {
            var item = new UltraListViewItem(key);
            listView.Items.Add(item);
            return item;
        }

        public void Clear()
        {
            listView.Items.Clear();
        }

        public int IndexOf(UltraListViewItem item)
        {
            return listView.Items.IndexOf(item);
        }

        public bool Contains(UltraListViewItem item)
        {
            return listView.Items.Contains(item);
        }
    }

    /// <summary>
    /// The selected items of a list view, in display order.
    /// </summary>
    public class UltraListViewSelectedItemsCollection
    {
        private readonly ListView listView;

        internal UltraListViewSelectedItemsCollection(ListView listView)
        {
            this.listView = listView;
        }

        public int Count
        {
            get { return listView.SelectedItems.Count; }
        }

        public UltraListViewItem this[int index]
        {
            get { return (UltraListViewItem)listView.SelectedItems[index]; }
        }
    }

    /// <summary>
    /// An item: a key, a value shown in the main column, a check state and sub-items by column key.
    /// </summary>
    public class UltraListViewItem : ListViewItem
    {
        private object value;

        public UltraListViewItem(string key)
        {
            Name = key;
            SubItems = new UltraListViewSubItemsCollection(this);
        }

        /// <summary>
        /// The value; the main column shows it as text.
        /// </summary>
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Text = Convert.ToString(value);
            }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public new UltraListViewSubItemsCollection SubItems { get; }

        internal ListViewSubItemCollection BaseSubItems
        {
            get { return base.SubItems; }
        }
    }

    /// <summary>
    /// An item's sub-items, by the key of their column.
    /// </summary>
    public class UltraListViewSubItemsCollection
    {
        private readonly UltraListViewItem item;
        private readonly Dictionary<string, UltraListViewSubItem> subItems = new Dictionary<string, UltraListViewSubItem>();

        internal UltraListViewSubItemsCollection(UltraListViewItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// The sub-item shown in the column of that key. The item must be in a list view that has
        /// the column.
        /// </summary>
        public UltraListViewSubItem this[string key]
        {
            get
            {
                UltraListViewSubItem subItem;
                if (!subItems.TryGetValue(key, out subItem))
                {
                    int column = item.ListView.Columns.IndexOfKey(key);
                    if (column < 1)
                    {
                        throw new KeyNotFoundException("No sub-item column has the key " + key + ".");
                    }
                    while (item.BaseSubItems.Count <= column)
                    {
                        item.BaseSubItems.Add("");
                    }
                    subItems[key] = subItem = new UltraListViewSubItem(item.BaseSubItems[column]);
                }
                return subItem;
            }
        }
    }

    /// <summary>
    /// A sub-item: a value shown as text in its column, and its appearance.
    /// </summary>
    public class UltraListViewSubItem
    {
        private readonly ListViewItem.ListViewSubItem subItem;
        private object value;

        internal UltraListViewSubItem(ListViewItem.ListViewSubItem subItem)
        {
            this.subItem = subItem;
        }

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                subItem.Text = Convert.ToString(value);
            }
        }

        public Appearance Appearance { get; } = new Appearance();
    }
}
