using System;
using System.Collections;
using System.Linq;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;
using Melnovo.Core;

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

            PdmsApplication.Finish();
        }
    }
}
