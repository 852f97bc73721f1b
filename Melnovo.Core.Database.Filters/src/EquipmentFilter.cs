/*
 * Compound filter built in its constructor from a BelowOrAtType hide filter, a BelowType show
 * filter and a ShowFilter. The ShowFilter holds twenty-one types from BOUNDARY to EQUIPMENT, and
 * the BelowType filter holds EQUIPMENT alone. The hide filter holds nine types: LNKSET, PORSET,
 * DPSET, TMPLATE and five whose names end in WLD. HangerFilter uses the same layout and the same
 * hide types, with HANGER in the place of EQUIPMENT.
 */
namespace Melnovo.Core.Database.Filters;

public class EquipmentFilter : CompoundFilter
{
	public EquipmentFilter()
	{
		BelowOrAtType hideFilter = new BelowOrAtType();
		AddHide(hideFilter);
		BelowType showBelowFilter = new BelowType();
		AddShow(showBelowFilter);
		ShowFilter showFilter = new ShowFilter();
		AddShow(showFilter);
		showFilter.Add(DbElementTypeInstance.BOUNDARY);
		showFilter.Add(DbElementTypeInstance.DRAWING);
		showFilter.Add(DbElementTypeInstance.GRDMODEL);
		showFilter.Add(DbElementTypeInstance.PIPE);
		showFilter.Add(DbElementTypeInstance.PTRACK);
		showFilter.Add(DbElementTypeInstance.PVOLUME);
		showFilter.Add(DbElementTypeInstance.DATUM);
		showFilter.Add(DbElementTypeInstance.RPLANE);
		showFilter.Add(DbElementTypeInstance.RESTRAINT);
		showFilter.Add(DbElementTypeInstance.SCTN);
		showFilter.Add(DbElementTypeInstance.PANEL);
		showFilter.Add(DbElementTypeInstance.GENSEC);
		showFilter.Add(DbElementTypeInstance.WALL);
		showFilter.Add(DbElementTypeInstance.STWALL);
		showFilter.Add(DbElementTypeInstance.GWALL);
		showFilter.Add(DbElementTypeInstance.FLOOR);
		showFilter.Add(DbElementTypeInstance.SCREED);
		showFilter.Add(DbElementTypeInstance.CWALL);
		showFilter.Add(DbElementTypeInstance.CFLOOR);
		showFilter.Add(DbElementTypeInstance.CSCREED);
		showFilter.Add(DbElementTypeInstance.EQUIPMENT);
		showBelowFilter.Add(DbElementTypeInstance.EQUIPMENT);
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
		return Res.GetString("ID_FILT_EquipmentFilter");
	}
}
