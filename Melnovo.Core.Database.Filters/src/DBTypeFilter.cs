/*
 * Accepts an element when its DbType equals the stored type, and treats a PdmsException while
 * reading the type as rejection. ScanBelow lets a walk descend under every element, so matches are
 * found at any depth.
 */
using System;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters;

public class DBTypeFilter : BaseFilter
{
	private DbType m_dbtype;

	public DbType Type
	{
		get
		{
			return m_dbtype;
		}
		set
		{
			m_dbtype = value;
		}
	}

	public DBTypeFilter(DbType type)
	{
		m_dbtype = type;
	}

	public override bool Equals(object o)
	{
		// Only an object of exactly this class can be equal, so subclasses never compare equal.
		if (o.GetType() != typeof(DBTypeFilter))
		{
			return false;
		}
		DBTypeFilter dBTypeFilter = (DBTypeFilter)o;
		return m_dbtype == dBTypeFilter.m_dbtype;
	}

	public override int GetHashCode()
	{
		return m_dbtype.GetHashCode();
	}

	public override object Clone()
	{
		return new DBTypeFilter(m_dbtype);
	}

	public override bool Valid(DbElement ele)
	{
		try
		{
			return ele.DbType == m_dbtype;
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
		return Res.GetString("ID_FILT_AttOpValue", DbAttributeInstance.DBTY.Name, FilterOperator.Equals, m_dbtype);
	}
}
