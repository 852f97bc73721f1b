namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Hides link, port, template and weld sets. It shows hangers with their descendants, plus the
/// listed context types.
/// </summary>
public class HangerFilter : CompoundFilter
{
	public HangerFilter()
	{
		BelowOrAtType filter = new BelowOrAtType();
		AddHide(filter);
		BelowType filter2 = new BelowType();
		AddShow(filter2);
		ShowFilter filter3 = new ShowFilter();
		AddShow(filter3);
		filter3.Add(DbElementTypeInstance.BOUNDARY);
		filter3.Add(DbElementTypeInstance.EQUIPMENT);
		filter3.Add(DbElementTypeInstance.PTRACK);
		filter3.Add(DbElementTypeInstance.PVOLUME);
		filter3.Add(DbElementTypeInstance.DRAWING);
		filter3.Add(DbElementTypeInstance.RPLANE);
		filter3.Add(DbElementTypeInstance.DATUM);
		filter3.Add(DbElementTypeInstance.SUBSTRUCTURE);
		filter3.Add(DbElementTypeInstance.PANEL);
		filter3.Add(DbElementTypeInstance.ATTACHMENT);
		filter3.Add(DbElementTypeInstance.HANGER);
		filter2.Add(DbElementTypeInstance.HANGER);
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
		return Res.GetString("ID_FILT_HangerFilter");
	}
}
