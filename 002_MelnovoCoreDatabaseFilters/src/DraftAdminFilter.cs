namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Skips registry and department elements, and shows the listed label types together with their
/// descendants.
/// </summary>
public class DraftAdminFilter : CompoundFilter
{
	public DraftAdminFilter()
	{
		TypeFilter filter = new TypeFilter();
		AddSkip(filter);
		ShowDescendants filter2 = new ShowDescendants();
		AddShow(filter2);
		filter2.Add(DbElementTypeInstance.LALB);
		filter2.Add(DbElementTypeInstance.SYLB);
		filter2.Add(DbElementTypeInstance.SLABEL);
		filter2.Add(DbElementTypeInstance.GLABEL);
		filter2.Add(DbElementTypeInstance.SHLB);
		filter2.Add(DbElementTypeInstance.DLLB);
		filter2.Add(DbElementTypeInstance.PLLB);
		filter2.Add(DbElementTypeInstance.TRLB);
		filter2.Add(DbElementTypeInstance.CLLB);
		filter2.Add(DbElementTypeInstance.RPLB);
		filter2.Add(DbElementTypeInstance.TASKLB);
		filter2.Add(DbElementTypeInstance.DRTMLB);
		filter2.Add(DbElementTypeInstance.ISOLB);
		filter.Add(DbElementTypeInstance.REGISTRY);
		filter.Add(DbElementTypeInstance.DEPT);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_DraftAdminFilter");
	}
}
