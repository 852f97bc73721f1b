namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Hides link, port, template and weld sets and everything below them. It shows equipment with its
/// descendants, plus the listed context types.
/// </summary>
public class EquipmentFilter : CompoundFilter
{
	public EquipmentFilter()
	{
		BelowOrAtType filter = new BelowOrAtType();
		AddHide(filter);
		BelowType filter2 = new BelowType();
		AddShow(filter2);
		ShowFilter filter3 = new ShowFilter();
		AddShow(filter3);
		filter3.Add(DbElementTypeInstance.BOUNDARY);
		filter3.Add(DbElementTypeInstance.DRAWING);
		filter3.Add(DbElementTypeInstance.GRDMODEL);
		filter3.Add(DbElementTypeInstance.PIPE);
		filter3.Add(DbElementTypeInstance.PTRACK);
		filter3.Add(DbElementTypeInstance.PVOLUME);
		filter3.Add(DbElementTypeInstance.DATUM);
		filter3.Add(DbElementTypeInstance.RPLANE);
		filter3.Add(DbElementTypeInstance.RESTRAINT);
		filter3.Add(DbElementTypeInstance.SCTN);
		filter3.Add(DbElementTypeInstance.PANEL);
		filter3.Add(DbElementTypeInstance.GENSEC);
		filter3.Add(DbElementTypeInstance.WALL);
		filter3.Add(DbElementTypeInstance.STWALL);
		filter3.Add(DbElementTypeInstance.GWALL);
		filter3.Add(DbElementTypeInstance.FLOOR);
		filter3.Add(DbElementTypeInstance.SCREED);
		filter3.Add(DbElementTypeInstance.CWALL);
		filter3.Add(DbElementTypeInstance.CFLOOR);
		filter3.Add(DbElementTypeInstance.CSCREED);
		filter3.Add(DbElementTypeInstance.EQUIPMENT);
		filter2.Add(DbElementTypeInstance.EQUIPMENT);
		filter.Add(DbElementTypeInstance.LNKSET);
		filter.Add(DbElementTypeInstance.PORSET);
		filter.Add(DbElementTypeInstance.DPSET);
		filter.Add(DbElementTypeInstance.TMPLATE);
		filter.Add(DbElementTypeInstance.TPWLD);
		filter.Add(DbElementTypeInstance.GPWLD);
		filter.Add(DbElementTypeInstance.BUWLD);
		filter.Add(DbElementTypeInstance.RLWLD);
		filter.Add(DbElementTypeInstance.DOWLD);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_EquipmentFilter");
	}
}
