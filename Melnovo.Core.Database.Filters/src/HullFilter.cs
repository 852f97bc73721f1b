/*
 * Compound filter with a ShowFilter holding BLOCK, HPANEL and CPANEL and a BelowType show filter
 * holding HPANEL and CPANEL; its BelowOrAtType hide filter is registered, but no types are added
 * to it here.
 */
namespace Melnovo.Core.Database.Filters;

public class HullFilter : CompoundFilter
{
	public HullFilter()
	{
		BelowOrAtType hideFilter = new BelowOrAtType();
		AddHide(hideFilter);
		BelowType showBelowFilter = new BelowType();
		AddShow(showBelowFilter);
		ShowFilter showFilter = new ShowFilter();
		AddShow(showFilter);
		showFilter.Add(DbElementTypeInstance.BLOCK);
		showFilter.Add(DbElementTypeInstance.HPANEL);
		showFilter.Add(DbElementTypeInstance.CPANEL);
		showBelowFilter.Add(DbElementTypeInstance.HPANEL);
		showBelowFilter.Add(DbElementTypeInstance.CPANEL);
	}
}
