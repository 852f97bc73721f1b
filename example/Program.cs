using System;
using System.Collections;
using System.IO;
using System.Linq;
using Dravarix.PmlStd.Attributes;
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Elements.Walls;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Dravarix.PmlStd.PmlNet;
using Melnovo.ApplicationFramework;
using Melnovo.ApplicationFramework.Presentation;
using Melnovo.Core;
using Melnovo.Core.Database;
using Melnovo.Core.Database.Filters;
using Melnovo.Core.PMLNet;
using Melnovo.Core3D.Graphics;
using Melnovo.Pdms.Shared;

namespace Example
{
    /// <summary>
    /// Does the CAD host's part: starts the host stand-in, then runs the project's jobs and prints
    /// what they compute.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            CadHost.Host.Start();
            PdmsApplication.Start(false, 0, "", true, true, null);

            Console.WriteLine("Projects (id = name):");
            Hashtable projects = PdmsApplication.ProjectList();
            foreach (string id in projects.Keys.Cast<string>().OrderBy(k => k))
            {
                Console.WriteLine("  " + id + " = " + projects[id]);
            }

            DbElement site = DbElement.GetElement("/*").CreateLast(DbElementTypeInstance.SITE);
            site.SetAttribute(DbAttributeInstance.NAME, "/EXAMPLE");
            DbElement box = site.CreateLast(DbElementTypeInstance.ZONE).CreateLast(DbElementTypeInstance.EQUIPMENT).CreateLast(DbElementTypeInstance.BOX);
            box.SetAttribute(DbAttributeInstance.XLEN, 1500.0);
            Console.WriteLine("Database: " + box + " has XLEN " + box.GetAsString(DbAttributeInstance.XLEN));
            var filter = new AndFilter(new TypeFilter(DbElementTypeInstance.BOX), new AttributeValueFilter("XLEN >= 1000"));
            Console.WriteLine("Filters: boxes below /EXAMPLE with XLEN >= 1000: " + string.Join(", ", new DBElementCollection(site, filter).Cast<DbElement>()));
            var explorer = new ElementTreeNavigator(site, new EquipmentFilter());
            Console.WriteLine("Filters: " + explorer.Filter + " explorer shows below /EXAMPLE: " + string.Join<DbElement>(", ", explorer.MembersInScan(site)) + "; " + new BelowType(DbElementTypeInstance.ZONE));
            var types = new DbElementTypeList();
            types.AddAll(DbNounField.DBTP, (int)DbType.Communications);
            var typeFormat = new DbElementTypeFormat { DbRestriction = (int)DbType.Communications };
            typeFormat.AddItem(DbNounField.NAME, 8);
            typeFormat.AddItem(DbNounSpecialField.MEMBERTYPES);
            Console.Write(new DbElementTypeListFormat(typeFormat) { TextAtStart = "Types of the communications database and their members:\n", TextBeforeElementType = "  " }.Format(types));
            PrintModel();

            Dravarix.PmlStd.Graphics.DrawList.Changed += (sender, e) => Console.WriteLine("  draw list changed: " + e.Type);
            Console.WriteLine("Graphics:");
            DrawListManager.Instance.CurrentDrawList.Add(site);
            Console.WriteLine("  draw list: " + string.Join(", ", Dravarix.PmlStd.Graphics.DrawList.Members.Select(e => e.Type)));
            View3DManager.ShowHidePrimitivesBelowType(DbElementTypeInstance.BOX, false);
            var view = (CadHost.HostView3D)View3DManager.Instance.CurrentView;
            view.Clipping.Clipping = true;
            view.Clipping.SetClipBoxPlanes(new double[] { 0, 0, 0 }, new double[] { 10, 2, 2 }, new double[] { 0, 0, 90 });
            Console.WriteLine("  clip box 10 x 2 x 2 turned 90 about Z cuts E 4: " + view.Clips(new double[] { 4, 0, 0 }) + ", N 4: " + view.Clips(new double[] { 0, 4, 0 }));
            Console.WriteLine("  colour 'orange' is " + Colours.FindColor("orange") + ", colour_8 is " + Colours.FindColor("colour_8"));

            Console.WriteLine("Geometry:");
            var beam = new BoundedLine(new Position(0, 0, 0), new Position(10, 0, 5));
            Console.WriteLine("  beam " + beam + " meets the plane through E 4 facing east at " + beam.IntersectionOrNull(new Plane(new Position(4, 0, 0), Direction.East)));
            Console.WriteLine("  orientation with X along the beam and Z up: " + OrientationFactory.CreateWithXZ(beam.Direction, Direction.Up));
            Hashtable ends = new[] { beam.Start, beam.End }.ToPmlArray();
            Console.WriteLine("  beam ends as a PML array: " + string.Join(", ", ends.Keys.Cast<double>().OrderBy(k => k).Select(k => "[" + k + "] " + ends[k])));

            Console.WriteLine("PML: 1234.5 mm formats as " + PmlCommands.FormatAsDistance(1234.5));
            double distance;
            Console.WriteLine("PML: '2.5m' parses: " + PmlCommands.TryParseDistance("2.5m", out distance) + ", " + distance + " mm");
            PmlCommands.WriteLine("PML: write prints it's $1");

            var classes = new ArrayList();
            int rc = PMLNetEngine.LoadAssembly("Dravarix.PmlStd", classes);
            Console.WriteLine("PML.NET: LoadAssembly Dravarix.PmlStd returns " + rc + " with " + classes.Count + " classes (no licence)");

            if (args.Contains("forms"))
            {
                ShowForms();
            }

            PdmsApplication.Finish();
        }

        private static DbElement New(DbElement owner, DbElementType type, string name = null)
        {
            DbElement element = owner.CreateLast(type);
            if (name != null)
            {
                element.SetAttribute(DbAttributeInstance.NAME, name);
            }
            return element;
        }

        /// <summary>
        /// Builds a small model through the database API and the library: a catalogue with a
        /// flange and a beam profile and a specification of both; a site and zone with an
        /// equipment (a box and a cylinder), a pipe whose branch holds two flanges, and a structure
        /// whose framework holds two sections and a joint. Prints what the library works out on it.
        /// </summary>
        private static void PrintModel()
        {
            DbElement world = DbElement.GetElement("/*");
            DbElement category = New(New(world, DbElementTypeInstance.SECTION, "/CATA"), DbElementTypeInstance.STCATEGORY);
            DbElement points = New(category, DbElementTypeInstance.PTSET);
            foreach (int number in new[] { 1, 2 })
            {
                DbElement point = New(points, DbElementTypeInstance.PTPOS);
                point.SetAttribute(DbAttributeInstance.NUMB, number);
                point.SetAttribute(DbAttributeInstance.PZ, number == 1 ? -50.0 : 50.0);
                point.SetAttribute(DbAttributeInstance.PTDI, Melnovo.Core.Geometry.Direction.Create(number == 1 ? "D" : "U"));
                point.SetAttribute(DbAttributeInstance.PBOR, 100.0);
                point.SetAttribute(DbAttributeInstance.PCON, "FBD");
                point.SetAttribute(DbAttributeInstance.OD, 114.3);
            }
            DbElement flange = New(category, DbElementTypeInstance.SCOMPONENT, "/FLANGE-100");
            flange.SetAttribute(DbAttributeInstance.GTYP, "FLAN");
            flange.SetAttribute(DbAttributeInstance.PTRE, points);
            DbElement lines = New(category, DbElementTypeInstance.PTSSET);
            foreach (string key in new[] { "NA", "TOS" })
            {
                DbElement line = New(lines, DbElementTypeInstance.PLINE);
                line.SetAttribute(DbAttributeInstance.PKEY, key);
                line.SetAttribute(DbAttributeInstance.PY, key == "NA" ? 0.0 : 95.0);
                line.SetAttribute(DbAttributeInstance.PLAX, Melnovo.Core.Geometry.Direction.Create("N"));
            }
            DbElement properties = New(category, DbElementTypeInstance.DTSET);
            New(properties, DbElementTypeInstance.DATA).SetAttribute(DbAttributeInstance.DKEY, "DEPT");
            properties.FirstMember().SetAttribute(DbAttributeInstance.DPRO, 190.0);
            DbElement profile = New(category, DbElementTypeInstance.SPRFILE, "/HEA200");
            profile.SetAttribute(DbAttributeInstance.GTYP, "BEAM");
            profile.SetAttribute(DbAttributeInstance.PSTR, lines);
            profile.SetAttribute(DbAttributeInstance.DTRE, properties);
            DbElement spec = New(world, DbElementTypeInstance.SPECIFICATION, "/SPEC");
            New(spec, DbElementTypeInstance.SPCOMPONENT, "/SPEC/FLANGE").SetAttribute(DbAttributeInstance.CATR, flange);
            New(spec, DbElementTypeInstance.SPCOMPONENT, "/SPEC/BEAM").SetAttribute(DbAttributeInstance.CATR, profile);

            Console.WriteLine("Elements:");
            ISite site = ElementFactory.Create<IDesignWorld>(world).CreateSite();
            site.Attributes["NAME"].StringValue = "/PLANT";
            DbElement zone = DbElement.GetElement(site.CreateZone().RefNo);
            DbElement equi = New(zone, DbElementTypeInstance.EQUIPMENT, "/PUMP");
            equi.SetAttribute(DbAttributeInstance.POS, Melnovo.Core.Geometry.Position.Create(1000, 2000, 0));
            equi.SetAttribute(DbAttributeInstance.ORI, Melnovo.Core.Geometry.Orientation.Create("Y is W and Z is U"));
            var box = ElementFactory.Create<IBox>(New(equi, DbElementTypeInstance.BOX));
            box.XLength = 400;
            box.YLength = 200;
            box.ZLength = 300;
            box.Position = new Position(1000, 2200, 150);
            var cylinder = ElementFactory.Create<ICylinder>(New(equi, DbElementTypeInstance.CYLINDER));
            cylinder.Diameter = 250;
            new AttributeProvider().GetAttribute(":VOLUME").RegisterPseudoAttribute(e => e is IBox ? ((IBox)e).XLength * ((IBox)e).YLength * ((IBox)e).ZLength : 0);
            Console.WriteLine("  " + ElementFactory.CreateFromString("/PUMP") + " in " + site + " holds " + string.Join(", ", ElementFactory.CreateFromString("/PUMP").Members.Select(m => m.Type)));
            Console.WriteLine("  " + box + ": world position " + box.Position + ", orientation " + box.Orientation + ", POS in its owner " + box.Attributes["POS"].StringValue + ", :VOLUME " + box.Attributes[":VOLUME"].DoubleValue);
            Console.WriteLine("  its wall face nearest to E 1000 N 2500 U 150: " + box.AsWall().FindNearestFace(new Position(1000, 2500, 150)));

            DbElement branch = New(New(zone, DbElementTypeInstance.PIPE, "/PIPE"), DbElementTypeInstance.BRANCH, "/PIPE/B1");
            branch.SetAttribute(DbAttributeInstance.HPOS, Melnovo.Core.Geometry.Position.Create(0, 0, 0));
            branch.SetAttribute(DbAttributeInstance.HDIR, Melnovo.Core.Geometry.Direction.Create("D"));
            branch.SetAttribute(DbAttributeInstance.HBOR, 100.0);
            branch.SetAttribute(DbAttributeInstance.HCON, "FBD");
            branch.SetAttribute(DbAttributeInstance.LHEA, true);
            branch.SetAttribute(DbAttributeInstance.TPOS, Melnovo.Core.Geometry.Position.Create(0, 0, -2000));
            foreach (int i in new[] { 1, 2 })
            {
                DbElement member = New(branch, DbElementTypeInstance.FLANGE);
                member.SetAttribute(DbAttributeInstance.SPRE, spec.FirstMember());
                member.SetAttribute(DbAttributeInstance.ARRI, 1);
                member.SetAttribute(DbAttributeInstance.LEAV, 2);
                member.SetAttribute(DbAttributeInstance.POS, Melnovo.Core.Geometry.Position.Create(0, 0, -1500));
            }
            var pipeBranch = ElementFactory.Create<IBranch>(branch);
            var first = (IBranchMember)pipeBranch.FirstMemberOrNull.NextOrNull;
            first.ConnectToPrevious();
            Console.WriteLine("  " + pipeBranch + ": head " + pipeBranch.Head.Position + " " + pipeBranch.Head.Direction + ", tail " + pipeBranch.Tail.Position);
            Console.WriteLine("  members with implied tubes: " + string.Join(", ", branch.Members().Select(m => m.ToString())));
            Console.WriteLine("  " + first + " connected: arrive " + first.ArrivePoint.Position + ", leave " + first.LeavePoint.Position + " " + first.LeavePoint.Direction);
            Console.WriteLine("  " + first.GetNextTubing() + " runs " + first.GetNextTubing().Length + " mm to " + first.GetNextTubing().LeavePoint.Position);

            DbElement frmw = New(New(zone, DbElementTypeInstance.STRUCTURE, "/STRU"), DbElementTypeInstance.FRMWORK, "/FRMW");
            var beam = ElementFactory.Create<IStructuralSection>(New(frmw, DbElementTypeInstance.SCTN, "/BEAM"));
            beam.SetPosition(new Position(0, 0, 3000), new Position(6000, 0, 3000), Direction.Up);
            var column = ElementFactory.Create<IStructuralSection>(New(frmw, DbElementTypeInstance.SCTN, "/COLUMN"));
            column.SetPosition(new Position(0, 0, 0), new Position(0, 0, 3000), Direction.North);
            foreach (IStructuralSection section in new[] { beam, column })
            {
                section.SpecificationComponent = ElementFactory.CreateFromString<ISpecificationComponent>("/SPEC/BEAM");
                Console.WriteLine("  " + section + ": " + section.StartPosition + " to " + section.EndPosition + ", length " + section.TrueCutLength + ", orientation " + section.Orientation + ", " + section.GenericType + " depth " + section.Depth + ", TOS from " + section.PLines["TOS"].Start);
            }
            IPrimaryJointLike joint = beam.CreatePrimaryJointLike(ConnectionSide.RegularStart);
            joint.SetPosition(ConnectionSide.AtStart);
            Console.WriteLine("  " + joint + " at " + joint.Position + " joins " + joint.ConnectedStructualSection + ", whose JOIS is " + beam.JointStart);
            Console.WriteLine("  sections below " + site + ": " + string.Join(", ", site.FindDescendantsWithType("SCTN")));
            Console.WriteLine("  " + spec + " lists " + string.Join(", ", ElementFactory.Create<ICatalogueSpecification>(spec).FindAllComponents().Select(c => c.Name + " (" + c.CatRef.GenericType + ")")));
        }

        /// <summary>
        /// Opens the log viewer on the host's main window, lets it lay out, then closes both.
        /// </summary>
        private static void ShowForms()
        {
            LogViewer.Running = true;
            Form main = DependencyResolver.GetImplementationOf<IWindowManager>().MainForm;
            main.Show();
            var viewer = new LogViewer();
            viewer.Show(main);
            Application.DoEvents();
            Console.WriteLine("Log viewer \"" + viewer.Text + "\" open on \"" + main.Text + "\": " + viewer.Visible + ", size " + viewer.ClientSize);
            viewer.Close();
            Console.WriteLine("Log viewer after Close: visible " + viewer.Visible + ", disposed " + viewer.IsDisposed);
            viewer.Dispose();
            ShowTypePicker(main);
            ShowToolTipRuleEditor();
            main.Close();
        }

        /// <summary>
        /// Opens the element type picker on the main window with PIPE chosen, adds BRANCH as a user
        /// does (select it, Add, OK) and prints the chosen types.
        /// </summary>
        private static void ShowTypePicker(Form main)
        {
            var dialog = new ElementTypesSelector(new ArrayList { DbElementType.GetElementType("PIPE") });
            dialog.Shown += (sender, e) =>
            {
                var selector = (ElementTypeSelector)dialog.Controls.Find("ElementTypeSelector", true)[0];
                Console.WriteLine("Type picker \"" + dialog.Text + "\" open on \"" + dialog.Owner.Text + "\" with " + selector.ListView.Items.Count + " types");
                selector.SelectedType = DbElementType.GetElementType("BRANCH");
                ((Button)dialog.Controls.Find("buttonAdd", true)[0]).PerformClick();
                ((Button)dialog.Controls.Find("buttonOK", true)[0]).PerformClick();
            };
            DialogResult result = dialog.ShowDialog(main);
            Console.WriteLine("Type picker: " + result + ", chosen " + string.Join(", ", dialog.SelectedTypes.Cast<DbElementType>().Select(t => t.Name)));
            dialog.Dispose();
        }

        /// <summary>
        /// Picks the commands of the tooltip rule editor and of showing tooltips as the host does
        /// for their tools, with one rule in a rule file in the temporary folder; prints the rows
        /// and their checks that the editor shows, then presses OK, which saves the rule file.
        /// </summary>
        private static void ShowToolTipRuleEditor()
        {
            ToolTipManager.ToolTipRuleFilePath = Path.Combine(Path.GetTempPath(), "ExampleToolTipRules.xml");
            ToolTipManager.LoadRules();
            ToolTipManager.ToolTipRules.Clear();
            var rule = new ToolTipRule { Value = "ALL PIPE BRANCH WITH TEMP GT 100" };
            foreach (string line in new[] { "[HEADER]", "NAME", "TEMP *" })
            {
                rule.ToolTipLines.Add(new ToolTipLine { Value = line });
            }
            ToolTipManager.ToolTipRules.Add(rule);

            CadHost.HostCommandManager.Load(typeof(ToolTipRuleEditor).Assembly);
            Console.WriteLine("Show tooltips: " + CadHost.HostCommandManager.Pick("Melnovo.ShowToolTips", false).Checked + " gives " + ToolTipManager.ToolTipsEnabled);
            CadHost.HostCommandManager.Pick("Melnovo.ShowToolTipRuleEditor");
            ToolTipRuleEditor editor = ToolTipRuleEditor.Instance;
            var rules = (UltraListView)editor.Controls.Find("selectionRuleList", true).First(c => c is UltraListView);
            rules.Items[0].Selected = true;
            Application.DoEvents();
            Console.WriteLine("Tooltip rule editor \"" + editor.Text + "\" open on \"" + editor.Owner.Text + "\": " + editor.Visible);
            foreach (string list in new[] { "selectionRuleList", "linesList" })
            {
                var view = (UltraListView)editor.Controls.Find(list, true).First(c => c is UltraListView);
                for (int i = 0; i < view.Items.Count; i++)
                {
                    Console.WriteLine("  " + list + ": " + view.Items[i].Text + " -> " + view.Items[i].SubItems["Status"].Value);
                }
            }
            ((Button)editor.Controls.Find("okButton", true)[0]).PerformClick();
            Console.WriteLine("Rule file after OK (editor visible " + editor.Visible + "):");
            Console.WriteLine(File.ReadAllText(ToolTipManager.ToolTipRuleFilePath));
            File.Delete(ToolTipManager.ToolTipRuleFilePath);
        }
    }
}
