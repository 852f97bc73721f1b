namespace Melnovo.Core.Database.Filters;

/// <summary>
/// How an attribute filter compares an element's attribute value with its test value.
/// </summary>
public enum FilterOperator
{
	Equals,
	DoesNotEqual,
	LessThan,
	LessThanOrEqualTo,
	GreaterThan,
	GreaterThanOrEqualTo,
	StartsWith,
	EndsWith,
	Contains,
	InList,
	InRange
}

/// <summary>
/// The comparison that an AttributeValueFilter is built with; it maps onto a FilterOperator.
/// </summary>
public enum TestOperator
{
	Equals,
	NotEquals,
	GreaterOrEquals,
	GreaterThan,
	LessOrEquals,
	LessThan
}

/// <summary>
/// How a DbElementListFilter joins its elements with those of another list filter.
/// </summary>
public enum CombineType
{
	Intersect,
	Union
}
