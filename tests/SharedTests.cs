/*
 * Drives the shared WinForms controls: the element type selector and its dialog, the tooltip rule
 * editor with its rule and line lists, the ShowToolTips command and the tooltip control's layout.
 * The constructor starts the host, loads the commands of the assembly that holds
 * ToolTipRuleEditor, shows the main form and points the rule file at a new temporary path before
 * loading rules, so each test saves and loads its own file. Helpers read list columns, read a
 * header's sort arrow with a Win32 message, and commit in-place edits by sending Enter to the
 * focused editor.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinListView;
using Melnovo.ApplicationFramework.Presentation;
using Melnovo.Core.Database;
using Melnovo.Pdms.Shared;
using Xunit;

namespace Tests
{
    public class SharedTests
    {
        private const int HDM_GETITEM = 0x120B;
        private const int WM_KEYDOWN = 0x100;

        public SharedTests()
        {
            CadHost.Host.Start();
            CadHost.HostCommandManager.Load(typeof(ToolTipRuleEditor).Assembly);
            WindowManager.Instance.MainForm.Show();
            // A new GUID per test keeps one test's saved rules from reaching another.
            ToolTipManager.ToolTipRuleFilePath = Path.Combine(Path.GetTempPath(), "tooltips-" + Guid.NewGuid() + ".xml");
            ToolTipManager.LoadRules();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>
        /// The sort arrow flags that a list view's header keeps for a column.
        /// </summary>
        private static int SortArrow(ListView view, int column)
        {
            // Mask 4 asks the header to fill in only the format flags, which fmt returns.
            var item = new Win32.HDITEM { mask = 4 };
            Win32.SendMessage(view.Handle, HDM_GETITEM, column, ref item);
            return item.fmt;
        }

        private static string[] Column(ListView view, int column)
        {
            return view.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        /// <summary>
        /// Types the text into the list's in-place editor, which has the focus, and presses Enter.
        /// </summary>
        private static void Edit(UltraListView view, string text)
        {
            Control box = view.FindForm().ActiveControl;
            // Walks down the nested ActiveControl chain to the innermost focused control, the
            // in-place text box.
            while (box is ContainerControl && ((ContainerControl)box).ActiveControl != null)
            {
                box = ((ContainerControl)box).ActiveControl;
            }
            box.Text = text;
            Message enter = Message.Create(box.Handle, WM_KEYDOWN, (IntPtr)Keys.Enter, IntPtr.Zero);
            // Delivered straight to the window target rather than posted, so the edit is committed
            // before Edit returns.
            box.WindowTarget.OnMessage(ref enter);
        }

        private static string[] Statuses(UltraListView view)
        {
            return Enumerable.Range(0, view.Items.Count).Select(i => view.Items[i].Text + ": " + view.Items[i].SubItems["Status"].Value).ToArray();
        }

        [Fact]
        public void ElementTypeSelectorListsSortsAndSelectsTheHostTypes()
        {
            var form = new Form();
            var selector = new ElementTypeSelector(false) { Dock = DockStyle.Fill };
            form.Controls.Add(selector);
            form.Show(WindowManager.Instance.MainForm);
            try
            {
                // The list starts with the valid, visible, non-pseudo types sorted by name
                // ignoring case, with column 0's sort arrow set.
                var expected = DbElementType.GetAllElementTypes().Where(t => t.IsValid && t.Visible && !t.IsPseudo).Select(t => t.Name).OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase);
                Assert.Equal(expected, Column(selector.ListView, 0));
                // TUBING must be absent from the list.
                Assert.DoesNotContain("TUBING", Column(selector.ListView, 0));
                Assert.Equal(0x400, SortArrow(selector.ListView, 0));

                // Sorting column 2 descending clears column 0's arrow and sets column 2's.
                selector.ListView.SetSorting(2, SortOrder.Descending);
                var descriptions = Column(selector.ListView, 2);
                Assert.Equal(descriptions.OrderByDescending(d => d, StringComparer.CurrentCultureIgnoreCase), descriptions);
                Assert.Equal(0, SortArrow(selector.ListView, 0));
                Assert.Equal(0x200, SortArrow(selector.ListView, 2));

                DbElementType branch = DbElementType.GetElementType("BRAN");
                // Selecting one type shows in SelectedTypes and in the description column as
                // "Branch"; null clears the selection.
                selector.SelectedType = branch;
                Assert.Equal(branch, selector.SelectedType);
                Assert.Equal(new object[] { branch }, selector.SelectedTypes.Cast<object>());
                Assert.Equal("Branch", selector.ListView.SelectedItems[0].SubItems[2].Text);
                selector.SelectedType = null;
                Assert.Null(selector.SelectedType);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FilterHidesTypesThatDoNotMatchAnyColumnAndBringsThemBackSorted()
        {
            var selector = new ElementTypeSelector(false);
            var all = Column(selector.ListView, 0);
            var filter = Find<TextBox>(selector, "textBoxFilter");

            // Spaces are trimmed and case ignored: " bran " leaves only BRANCH, and "clamp" leaves
            // PCLAMP and SCLAMP.
            filter.Text = " bran ";
            Assert.Equal(new[] { "BRANCH" }, Column(selector.ListView, 0));
            filter.Text = "clamp";
            Assert.Equal(new[] { "PCLAMP", "SCLAMP" }, Column(selector.ListView, 0));
            // An empty filter brings back the full list in its first sorted order.
            filter.Text = "";
            Assert.Equal(all, Column(selector.ListView, 0));
        }

        [Fact]
        public void ElementTypesSelectorReturnsTheChosenTypes()
        {
            DbElementType pipe = DbElementType.GetElementType("PIPE");
            DbElementType branch = DbElementType.GetElementType("BRANCH");
            var dialog = new ElementTypesSelector(new ArrayList { pipe, pipe });
            var add = Find<Button>(dialog, "buttonAdd");
            bool addAfterChoosing = true;
            // ShowDialog blocks, so the steps run in Shown and the OK click closes the dialog with
            // DialogResult.OK.
            dialog.Shown += (sender, e) =>
            {
                Find<ElementTypeSelector>(dialog, "ElementTypeSelector").SelectedTypes = new ArrayList { branch, pipe };
                add.PerformClick();
                // Add is disabled once the chosen types have been added.
                addAfterChoosing = add.Enabled;
                Find<Button>(dialog, "buttonOK").PerformClick();
            };

            Assert.Equal(DialogResult.OK, dialog.ShowDialog(WindowManager.Instance.MainForm));
            Assert.False(addAfterChoosing);
            // The result holds the two chosen types once each in the chosen order, not the initial
            // pair of PIPE.
            Assert.Equal(new object[] { branch, pipe }, dialog.SelectedTypes.Cast<object>());
            dialog.Dispose();
        }

        [Fact]
        public void ToolTipRuleEditorEditsValidatesSavesAndLoadsRules()
        {
            // The command shows the single editor instance, owned by the main form.
            CadHost.HostCommandManager.Pick("Melnovo.ShowToolTipRuleEditor");
            ToolTipRuleEditor editor = ToolTipRuleEditor.Instance;
            Assert.True(editor.Visible);
            Assert.Same(WindowManager.Instance.MainForm, editor.Owner);
            var rules = Find<ListEditor>(editor, "selectionRuleList");
            var lines = Find<ListEditor>(editor, "linesList");
            var ruleView = Find<UltraListView>(rules, "selectionRuleList");
            var lineView = Find<UltraListView>(lines, "linesList");
            // The lines list cannot add until a rule is selected.
            Assert.False(Find<Button>(lines, "addItem").Enabled);

            Find<Button>(rules, "addItem").PerformClick();
            // Each Add opens an in-place editor, which Edit fills and commits.
            Edit(ruleView, "ALL PIPE WITH TEMP GT 100");
            ruleView.Items[0].Selected = true;
            Find<Button>(lines, "addItem").PerformClick();
            Edit(lineView, "NAME");
            Find<Button>(lines, "addItem").PerformClick();
            Edit(lineView, "XLEN +");

            Assert.Equal(new[] { "ALL PIPE WITH TEMP GT 100: OK" }, Statuses(ruleView));
            // A line that fails to parse is reported with its error and left unchecked.
            Assert.Equal(new[] { "NAME: OK", "XLEN +: ERROR: Missing operand at the end in XLEN +" }, Statuses(lineView));
            Assert.Equal(CheckState.Unchecked, lineView.Items[1].CheckState);

            // OK hides the editor and saves, so reloading gives one rule whose lines keep their
            // enabled flags.
            Find<Button>(editor, "okButton").PerformClick();
            Assert.False(editor.Visible);
            ToolTipManager.LoadRules();
            var rule = (ToolTipRule)ToolTipManager.ToolTipRules.Single();
            Assert.Equal("ALL PIPE WITH TEMP GT 100", rule.Value);
            Assert.Equal(new[] { "NAME True", "XLEN + False" }, rule.ToolTipLines.Cast<ToolTipLine>().Select(l => l.Value + " " + l.Enabled));

            CadHost.HostCommandManager.Pick("Melnovo.ShowToolTipRuleEditor");
            Find<Button>(rules, "addItem").PerformClick();
            // Adding shows in ToolTipRules at once, but Cancel brings back the saved single rule.
            Assert.Equal(2, ToolTipManager.ToolTipRules.Count);
            Find<Button>(editor, "cancelButton").PerformClick();
            Assert.Equal("ALL PIPE WITH TEMP GT 100", ((ToolTipRule)ToolTipManager.ToolTipRules.Single()).Value);
            File.Delete(ToolTipManager.ToolTipRuleFilePath);
        }

        [Fact]
        public void RulesAreCheckedAsCollectionsAndLinesAsExpressionsOrWholeKeywords()
        {
            // One rule with an unknown type and four lines: a bracketed header, an unknown
            // attribute, a valid expression and an unbalanced one.
            var rule = new ToolTipRule { Value = "ALL PIPEX" };
            foreach (string line in new[] { "[HEADER]", "HEAD", "(XLEN + 2) * YLEN GT 5 AND NOT LOCK", "ZLEN )" })
            {
                rule.ToolTipLines.Add(new ToolTipLine { Value = line });
            }
            ToolTipManager.ToolTipRules.Add(rule);

            CadHost.HostCommandManager.Pick("Melnovo.ShowToolTipRuleEditor");
            ToolTipRuleEditor editor = ToolTipRuleEditor.Instance;
            var ruleView = Find<UltraListView>(Find<ListEditor>(editor, "selectionRuleList"), "selectionRuleList");
            ruleView.Items[0].Selected = true;
            var lineView = Find<UltraListView>(Find<ListEditor>(editor, "linesList"), "linesList");
            editor.Hide();

            // The rule is checked as a collection, so the unknown type PIPEX is reported.
            Assert.Equal(new[] { "ALL PIPEX: ERROR: Unknown element type PIPEX in ALL PIPEX" }, Statuses(ruleView));
            Assert.Equal(new[]
            {
                "[HEADER]: OK",
                "HEAD: ERROR: Unknown attribute HEAD in HEAD",
                "(XLEN + 2) * YLEN GT 5 AND NOT LOCK: OK",
                "ZLEN ): ERROR: Unexpected ) in ZLEN )"
            }, Statuses(lineView));
            // A rule that fails its check is disabled.
            Assert.False(rule.Enabled);
        }

        [Fact]
        public void ShowToolTipsCommandSetsWhetherToolTipsShow()
        {
            // The command's argument sets ToolTipsEnabled directly.
            CadHost.HostCommandManager.Pick("Melnovo.ShowToolTips", false);
            Assert.False(ToolTipManager.ToolTipsEnabled);
            CadHost.HostCommandManager.Pick("Melnovo.ShowToolTips", true);
            Assert.True(ToolTipManager.ToolTipsEnabled);
        }

        [Fact]
        public void ToolTipControlLaysOutHeaderAndLines()
        {
            var form = new Form();
            var tip = new ToolTipControl();
            form.Controls.Add(tip);
            form.Show();
            try
            {
                var header = Find<UltraFormattedLinkLabel>(tip, "header");
                var list = tip.Controls.OfType<ListView>().Single();
                tip.Header = "PIPE /P1 <main>";
                tip.Lines.AddRange(new[] { "Name|/P1", "Type|PIPE", "Bore" });
                // Lines are split at "|" into two columns, and a line without one gives a single
                // subitem.
                tip.LayoutToolTip();

                Assert.Equal("PIPE /P1 <main>", header.Text);
                Assert.Equal(new[] { "Name,/P1", "Type,PIPE", "Bore" }, list.Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                Assert.Equal(17, list.Top);
                Assert.Equal(17 + 3 * 17, tip.Height);
                Assert.Equal(list.Width, tip.Width);
                Assert.Equal(tip.Width, form.Width);
                // The column widths add up to the wider of header and list.
                Assert.Equal(list.Columns[0].Width + list.Columns[1].Width, Math.Max(header.Width, list.Width));

                tip.Clear();
                tip.Lines.Add("Name|/P2");
                tip.LayoutToolTip();
                Assert.False(header.Visible);
                Assert.Equal(0, list.Top);
                // With no header, the header is hidden, the list moves to the top and one line
                // gives a height of 17.
                Assert.Equal(17, tip.Height);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
