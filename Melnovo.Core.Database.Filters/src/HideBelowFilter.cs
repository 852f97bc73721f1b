/*
 * Type filter that never rejects an element itself but blocks descent below elements of its listed
 * types: Valid always returns true, while ScanBelow inverts the base TypeFilter's Valid.
 */
namespace Melnovo.Core.Database.Filters;

public class HideBelowFilter : TypeFilter
{
	public HideBelowFilter(DbElementType type)
		: base(type)
	{
	}

	public HideBelowFilter(DbElementType[] types)
		: base(types)
	{
	}

	public HideBelowFilter()
	{
	}

	public override bool Valid(DbElement ele)
	{
		return true;
	}

	public override bool ScanBelow(DbElement ele)
	{
		return !base.Valid(ele);
	}

	public override string ToString()
	{
		string text = string.Empty;
		foreach (DbElementType dbElementType in types)
		{
			text = text + dbElementType.Name + " ";
		}
		text = text.TrimEnd();
		return Res.GetString("ID_FILT_HideBelowFilter", text);
	}
}
