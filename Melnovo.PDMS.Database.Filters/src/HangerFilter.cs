/*
 * Builds the compound filter for the hanger explorer with the same layout as EquipmentFilter: a
 * BelowOrAtType for AddHide, and a BelowType and a ShowFilter for AddShow, each filled with types
 * after registration. It differs in the show side, where HANGER takes the place of EQUIPMENT and
 * the ShowFilter list has eleven types.
 */
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Complicated filter for the hanger explorer
    /// </summary>
    public class HangerFilter: CompoundFilter
    {
        /// <summary>
        /// Constructs the filter
        /// </summary>
        public HangerFilter()
        {


            // attributes or lists to hide
            BelowOrAtType geom = new BelowOrAtType();
            AddHide(geom);

            // allow the following types to be scanned
            BelowType shows = new BelowType();
            AddShow(shows);


            // allow EQUI for LNKSET
            ShowFilter geomi = new ShowFilter();
            AddShow(geomi);
            geomi.Add(DbElementTypeInstance.BOUNDARY);
            geomi.Add(DbElementTypeInstance.EQUIPMENT);
            geomi.Add(DbElementTypeInstance.PTRACK);
            geomi.Add(DbElementTypeInstance.PVOLUME);
            geomi.Add(DbElementTypeInstance.DRAWING);
            geomi.Add(DbElementTypeInstance.RPLANE);
            geomi.Add(DbElementTypeInstance.DATUM);
            geomi.Add(DbElementTypeInstance.SUBSTRUCTURE);
            geomi.Add(DbElementTypeInstance.PANEL);
            geomi.Add(DbElementTypeInstance.ATTACHMENT);
            geomi.Add(DbElementTypeInstance.HANGER);

            // HANGER is the only type given to both show filters, as EQUIPMENT is in
            // EquipmentFilter; EQUIPMENT is still in the ShowFilter list above.
            shows.Add(DbElementTypeInstance.HANGER);
            // The hide list matches EquipmentFilter's nine types in the same order.
            geom.Add(DbElementTypeInstance.LNKSET);
            geom.Add(DbElementTypeInstance.PORSET);
            geom.Add(DbElementTypeInstance.DPSET);
            geom.Add(DbElementTypeInstance.TMPLATE);
            geom.Add(DbElementTypeInstance.TPWLD);
            geom.Add(DbElementTypeInstance.GPWLD);
            geom.Add(DbElementTypeInstance.BUWLD);
            geom.Add(DbElementTypeInstance.RLWLD);
            geom.Add(DbElementTypeInstance.DOWLD);
        }
    }
}
