// Stand-in for the CAD host's trace output: a flag per trace number, and lines written to
// System.Diagnostics.Trace.
using System;
using System.Collections;
using System.Collections.Generic;
using Melnovo.Core.Utilities.Tracing;

namespace CadHost
{
    /// <summary>
    /// The host's trace flags and trace output.
    /// </summary>
    public class HostTrace : PdmsTrace
    {
        private readonly Dictionary<TraceNumber, int> flags = new Dictionary<TraceNumber, int>();

        internal static void Register()
        {
            internalPdmsTrace = new HostTrace();
        }

        protected override int internalGetTraceFlag(TraceNumber traceNumber)
        {
            int value;
            return flags.TryGetValue(traceNumber, out value) ? value : 0;
        }

        protected override void internalSetTraceFlag(TraceNumber traceNumber, int value)
        {
            flags[traceNumber] = value;
        }

        protected override bool internalTestFlag(TraceNumber traceNumber)
        {
            return internalGetTraceFlag(traceNumber) != 0;
        }

        protected override void internalTrace(string val)
        {
            System.Diagnostics.Trace.Write(val);
        }

        protected override void internalTrace(object val)
        {
            System.Diagnostics.Trace.Write(val);
        }

        protected override void internalTraceLine(string val)
        {
            System.Diagnostics.Trace.WriteLine(val);
        }

        /// <summary>
        /// Writes the line only while the flag of traceNumber is set.
        /// </summary>
        protected override void internalOutputLine(string val, TraceNumber traceNumber)
        {
            if (internalTestFlag(traceNumber))
            {
                System.Diagnostics.Trace.WriteLine(val);
            }
        }

        protected override void internalFlush()
        {
            System.Diagnostics.Trace.Flush();
        }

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
