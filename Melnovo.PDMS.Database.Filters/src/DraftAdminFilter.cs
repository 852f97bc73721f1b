/*
 * Builds a compound filter for draft administration from two sub-filters, one passed to AddSkip
 * and one to AddShow, each filled with element types inside the constructor. Nothing else is
 * overridden, so all testing is left to the inherited compound logic.
 */
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Complicated filter for the drafter
    /// Usually the whole hierarchy is confusing for the user
    /// </summary>
    public class DraftAdminFilter : CompoundFilter
    {
        /// <summary>
        /// Place holder constructor
        /// </summary>
        public DraftAdminFilter()
        {
            // types to Skip
            TypeFilter skip = new TypeFilter();
            // The skip filter is registered while still empty, and REGISTRY and DEPT are only
            // added at the end, so they take effect only if AddSkip keeps this same object.
            AddSkip(skip);

            ShowDescendants descendants = new ShowDescendants();
            AddShow(descendants);
            descendants.Add(DbElementTypeInstance.LALB);
            descendants.Add(DbElementTypeInstance.SYLB);
            descendants.Add(DbElementTypeInstance.SLABEL);
            descendants.Add(DbElementTypeInstance.GLABEL);
            descendants.Add(DbElementTypeInstance.SHLB);
            descendants.Add(DbElementTypeInstance.DLLB);
            descendants.Add(DbElementTypeInstance.PLLB);
            descendants.Add(DbElementTypeInstance.TRLB);
            descendants.Add(DbElementTypeInstance.CLLB);
            descendants.Add(DbElementTypeInstance.RPLB);
            descendants.Add(DbElementTypeInstance.TASKLB);
            descendants.Add(DbElementTypeInstance.DRTMLB);
            descendants.Add(DbElementTypeInstance.ISOLB);

            skip.Add(DbElementTypeInstance.REGISTRY);
            skip.Add(DbElementTypeInstance.DEPT);

        }
    }
}
