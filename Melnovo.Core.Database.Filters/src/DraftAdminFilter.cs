/*
 * Compound filter set up entirely in its constructor: a ShowDescendants show filter holding
 * thirteen types from LALB to ISOLB, and a skip filter holding REGISTRY and DEPT. ToString returns
 * a fixed resource text instead of listing these types.
 */
namespace Melnovo.Core.Database.Filters;

public class DraftAdminFilter : CompoundFilter
{
	public DraftAdminFilter()
	{
		TypeFilter skipFilter = new TypeFilter();
		AddSkip(skipFilter);
		ShowDescendants showFilter = new ShowDescendants();
		AddShow(showFilter);
		showFilter.Add(DbElementTypeInstance.LALB);
		showFilter.Add(DbElementTypeInstance.SYLB);
		showFilter.Add(DbElementTypeInstance.SLABEL);
		showFilter.Add(DbElementTypeInstance.GLABEL);
		showFilter.Add(DbElementTypeInstance.SHLB);
		showFilter.Add(DbElementTypeInstance.DLLB);
		showFilter.Add(DbElementTypeInstance.PLLB);
		showFilter.Add(DbElementTypeInstance.TRLB);
		showFilter.Add(DbElementTypeInstance.CLLB);
		showFilter.Add(DbElementTypeInstance.RPLB);
		showFilter.Add(DbElementTypeInstance.TASKLB);
		showFilter.Add(DbElementTypeInstance.DRTMLB);
		showFilter.Add(DbElementTypeInstance.ISOLB);
		skipFilter.Add(DbElementTypeInstance.REGISTRY);
		skipFilter.Add(DbElementTypeInstance.DEPT);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_DraftAdminFilter");
	}
}
