using System;
using System.Collections;
using System.Linq;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;
using System.Windows.Forms;
using Dravarix.PmlStd.PmlNet;
using Melnovo.ApplicationFramework;
using Melnovo.ApplicationFramework.Presentation;
using Melnovo.Core;
using Melnovo.Core.PMLNet;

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
            main.Close();
        }
    }
}
