/*
 * Type filter that inverts the base TypeFilter's acceptance and gives ScanBelow the same answer,
 * so a rejected element is neither returned nor descended into.
 */
namespace Melnovo.Core.Database.Filters;

public class HideFilter : TypeFilter
{
	public HideFilter(DbElementType type)
		: base(type)
	{
	}

	public HideFilter(DbElementType[] types)
		: base(types)
	{
	}

	public HideFilter()
	{
	}

	public override bool Valid(DbElement ele)
	{
		return !base.Valid(ele);
	}

	public override bool ScanBelow(DbElement ele)
	{
		return Valid(ele);
	}

	public override string ToString()
	{
		// Type names are joined with single spaces and the trailing space is trimmed, so types A
		// and B give "A B".
		string text = string.Empty;
		foreach (DbElementType dbElementType in types)
		{
			text = text + dbElementType.Name + " ";
		}
		text = text.TrimEnd();
		return Res.GetString("ID_FILT_HideFilter", text);
	}
}
