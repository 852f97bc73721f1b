// Stand-in for the CAD host's routine trace (TraceEntry): entering and leaving a routine would
// write a trace line while the flag of its trace number is set, and no flag is (see HostTrace.cs).
using Melnovo.Core.Utilities.Tracing;

namespace CadHost
{
    /// <summary>
    /// The entry into a traced routine; Dispose marks the exit.
    /// </summary>
    public class HostTraceEntry : TraceEntry
    {
        internal static void Register()
        {
            internalTraceEntry = new HostTraceEntry();
        }

        /// <summary>
        /// Writes nothing, as no trace flag is set, so one entry serves every routine.
        /// </summary>
        protected override TraceEntry internalEnter(string routineName, TraceNumber traceNumber)
        {
            return this;
        }

        public override void Dispose()
        {
        }
    }
}
