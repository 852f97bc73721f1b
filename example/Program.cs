using System;
using System.Collections;
using System.Linq;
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

            PdmsApplication.Finish();
        }
    }
}
