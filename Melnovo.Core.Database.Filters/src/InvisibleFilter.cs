using Melnovo.Core.Utilities.Tracing;

namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Lets every element through while trace flag 8 is set. Otherwise an element whose type has field
/// VISI set is rejected when field 139962624 is also set.
/// </summary>
public class InvisibleFilter : BaseFilter
{
	public override bool Valid(DbElement ele)
	{
		if (PdmsTrace.GetTraceFlag((TraceNumber)8) != 0)
		{
			return true;
		}
		if (ele.GetActualType().GetBool(DbNounField.VISI))
		{
			return !ele.GetActualType().GetBool((DbNounField)139962624);
		}
		return true;
	}

	public override bool ScanBelow(DbElement ele)
	{
		return true;
	}

	public override object Clone()
	{
		return new InvisibleFilter();
	}

	public override bool Equals(object o)
	{
		return o.GetType() == typeof(InvisibleFilter);
	}

	public override int GetHashCode()
	{
		return 1;
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_InvisibleFilter");
	}
}
