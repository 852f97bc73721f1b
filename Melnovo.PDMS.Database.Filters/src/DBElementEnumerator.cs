using System;
using System.Collections;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.CommandLine;
using Melnovo.Core.Utilities.Tracing;
using Melnovo.Core.Utilities.UI;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Enumerator for a database collection
    /// </summary>
    public class DBElementEnumerator : IEnumerator, IDisposable
    {
        /// <summary>
        /// Constructor for a new enumerator 
        /// </summary>
        /// <param name="coll"></param>
        internal DBElementEnumerator(DBElementCollection coll)
        {
            // The collection supplies the database list, the root and the filter that every step
            // of the walk consults.
            m_coll = coll;
            // Starts as a null element, so Current before the first MoveNext is a null element
            // rather than a stale one.
            m_ce = DbElement.GetElement();
            // The ceiling is used as given only when the collection has no database list;
            // otherwise FirstInDb replaces it with each world.
            m_ceiling = m_coll.m_Root;
        }
        /// <summary>
        /// Get the current element
        /// </summary>
        public System.Object Current
        {
            get { return m_ce; }
        }
        /// <summary>
        /// Move the enumerator to the next item, return FALSE if it cannot
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // The trace label names the collection, not the enumerator, so trace output groups
            // under DBElementCollection.
            using (TraceEntry.Enter("DBElementCollection::MoveNext", TraceNumber.PdmsCollectionFilterClasses))
            {
                // on the first call we need to start the enumeration process
                if (!m_started)
                {
                    // Set before the first search so a later call continues the walk instead of
                    // restarting it, even when the first search fails.
                    m_started = true;
                    return FirstInFirstDb();
                }
                else if (NextInDb())
                    return true;

                // try to increment ceiling
                while (true)
                {
                    // Only reached once the current database is exhausted; each later database is
                    // tried in list order until one yields an element.
                    if (!IncrementDb())
                    {
                        return false;
                    }
                    if(FirstInDb())
                        return true;
                }
            }
        }

        /// <summary>
        /// Reset the enumerator
        /// </summary>
        public void Reset()
        {
            // Clearing the counters as well means CountSoFar and Scanned describe only the walk
            // since the last reset.
            m_started = false;
            m_ce = DbElement.GetElement();
            m_Scanned = 0;
            m_Count = 0;
        }

        /// <summary>
        /// Number found so far
        /// </summary>
        public int CountSoFar
        {
            get { return m_Count; }
        }

        /// <summary>
        /// Number scanned
        /// </summary>
        public int Scanned
        {
            get { return m_Scanned; }
        }

        /// <summary>
        /// Move ceiling to next in worldlist
        /// </summary>
        /// <returns></returns>
        private bool IncrementCeiling()
        {
            if (m_ceilingList == null)
                return false;
            // Stops one short of the end because the last ceiling has no successor; a ceiling not
            // found in the list also ends the walk.
            for (int i = 0; i < m_ceilingList.Length - 1; i++)
            {
                if (m_ceilingList[i] == m_ceiling)
                {
                    m_ceiling = m_ceilingList[i + 1];
                    return true;
                }
            }
            return false;
        }

        private bool IncrementDb()
        {
            if (m_coll.m_dbs == null)
                return false;
            // Databases are matched by equality, so a database listed twice always moves on from
            // its first position.
            for (int i = 0; i < m_coll.m_dbs.Length - 1; i++)
            {
                if (m_coll.m_dbs[i] == m_db)
                {
                    m_db = m_coll.m_dbs[i + 1];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get the next for the current ceiling
        /// </summary>
        /// <returns></returns>
        private bool NextForCurrentCeiling()
        {
            DbElement newce = m_ce;

            do
            {
                // Each step descends into primary lists the filter lets it scan, else moves to the
                // next sibling or an owner's sibling, never above the ceiling.
                newce = ElementTreeNavigator.FirstBelowCeiling(newce, m_ceiling, m_coll.m_Filt);
                if (newce.IsNull)
                    return false;
                // Counts every element visited, including ones the filter then rejects, so Scanned
                // is never less than CountSoFar.
                m_Scanned++;
            }
            while (!m_coll.m_Filt.Valid(newce));
            m_ce = newce;
            m_Count++;
            return true;
        }

        /// <summary>
        /// Get the first item within ceiling
        /// </summary>
        /// <returns></returns>
        private bool FirstForCurrentCeiling()
        {
            // The ceiling itself is tested before its descendants, so a world that passes the
            // filter is returned ahead of its members.
            m_Scanned++;
            m_ce = m_ceiling;
            if (m_coll.m_Filt.Valid(m_ce))
            {
                m_Count++;
                return true;
            }

            return NextForCurrentCeiling();

        }

        private bool NextInFastEnumerator()
        {
            DbElement newce;
            do
            {
                if (m_FastEnumerator.MoveNext())
                {
                    newce = (DbElement)m_FastEnumerator.Current;
                }
                else
                {
                    return false;
                }
                // An element from the alternative enumerator is counted as scanned even when the
                // filter rejects it.
                m_Scanned++;
            }
            while (!m_coll.m_Filt.Valid(newce));
            m_ce = newce;
            m_Count++;
            return true;
        }

        /// <summary>
        /// Increment within middle db
        /// </summary>
        /// <returns></returns>
        private bool NextInDb()
        {
            // If there has been a fast enumeration then we need to jump to this enumerator
            if (m_FastEnumerator != null)
            {
                // Once a database uses the alternative enumerator, the ceiling walk is skipped for
                // the rest of that database.
                return NextInFastEnumerator();
            }
            if (NextForCurrentCeiling())
                return true;

            // Worlds with nothing that passes are skipped until one yields an element or the list
            // runs out.
            do
            {
                // try to increment ceiling and return if cannot
                if (!IncrementCeiling())
                    return false;
            }
            while (!FirstForCurrentCeiling());

            return true;
        }

        /// <summary>
        /// Reset at first for a new DB
        /// </summary>
        /// <returns></returns>
        private bool FirstInDb()
        {
            // See if there is a fast enumeration that can be used instead
            int nulls;
            // The filter may offer its own enumerator for the whole database; the count it returns
            // is not used here.
            m_FastEnumerator = m_coll.m_Filt.AlternativeEnumerator(m_db, out nulls);

            // Cannot do fast so work through standard way
            if (m_FastEnumerator == null)
            {
                m_ceilingList = m_db.WorldMembers();
                // A database without worlds gives nothing, and MoveNext then tries the next
                // database.
                if (m_ceilingList.Length == 0)
                {
                    return false;
                }
                m_ceiling = m_ceilingList[0];

                if (FirstForCurrentCeiling())
                    return true;

                do
                {
                    if (!IncrementCeiling())
                    {
                        return false;
                    }
                }
                while (!FirstForCurrentCeiling());
                return true;
            }
            return NextInFastEnumerator();
        }

        /// <summary>
        ///  Reset at first DB
        /// </summary>
        /// <returns></returns>
        private bool FirstInFirstDb()
        {
            if (m_coll.m_dbs != null)
            {
                if (m_coll.m_dbs.Length != 0)
                {
                    // Loop through all DBs until found one with element in
                    m_db = m_coll.m_dbs[0];
                    while (true)
                    {
                        if (FirstInDb())
                            return true;
                        if (!IncrementDb())
                            return false;
                    }
                }
            }
            // With no database list, or an empty one, the walk covers only the collection root.
            m_ceiling = m_coll.m_Root;
            return FirstForCurrentCeiling();
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The alternative enumerator is cast to IDisposable, so it must implement it or
            // Dispose throws.
            if (m_FastEnumerator != null)
            {
                IDisposable disposableEnumerator = (IDisposable)m_FastEnumerator;
                disposableEnumerator.Dispose();
                m_FastEnumerator = null;
            }
        }


        #endregion

        #region Data
        DBElementCollection m_coll;
        bool m_started = false;
        DbElement m_ce;
        System.Collections.IEnumerator m_FastEnumerator;
        int m_Scanned = 0;
        int m_Count = 0;
        Db m_db;
        DbElement[] m_ceilingList;
        DbElement m_ceiling;
        #endregion

    }
}
