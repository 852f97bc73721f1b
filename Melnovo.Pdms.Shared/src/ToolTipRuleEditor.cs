namespace Melnovo.Pdms.Shared
{
	#region Namespaces

	using System.Windows.Forms;

	using Melnovo.Core.Database;
	using Melnovo.Core.Utilities.Messaging;
	using Melnovo.Core.Utilities.CommandLine;
	using Melnovo.Pdms.Shared;
	using Infragistics.Win;
	using MelnovoForms = Melnovo.ApplicationFramework.Presentation;

	#endregion

    #region Commands

    class ShowToolTipRuleEditorCommand : MelnovoForms.Command
    {
        private ToolTipRuleEditor editor;
        public ShowToolTipRuleEditorCommand()
        {
            base.Key = "Melnovo.ShowToolTipRuleEditor";
        }
        public override void Execute()
        {
            // The form is a shared singleton, hidden rather than closed, so cached edits persist
            // between showings.
            if (editor == null)
            {
                editor = ToolTipRuleEditor.Instance;
            }
            // Execute does nothing while the editor is already shown, so a repeated command never
            // reloads the rule list or resets the lines pane.
            if (!editor.Visible)
            {
                editor.ShowEditor();
            }
        }
    }

    class ShowToolTipsCommand: MelnovoForms.Command
    {
        public ShowToolTipsCommand()
        {
            base.Key = "Melnovo.ShowToolTips";
            Checked = ToolTipManager.ToolTipsEnabled;
        }
        public override void Execute()
        {
            // Copies the command's Checked state into the manager.
            ToolTipManager.ToolTipsEnabled = Checked;
        }
    }
    #endregion
}
