/*
 * Enumerates the elements a DBElementCollection's filter accepts, by walking each database listed
 * in the collection or, when none are listed, by walking below the collection's root. Within a
 * database the filter may supply its own enumerator. Otherwise the database's world members serve
 * in turn as ceilings, and ElementTreeNavigator steps in pre-order below each one. MoveNext keeps
 * its position in shared fields (m_db, m_ceiling, m_ce, m_FastEnumerator) and advances first
 * within the current ceiling, then to the next ceiling, then to the next database. Long loops
 * check the optional interrupt and throw InterruptException when it is raised.
 */
using System;
using System.Collections;
using Melnovo.Core.Utilities.Tracing;

namespace Melnovo.Core.Database.Filters;

public class DBElementEnumerator : IEnumerator, IDisposable
{
	private DBElementCollection m_coll;

	/// <summary>
	/// Set by FirstInDb from the filter's AlternativeEnumerator; while it is non-null, NextInDb
	/// takes elements from it instead of walking ceilings.
	/// </summary>
	private IEnumerator m_FastEnumerator;

	/// <summary>
	/// Current position, starting as the null element from DbElement.GetElement(); the next step
	/// below the ceiling also starts from it.
	/// </summary>
	private DbElement m_ce;

	/// <summary>
	/// Every element visited counts here, and m_Count counts only those the filter accepts: 10
	/// visited with 3 accepted gives Scanned 10 and CountSoFar 3.
	/// </summary>
	private int m_Scanned = 0;

	private int m_Count = 0;

	private bool m_started = false;

	private Db m_db;

	/// <summary>
	/// Ceilings in walk order; while it is null, IncrementCeiling reports that no further ceiling
	/// exists.
	/// </summary>
	private DbElement[] m_ceilingList;

	private DbElement m_ceiling;

	private readonly Melnovo.Core.Utilities.Interrupt.Interrupt interrupt;

	public object Current => m_ce;

	/// <summary>
	/// A null interrupt means the walk is never interrupted.
	/// </summary>
	private bool InterruptRequested
	{
		get
		{
			if (interrupt == null)
			{
				return false;
			}
			return interrupt.InterruptRequested;
		}
	}

	internal DBElementEnumerator(DBElementCollection coll, Melnovo.Core.Utilities.Interrupt.Interrupt interrupt)
	{
		this.m_coll = coll;
		this.interrupt = interrupt;
		m_ce = DbElement.GetElement();
		// The root is the ceiling until FirstInFirstDb chooses another.
		m_ceiling = m_coll.m_Root;
	}

	public bool MoveNext()
	{
		using (TraceEntry.Enter("DBElementCollection::MoveNext", TraceNumber.Database))
		{
			// The first call positions on the first accepted element, and later calls step on from
			// the current one.
			if (!m_started)
			{
				m_started = true;
				bool result = FirstInFirstDb();
				if (!result)
				{
					OutputCount();
				}
				return result;
			}
			// Whatever is left in the current database, or below the root, comes first; then each
			// later database is started in turn until one yields an element.
			if (NextInDb())
			{
				return true;
			}
			while (true)
			{
				if (InterruptRequested)
				{
					throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
				}
				if (!IncrementDb())
				{
					break;
				}
				if (FirstInDb())
				{
					return true;
				}
			}
			OutputCount();
			return false;
		}
	}

	/// <summary>
	/// Writes the scanned total to the trace only when trace flag 79 is 1; MoveNext calls it on
	/// both paths where it runs out of elements.
	/// </summary>
	public void OutputCount()
	{
		if (PdmsTrace.GetTraceFlag((TraceNumber)79) == 1)
		{
			PdmsTrace.Trace("number of elements scanned =");
			PdmsTrace.Trace(m_Scanned);
			PdmsTrace.TraceLine("");
			PdmsTrace.Flush();
		}
	}

	public void Reset()
	{
		// Clears only the position and counters; the next MoveNext re-runs FirstInFirstDb, which
		// chooses the starting database and ceiling again.
		m_started = false;
		m_ce = DbElement.GetElement();
		m_Scanned = 0;
		m_Count = 0;
	}

	public int CountSoFar => m_Count;

	public int Scanned => m_Scanned;

	/// <summary>
	/// Moves m_ceiling to the entry after it in m_ceilingList. With ceilings [A,B,C] and m_ceiling
	/// B it moves to C; with m_ceiling C, the last one, it returns false. The loop stops one entry
	/// short so that i + 1 stays in range.
	/// </summary>
	private bool IncrementCeiling()
	{
		if (m_ceilingList == null)
		{
			return false;
		}
		for (int i = 0; i < m_ceilingList.Length - 1; i++)
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			if (m_ceilingList[i] == m_ceiling)
			{
				m_ceiling = m_ceilingList[i + 1];
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Does the same search as IncrementCeiling over the collection's databases: with [A,B] and
	/// m_db A it moves to B, and from B it returns false, which ends MoveNext.
	/// </summary>
	private bool IncrementDb()
	{
		if (m_coll.m_dbs == null)
		{
			return false;
		}
		for (int i = 0; i < m_coll.m_dbs.Length - 1; i++)
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			if (m_coll.m_dbs[i] == m_db)
			{
				m_db = m_coll.m_dbs[i + 1];
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Steps from m_ce in pre-order without leaving m_ceiling and skips elements the filter
	/// rejects, counting each one it steps onto as scanned. m_ce moves only when an accepted
	/// element is found, so a false return leaves it on the last accepted one.
	/// </summary>
	private bool NextForCurrentCeiling()
	{
		DbElement ce = m_ce;
		do
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			ce = ElementTreeNavigator.FirstBelowCeiling(ce, m_ceiling, m_coll.m_Filt);
			if (ce.IsNull)
			{
				return false;
			}
			m_Scanned++;
		}
		while (!m_coll.m_Filt.Valid(ce));
		m_ce = ce;
		m_Count++;
		return true;
	}

	/// <summary>
	/// Restarts at the ceiling itself and counts it as scanned. With DoCeiling true an accepted
	/// ceiling is returned before its members; otherwise the walk starts with its descendants.
	/// </summary>
	private bool FirstForCurrentCeiling(bool DoCeiling)
	{
		m_Scanned++;
		m_ce = m_ceiling;
		if (DoCeiling && m_coll.m_Filt.Valid(m_ce))
		{
			m_Count++;
			return true;
		}
		return NextForCurrentCeiling();
	}

	/// <summary>
	/// Elements from the filter's own enumerator still pass through Valid, and rejected ones only
	/// add to the scanned count.
	/// </summary>
	private bool NextInFastEnumerator()
	{
		DbElement dbElement;
		do
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			if (!m_FastEnumerator.MoveNext())
			{
				return false;
			}
			dbElement = (DbElement)m_FastEnumerator.Current;
			m_Scanned++;
		}
		while (!m_coll.m_Filt.Valid(dbElement));
		m_ce = dbElement;
		m_Count++;
		return true;
	}

	/// <summary>
	/// Order: the fast enumerator if one is held; otherwise the rest of the current ceiling, then
	/// each later ceiling from its top until one yields an accepted element.
	/// </summary>
	private bool NextInDb()
	{
		if (m_FastEnumerator != null)
		{
			return NextInFastEnumerator();
		}
		if (NextForCurrentCeiling())
		{
			return true;
		}
		do
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			if (!IncrementCeiling())
			{
				return false;
			}
		}
		while (!FirstForCurrentCeiling(DoCeiling: true));
		return true;
	}

	/// <summary>
	/// A null alternative enumerator means a tree walk with the database's world members as the
	/// ceilings.
	/// </summary>
	private bool FirstInDb()
	{
		int size;
		m_FastEnumerator = m_coll.m_Filt.AlternativeEnumerator(m_db, out size);
		if (m_FastEnumerator == null)
		{
			m_ceilingList = m_db.WorldMembers();
			return FirstForFirstCeiling();
		}
		return NextInFastEnumerator();
	}

	private bool FirstForFirstCeiling()
	{
		// An empty ceiling list leaves nothing to enumerate.
		if (m_ceilingList.Length == 0)
		{
			return false;
		}
		m_ceiling = m_ceilingList[0];
		if (FirstForCurrentCeiling(DoCeiling: true))
		{
			return true;
		}
		do
		{
			if (InterruptRequested)
			{
				throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
			}
			if (!IncrementCeiling())
			{
				return false;
			}
		}
		while (!FirstForCurrentCeiling(DoCeiling: true));
		return true;
	}

	private bool FirstInFirstDb()
	{
		// When databases are listed, the root plays no part: each database is tried from its start
		// until one yields an element.
		if (m_coll.m_dbs != null && m_coll.m_dbs.Length != 0)
		{
			m_db = m_coll.m_dbs[0];
			while (true)
			{
				if (InterruptRequested)
				{
					throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
				}
				if (FirstInDb())
				{
					return true;
				}
				if (!IncrementDb())
				{
					return false;
				}
			}
		}
		// When the root's type field SECOND is non-zero, field 179393203 chooses the ceilings. A
		// value of 2 walks the root only. A value of 1 walks only the SEXPND references. Any other
		// value walks the root first and then those references.
		if (!m_coll.m_Root.IsNull && m_coll.m_Root.GetActualType().GetInteger(DbNounField.SECOND) != 0)
		{
			int integer = m_coll.m_Root.GetActualType().GetInteger((DbNounField)179393203);
			if (integer == 2)
			{
				m_ceiling = m_coll.m_Root;
				return FirstForCurrentCeiling(m_coll.m_TestRoot);
			}
			DbElement[] validRefArray = new DbElement[0];
			m_coll.m_Root.GetValidRefArray(DbAttributeInstance.SEXPND, ref validRefArray);
			if (integer == 1)
			{
				m_ceilingList = validRefArray;
			}
			else
			{
				// The root goes first, then the references: references [R1, R2] give ceilings
				// [Root, R1, R2]. num is raised before each store, so references fill slots 1 to
				// n.
				m_ceilingList = new DbElement[validRefArray.Length + 1];
				m_ceilingList[0] = m_coll.m_Root;
				int num = 0;
				foreach (DbElement dbElement in validRefArray)
				{
					if (InterruptRequested)
					{
						throw new Melnovo.Core.Utilities.Interrupt.InterruptException();
					}
					num++;
					m_ceilingList[num] = dbElement;
				}
			}
			return FirstForFirstCeiling();
		}
		// A null root, or a root type whose SECOND is zero, makes the root the only ceiling. As in
		// the value-2 case, m_TestRoot decides whether the root itself can be returned.
		m_ceiling = m_coll.m_Root;
		return FirstForCurrentCeiling(m_coll.m_TestRoot);
	}

	/// <summary>
	/// Releases the filter's alternative enumerator through IDisposable, if one is held.
	/// </summary>
	public void Dispose()
	{
		if (m_FastEnumerator != null)
		{
			((IDisposable)m_FastEnumerator).Dispose();
			m_FastEnumerator = null;
		}
	}
}
