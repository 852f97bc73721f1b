// Stand-in for the CAD host's application session: start, finish and exit, its environment
// variables, the licence server calls (always refused, as no licence server is here) and the
// version banner.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnovo.Core;

namespace CadHost
{
    /// <summary>
    /// The host's application session.
    /// </summary>
    public class HostApplication : PdmsApplication
    {
        private readonly Dictionary<string, List<string>> variables = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private bool running;

        /// <summary>
        /// Makes this the application behind PdmsApplication.
        /// </summary>
        internal static void Register()
        {
            internalPdmsApplication = new HostApplication();
            HostVersion.Register();
        }

        protected override void internalStart(bool isGraphics, int moduleNumber, string moduleName, bool isBatch, bool isNoConsole, string logfile)
        {
            running = true;
            Console.WriteLine(PdmsVersion.GetShortBanner() + " started module " + moduleNumber + (string.IsNullOrEmpty(moduleName) ? "" : " " + moduleName));
        }

        protected override void internalStartViaCommsFile(bool isGraphics, int moduleNumber, string moduleName)
        {
            throw new NotSupportedException();
        }

        protected override void internalStartEventLoop()
        {
            throw new NotSupportedException();
        }

        // No licence server stands behind this host: every feature is refused.
        protected override bool internalLicFeatureExists(string feature, int checkSum)
        {
            return false;
        }

        protected override int internalLicFeatureCheckOut(string feature, int checkSum)
        {
            return -1;
        }

        protected override int internalLicFeatureCheckOut(string feature, int checkSum, string productVersion, int productVerChecksum)
        {
            return -1;
        }

        protected override bool internalLicFeatureCheckIn(string feature, int checkSum)
        {
            return false;
        }

        protected override string internalLicGetError()
        {
            return "No licence server: the feature is refused.";
        }

        protected override string internalLicDecryptString(string encrypted, int checksum)
        {
            throw new NotSupportedException();
        }

        protected override void internalFinish()
        {
            if (!running)
            {
                return;
            }
            RaiseBeforeFinished(this, EventArgs.Empty);
            running = false;
            RaiseFinished(this, EventArgs.Empty);
        }

        protected override void internalExit(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                Console.WriteLine(message);
            }
            internalFinish();
        }

        protected override bool internalGraphicsMode { get { throw new NotSupportedException(); } }

        /// <summary>
        /// The values of a variable: those set in this session, else the process environment's, split at "$,"
        /// and expanded. A leading '$' on the name is allowed.
        /// </summary>
        protected override string[] internalGetPdmsEnvironmentVariables(string env)
        {
            return RawValues(env.TrimStart('$')).Select(internalExpandPdmsEnvironmentVariables).Where(v => v.Length > 0).ToArray();
        }

        /// <summary>
        /// Replaces each $NAME by the first value of that variable; unknown names stay as they are.
        /// </summary>
        protected override string internalExpandPdmsEnvironmentVariables(string env)
        {
            return Regex.Replace(env, @"\$([A-Za-z_][A-Za-z0-9_]*)", m =>
            {
                var values = RawValues(m.Groups[1].Value);
                return values.Count > 0 ? values[0] : m.Value;
            });
        }

        protected override void internalSetPdmsEnvironmentVariable(string name, string value)
        {
            List<string> values;
            if (!variables.TryGetValue(name, out values))
            {
                variables[name] = values = new List<string>();
            }
            values.AddRange(Split(value));
        }

        private List<string> RawValues(string name)
        {
            List<string> values;
            if (variables.TryGetValue(name, out values))
            {
                return values;
            }
            return Split(Environment.GetEnvironmentVariable(name) ?? "");
        }

        private static List<string> Split(string value)
        {
            return value.Split(new[] { "$," }, StringSplitOptions.None).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
        }
    }

    /// <summary>
    /// The host's version banner, taken from this stand-in's own assembly.
    /// </summary>
    public class HostVersion : PdmsVersion
    {
        internal static void Register()
        {
            internalPdmsVersion = new HostVersion();
        }

        protected override string internalGetStatus()
        {
            return "stand-in";
        }

        protected override string internalGetName()
        {
            return typeof(HostVersion).Assembly.GetName().Name;
        }

        protected override string internalGetShortBanner()
        {
            return internalGetName() + " " + internalGetVersion() + " (" + internalGetStatus() + ")";
        }

        protected override string internalGetVersion()
        {
            return typeof(HostVersion).Assembly.GetName().Version.ToString();
        }

        protected override string internalGetModuleName(ModuleType module) { throw new NotSupportedException(); }
        protected override string internalGetModuleVersion(ModuleType module) { throw new NotSupportedException(); }
        protected override string internalGetCopyright() { throw new NotSupportedException(); }
        protected override string internalGetCompanyName() { throw new NotSupportedException(); }
    }
}
