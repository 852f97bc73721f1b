/*
 * Walks the element hierarchy in pre-order below a ceiling element, with a CompoundFilter deciding
 * which elements are returned and which are descended into. Two static helpers do the raw
 * stepping, and DBElementEnumerator uses them as well. FirstBelowCeiling descends into a member
 * when allowed and otherwise falls back to NextBelowCeiling, which moves to the next sibling or
 * climbs through owners. The instance methods add filtering on top to give the first and next
 * accepted member of an element, and whole member lists.
 */
using System.Collections;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters;

public class ElementTreeNavigator
{
	private DbElement mTopElement;

	private CompoundFilter mFilter;

	public CompoundFilter Filter
	{
		get
		{
			return mFilter;
		}
		set
		{
			mFilter = value;
		}
	}

	public DbElement TopElement
	{
		get
		{
			return mTopElement;
		}
		set
		{
			mTopElement = value;
		}
	}

	public ElementTreeNavigator(DbElement ele, CompoundFilter filter)
	{
		mTopElement = ele;
		mFilter = filter;
	}

	public DbElement NextInScan(DbElement startce)
	{
		// The filter's Parent of startce serves as the ceiling, so the scan never climbs past that
		// element.
		DbElement ceiling = Parent(startce);
		return NextInScan(startce, ceiling);
	}

	/// <summary>
	/// Rejected elements are skipped, descending into them where the filter allows; the scan ends
	/// with the null element when nothing is left below the ceiling.
	/// </summary>
	private DbElement NextInScan(DbElement startce, DbElement ceiling)
	{
		// Starting with NextBelowCeiling means the members of startce itself are never visited.
		DbElement dbElement = NextBelowCeiling(startce, ceiling);
		if (dbElement.IsNull)
		{
			return dbElement;
		}
		while (!mFilter.Valid(dbElement))
		{
			DbElement dbElement2 = FirstBelowCeiling(dbElement, ceiling, mFilter);
			if (dbElement2.IsNull)
			{
				return DbElement.GetElement();
			}
			dbElement = dbElement2;
		}
		return dbElement;
	}

	public DbElement FirstMemberInScan(DbElement startce)
	{
		DbElement dbElement = startce;
		// Using startce as its own ceiling keeps the search inside its subtree, and startce is
		// never returned because the first step moves off it.
		DbElement ceiling = startce;
		do
		{
			DbElement dbElement2 = FirstBelowCeiling(dbElement, ceiling, mFilter);
			if (dbElement2.IsNull)
			{
				return DbElement.GetElement();
			}
			dbElement = dbElement2;
		}
		while (!mFilter.Valid(dbElement));
		return dbElement;
	}

	public DbElement[] DbWorldMembersInScan(Db db)
	{
		ArrayList arrayList = new ArrayList();
		DbElement[] array = db.WorldMembers();
		foreach (DbElement dbElement in array)
		{
			// Only the world members themselves are tested; nothing below them is searched.
			if (Filter.Valid(dbElement))
			{
				arrayList.Add(dbElement);
			}
		}
		DbElement[] array2 = new DbElement[arrayList.Count];
		for (int j = 0; j < arrayList.Count; j++)
		{
			array2[j] = (DbElement)arrayList[j];
		}
		return array2;
	}

	/// <summary>
	/// When type field SECOND is 1, members come from SMEMB. A failed read counts as no members,
	/// and only valid, accepted elements are kept.
	/// </summary>
	public DbElement[] MembersInScan(DbElement ele)
	{
		ArrayList arrayList;
		if (ele.GetActualType().GetInteger(DbNounField.SECOND) == 1)
		{
			DbElement[] array;
			try
			{
				array = ele.GetElementArray(DbAttributeInstance.SMEMB);
			}
			catch (PdmsException)
			{
				array = new DbElement[0];
			}
			arrayList = new ArrayList();
			foreach (DbElement dbElement in array)
			{
				if (dbElement.IsValid && mFilter.Valid(dbElement))
				{
					arrayList.Add(dbElement);
				}
			}
		}
		else
		{
			arrayList = MembersInScanPrimary(ele);
		}
		DbElement[] array3 = new DbElement[arrayList.Count];
		for (int j = 0; j < arrayList.Count; j++)
		{
			array3[j] = (DbElement)arrayList[j];
		}
		return array3;
	}

	/// <summary>
	/// Collects accepted members in walk order: the first from FirstMemberInScan, then each
	/// NextInScan with ele as the ceiling until the null element comes back.
	/// </summary>
	private ArrayList MembersInScanPrimary(DbElement ele)
	{
		ArrayList arrayList = new ArrayList();
		DbElement dbElement = FirstMemberInScan(ele);
		if (!dbElement.IsNull)
		{
			while (!dbElement.IsNull)
			{
				arrayList.Add(dbElement);
				dbElement = NextInScan(dbElement, ele);
			}
		}
		return arrayList;
	}

	public DbElement Parent(DbElement ele)
	{
		return mFilter.Parent(ele);
	}

	public bool HasMembers(DbElement ele)
	{
		// With SECOND equal to 1 the member list is built in full; otherwise finding one accepted
		// member is enough.
		if (ele.GetActualType().GetInteger(DbNounField.SECOND) == 1)
		{
			DbElement[] array = MembersInScan(ele);
			return array.Length > 0;
		}
		if (FirstMemberInScan(ele).IsNull)
		{
			return false;
		}
		return true;
	}

	public bool HasMember(DbElement ele, DbElementType eleType)
	{
		DbElement[] array = MembersInScan(ele);
		foreach (DbElement dbElement in array)
		{
			// Compares types exactly, and only against members the filter accepted.
			if (dbElement.GetElementType() == eleType)
			{
				return true;
			}
		}
		return false;
	}

	internal static DbElement NextBelowCeiling(DbElement ce, DbElement ceiling)
	{
		// Example: ceiling C has members A, which holds A1, and B. From A1, which has no next
		// element, ce climbs to A and B is returned. From B, the climb reaches C and the null
		// element is returned.
		while (!ce.IsNull && !ce.Equals(ceiling))
		{
			DbElement dbElement = ce.Next();
			if (!dbElement.IsNull)
			{
				return dbElement;
			}
			ce = ce.Owner;
		}
		return DbElement.GetElement();
	}

	internal static DbElement FirstBelowCeiling(DbElement ce, DbElement ceiling, BaseFilter filt)
	{
		// Descends only into primary-list types that the filter's ScanBelow allows, and only when
		// they have a member.
		if (ce.GetElementType().IsPrimaryList && filt.ScanBelow(ce))
		{
			DbElement dbElement = ce.FirstMember();
			if (!dbElement.IsNull)
			{
				return dbElement;
			}
		}
		// The ceiling's own siblings are out of bounds, so a ceiling with no members to enter ends
		// the walk.
		if (ce.Equals(ceiling))
		{
			return DbElement.GetElement();
		}
		return NextBelowCeiling(ce, ceiling);
	}
}
