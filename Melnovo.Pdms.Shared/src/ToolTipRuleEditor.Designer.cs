namespace Melnovo.Pdms.Shared
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using Melnovo.Core.Database;
    using Melnovo.Core.Utilities.Messaging;
    using Melnovo.Core.Utilities.CommandLine;
    using Melnovo.Pdms.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using MelnovoForms = Melnovo.ApplicationFramework.Presentation;
    
    #endregion
    
    public class ToolTipRuleEditor : Form
	{
        private static ToolTipRuleEditor instance;
        private UltraButton okButton;
        private UltraButton cancelButton;
        private ListEditor selectionRuleList;
        private ListEditor linesList;
        private UltraSplitter ultraSplitter1;
        private Panel panel1;
        public static ToolTipRuleEditor Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ToolTipRuleEditor();
                }
                return instance;
            }

        }

        private IContainer components = null;

        public ToolTipRuleEditor()
		{
            InitializeComponent();
            this.selectionRuleList.SelectionChanged += new EventHandler<SelectedItemEventArgs>(selectionRuleList_SelectionChanged);
            this.selectionRuleList.AddItem += new AddingNewEventHandler(selectionRuleList_AddItem);
            this.selectionRuleList.RemovedItem += new EventHandler(selectionRuleList_RemovedItem);
            this.linesList.AddItem += new AddingNewEventHandler(linesList_AddItem);
            this.selectionRuleList.Validate += new EventHandler<StatusEventArgs>(rule_Validate);
            this.linesList.Validate += new EventHandler<StatusEventArgs>(line_Validate);
        }

        public void ShowEditor()
        {
            this.selectionRuleList.Caption = "ToolTip Selection Rule";
            this.linesList.Caption = "Tooltip Line Rule";
            this.selectionRuleList.List = ToolTipManager.ToolTipRules;
            this.linesList.Clear();
            linesList.RemoveEnabled = false;
            linesList.AddEnabled = false;
            if(ToolTipManager.ToolTipRuleFilePathWritable)
            {
                this.Enabled = true;
            }
            else
            {
                this.Enabled=false;
                Console.WriteLine("Rule file " +  ToolTipManager.ToolTipRuleFilePath+ " is not writeable");
            }
            this.Show(MelnovoForms.WindowManager.Instance.MainForm);
        }

        public void HighlightRule(ToolTipRule rule)
        {
        }

        void rule_Validate(object sender, StatusEventArgs e)
        {
            string selectionRule = ((IListItemValue)e.Item).Value;
            if(selectionRule != "")
            {
                DbCollection collection;
                PdmsMessage msg;
                bool isValid = DbCollection.Parse(selectionRule, out collection, out msg);
                e.Error = !isValid;
                if(msg != null)
                {
                    e.Message = msg.MessageText();
                }
            }
        }

        void line_Validate(object sender, StatusEventArgs e)
        {
            string specialLines = "[HEADER],[STATUS],[FOOTER],[LINKS]";
            e.Error = false;
            string lineValue= ((IListItemValue)e.Item).Value;
            if(lineValue != "")
            {
                bool isValid;
                DbExpression expression;
                PdmsMessage msg;
                if (Array.IndexOf(specialLines.Split(','), lineValue) >= 0)
                {
                    isValid = true;
                    msg = null;
                }
                else
                {
                    isValid = DbExpression.Parse(lineValue, out expression, out msg);
                    e.Error = !isValid;
                }
                if(msg != null)
                {
                    e.Message = msg.MessageText();
                }
            }
        }

        void linesList_AddItem(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new ToolTipLine();
        }

        void selectionRuleList_AddItem(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new ToolTipRule();
        }

        void selectionRuleList_SelectionChanged(object sender, SelectedItemEventArgs e)
        {
            if(e.Item != null)
            {
                this.linesList.RemoveEnabled = true;
                this.linesList.AddEnabled = true;
                this.linesList.List = ((ToolTipRule)e.Item).ToolTipLines;
            }
        }

        void selectionRuleList_RemovedItem(object sender, EventArgs e)
        {
            this.linesList.Clear();
        }


        private void saveButton_Click(object sender, EventArgs e)
        {
            ToolTipManager.SaveRules();
            this.Hide();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            ToolTipManager.LoadRules();
            this.Hide();
        }

        private void listEditor1_Load(object sender, EventArgs e)
        {

        }

        private void listEditor2_Load(object sender, EventArgs e)
        {

        }

        private void ToolTipRuleEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.FormOwnerClosing)
            {
                e.Cancel = true;
            }
            this.Hide();

        }

        bool Enabled
        {
            set
            {
            	this.linesList.Enabled = value;
				this.selectionRuleList.Enabled = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okButton = new UltraButton();
            this.cancelButton = new UltraButton();
            this.ultraSplitter1 = new UltraSplitter();
            this.panel1 = new Panel();
            this.linesList = new ListEditor();
            this.selectionRuleList = new ListEditor();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.Location = new Point(240, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(340, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // ultraSplitter1
            // 
            this.ultraSplitter1.BackColor = SystemColors.Control;
            this.ultraSplitter1.Dock = DockStyle.Top;
            this.ultraSplitter1.Location = new Point(0, 216);
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 0;
            this.ultraSplitter1.Size = new Size(440, 6);
            this.ultraSplitter1.TabIndex = 5;
            // 
            // linesList
            // 
            this.linesList.Dock = DockStyle.Fill;
            this.linesList.Location = new Point(0, 222);
            this.linesList.Name = "linesList";
            this.linesList.Size = new Size(440, 275);
            this.linesList.TabIndex = 4;
            this.linesList.Load += new EventHandler(this.listEditor2_Load);
            // 
            // selectionRuleList
            // 
            this.selectionRuleList.Dock = DockStyle.Top;
            this.selectionRuleList.Location = new Point(0, 0);
            this.selectionRuleList.Name = "selectionRuleList";
            this.selectionRuleList.Size = new Size(440, 216);
            this.selectionRuleList.TabIndex = 3;
            this.selectionRuleList.Load += new EventHandler(this.listEditor1_Load);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 457);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(440, 40);
            this.panel1.TabIndex = 6;
            // 
            // ToolTipRuleEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(440, 497);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.linesList);
            this.Controls.Add(this.ultraSplitter1);
            this.Controls.Add(this.selectionRuleList);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ToolTipRuleEditor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Element ToolTip Rule Editor";
            this.FormClosing += new FormClosingEventHandler(this.ToolTipRuleEditor_FormClosing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
