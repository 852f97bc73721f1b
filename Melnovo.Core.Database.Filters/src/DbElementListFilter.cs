/*
 * Accepts only the elements in a fixed list, built from one sequence or by merging it with another
 * list filter. For tree walks, ScanBelow allows descent only into listed elements and their
 * owners, so branches holding no listed element are never entered. That owner set is built on the
 * first ScanBelow call and kept for the filter's lifetime.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnovo.Core.Database.Filters;

public class DbElementListFilter : BaseFilter
{
	private readonly List<DbElement> elements;

	private HashSet<int> ancestors = null;

	public IEnumerable<DbElement> Elements => elements.AsEnumerable();

	public DbElementListFilter(IEnumerable<DbElement> elements)
	{
		this.elements = new List<DbElement>();
		this.elements.AddRange(elements);
	}

	public DbElementListFilter(IEnumerable<DbElement> elements, DbElementListFilter filter, CombineType combineType)
	{
		this.elements = new List<DbElement>();
		if (filter == null)
		{
			InitialiseForSingleList(elements);
			return;
		}
		// Intersect keeps the elements found in both lists, and any other combine type takes the
		// union. Both drop duplicates: {A,B} with {B,C} gives {B} for Intersect and {A,B,C}
		// otherwise.
		IEnumerable<DbElement> collection = ((combineType != CombineType.Intersect) ? elements.Union(filter.Elements) : elements.Intersect(filter.Elements));
		this.elements.AddRange(collection);
	}

	public override bool Equals(object o)
	{
		if (o.GetType() != typeof(DbElementListFilter))
		{
			return false;
		}
		DbElementListFilter dbElementListFilter = (DbElementListFilter)o;
		return elements.SequenceEqual(dbElementListFilter.elements);
	}

	public override int GetHashCode()
	{
		// Order-sensitive, matching Equals, which uses SequenceEqual.
		return elements.Aggregate(17, (h, e) => unchecked(h * 31 + EqualityComparer<DbElement>.Default.GetHashCode(e)));
	}

	public override bool Valid(DbElement element)
	{
		foreach (DbElement element2 in elements)
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			if (element2 == element)
			{
				return true;
			}
		}
		return false;
	}

	public override bool ScanBelow(DbElement element)
	{
		if (ancestors == null)
		{
			FindAncestors();
		}
		// Matches by hash code, so an element counts when its hash code equals that of a listed
		// element or of one of their owners.
		return ancestors.Contains(element.GetHashCode());
	}

	public override object Clone()
	{
		List<DbElement> list = new List<DbElement>();
		list.AddRange(elements);
		return new DbElementListFilter(list);
	}

	public override string ToString()
	{
		return Res.GetString("ID_FILT_DbElementListFilter", elements.Count);
	}

	private void InitialiseForSingleList(IEnumerable<DbElement> initialElements)
	{
		elements.AddRange(initialElements);
	}

	private void FindAncestors()
	{
		if (ancestors == null)
		{
			ancestors = new HashSet<int>();
		}
		foreach (DbElement element in elements)
		{
			int hashCode = element.GetHashCode();
			if (ancestors.Contains(hashCode))
			{
				continue;
			}
			ancestors.Add(hashCode);
			DbElement owner = element.Owner;
			// The climb stops at the first null or invalid owner.
			while (!owner.IsNull && owner.IsValid)
			{
				hashCode = owner.GetHashCode();
				// An owner that is already recorded had its own owners added when it was recorded,
				// so climbing further would add nothing.
				if (ancestors.Contains(hashCode))
				{
					break;
				}
				ancestors.Add(hashCode);
				owner = owner.Owner;
			}
		}
	}
}
