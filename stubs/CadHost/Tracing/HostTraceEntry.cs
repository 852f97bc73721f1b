// Stand-in for the CAD host's routine trace (TraceEntry): entering and leaving a routine write a
// trace line while the flag of its trace number is set.
using Melnovo.Core.Utilities.Tracing;

namespace CadHost
{
    /// <summary>
    /// One entry into a traced routine; Dispose marks the exit.
    /// </summary>
    public class HostTraceEntry : TraceEntry
    {
        private readonly string routineName;
        private readonly TraceNumber traceNumber;

        private HostTraceEntry(string routineName, TraceNumber traceNumber)
        {
            this.routineName = routineName;
            this.traceNumber = traceNumber;
        }

        internal static void Register()
        {
            internalTraceEntry = new HostTraceEntry("", 0);
        }

        protected override TraceEntry internalEnter(string routineName, TraceNumber traceNumber)
        {
            PdmsTrace.OutputLine("Enter " + routineName, traceNumber);
            return new HostTraceEntry(routineName, traceNumber);
        }

        public override void Dispose()
        {
            PdmsTrace.OutputLine("Exit " + routineName, traceNumber);
        }
    }
}
