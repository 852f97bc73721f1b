using System.Collections;

namespace Melnovo.Core.Database.Filters;

/// <summary>
/// Combines a list of filters with a boolean OR: an element is valid, or is scanned below, when any
/// one of the filters says so. The filters are held by reference, so a filter changed after it was
/// added is seen by this filter.
/// </summary>
public class OrFilter : BaseFilter
{
	private ArrayList mFilters = new ArrayList();

	/// <summary>
	/// Constructs an OrFilter with no filters; it accepts no element.
	/// </summary>
	public OrFilter()
	{
	}

	/// <summary>
	/// Adds a filter to this OrFilter.
	/// </summary>
	public void Add(BaseFilter filt)
	{
		mFilters.Add(filt);
	}

	/// <summary>
	/// Removes a filter from this OrFilter.
	/// </summary>
	public void Remove(BaseFilter filt)
	{
		mFilters.Remove(filt);
	}

	/// <summary>
	/// The component filters, the same objects as this OrFilter holds.
	/// </summary>
	public BaseFilter[] filters => (BaseFilter[])mFilters.ToArray(typeof(BaseFilter));

	/// <summary>
	/// A new OrFilter that shares the component filters.
	/// </summary>
	public override object Clone()
	{
		OrFilter filt = new OrFilter();
		filt.mFilters.AddRange(mFilters);
		return filt;
	}

	/// <summary>
	/// Two OrFilters are equal when they hold equal filters in the same order.
	/// </summary>
	public override bool Equals(object o)
	{
		if (o.GetType() != typeof(OrFilter))
		{
			return false;
		}
		OrFilter f = (OrFilter)o;
		if (f.mFilters.Count != mFilters.Count)
		{
			return false;
		}
		for (int i = 0; i < mFilters.Count; i++)
		{
			if (!mFilters[i].Equals(f.mFilters[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Combines the hashes of the component filters.
	/// </summary>
	public override int GetHashCode()
	{
		int ret = 0;
		foreach (object filt in mFilters)
		{
			ret ^= filt.GetHashCode();
		}
		return ret;
	}

	/// <summary>
	/// True as soon as one of the filters accepts the element.
	/// </summary>
	public override bool Valid(DbElement ele)
	{
		foreach (BaseFilter filt in mFilters)
		{
			if (filt.Valid(ele))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True as soon as one of the filters scans below the element.
	/// </summary>
	public override bool ScanBelow(DbElement ele)
	{
		foreach (BaseFilter filt in mFilters)
		{
			if (filt.ScanBelow(ele))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The descriptions of the component filters, joined by OR.
	/// </summary>
	public override string ToString()
	{
		string[] texts = new string[mFilters.Count];
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i] = mFilters[i].ToString();
		}
		return string.Join(" OR ", texts);
	}
}
