/*
 * Valid reads the element's attribute, compares it with the fixed value and maps the sign of that
 * comparison to the operator. ScanBelow lets a search descend past every element.
 */
using System;

namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Compares a date and time attribute with a fixed date and time. Elements without a valid value
/// fail for every operator.
/// </summary>
public class AttributeDateTimeFilter : BaseFilter
{
	private DbAttribute m_Att;

	private FilterOperator m_Oper;

	private DateTime m_Value;

	public AttributeDateTimeFilter(DbAttribute att, FilterOperator filterOperator, DateTime attValue)
	{
		m_Att = att;
		if (m_Att == null)
		{
			// A null attribute is replaced here, so m_Att is never null when GetHashCode or Valid
			// uses it.
			m_Att = DbAttribute.GetDbAttribute(0);
		}
		m_Oper = filterOperator;
		m_Value = attValue;
	}

	public override object Clone()
	{
		return new AttributeDateTimeFilter(m_Att, m_Oper, m_Value);
	}

	public override bool Equals(object o)
	{
		// Exact type check, so an instance of a subclass never equals this filter.
		if (o.GetType() != typeof(AttributeDateTimeFilter))
		{
			return false;
		}
		AttributeDateTimeFilter filter = (AttributeDateTimeFilter)o;
		return m_Att == filter.m_Att && m_Oper == filter.m_Oper && m_Value == filter.m_Value;
	}

	public override int GetHashCode()
	{
		// m_Oper is left out, so filters that differ only in operator share a hash; Equals still
		// tells them apart.
		return m_Att.GetHashCode() ^ m_Value.GetHashCode();
	}

	public override bool Valid(DbElement ele)
	{
		DateTime val = DateTime.MinValue;
		if (!ele.GetValidDateTime(m_Att, ref val))
		{
			return false;
		}
		// If val is a day before m_Value, res is negative, so LessThan and LessThanOrEqualTo pass.
		int res = val.CompareTo(m_Value);
		switch (m_Oper)
		{
			case FilterOperator.Equals:
				return res == 0;
			case FilterOperator.DoesNotEqual:
				return res != 0;
			case FilterOperator.LessThan:
				return res < 0;
			case FilterOperator.LessThanOrEqualTo:
				return res <= 0;
			case FilterOperator.GreaterThan:
				return res > 0;
			case FilterOperator.GreaterThanOrEqualTo:
				return res >= 0;
		}
		// StartsWith, EndsWith, Contains, InList and InRange end here and reject the element.
		return false;
	}

	public override bool ScanBelow(DbElement ele)
	{
		return true;
	}
}
