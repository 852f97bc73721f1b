/*
 * Enter forwards to the static internalTraceEntry instance and returns a disposable TraceEntry, so
 * callers can wrap a routine in a using block that calls Dispose when the block exits.
 */
using System;

namespace Melnovo.Core.Utilities.Tracing
{
    /// <summary>
    /// Class providing tracing support
    /// </summary>
    public abstract class TraceEntry : IDisposable
    {
        protected static TraceEntry internalTraceEntry;

        public static TraceEntry Enter(String routineName, TraceNumber traceNumber)
        {
            return internalTraceEntry.internalEnter(routineName, traceNumber);
        }
        protected abstract TraceEntry internalEnter(String routineName, TraceNumber traceNumber);

        public abstract void Dispose();
    }
}
