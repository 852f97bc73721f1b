/*
 * Exercises the PML bridge: PmlCommands running PML lines and reading global variables,
 * ExceptionHandling turning errors into PMLNetException, and PMLNetEngine constructing, calling
 * and destroying plug-in objects by integer handle. The plug-in is registered once per process
 * through Registered, which also installs an unmanaged callback that appends each raised event to
 * the static events string, so tests clear events before reading it. WithDistanceFormat changes
 * !!distanceFmt only for the length of a body. The tested engine failures return 1 and leave their
 * details in GetModuleNumber, GetErrorNumber and GetErrorMessage.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CadHost;
using Dravarix.PmlStd.Exceptions;
using Dravarix.PmlStd.PmlNet;
using Melnovo.Core.PMLNet;
using Melnovo.Core.Utilities.Messaging;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Unsafe because engine calls write handles through int pointers and the callback struct is
    /// filled through a pointer.
    /// </summary>
    public unsafe class PmlTests
    {
        /// <summary>
        /// Has no extension: ".dll" is added when loading, while the bare path serves as the
        /// registration key.
        /// </summary>
        private static readonly string PluginPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PmlPlugin");
        private static ArrayList registered;
        /// <summary>
        /// Static because the callback delegate outlives any test instance and writes here.
        /// </summary>
        private static string events = "";

        public PmlTests()
        {
            Host.Start();
        }

        // The plug-in's classes, registered once as LoadAssembly does after a granted licence. It is
        // recorded under its path, so its own name stays free for LoadAssembly.
        private static ArrayList Registered()
        {
            // Registration runs only on the first call; later calls return the same list.
            if (registered == null)
            {
                registered = new ArrayList();
                // Fills registered with the upper-case names of the accepted classes, for example
                // "PMLPLUGIN.COUNTER".
                PMLNetEngine.RegisterAssembly(PluginPath, Assembly.LoadFrom(PluginPath + ".dll"), registered);
                // The struct lives in unmanaged memory and is never freed, so the pointer given to
                // SetCallback stays valid for the whole process.
                var callback = (PMLNetCallback*)Marshal.AllocHGlobal(sizeof(PMLNetCallback));
                // The GCHandle keeps the delegate from being collected; each event is written as
                // token, method and arguments, for example "7 !this.reached a 2.5;".
                callback->handler = GCHandle.ToIntPtr(GCHandle.Alloc(new PMLNetCallback.Handler((token, method, args) =>
                    events += token + " " + method + " " + string.Join(" ", args.ToArray()) + ";")));
                PMLNetDelegate.SetCallback(callback);
            }
            return registered;
        }

        /// <summary>
        /// Restores MM and one decimal place afterwards, not the values held before, so callers
        /// rely on that being the default.
        /// </summary>
        private static void WithDistanceFormat(string units, double dp, Action body)
        {
            PMLNetAny format = PMLNetAny.getGlobalVariable("!!distanceFmt");
            format.setStructureMember("UNITS", units);
            format.setStructureMember("DP", dp);
            try
            {
                body();
            }
            finally
            {
                format.setStructureMember("UNITS", "MM");
                format.setStructureMember("DP", 1.0);
            }
        }

        [Fact]
        public void PmlCommandsRunThroughTheCommandLine()
        {
            double value;
            // With the default MM format and one decimal place, 1234.5 becomes "1234.5mm".
            Assert.Equal("1234.5mm", PmlCommands.FormatAsDistance(1234.5));
            Assert.True(PmlCommands.TryParseDistance("2.5", out value));
            Assert.Equal(2.5, value);
            Assert.True(PmlCommands.DistancesAreMetric());

            // EnquoteString lets the apostrophe and $ reach PML unchanged, as the read-back shows.
            PmlCommands.Run("!!pmlTestText = " + PmlCommands.EnquoteString("it's $1"));
            // PML does the unit arithmetic: 2m + 5mm is 2005mm, divided by 1mm gives 2005.
            PmlCommands.Run("!!pmlTestReal = (2m + 5mm) / 1mm");
            PmlCommands.Run("!!pmlTestBool = true");
            // Read in upper case though set in mixed case, so the lookup ignores case.
            Assert.Equal("it's $1", PmlCommands.GetGlobalVariableString("!!PMLTESTTEXT"));
            Assert.Equal(2005, PmlCommands.GetGlobalVariableReal("!!pmlTestReal"));
            Assert.True(PmlCommands.GetGlobalVariableBoolean("!!pmlTestBool"));

            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // {0} is filled with 1 while $2 stays literal; line endings are normalised before
                // comparing.
                PmlCommands.WriteLine("it's {0}\r\n$2", 1);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("it's 1\n$2\n", output.ToString().Replace("\r\n", "\n"));
        }

        [Fact]
        public void DistancesAreMetricWhenTheirUnitIsAPowerOfTenMillimetres()
        {
            // INCH with two decimal places must not count as metric.
            WithDistanceFormat("INCH", 2, () => Assert.False(PmlCommands.DistancesAreMetric()));
        }

        [Fact]
        public void FailingPmlAndBadNamesAreReported()
        {
            double value;
            // An unparsable distance gives false and NaN rather than zero.
            Assert.False(PmlCommands.TryParseDistance("it's $1", out value));
            Assert.True(double.IsNaN(value));

            // Adding a distance to a plain number fails with module 46, error 3, and the message
            // quotes the command; the variable is not assigned, so reading it throws.
            var e = Assert.Throws<PMLNetException>(() => PmlCommands.Run("!!pmlTestMixed = 1mm + 1"));
            Assert.Equal(46, e.ModuleNumber);
            Assert.Equal(3, e.ErrorNumber);
            Assert.Contains("!!pmlTestMixed = 1mm + 1", e.ErrorMessage);
            Assert.ThrowsAny<PdmsException>(() => PmlCommands.GetGlobalVariableReal("!!pmlTestMixed"));

            // A name with a dot, or one without the leading !!, is rejected with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => PmlCommands.GetGlobalVariableString("!!bad.name"));
            Assert.Throws<ArgumentException>(() => PmlCommands.GetGlobalVariableReal("distanceFmt"));
        }

        [Fact]
        public void WrapPmlExceptionTurnsErrorsIntoPmlNetExceptions()
        {
            // A host error keeps its module and error numbers and becomes the inner exception.
            var host = HostMessage.Error(2, 201, "Attribute XLEN is not valid");
            var e = Assert.Throws<PMLNetException>(() => ExceptionHandling.WrapPmlException(() => { throw host; }));
            Assert.Equal(2, e.ModuleNumber);
            Assert.Equal(201, e.ErrorNumber);
            Assert.Same(host, e.InnerException);

            // Any other exception is given module 1000, error 1.
            var other = Assert.Throws<PMLNetException>(() => ExceptionHandling.WrapPmlException<int>(() => { throw new InvalidOperationException(); }));
            Assert.Equal(1000, other.ModuleNumber);
            Assert.Equal(1, other.ErrorNumber);

            var pml = new PmlNetException(46, 28, "as it is");
            // A PmlNetException passes through as the same instance.
            Assert.Same(pml, Assert.Throws<PmlNetException>(() => ExceptionHandling.WrapPmlException(() => { throw pml; })));
        }

        [Fact]
        public void LoadAssemblyIsRefusedWithoutALicence()
        {
            var classes = new ArrayList();
            // Without a licence the call returns 0 and adds no classes, while a missing file
            // returns 1.
            Assert.Equal(0, PMLNetEngine.LoadAssembly(PathFromExecutable(PluginPath), classes));
            Assert.Empty(classes);

            Assert.Equal(1, PMLNetEngine.LoadAssembly(PathFromExecutable(PluginPath) + "Missing", classes));
            Assert.Contains("does not exists", PMLNetEngine.GetErrorMessage());
        }

        [Fact]
        public void RegisteredClassesRunBehindTheLicenceCheck()
        {
            // NoAssign is not listed, only the classes with an Assign method.
            Assert.Equal(new[] { "PMLPLUGIN.COUNTER", "PMLPLUGIN.PANEL" }, Registered().ToArray());

            int a, b, c, handle;
            object val = null;
            // DefaultConstruct writes the new handle through the pointer; Construct with one
            // argument picks the string constructor.
            Assert.Equal(0, PMLNetEngine.DefaultConstruct("PMLPLUGIN.COUNTER", &a));
            Assert.Equal(0, PMLNetEngine.Construct("PMLPLUGIN.COUNTER", new object[] { "b" }, 1, &b));
            // Member names are matched regardless of case: "name", "ADD", "add", "Count" and
            // "reached" all resolve.
            Assert.Equal(0, PMLNetEngine.SetProperty(a, "name", "a"));
            // Registers token 7 with the PML method text and writes the subscription's handle to
            // handle.
            Assert.Equal(0, PMLNetEngine.AddEventHandler(a, "reached", 7, "!this.reached", &handle));
            events = "";
            Assert.Equal(0, PMLNetEngine.InvokeMethod(a, "ADD", new object[] { 2.5 }, 1, ref val));
            Assert.Equal(2.5, val);
            // Reached passes Name and Count, so the callback records "a 2.5" after the token and
            // method.
            Assert.Equal("7 !this.reached a 2.5;", events);
            Assert.Equal(0, PMLNetEngine.GetProperty(a, "Count", ref val));
            Assert.Equal(2.5, val);

            // Assign copies a into b, so b then prints as "a=2.5".
            Assert.Equal(0, PMLNetEngine.Assign(b, a));
            Assert.Equal(0, PMLNetEngine.ToString(b, ref val));
            Assert.Equal("a=2.5", val);

            Assert.Equal(0, PMLNetEngine.RemoveEventHandler(a, "reached", handle));
            Assert.Equal(0, PMLNetEngine.InvokeMethod(a, "add", new object[] { 1.0 }, 1, ref val));
            // After the handler is removed, the second Add leaves events unchanged.
            Assert.Equal("7 !this.reached a 2.5;", events);

            Assert.Equal(0, PMLNetEngine.DefaultConstruct("PMLPLUGIN.PANEL", &c));
            Assert.IsType<PmlPlugin.Panel>(PMLNetEngine.GetControl(c));
            // GetControl gives the object only when it is a control; a Counter gives null.
            Assert.Null(PMLNetEngine.GetControl(a));

            PMLNetEngine.Destruct(c);
            PMLNetEngine.Destruct(b);
            PMLNetEngine.Destruct(a);
            int again;
            Assert.Equal(0, PMLNetEngine.DefaultConstruct("PMLPLUGIN.COUNTER", &again));
            // Once all three objects are destroyed, a new object is given a's old handle again.
            Assert.Equal(a, again);
            PMLNetEngine.Destruct(again);
        }

        [Fact]
        public void EngineErrorsComeBackAsReturnCodes()
        {
            Registered();
            int a = -1;
            object val = null;

            Assert.Equal(0, PMLNetEngine.Construct("PMLPLUGIN.COUNTER", new object[] { "c" }, 1, &a));
            // Fail throws PmlNetException(46, 28, "{0} failed", Name): the call returns 1 and the
            // message is "(46,28)c failed", with the numbers prefixed and {0} filled with "c".
            Assert.Equal(1, PMLNetEngine.InvokeMethod(a, "fail", new object[0], 0, ref val));
            Assert.Equal(46, PMLNetEngine.GetModuleNumber());
            Assert.Equal(28, PMLNetEngine.GetErrorNumber());
            Assert.Equal("(46,28)c failed", PMLNetEngine.GetErrorMessage());

            // An unknown method is reported with module 1000.
            Assert.Equal(1, PMLNetEngine.InvokeMethod(a, "nosuchmethod", new object[0], 0, ref val));
            Assert.Equal(1000, PMLNetEngine.GetModuleNumber());
            Assert.Equal(1, PMLNetEngine.AddEventHandler(a, "nosuchevent", 7, "!this.x", &a));
            Assert.Contains("Unknown event:nosuchevent", PMLNetEngine.GetErrorMessage());
            PMLNetEngine.Destruct(a);
            // No Counter constructor takes a double, so 3.0 finds no match and the call returns 1.
            Assert.Equal(1, PMLNetEngine.Construct("PMLPLUGIN.COUNTER", new object[] { 3.0 }, 1, &a));
            Assert.Contains("No matching constructor for PMLPLUGIN.COUNTER", PMLNetEngine.GetErrorMessage());

            // Only a callee's exceptions become return codes: an unknown class reaches the caller.
            int* b = (int*)Marshal.AllocHGlobal(sizeof(int));
            *b = -1;
            // The slot is in unmanaged memory so the lambda can use a fixed address; since it
            // still holds -1 afterwards, nothing was written before the throw.
            Assert.Throws<ArgumentNullException>(() => PMLNetEngine.DefaultConstruct("PMLPLUGIN.NOSUCHCLASS", b));
            Assert.Equal(-1, *b);
            Marshal.FreeHGlobal((IntPtr)b);
        }

        // The plug-in's name relative to the program's folder, written as PML passes it.
        private static string PathFromExecutable(string path)
        {
            // The trailing separator makes the Uri a folder, so MakeRelativeUri gives a path
            // inside it: with the program in C:\app\ and PluginPath C:\app\PmlPlugin the result is
            // "PmlPlugin"; unescaping undoes %20 and slashes become backslashes.
            var folder = new Uri(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar);
            return Uri.UnescapeDataString(folder.MakeRelativeUri(new Uri(path)).ToString()).Replace('/', '\\');
        }
    }
}
