using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Tracing;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Provides a filter class to use in assembly planning.
    ///
    /// This class should not be used as it has been superseded by the attribute
    /// pair ISFATTR and ISDATTR in v11 or later.
    /// </summary>
    public class AssemblyPlanningFilter : BaseFilter
    {
        public override bool Valid(DbElement ele)
        {
            // When the assembly-planning trace flag is set, every element is rejected.
            if (PdmsTrace.GetTraceFlag(TraceNumber.TRACE_ASSEMBLY_PLANNING) != 0)
                return false;

            // Only types carrying ISFATTR are filtered; every other element passes.
            if (ele.GetActualType().GetBool(DbNounField.ISFATTR))
            {
                // These four spool and list types are always rejected whenever ISFATTR is set on
                // their type.
                if (ele.GetActualType() == DbElementTypeInstance.PSPOOL ||
                    ele.GetActualType() == DbElementTypeInstance.PSLIST ||
                    ele.GetActualType() == DbElementTypeInstance.HSPOOL ||
                    ele.GetActualType() == DbElementTypeInstance.HSLIST)
                    return false;

                return !ele.GetActualType().GetBool(DbNounField.ISDATTR);
            }

            return true;
        }

        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }

        public override object Clone()
        {
            return new AssemblyPlanningFilter();
        }

        public override bool Equals(object o)
        {
            return o.GetType() == typeof(AssemblyPlanningFilter);
        }

        public override int GetHashCode()
        {
            // All instances are equal by Equals, so a single constant hash is consistent with it.
            return 1;
        }
    }
}
