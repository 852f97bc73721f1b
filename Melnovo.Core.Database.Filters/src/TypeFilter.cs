using System;
using System.Collections;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// This is the simplest filter and tests only for the type attribute (*). 
    /// This method tests the TYPE attribute of element against a list of type expressions. 
    /// If any pass the element is valid otherwise it is not. 
    /// The type expressions take the form of any real, final type or an edited type minus ‘/’. 
    ///
    /// For example, in the Equipment Module you can see the change in behaviour in the following case:
    ///          Db.Root().FirstMember()
    /// returns the SITE EQSITE
    ///          new TypeFilter().Next(Db.Root().FirstMember())
    /// returns the first Equipment.Some elements are defined as types of others.The type of a SITE is ANY/SITE.When using methods tied to the element hierarchy they are transparent to the type ambiguity.
    /// </summary>
    public class TypeFilter : BaseFilter
    {
        /// <summary>
        /// Protected member variables
        /// </summary>
        protected Hashtable m_types = new Hashtable();
        /// <summary>
        /// Holds every ascendant of each filtered type, so a walk knows which owners may contain
        /// matching elements.
        /// </summary>
        protected Hashtable m_scanBelowTypes = new Hashtable();

        #region Construction

        /// <summary>
        /// Construct a TypeFilter with no types set in it.
        /// </summary>
        public TypeFilter()
        {
        }

        /// <summary>
        /// Construct a TypeFilter with only a single types set in it. This constructor cannot be called with a null DbElementType.
        /// </summary>
        public TypeFilter(DbElementType type)
        {
            Add(type);
        }

        /// <summary>
        /// Construct a TypeFilter with only a single types set in it. Any null types in the array are discarded.
        /// </summary>
        public TypeFilter(DbElementType[] types)
        {
            Add(types);
        }

        #endregion Construction

        #region Types Handling

        /// <summary>
        /// Add a single new type to the TypeFilter.
        /// </summary>
        public virtual void Add(DbElementType actualType)
        {
            // Don't add null types.
            if (actualType == null)
                return;

            // Only the base type is stored, so adding a type and its base form gives a single
            // entry.
            DbElementType type = actualType.BaseType;

            // Types are keyed by hash code, so Hashtable.Add would throw on a duplicate key
            // without this check.
            if (!Match(type, m_types))
            {
                m_types.Add(type.GetHashCode(), type);

                // Ascendant types are recorded so ScanBelow lets a walk descend through owners
                // that can hold this type.
                DbElementType[] scans = type.AscendantTypes();
                foreach (DbElementType scan in scans)
                {
                    if (!Match(scan, m_scanBelowTypes))
                    {
                        m_scanBelowTypes.Add(scan.GetHashCode(), scan);
                    }
                }
            }
        }

        /// <summary>
        /// Add an array of new types to the TypeFilter. Null types in the array are discarded.
        /// </summary>
        public void Add(DbElementType[] types)
        {
            foreach (DbElementType type in types)
            {
                Add(type);
            }
        }

        /// <summary>
        /// Remove a particular type from the TypeFilter.
        /// </summary>
        public void Remove(DbElementType type)
        {
            // Don't attempt to remove null types.
            if (type == null)
                return;

            // Add stores the base type, and ActualTypeFilter the type as given, so a type that is
            // not held as given is looked up by its base type.
            if (!Match(type, m_types))
                type = type.BaseType;

            // Removing a type may orphan ascendants still shared with other types, so the whole
            // scan-below set is rebuilt.
            if (Match(type, m_types))
            {
                m_types.Remove(type.GetHashCode());
                ResetScanBelow();
            }
        }

        /// <summary>
        /// Provide access to the collection of types this TypeFilter is using. 
        /// </summary>
        public DbElementType[] types
        {
            get
            {
                DbElementType[] types = new DbElementType[m_types.Count];

                m_types.Values.CopyTo(types, 0);
                return types;
            }
        }

        #endregion Types Handling

        #region Virtual Method Overides
        /// <summary>
        /// This method provides the mechanism for duplicating object pointers to a type filter
        /// </summary>
        public override object Clone()
        {
            TypeFilter t = new TypeFilter();
            // The tables are cloned shallowly: the DbElementType objects are shared, but adding or
            // removing on the copy leaves this filter unchanged.
            t.m_types = (Hashtable)m_types.Clone();
            t.m_scanBelowTypes = (Hashtable)m_scanBelowTypes.Clone();
            return t;
        }

        /// <summary>
        /// This method will return true if the element supplied in element has a TYPE attribute which matches one of the types in the filter.
        /// </summary>
        public override bool Valid(DbElement ele)
        {
            if (ele == null)
                return false;

            // The TYPE (element type) is matched here, while ScanBelow matches the actual type.
            DbElementType type = ele.GetElementType();
            return Match(type, m_types);
        }

        /// <summary>
        /// This method will return true if the element supplied in element would have an ACTYPE attribute which matches one of the types in the filter.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            if (ele == null)
                return false;

            DbElementType type = ele.GetActualType();
            return Match(type, m_scanBelowTypes);
        }

        /// <summary>
        /// This overridden method returns an alternative enumerator over the elements which match one of the types of the filter.
        /// </summary>
        public override System.Collections.IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            priority = 0;

            // Below upgrade number 12010101 no type table is used and the caller falls back to
            // walking the hierarchy.
            int level = db.World.GetInteger(DbAttributeInstance.UPGDNO);
            if (level < 12010101)
                return null;

            TypeTable tbl = TypeTable.GetTypeTable(db);

            foreach (DbElementType t in m_types.Values)
            {
                // setType is applied to the table for every type before the pseudo and TYPEX check
                // below.
                tbl.setType(t);
                // A pseudo type, or one without TYPEX, cannot be served from the table, so the
                // whole filter falls back.
                if (t.IsPseudo || !t.IsAttributeValid(DbAttributeInstance.TYPEX))
                    return null;
            }

            // Priority 100 lets a combining filter prefer this table over filters that report 0.
            priority = 100;
            return tbl.GetEnumerator();
        }
        #endregion Virtual Method Overides

        /// <summary>
        /// This provides a value comparison between two instances of the class TypeFilter.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null)
                return false;

            // An exact type check, so a TypeFilter never equals an ActualTypeFilter holding the
            // same types.
            if (o.GetType() != typeof(TypeFilter))
            {
                return false;
            }

            TypeFilter f = (TypeFilter)o;

            if (f.m_types.Count != m_types.Count)
                return false;

            // Since the counts already match, checking that every key is present is enough to
            // prove the key sets are the same.
            foreach (int i in m_types.Keys)
            {
                if (!f.m_types.Contains(i))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Provide a loose version of the hash based on the individual types in this filter. (*).
        /// </summary>
        public override int GetHashCode()
        {
            // Don't try to match the C# convention (since it is an error prone way to do a hash). Instead combine the type hashes.
            int hash = 0;

            // XOR of the keys ignores order, so filters that Equals treats as equal hash the same;
            // an empty filter hashes to 0.
            foreach (int i in m_types.Keys)
            {
                hash ^= i;
            }

            return hash;
        }


        /// <summary>
        /// Calculated dependant only on the type.
        /// </summary>
        private void CalculateScanBelow(DbElementType type)
        {
            if (type == null)
                return;

            DbElementType[] ascendants = type.AscendantTypes();

            foreach (DbElementType scan in ascendants)
            {
                if (!Match(scan, m_scanBelowTypes))
                {
                    m_scanBelowTypes.Add(scan.GetHashCode(), scan);
                }
            }
        }

        private void ResetScanBelow()
        {
            m_scanBelowTypes.Clear();

            foreach (DbElementType type in m_types.Values)
            {
                CalculateScanBelow(type);
            }
        }


        /// <summary>
        /// Matching is by hash code only, so two distinct types with the same hash would be treated
        /// as the same type.
        /// </summary>
        public bool Match(DbElementType typ, Hashtable types)
        {
            if (typ == null || types == null)
                return false;

            return types.ContainsKey(typ.GetHashCode());
        }
    }
}
