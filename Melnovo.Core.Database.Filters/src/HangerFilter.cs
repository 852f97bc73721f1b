/*
 * Compound filter built in its constructor with the same layout as EquipmentFilter: a
 * BelowOrAtType hide filter, a BelowType show filter and a ShowFilter. The ShowFilter holds eleven
 * types, from BOUNDARY and EQUIPMENT to HANGER. The BelowType filter holds HANGER alone, and the
 * hide filter holds the same nine types as EquipmentFilter's.
 */
namespace Melnovo.Core.Database.Filters;

public class HangerFilter : CompoundFilter
{
	public HangerFilter()
	{
		BelowOrAtType hideFilter = new BelowOrAtType();
		AddHide(hideFilter);
		BelowType showBelowFilter = new BelowType();
		AddShow(showBelowFilter);
		ShowFilter showFilter = new ShowFilter();
		AddShow(showFilter);
		showFilter.Add(DbElementTypeInstance.BOUNDARY);
		showFilter.Add(DbElementTypeInstance.EQUIPMENT);
		showFilter.Add(DbElementTypeInstance.PTRACK);
		showFilter.Add(DbElementTypeInstance.PVOLUME);
		showFilter.Add(DbElementTypeInstance.DRAWING);
		showFilter.Add(DbElementTypeInstance.RPLANE);
		showFilter.Add(DbElementTypeInstance.DATUM);
		showFilter.Add(DbElementTypeInstance.SUBSTRUCTURE);
		showFilter.Add(DbElementTypeInstance.PANEL);
		showFilter.Add(DbElementTypeInstance.ATTACHMENT);
		showFilter.Add(DbElementTypeInstance.HANGER);
		showBelowFilter.Add(DbElementTypeInstance.HANGER);
		hideFilter.Add(DbElementTypeInstance.LNKSET);
		hideFilter.Add(DbElementTypeInstance.PORSET);
		hideFilter.Add(DbElementTypeInstance.DPSET);
		hideFilter.Add(DbElementTypeInstance.TMPLATE);
		hideFilter.Add(DbElementTypeInstance.TPWLD);
		hideFilter.Add(DbElementTypeInstance.GPWLD);
		hideFilter.Add(DbElementTypeInstance.BUWLD);
		hideFilter.Add(DbElementTypeInstance.RLWLD);
		hideFilter.Add(DbElementTypeInstance.DOWLD);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_HangerFilter");
	}
}
