namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Hides library, task and PLLB elements, and everything below them. Registries are skipped, and
/// drawings are shown with their descendants.
/// </summary>
public class DraftFilter : CompoundFilter
{
	public DraftFilter()
	{
		BelowOrAtType filter = new BelowOrAtType();
		AddHide(filter);
		TypeFilter filter2 = new TypeFilter();
		AddSkip(filter2);
		ShowDescendants filter3 = new ShowDescendants();
		AddShow(filter3);
		filter3.Add(DbElementTypeInstance.DRWG);
		filter.Add(DbElementTypeInstance.LIBY);
		filter.Add(DbElementTypeInstance.TASK);
		filter.Add(DbElementTypeInstance.PLLB);
		filter2.Add(DbElementTypeInstance.REGISTRY);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_DraftFilter");
	}
}
