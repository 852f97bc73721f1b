/*
 * Same layout as HullFilter with HCMWLD in the place of HPANEL: a ShowFilter holding BLOCK, HCMWLD
 * and CPANEL, a BelowType filter holding HCMWLD and CPANEL, and a hide filter with no types added.
 */
namespace Melnovo.Core.Database.Filters;

public class HullcFilter : CompoundFilter
{
	public HullcFilter()
	{
		BelowOrAtType hideFilter = new BelowOrAtType();
		AddHide(hideFilter);
		BelowType showBelowFilter = new BelowType();
		AddShow(showBelowFilter);
		ShowFilter showFilter = new ShowFilter();
		AddShow(showFilter);
		showFilter.Add(DbElementTypeInstance.BLOCK);
		showFilter.Add(DbElementTypeInstance.HCMWLD);
		showFilter.Add(DbElementTypeInstance.CPANEL);
		showBelowFilter.Add(DbElementTypeInstance.HCMWLD);
		showBelowFilter.Add(DbElementTypeInstance.CPANEL);
	}
}
