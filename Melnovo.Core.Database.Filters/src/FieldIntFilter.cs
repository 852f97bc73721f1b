/*
 * Accepts an element when an integer field of its actual type equals a stored value, and treats a
 * PdmsException while reading the field as rejection. For example, field SECOND with value 1
 * accepts only elements whose type has SECOND set to 1.
 */
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters;

public class FieldIntFilter : BaseFilter
{
	private DbNounField m_field;

	private int m_val;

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

	public FieldIntFilter(DbNounField field, int val)
	{
		m_field = field;
		m_val = val;
	}

	public override bool Equals(object o)
	{
		if (o.GetType() != typeof(FieldIntFilter))
		{
			return false;
		}
		FieldIntFilter fieldIntFilter = (FieldIntFilter)o;
		if (m_field == fieldIntFilter.m_field)
		{
			return m_val == fieldIntFilter.m_val;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Hashes only the field, so filters that differ only in value share a hash code while
		// Equals still tells them apart.
		return m_field.GetHashCode();
	}

	public override object Clone()
	{
		return new FieldIntFilter(m_field, m_val);
	}

	public override bool Valid(DbElement ele)
	{
		try
		{
			DbElementType actualType = ele.GetActualType();
			int integer = actualType.GetInteger(m_field);
			return integer == m_val;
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
		return Res.GetString("ID_FILT_FieldFilter", m_field, m_val);
	}
}
