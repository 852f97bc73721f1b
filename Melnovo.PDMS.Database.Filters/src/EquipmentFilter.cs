/*
 * Builds the compound filter for the equipment explorer from three sub-filters: a BelowOrAtType
 * passed to AddHide, and a BelowType and a ShowFilter both passed to AddShow. Each is registered
 * first and filled with element types afterwards, so the constructor depends on the compound
 * holding these same objects rather than copies.
 */
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Complicated filter for equipment explorer
    /// </summary>
    public class EquipmentFilter : CompoundFilter
    {
        /// <summary>
        /// Place holder constructor
        /// </summary>
        public EquipmentFilter()
        {
            BelowOrAtType all = new BelowOrAtType();
            AddHide(all);

            BelowType shows = new BelowType();
            AddShow(shows);

            // Show certain items only
            ShowFilter geom = new ShowFilter();
            AddShow(geom);
            geom.Add(DbElementTypeInstance.BOUNDARY);
            geom.Add(DbElementTypeInstance.DRAWING);
            geom.Add(DbElementTypeInstance.GRDMODEL);
            geom.Add(DbElementTypeInstance.PIPE);
            geom.Add(DbElementTypeInstance.PTRACK);
            geom.Add(DbElementTypeInstance.PVOLUME);
            geom.Add(DbElementTypeInstance.DATUM);
            geom.Add(DbElementTypeInstance.RPLANE);
            geom.Add(DbElementTypeInstance.RESTRAINT);
            geom.Add(DbElementTypeInstance.SCTN);
            geom.Add(DbElementTypeInstance.PANEL);
            geom.Add(DbElementTypeInstance.GENSEC);            
            geom.Add(DbElementTypeInstance.WALL);
            geom.Add(DbElementTypeInstance.STWALL);
            geom.Add(DbElementTypeInstance.GWALL);
            geom.Add(DbElementTypeInstance.FLOOR);
            geom.Add(DbElementTypeInstance.SCREED);
            geom.Add(DbElementTypeInstance.CWALL);
            geom.Add(DbElementTypeInstance.CFLOOR);
            geom.Add(DbElementTypeInstance.CSCREED);
            // EQUIPMENT ends this list of twenty-one types and is also the only type given to the
            // BelowType filter, so it is the one type held by both show filters.
            geom.Add(DbElementTypeInstance.EQUIPMENT);

            shows.Add(DbElementTypeInstance.EQUIPMENT);

            // These nine types go to the hide filter; HangerFilter hides exactly the same nine, so
            // a change here may need matching there.
            all.Add(DbElementTypeInstance.LNKSET);
            all.Add(DbElementTypeInstance.PORSET);
            all.Add(DbElementTypeInstance.DPSET);
            all.Add(DbElementTypeInstance.TMPLATE);
            all.Add(DbElementTypeInstance.TPWLD);
            all.Add(DbElementTypeInstance.GPWLD);
            all.Add(DbElementTypeInstance.BUWLD);
            all.Add(DbElementTypeInstance.RLWLD);
            all.Add(DbElementTypeInstance.DOWLD);

        }
    }
}
