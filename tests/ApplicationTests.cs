/*
 * Checks that the project list is built from process environment variables; each test points
 * variables at a new temporary folder, and Dispose clears those variables and deletes the folder.
 */
using System;
using System.IO;
using Melnovo.Core;
using Xunit;

namespace Tests
{
    public class ApplicationTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ApplicationTests()
        {
            CadHost.Host.Start();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            foreach (var name in new[] { "TSTA000", "TSTA000ID", "TSTB000", "TSTC000" })
            {
                Environment.SetEnvironmentVariable(name, null);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ProjectListKeysExistingProjectsByTheirId()
        {
            // TSTA's ID variable makes Alpha its key; TSTB has no ID variable and keeps its code
            // as key; TSTC's folder is never created, so it is expected to be missing.
            Environment.SetEnvironmentVariable("TSTA000", folder);
            Environment.SetEnvironmentVariable("TSTA000ID", "Alpha");
            Environment.SetEnvironmentVariable("TSTB000", folder);
            Environment.SetEnvironmentVariable("TSTC000", Path.Combine(folder, "missing"));

            var projects = PdmsApplication.ProjectList();

            Assert.Equal("TSTA", projects["Alpha"]);
            Assert.Equal("TSTB", projects["TSTB"]);
            Assert.False(projects.ContainsValue("TSTC"));
        }
    }
}
