namespace Melnovo.Pdms.Shared
{
    partial class ListEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListEditor));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Status");
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.addItem = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.deleteItem = new System.Windows.Forms.Button();
            this.ListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(35, 166);
            this.panel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.addItem);
            this.flowLayoutPanel1.Controls.Add(this.deleteItem);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(35, 166);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // addItem
            // 
            this.addItem.FlatAppearance.BorderSize = 0;
            this.addItem.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.addItem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.addItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addItem.ImageIndex = 1;
            this.addItem.ImageList = this.imageList1;
            this.addItem.Location = new System.Drawing.Point(3, 18);
            this.addItem.Name = "addItem";
            this.addItem.Size = new System.Drawing.Size(26, 26);
            this.addItem.TabIndex = 2;
            this.toolTip1.SetToolTip(this.addItem, "Add new rule");
            this.addItem.UseVisualStyleBackColor = true;
            this.addItem.Click += new System.EventHandler(this.addItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Accept-icon.png");
            this.imageList1.Images.SetKeyName(1, "Add_Entry.ico");
            this.imageList1.Images.SetKeyName(2, "Remove_Entry.ico");
            this.imageList1.Images.SetKeyName(3, "Delete.png");
            this.imageList1.Images.SetKeyName(4, "Error.png");
            // 
            // deleteItem
            // 
            this.deleteItem.BackColor = System.Drawing.Color.Transparent;
            this.deleteItem.FlatAppearance.BorderSize = 0;
            this.deleteItem.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.deleteItem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.deleteItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteItem.ImageIndex = 2;
            this.deleteItem.ImageList = this.imageList1;
            this.deleteItem.Location = new System.Drawing.Point(3, 50);
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new System.Drawing.Size(26, 26);
            this.deleteItem.TabIndex = 3;
            this.toolTip1.SetToolTip(this.deleteItem, "Delete rule");
            this.deleteItem.UseVisualStyleBackColor = false;
            this.deleteItem.Click += new System.EventHandler(this.deleteItem_Click);
            // 
            // ListView
            // 
            this.ListView.AllowDrop = true;
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.True;
            this.ListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.ListView.ItemSettings.SubItemsVisibleInToolTipByDefault = true;
            this.ListView.ItemSettings.TipStyle = Infragistics.Win.UltraWinListView.ItemTipStyle.ShowOnTruncation;
            this.ListView.Location = new System.Drawing.Point(35, 0);
            this.ListView.MainColumn.Text = "Selection Rule";
            this.ListView.Name = "ListView";
            this.ListView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2013;
            this.ListView.Size = new System.Drawing.Size(281, 166);
            ultraListViewSubItemColumn1.Key = "Status";
            ultraListViewSubItemColumn1.Text = "Status";
            this.ListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1});
            this.ListView.TabIndex = 1;
            this.ListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.ListView.ViewSettingsDetails.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.ListView.ViewSettingsDetails.ImageSize = new System.Drawing.Size(1, 16);
            this.ListView.ItemCheckStateChanged += new Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventHandler(this.ListView_ItemCheckStateChanged);
            this.ListView.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.ListView_ItemDoubleClick);
            this.ListView.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.ListView_ItemSelectionChanged);
            this.ListView.ItemExitedEditMode += new Infragistics.Win.UltraWinListView.ItemExitedEditModeEventHandler(this.ListView_ItemExitedEditMode);
            this.ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.ListView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_DragOver);
            this.ListView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.listView_QueryContinueDrag);
            this.ListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDown);
            this.ListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // ListEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.panel1);
            this.Name = "ListEditor";
            this.Size = new System.Drawing.Size(316, 166);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button addItem;
        private System.Windows.Forms.Button deleteItem;
        private Infragistics.Win.UltraWinListView.UltraListView ListView;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
