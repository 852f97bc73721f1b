/*
 * User control that shows a tooltip with an optional formatted header, a borderless two-column
 * attribute/value list and an optional footer of links. Callers set Header and HeaderImage, add
 * "attribute|value" strings to Lines, add footer links, and then call LayoutToolTip. LayoutToolTip
 * builds the header markup, fills the list, sizes the columns from the measured text, and resizes
 * the control and any parent to fit. Clear resets this state so the control can be reused for
 * another tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win;

namespace Melnovo.Pdms.Shared
{
    internal class ToolTipControl : UserControl
    {
        private string _header = null;
        internal ToolTipControl() : base()
        {
            InitializeComponent();
            this.Header = null;
            this.HeaderImage = null;
            // Removes the sample rows that InitializeComponent adds; the editor is created only so
            // its EditInfo can encode images into markup.
            listView1.Items.Clear();
            UltraFormattedTextEditor tempFTE = new UltraFormattedTextEditor();
            editInfo = tempFTE.EditInfo;
        }

        internal string Header
        {
            get
            {
                return this._header;
            }
            // The header is inserted into formatted markup, so markup characters are escaped; "&"
            // goes first so the "&" of "&lt;" and "&gt;" is not escaped again, e.g. "A<B" becomes
            // "A&lt;B".
            set
            {
                if (value != null)
                {
                    this._header = value.Replace("&", "&amp;");
                    this._header = _header.Replace("<", "&lt;");
                    this._header = _header.Replace(">", "&gt;");
                }
                else
                    this._header = null;
            }
        }
        internal Image HeaderImage { set; get; }
        /// <summary>
        /// Each entry is split on '|': the first part goes in column 0, the second (if present) in
        /// column 1, and any further parts are ignored.
        /// </summary>
        internal List<string> Lines { get { return this.lines; } }
        /// <summary>
        /// Clear does not reset the header label's markup, because LayoutToolTip rebuilds it
        /// whenever Header is set.
        /// </summary>
        internal void Clear()
        {
            listView1.Items.Clear();
            this.Lines.Clear();
            this.Header = null;
            this.HeaderImage = null;
            this.Footer = null;
            this.FooterImage = null;
            this.footer.Value = "";
            this.footer.TreatValueAs = TreatValueAs.Auto;
        }
        internal string Footer
        {
            set;
            get;
        }
        internal Image FooterImage
        {
            set;
            get;
        }

        #region original Headed ToolTip stuff
        internal void AddTitleLink(string text, Image image, string link)
        {
        }
        /// <summary>
        /// Appends a link with a 16px image and text to the footer markup; recording the text in
        /// Footer marks the footer as present for LayoutToolTip.
        /// </summary>
        internal void AddFooterLink(string text, Image image, string link)
        {
          string html = 
                        "<a title=\"" + 
                        text + "\" href=\"" +
                        link + "\"" +
                        "><img style=\"width:16px; height:16px; float:left; text-align:Center;\" " +
                        "data=\"" + editInfo.EncodeImage(image) + "\"/>" +
                        "<span style=\"font-size:8pt;\">&edsp;" + 
                        text + "</span></a>&edsp;<br/><br/>";
          footer.Value += html;
          this.Footer = text;
        }
        private FormattedTextEditInfo editInfo;
        private UltraFormattedLinkLabel header;
        private UltraFormattedLinkLabel footer;

        internal void LayoutToolTip()
        {
            string headerstyle =
            "<span " +
            "style=\"font-weight:bold; font-size:11pt; text-align:Left;\">";
            string img;
            // vSize accumulates the height outside the list: 17 for the header row, plus the
            // footer height.
            int vSize = 17;
            footer.Visible = true;
            listView1.Location = new Point(0, 17);
            // With neither header text nor image, the list moves to the top and the header's 17
            // pixels are removed from vSize.
            if (Header == null && HeaderImage == null)
            {
                header.Visible = false;
                listView1.Location = new Point(0, 0);
                vSize -= 17;
            }
            // Collapsing the footer to height zero makes it add nothing to vSize.
            if (Footer == null && FooterImage == null)
            {
                footer.Visible = false;
                footer.Height = 0;
            }
            vSize += footer.Height;

            if (Header != null)
            {
                // The header image is shown only when header text is also set.
                if (HeaderImage != null)
                {
                    img =
                    "<img style=\"width:16px; height:16px; float:Left;\" " +
                    "data=\"" + editInfo.EncodeImage(HeaderImage) + "\"/>&edsp;";
                    header.Value = headerstyle + img + Header + "</span>";
                }
                else
                {
                    header.Value = headerstyle + Header + "</span>";
                }
                header.TreatValueAs = TreatValueAs.Auto;
                header.Visible = true;
                Graphics g = Graphics.FromHwnd(this.Handle);
                SizeF s = header.CalcIdealSize();
                // The header's width is its ideal rendered width plus 25 pixels.
                header.Width = (int)s.Width + 25;
            }

            // Apply padding to column widths
            int maxWidth0 = 0;
            int maxWidth1 = 0;
            foreach (string line in Lines)
            {
                string[] values = line.Split('|');
                ListViewItem listViewItem = listView1.Items.Add(values[0]);
                Graphics g = Graphics.FromHwnd(this.Handle);
                SizeF s = g.MeasureString(values[0], listView1.Font);
                // Each column tracks its widest measured text; for example, "Description|Contains
                // all pipes" measures both parts.
                if (maxWidth0 < s.Width)
                {
                    maxWidth0 = (int)s.Width;
                }
                if (values.Length > 1)
                {
                    listViewItem.SubItems.Add(values[1]);
                    s = g.MeasureString(values[1], listView1.Font);
                    if (maxWidth1 < s.Width)
                    {
                        maxWidth1 = (int)s.Width;
                    }
                }
            }
            // Each column gets its widest text plus hpadding; for example, a widest name of 80
            // pixels gives a column 100 pixels wide.
            listView1.Columns[0].Width = maxWidth0 + hpadding;
            listView1.Columns[1].Width = maxWidth1 + hpadding;
            listView1.Width = listView1.Columns[0].Width + listView1.Columns[1].Width;
            // A wider header widens the list so that the two line up.
            if (Header != null && header.Width > listView1.Width)
                listView1.Width = header.Width;
            if (Parent != null)
            {
                Parent.Width = listView1.Width;
                this.Width = listView1.Width;
            }
            else
                this.Width = listView1.Width;
            if (Header != null)
            {
                // Extra header width goes to the value column; otherwise the header is stretched
                // to the list width.
                if (header.Width > (listView1.Columns[0].Width + listView1.Columns[1].Width))
                {
                    listView1.Columns[1].Width = header.Width - (listView1.Columns[0].Width);
                }
                else
                    header.Width = listView1.Width;
            }

            // Vertical padding to prevent cutting off rows.
            listView1.Height = (listView1.Items.Count * 17) + vpadding;
            // The total height is vSize plus the list height. For example, a header, no footer and
            // 3 rows give 17 + 3*17 + 0 = 68 pixels.
            if (Parent != null)
            {
                Parent.Height = vSize + listView1.Height;
                this.Height = vSize + listView1.Height;
            }
            else
                this.Height = vSize + listView1.Height;
        }
        #endregion
        /// <summary>
        /// The list is owner-drawn so that each cell gets a light gray border, forming a grid.
        /// </summary>
        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawText();
            e.Graphics.DrawRectangle(Pens.LightGray, e.Bounds);
        }

        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawBackground();
            // Subitem text is drawn without padding so the value column fits its measured width.
            e.DrawText(TextFormatFlags.NoPadding);
            e.Graphics.DrawRectangle(Pens.LightGray, e.Bounds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Horizontal pixels added to each measured column width.
        /// </summary>
        private int hpadding = 20;
        /// <summary>
        /// Extra pixels added below the rows when the list height is computed.
        /// </summary>
        private int vpadding = 0;
        private List<string> lines = new List<string>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout: the header uses 16pt bold, but the markup that LayoutToolTip builds
        /// sets 11pt, and the footer docks to the bottom and autosizes.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolTipControl));
            ListViewItem listViewItem1 = new ListViewItem(new string[] {
            "Name",
            "SITE-1"}, -1);
            ListViewItem listViewItem2 = new ListViewItem(new string[] {
            "Type",
            "ZONE"}, -1);
            ListViewItem listViewItem3 = new ListViewItem(new string[] {
            "Description",
            "Contains all pipes"}, -1);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.header = new UltraFormattedLinkLabel();
            this.footer = new UltraFormattedLinkLabel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Attrib = new System.Windows.Forms.ColumnHeader();
            this.Val = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // header
            // 
            appearance1.BackColor = System.Drawing.Color.Khaki;
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.ItalicAsString = "False";
            appearance1.FontData.Name = "Microsoft Sans Serif";
            appearance1.FontData.SizeInPoints = 16F;
            appearance1.FontData.StrikeoutAsString = "False";
            appearance1.FontData.UnderlineAsString = "False";
            this.header.Appearance = appearance1;
            this.header.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(289, 17);
            this.header.TabIndex = 0;
            this.header.TabStop = true;
            this.header.Value = resources.GetString("header.Value");
            this.header.WrapText = false;
            // 
            // footer
            // 
            appearance2.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            appearance2.FontData.BoldAsString = "False";
            appearance2.FontData.ItalicAsString = "False";
            appearance2.FontData.Name = "Microsoft Sans Serif";
            appearance2.FontData.SizeInPoints = 8.25F;
            appearance2.FontData.StrikeoutAsString = "False";
            appearance2.FontData.UnderlineAsString = "False";
            this.footer.Appearance = appearance2;
            this.footer.AutoSize = true;
            this.footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footer.Location = new System.Drawing.Point(0, 208);
            this.footer.Name = "footer";
            this.footer.Size = new System.Drawing.Size(329, 78);
            this.footer.TabIndex = 1;
            this.footer.TabStop = true;
            this.footer.Value = resources.GetString("footer.Value");
            this.footer.WrapText = false;
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Attrib,
            this.Val});
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.StateImageIndex = 0;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listView1.LabelWrap = false;
            this.listView1.Location = new System.Drawing.Point(0, 23);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.Scrollable = false;
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(289, 51);
            this.listView1.TabIndex = 18;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView1_DrawItem);
            this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
            // 
            // Attrib
            // 
            this.Attrib.Text = "Attribute";
            this.Attrib.Width = 63;
            // 
            // Val
            // 
            this.Val.Text = "Value";
            this.Val.Width = 94;
            // 
            // ToolTipControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.header);
            this.Controls.Add(this.footer);
            this.Name = "ToolTipControl";
            this.Size = new System.Drawing.Size(329, 286);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader Attrib;
        private System.Windows.Forms.ColumnHeader Val;
    }
}
