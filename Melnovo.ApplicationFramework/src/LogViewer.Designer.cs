using System.Windows.Forms;

namespace Melnovo.ApplicationFramework
{
    partial class LogViewer
    {
        #region Fields (3) 

        static LogViewer logViewer = new LogViewer();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox viewer;

        #endregion Fields 

        #region Methods (2) 

        // Private Methods (2) 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager tempResources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewer));
            this.viewer = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // viewer
            // 
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.FormattingEnabled = true;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(546, 264);
            this.viewer.TabIndex = 0;
            // 
            // LogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 265);
            this.Controls.Add(this.viewer);
            this.Icon = ((System.Drawing.Icon)(tempResources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LogViewer";
            this.Text = "LogViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(LogViewer_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion Methods 
    }
}
