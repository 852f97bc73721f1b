using System.Collections;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// This filter class tests only for the actual type attribute (#). 
    /// Consequently its valid a method simply tests the ACTYPE attribute of element against a list of type expressions. If any pass the element is valid otherwise it is not. The type expressions take the form of a final type or an edited type minus ‘/’, basically all types with an actual type will pass the test. 
    ///
    /// For example, in the Equipment Module you can see the change in behaviour in the following cases.
    ///          Db.Root().FirstMember()
    /// returns the SITE EQSITE.
    /// </summary>
    public class ActualTypeFilter : TypeFilter
    {
        #region Construction

        /// <summary>
        /// Construct a ActualTypeFilter with no types set in it.
        /// </summary>
        public ActualTypeFilter()
        { }

        /// <summary>
        /// Construct a ActualTypeFilter with only a single types set in it. This constructor cannot be called with a null DbElementType.
        /// </summary>
        public ActualTypeFilter(DbElementType type)
            : base(type)
        { }

        /// <summary>
        /// Construct a ActualTypeFilter with only a single types set in it. Any null types in the array are discarded.
        /// </summary>
        public ActualTypeFilter(DbElementType[] types)
            : base(types)
        { }

        #endregion Construction

        #region Types Handling

        /// <summary>
        /// Add a single new type to the TypeFilter.
        /// </summary>
        public override void Add(DbElementType type)
        {
            // There is no null guard or BaseType step here, unlike the base Add, so the type is
            // stored exactly as given.
            if (!Match(type, m_types))
            {
                m_types.Add(type.GetHashCode(), type);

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
        #endregion Types Handling

        #region Virtual Method Overides

        /// <summary>
        /// This method provides the mechanism for duplicating object pointers to a type filter
        /// </summary>
        public override object Clone()
        {
            // The tables are copied entry by entry into a new ActualTypeFilter, so the copy keeps
            // the derived Valid.
            ActualTypeFilter filter = new ActualTypeFilter();

            foreach (DictionaryEntry t in m_types)
            {
                filter.m_types[t.Key] = t.Value;
            }

            foreach (DictionaryEntry s in m_scanBelowTypes)
            {
                filter.m_scanBelowTypes[s.Key] = s.Value;
            }
            return filter;
        }

        /// <summary>
        /// This method will return true if the element supplied in element has an ACTYPE attribute which matches one of the types in the filter.
        /// </summary>
        public override bool Valid(DbElement ele)
        {
            // The actual type is matched rather than TYPE, so edited types are judged by what they
            // really are.
            DbElementType type = ele.GetActualType();
            return Match(type, m_types);
        }

        /// <summary>
        /// This overridden method returns an alternative enumerator over the elements which match one of the types of the filter.
        /// </summary>
        public override System.Collections.IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            priority = 0;

            int level = db.World.GetInteger(DbAttributeInstance.UPGDNO);
            if (level < 12010101)
                return null;

            TypeTable tbl = TypeTable.GetTypeTable(db);

            foreach (DbElementType t in m_types.Values)
            {
                // setActualType selects the table by actual type, matching the test Valid applies.
                tbl.setActualType(t);
                if (t.IsPseudo || !t.IsAttributeValid(DbAttributeInstance.TYPEX))
                    return null;
            }

            priority = 100;
            return tbl.GetEnumerator();
        }

        #endregion Virtual Method Overides
    }
}
