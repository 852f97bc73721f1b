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
            Environment.SetEnvironmentVariable("TSTA000", folder);
            Environment.SetEnvironmentVariable("TSTA000ID", "Alpha");
            Environment.SetEnvironmentVariable("TSTB000", folder);
            Environment.SetEnvironmentVariable("TSTC000", Path.Combine(folder, "missing"));

            var projects = PdmsApplication.ProjectList();

            Assert.Equal("TSTA", projects["Alpha"]);
            Assert.Equal("TSTB", projects["TSTB"]);
            Assert.False(projects.ContainsValue("TSTC"));
        }

        [Fact]
        public void FinishRaisesBeforeFinishedThenFinishedOnce()
        {
            var seen = "";
            BeforeFinishEventHandler before = (s, e) => seen += "before;";
            FinishEventHandler after = (s, e) => seen += "finished;";
            PdmsApplication.BeforeFinished += before;
            PdmsApplication.Finished += after;
            try
            {
                PdmsApplication.Start(false, 0, true, true, null);
                PdmsApplication.Finish();
                PdmsApplication.Finish();
            }
            finally
            {
                PdmsApplication.BeforeFinished -= before;
                PdmsApplication.Finished -= after;
            }

            Assert.Equal("before;finished;", seen);
        }

        [Fact]
        public void EnvironmentVariablesAreKeptAndExpanded()
        {
            PdmsApplication.SetPdmsEnvironmentVariable("TSTROOT", folder);
            PdmsApplication.SetPdmsEnvironmentVariable("TSTPATH", "$TSTROOT/a$,$TSTROOT/b");

            Assert.Equal(new[] { folder + "/a", folder + "/b" }, PdmsApplication.GetPdmsEnvironmentVariables("TSTPATH"));
            Assert.Equal(folder + "/x $UNKNOWNVAR", PdmsApplication.ExpandPdmsEnvironmentVariables("$TSTROOT/x $UNKNOWNVAR"));
        }

        [Fact]
        public void LicenceCallsAreRefused()
        {
            Assert.False(PdmsApplication.licFeatureExists("ANY", 1));
            Assert.True(PdmsApplication.licFeatureCheckOut("ANY", 1) < 0);
        }
    }
}
