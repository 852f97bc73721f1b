/*
 * Static tracing facade in which every public static member forwards to the one protected static
 * internalPdmsTrace instance, whose abstract internal members supply the behaviour. That instance
 * must be assigned by a subclass before any call; until then each call throws
 * NullReferenceException. The members cover traceback capture, integer trace flags keyed by
 * TraceNumber, starting and stopping a CPU trace, writing values or lines, flushing, and the
 * Enabled and TraceLog settings.
 */
using System;
using System.Collections;

namespace Melnovo.Core.Utilities.Tracing
{
    /// <summary>
    /// Class providing low level tracing support
    /// </summary>
    public abstract class PdmsTrace
    {

        /// <summary>
        /// Returns the string built by the implementation; outputToConsole is passed through
        /// unchanged.
        /// </summary>
        public static String GetTraceback(Boolean outputToConsole)
        {
            return internalPdmsTrace.internalGetTraceback(outputToConsole);
        }
        protected abstract String internalGetTraceback(Boolean outputToConsole);

        /// <summary>
        /// GetTraceFlag and SetTraceFlag both go through the shared instance, with an int value per
        /// TraceNumber.
        /// </summary>
        public static int GetTraceFlag(TraceNumber traceNumber)
        {
            return internalPdmsTrace.internalGetTraceFlag(traceNumber);
        }
        protected abstract int internalGetTraceFlag(TraceNumber traceNumber);

        public static void SetTraceFlag(TraceNumber traceNumber, int value)
        {
            internalPdmsTrace.internalSetTraceFlag(traceNumber, value);
        }
        protected abstract void internalSetTraceFlag(TraceNumber traceNumber, int value);

        public static void StartCPUTrace()
        {
            internalPdmsTrace.internalStartCPUTrace();
        }
        protected abstract void internalStartCPUTrace();

        public static String StopCPUTrace(Boolean outputToConsole)
        {
            return internalPdmsTrace.internalStopCPUTrace(outputToConsole);
        }
        protected abstract String internalStopCPUTrace(Boolean outputToConsole);

        public static Boolean TestFlag(TraceNumber traceNumber)
        {
            return internalPdmsTrace.internalTestFlag(traceNumber);
        }
        protected abstract Boolean internalTestFlag(TraceNumber traceNumber);

        public static Boolean TestFlagBit(TraceNumber traceNumber, int bit)
        {
            return internalPdmsTrace.internalTestFlagBit(traceNumber, bit);
        }
        protected abstract Boolean internalTestFlagBit(TraceNumber traceNumber, int bit);

        /// <summary>
        /// The overloads resolve at compile time: a String argument binds to Trace(String), an
        /// ArrayList to Trace(ArrayList), and any other value to Trace(Object). A bare null literal
        /// is ambiguous between the String and ArrayList overloads and does not compile.
        /// </summary>
        public static void Trace(ArrayList list)
        {
            internalPdmsTrace.internalTrace(list);
        }
        protected abstract void internalTrace(ArrayList list);

        public static void Trace(Object val)
        {
            internalPdmsTrace.internalTrace(val);
        }
        protected abstract void internalTrace(Object val);

        public static void Trace(String val)
        {
            internalPdmsTrace.internalTrace(val);
        }
        protected abstract void internalTrace(String val);

        public static void TraceLine(String val)
        {
            internalPdmsTrace.internalTraceLine(val);
        }
        protected abstract void internalTraceLine(String val);

        /// <summary>
        /// Writes one line to the trace output when the flag of traceNumber is set.
        /// </summary>
        public static void OutputLine(String val, TraceNumber traceNumber)
        {
            // No flag check is made here; the whole decision is left to internalOutputLine.
            internalPdmsTrace.internalOutputLine(val, traceNumber);
        }
        protected abstract void internalOutputLine(String val, TraceNumber traceNumber);

        public static void Flush()
        {
            internalPdmsTrace.internalFlush();
        }
        protected abstract void internalFlush();

        /// <summary>
        /// Read-only, with no setter, so its value changes only inside the implementation.
        /// </summary>
        public static Boolean CPUTraceStarted
        {
            get
            {
                return internalPdmsTrace.internalCPUTraceStarted;
            }
        }
        protected abstract Boolean internalCPUTraceStarted
        {
            get;
        }

        /// <summary>
        /// Both accessors forward, so the value is held by the implementation, and after
        /// internalPdmsTrace is reassigned, reads come from the new instance.
        /// </summary>
        public static Boolean Enabled
        {
            get
            {
                return internalPdmsTrace.internalEnabled;
            }

            set
            {
                internalPdmsTrace.internalEnabled = value;
            }
        }
        protected abstract Boolean internalEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Forwards the same way as Enabled; null or empty values reach internalTraceLog unchecked.
        /// </summary>
        public static String TraceLog
        {
            get
            {
                return internalPdmsTrace.internalTraceLog;
            }

            set
            {
                internalPdmsTrace.internalTraceLog = value;
            }
        }
        protected abstract String internalTraceLog
        {
            get;
            set;
        }

        /// <summary>
        /// The single instance used by every static member. It is protected so that only subclasses
        /// can assign it, and it is null until then.
        /// </summary>
        protected static PdmsTrace internalPdmsTrace;
    }
}
