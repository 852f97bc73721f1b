using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Complicated compond filter for the draft interface
    /// </summary>
    public class DraftFilter : CompoundFilter
    {
        /// <summary>
        /// Constructs the filter
		/// Skip database types PLLB, LIBY, TASK
		/// Skip registry type REGISTRY
		/// Show anything below DRWG and sensible descendants
        /// </summary>
        public DraftFilter()
        {
            BelowOrAtType skipbelow= new BelowOrAtType();
            // These filters are registered before being filled; the later Add calls change the
            // registered instances.
            AddHide(skipbelow);
            TypeFilter skip = new TypeFilter();
            AddSkip(skip);
            ShowDescendants descendants = new ShowDescendants();
            AddShow(descendants);

            // Only the drawing and what lies beneath it are shown.
            descendants.Add(DbElementTypeInstance.DRWG);

            // Library, task and PLLB branches are hidden together with everything below them.
            skipbelow.Add(DbElementTypeInstance.LIBY);
            skipbelow.Add(DbElementTypeInstance.TASK);
            skipbelow.Add(DbElementTypeInstance.PLLB);

            skip.Add(DbElementTypeInstance.REGISTRY);
        }
    }
}
