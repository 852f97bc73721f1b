/*
 * Accepts an element when a boolean field of its actual type is true, and treats a PdmsException
 * while reading the field as rejection. ScanBelow never blocks descent, and ToString reuses
 * FieldIntFilter's resource text with true as the value.
 */
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters;

public class FieldTrueFilter : BaseFilter
{
	private DbNounField m_field;

	public DbNounField Field
	{
		get
		{
			return m_field;
		}
		set
		{
			m_field = value;
		}
	}

	public FieldTrueFilter(DbNounField field)
	{
		m_field = field;
	}

	public override bool Equals(object o)
	{
		// Only exact FieldTrueFilter instances can be equal, and then only by field.
		if (o.GetType() != typeof(FieldTrueFilter))
		{
			return false;
		}
		FieldTrueFilter fieldTrueFilter = (FieldTrueFilter)o;
		return m_field == fieldTrueFilter.m_field;
	}

	public override int GetHashCode()
	{
		return m_field.GetHashCode();
	}

	public override object Clone()
	{
		return new FieldTrueFilter(m_field);
	}

	public override bool Valid(DbElement ele)
	{
		try
		{
			DbElementType actualType = ele.GetActualType();
			return actualType.GetBool(m_field);
		}
		catch (PdmsException)
		{
		}
		return false;
	}

	public override bool ScanBelow(DbElement ele)
	{
		return true;
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_FieldFilter", m_field, true);
	}
}
