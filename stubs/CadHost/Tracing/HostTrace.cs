// Stand-in for the CAD host's trace output. The host sets its trace flags from its own command
// line, which is not rebuilt here and which no job uses, so no flag is set and nothing is traced.
using System;
using System.Collections;
using Melnovo.Core.Utilities.Tracing;

namespace CadHost
{
    /// <summary>
    /// The host's trace flags, none of them set.
    /// </summary>
    public class HostTrace : PdmsTrace
    {
        internal static void Register()
        {
            internalPdmsTrace = new HostTrace();
        }

        protected override int internalGetTraceFlag(TraceNumber traceNumber)
        {
            return 0;
        }

        /// <summary>
        /// A line is written only while the flag of traceNumber is set, so none is.
        /// </summary>
        protected override void internalOutputLine(string val, TraceNumber traceNumber)
        {
        }

        protected override void internalSetTraceFlag(TraceNumber traceNumber, int value) { throw new NotSupportedException(); }
        protected override bool internalTestFlag(TraceNumber traceNumber) { throw new NotSupportedException(); }
        protected override void internalTrace(string val) { throw new NotSupportedException(); }
        protected override void internalTrace(object val) { throw new NotSupportedException(); }
        protected override void internalTraceLine(string val) { throw new NotSupportedException(); }
        protected override void internalFlush() { throw new NotSupportedException(); }
        protected override string internalGetTraceback(bool outputToConsole) { throw new NotSupportedException(); }
        protected override void internalStartCPUTrace() { throw new NotSupportedException(); }
        protected override string internalStopCPUTrace(bool outputToConsole) { throw new NotSupportedException(); }
        protected override bool internalTestFlagBit(TraceNumber traceNumber, int bit) { throw new NotSupportedException(); }
        protected override void internalTrace(ArrayList list) { throw new NotSupportedException(); }
        protected override bool internalCPUTraceStarted { get { throw new NotSupportedException(); } }
        protected override bool internalEnabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        protected override string internalTraceLog { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    }
}
