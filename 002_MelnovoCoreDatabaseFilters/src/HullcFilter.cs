namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Shows the listed types, and shows descendants only for HCMWLD and CPANEL.
/// </summary>
public class HullcFilter : CompoundFilter
{
	public HullcFilter()
	{
		BelowOrAtType filter = new BelowOrAtType();
		AddHide(filter);
		BelowType filter2 = new BelowType();
		AddShow(filter2);
		ShowFilter filter3 = new ShowFilter();
		AddShow(filter3);
		filter3.Add(DbElementTypeInstance.BLOCK);
		filter3.Add(DbElementTypeInstance.HCMWLD);
		filter3.Add(DbElementTypeInstance.CPANEL);
		filter2.Add(DbElementTypeInstance.HCMWLD);
		filter2.Add(DbElementTypeInstance.CPANEL);
	}
}
