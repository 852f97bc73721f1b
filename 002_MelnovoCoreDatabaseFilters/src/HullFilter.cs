namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Shows the listed types, and shows descendants only for HPANEL and CPANEL.
/// </summary>
public class HullFilter : CompoundFilter
{
	public HullFilter()
	{
		BelowOrAtType filter = new BelowOrAtType();
		AddHide(filter);
		BelowType filter2 = new BelowType();
		AddShow(filter2);
		ShowFilter filter3 = new ShowFilter();
		AddShow(filter3);
		filter3.Add(DbElementTypeInstance.BLOCK);
		filter3.Add(DbElementTypeInstance.HPANEL);
		filter3.Add(DbElementTypeInstance.CPANEL);
		filter2.Add(DbElementTypeInstance.HPANEL);
		filter2.Add(DbElementTypeInstance.CPANEL);
	}
}
