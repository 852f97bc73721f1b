/*
 * Compound filter built in its constructor from a BelowOrAtType hide filter holding LIBY, TASK and
 * PLLB, a skip filter holding REGISTRY, and a ShowDescendants show filter holding DRWG.
 */
namespace Melnovo.Core.Database.Filters;

public class DraftFilter : CompoundFilter
{
	public DraftFilter()
	{
		BelowOrAtType hideFilter = new BelowOrAtType();
		AddHide(hideFilter);
		TypeFilter skipFilter = new TypeFilter();
		AddSkip(skipFilter);
		ShowDescendants showFilter = new ShowDescendants();
		AddShow(showFilter);
		showFilter.Add(DbElementTypeInstance.DRWG);
		hideFilter.Add(DbElementTypeInstance.LIBY);
		hideFilter.Add(DbElementTypeInstance.TASK);
		hideFilter.Add(DbElementTypeInstance.PLLB);
		skipFilter.Add(DbElementTypeInstance.REGISTRY);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_DraftFilter");
	}
}
