/*
 * Shows an observable collection of IListItemValue elements as check-box rows in a list view and
 * keeps the two in step. Any change to the collection rebuilds every row; while rebuilding, the
 * Validate event fills the Status column for each row. Edits, check boxes, the add and delete
 * buttons and drag-and-drop reordering all write back to the collection or to its elements. Row
 * order always matches collection order, so a row index can be used as a collection index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Melnovo.Core.Database;
using Infragistics.Win;

namespace Melnovo.Pdms.Shared
{
    /// <summary>
    /// Carries the selected row's Tag, which is the collection element, and that row's index.
    /// </summary>
    class SelectedItemEventArgs : EventArgs
    {
        private object item;
        private int index;

        public SelectedItemEventArgs(object item, int index)
        {
            this.Item = item;
            this.Index = index;
        }
        public object Item { get => item; set => item = value; }
        public int Index { get => index; set => index = value; }
    }
    partial class ListEditor : UserControl
    {
        /// <summary>
        /// Handlers must set NewObject to a non-null IListItemValue, because it is added to List
        /// and cast during the rebuild that follows.
        /// </summary>
        public event AddingNewEventHandler AddItem;
        public event EventHandler<SelectedItemEventArgs> SelectionChanged;
        /// <summary>
        /// Handlers report a problem by setting Error and Message on the StatusEventArgs; the
        /// control shows the result in the Status column.
        /// </summary>
        public event EventHandler<StatusEventArgs> Validate;
        public event EventHandler RemovedItem;

        /// <summary>
        /// Backing collection; each row's Tag holds the element at the same index.
        /// </summary>
        ObservableCollection<Object> _list;
        internal ListEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the inherited Name so that the inner list view is given the same name.
        /// </summary>
        public new string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
                this.ListView.Name = value;
            }
        }
        /// <summary>
        /// Assigning a collection rebuilds the rows at once and then follows its changes; assigning
        /// null leaves the current rows as they are.
        /// </summary>
        internal ObservableCollection<Object> List
        {
            get { return _list; }
            set
            {
                _list = value;
                if (_list != null)
                {
                    updateListView();
                    _list.CollectionChanged += _list_CollectionChanged;
                }

            }
        }
        internal string Caption
        {set { ListView.MainColumn.Text = value; }}
        /// <summary>
        /// Removes only the rows; the collection keeps its elements, and its next change rebuilds
        /// every row.
        /// </summary>
        internal void Clear()
        {
            this.ListView.Items.Clear();
        }
        /// <summary>
        /// Any kind of change, including Move, triggers a full rebuild rather than a per-row
        /// update.
        /// </summary>
        void _list_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            updateListView();
        }
        internal bool AddEnabled
        {
            get { return this.addItem.Enabled; }
            set {this.addItem.Enabled = value; }
        }
        internal bool RemoveEnabled
        {
            get { return this.deleteItem.Enabled; }
            set { this.deleteItem.Enabled = value; }
        }
        /// <summary>
        /// Every element must implement IListItemValue, or the cast in the foreach throws. Each
        /// row's Tag keeps a reference to its element so that handlers can reach it later.
        /// </summary>
        void updateListView()
        {
            if (_list != null)
            {
                this.ListView.Items.Clear();
                foreach (IListItemValue item in _list)
                {
                    var newItem = this.ListView.Items.Add(item.GetHashCode().ToString());
                    newItem.Value = item.Value;
                    newItem.Tag = item;

                    // This starting state comes from Enabled; when Validate has handlers, its
                    // result below overrides it.
                    if (item.Enabled)
                    {
                        newItem.CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        newItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    if (Validate != null)
                    {
                        StatusEventArgs result = new StatusEventArgs();
                        result.Item = newItem.Tag;
                        Validate.Invoke(this, result);
                        if (result.Error)
                        {
                            // Image 4 is keyed Error.png and image 0 is keyed Accept-icon.png in
                            // imageList1.
                            newItem.SubItems["Status"].Value = "ERROR: " + result.Message;
                            newItem.SubItems["Status"].Appearance.Image = imageList1.Images[4];
                            newItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        }
                        else
                        {
                            newItem.SubItems["Status"].Value = "OK";
                            newItem.SubItems["Status"].Appearance.Image = imageList1.Images[0];
                            newItem.CheckState = System.Windows.Forms.CheckState.Checked;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless AddItem has a handler. Add appends and triggers a rebuild, so the
        /// new element's row is the last row, and editing opens on it at once. List must not be
        /// null.
        /// </summary>
        private void addItem_Click(object sender, EventArgs e)
        {
            if (AddItem != null)
            {
                AddingNewEventArgs newItemArgs = new AddingNewEventArgs();
                AddItem.Invoke(this, newItemArgs);
                List.Add(newItemArgs.NewObject);

                ListView.Items[ListView.Items.Count - 1].BeginEdit();
            }
        }

        /// <summary>
        /// Removes the element behind the first selected row, which triggers a rebuild, and then
        /// raises RemovedItem. With no row selected, nothing happens.
        /// </summary>
        private void deleteItem_Click(object sender, EventArgs e)
        {
            if (ListView.SelectedItems.Count > 0)
            {
                var tag = ListView.SelectedItems[0].Tag;
                List.Remove((IListItemValue)tag);
                if (RemovedItem != null)
                {
                    RemovedItem(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Fires only when at least one row is selected; clearing the selection raises no event.
        /// </summary>
        private void ListView_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.SelectedItems.Count > 0)
            {
                var item = ListView.SelectedItems[0];
                int index = ListView.Items.IndexOf(item);
                if (SelectionChanged != null)
                {
                    SelectionChanged(this, new SelectedItemEventArgs(e.SelectedItems[0].Tag, e.SelectedItems[0].Index));
                }
            }
        }

        /// <summary>
        /// Writes the edited text back to the element and revalidates only this row, without a
        /// rebuild. Unlike the rebuild, an OK result here does not check the row again.
        /// </summary>
        private void ListView_ItemExitedEditMode(object sender, ItemExitedEditModeEventArgs e)
        {

            // update value
            ((IListItemValue)e.Item.Tag).Value = e.Item.Text;

            if (Validate != null)
            {
                StatusEventArgs result = new StatusEventArgs();
                result.Item = e.Item.Tag;
                Validate.Invoke(this, result);
                if (result.Error)
                {
                    e.Item.SubItems["Status"].Value = "ERROR: " + result.Message;
                    e.Item.SubItems["Status"].Appearance.Image = imageList1.Images[4];
                    e.Item.CheckState = System.Windows.Forms.CheckState.Unchecked;
                }
                else
                {
                    e.Item.SubItems["Status"].Value = "OK";
                    e.Item.SubItems["Status"].Appearance.Image = imageList1.Images[0];
                }
            }
        }

        /// <summary>
        /// Keeps the element's Enabled flag equal to the row's check box.
        /// </summary>
        private void ListView_ItemCheckStateChanged(object sender, ItemCheckStateChangedEventArgs e)
        {
            ((IListItemValue)e.Item.Tag).Enabled = (e.Item.CheckState == System.Windows.Forms.CheckState.Checked);
        }

        /// <summary>
        /// Press point in client coordinates, kept only for the left button; dragItem is the row
        /// being dragged and dropItem is the row under the cursor at the last DragOver.
        /// </summary>
        private Point? lastMouseDown = null;
        UltraListViewItem dragItem = null;
        UltraListViewItem dropItem = null;

        private void ListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                lastMouseDown = e.Location;
            }
            else
            {
                lastMouseDown = null;
            }
        }

        bool allowDrop = true;
        /// <summary>
        /// A drag starts only when the pointer leaves a DragSize box centred on the press point.
        /// For example, with a 4x4 DragSize and a press at (100,50), the box covers x 98–101 and y
        /// 48–51, so moving to x=102 starts the drag. Clearing lastMouseDown stops a second drag
        /// from starting.
        /// </summary>
        private void listView_MouseMove(object sender, MouseEventArgs e)
        {
            UltraListView listView = sender as UltraListView;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (lastMouseDown != null)
                {
                    Size dragSize = SystemInformation.DragSize;
                    Rectangle r = new Rectangle(lastMouseDown.Value, dragSize);
                    r.X -= dragSize.Width / 2;
                    r.Y -= dragSize.Height / 2;

                    if (!r.Contains(e.Location))
                    {
                        UltraListViewItem item = listView.ItemFromPoint(lastMouseDown.Value);
                        if (item != null)
                        {
                            lastMouseDown = null;
                            dragItem = item;
                            listView.DoDragDrop(dragItem, DragDropEffects.Move);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pressing Escape ends the drag without moving anything and resets the drag state.
        /// </summary>
        private void listView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            UltraListView listView = sender as UltraListView;
            if (e.EscapePressed)
            {
                OnDragEnd(listView, true);
                e.Action = DragAction.Cancel;
            }
        }

        /// <summary>
        /// A move is allowed only over a different row that is still in this list; a rebuild during
        /// the drag replaces the rows, so the old dragItem is no longer found.
        /// </summary>
        private void listView_DragOver(object sender, DragEventArgs e)
        {
            UltraListView listView = sender as UltraListView;
            Point clientPoint = listView.PointToClient(new Point(e.X, e.Y));

            if (dragItem != null)
            {
                dropItem = listView.ItemFromPoint(clientPoint);
                if (dropItem != null && dropItem != dragItem)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
                if (!ListView.Items.Contains(dragItem))
                {
                    e.Effect = DragDropEffects.None;
                }
            }

            // check for vertical scrolling
            int cyScrollThreshold = 8;
            // The top band is 16 pixels high (twice the threshold) and the bottom band is 8
            // pixels; a cursor in either band scrolls the list.
            Rectangle rClient = listView.DisplayRectangle;
            Rectangle rTop = rClient;
            rTop.Height = cyScrollThreshold * 2;
            Rectangle rBottom = rClient;
            rBottom.Y = rBottom.Bottom - cyScrollThreshold;
            rBottom.Height = cyScrollThreshold;

            ISelectionManager dragScroll = listView;
            if (rTop.Contains(clientPoint) || rBottom.Contains(clientPoint))
            {
                dragScroll.DoDragScrollVertical(0);
            }
        }

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            UltraListView listView = sender as UltraListView;
            OnDragEnd(listView, false);
        }
        /// <summary>
        /// Moves the dragged element to the drop row's index in the collection. For example,
        /// dropping row 0 onto row 2 calls Move(0,2), and the former rows 1 and 2 shift up. Move
        /// raises a rebuild, which runs inside BeginUpdate/EndUpdate. The drag state is reset
        /// whether or not a move happened.
        /// </summary>
        private void OnDragEnd(UltraListView listView, bool canceled)
        {
            if (!canceled && dragItem != null && dropItem != null)
            {
                listView.BeginUpdate();

                int newIndex = dropItem.Index;
                int oldIndex = ListView.Items.IndexOf(dragItem);
                if (oldIndex >= 0)
                {
                    List.Move(oldIndex, newIndex);
                }
                listView.EndUpdate();
            }
            dragItem = dropItem = null;
            lastMouseDown = null;
        }

        /// <summary>
        /// A double-click opens the editor; when editing ends, ItemExitedEditMode writes the text
        /// back to the element.
        /// </summary>
        private void ListView_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            e.Item.BeginEdit();
        }
    }
}
