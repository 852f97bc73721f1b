namespace Melnovo.Core.Database.Filters;

/// <summary>
/// An AttributeDoubleFilter whose test value is given as a database double.
/// </summary>
public class AttributeDbDoubleFilter : AttributeDoubleFilter
{
	public AttributeDbDoubleFilter(DbAttribute att, FilterOperator filterOperator, DbDouble attValue)
		: base(att, filterOperator, attValue.Value)
	{
	}
}

/// <summary>
/// An AttributeDoubleRangeFilter whose bounds are given as database doubles.
/// </summary>
public class AttributeDbDoubleRangeFilter : AttributeDoubleRangeFilter
{
	public AttributeDbDoubleRangeFilter(DbAttribute att, DbDouble loValue, DbDouble hiValue)
		: base(att, loValue.Value, hiValue.Value)
	{
	}
}
