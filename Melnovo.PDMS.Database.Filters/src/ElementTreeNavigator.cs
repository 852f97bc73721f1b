using System.Collections;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Work out the related 'parent/child' for a filter
    /// Long story here (that follows on from OPERATOR)
	  /// Essentially we need to know the parent of an element if we want to scan down through the filtered tree
	  /// The parent takes no notice of model/draft detail or of hidden elements
	  /// So that if there was a hidden level between green world and PIPE then the next below PIPE is the first
	  /// member of PIPE. But the parent is LDRC 
	  /// Reference 11.1 document ops_implementation_v1.0.rtf 1.8.40 LD Builder Parent and Children
    /// </summary>
    public class ElementTreeNavigator
    {
        /// <summary>
        /// Construct a parent/child table
        /// </summary>
        /// <param name="ele">The element at the top of the tree to scan down</param>
        /// <param name="filter">The filter for elements that should appear in the tree</param>
        public ElementTreeNavigator(DbElement ele, CompoundFilter filter)
        {
            // The top element is only stored; none of the scans below read it.
            mTopElement = ele;
            mFilter = filter;
        }

        /// <summary>
        /// Find the element that is the next one in a scan
        /// </summary>
        /// <param name="startce">Element that we want the 'next' on</param>
        /// <returns>Filtered 'next' element</returns>
        public DbElement NextInScan(DbElement startce)
        {
            // The ceiling comes from the filter's parent, which can lie above hidden levels, so
            // the scan may leave the element's own owner.
            DbElement ceiling = Parent(startce);
            return NextInScan(startce, ceiling);
        }
        /// <summary>
        /// Find the element that is the next one in a scan given a ceiling for the scan
        /// </summary>
        /// <param name="startce">Element that we want the 'next' on</param>
        /// <param name="ceiling">Ceiling for the scan</param>
        /// <returns>Filtered 'next' element</returns>
        private DbElement NextInScan(DbElement startce, DbElement ceiling)
        {
            // Find the 'UNFILTERED' next below this ceiling
            DbElement cf = NextBelowCeiling(startce, ceiling);
            // A null result means the ceiling's subtree is exhausted.
            if (cf.IsNull) return cf;

            // need to do filter stuff here
            while (!mFilter.Valid(cf))
            {
                // A rejected element is descended into, if the filter allows, before moving on, so
                // shown members of hidden levels surface.
                DbElement tst = FirstBelowCeiling(cf, ceiling, mFilter);
                if (tst.IsNull)
                {
                    // Returns a fresh null element, not the last rejected one.
                    return DbElement.GetElement();
                }
                cf = tst;
            }
            return cf;
        }

        /// <summary>
        /// Find the filtered 'first member in the scan'
        /// </summary>
        /// <param name="startce">Element to start at</param>
        /// <returns>First filtered element</returns>
        public DbElement FirstMemberInScan(DbElement startce)
        {
            DbElement cf = startce;
            // Using the start element as ceiling keeps the search inside its own subtree.
            DbElement ceiling = startce;
            DbElement tst;
            do
            {
                tst = FirstBelowCeiling(cf, ceiling, mFilter);
                if (tst.IsNull)
                {
                    return DbElement.GetElement();
                }
                cf = tst;
            }
            while (!mFilter.Valid(cf));
            return cf;
        }

        /// <summary>
        /// Find the filtered element that is a list of DB worlds
        /// </summary>
        /// <param name="db">DB to do filter on</param>
        /// <returns>First filtered element</returns>
        public DbElement[] DbWorldMembersInScan(Db db)
        {
            System.Collections.ArrayList alist = new ArrayList();

            DbElement[] worlds = db.WorldMembers();
            foreach (DbElement world in worlds)
            {
                // Worlds are kept in their database order; none of their members are examined.
                if (Filter.Valid(world))
                    alist.Add(world);
            }
            DbElement[] newList = new DbElement[alist.Count];
            for (int i = 0; i < alist.Count; i++)
            {
                newList[i] = (DbElement)alist[i];
            }
            return newList;
        }


        /// <summary>
        /// Find the filtered element that is members of an element
        /// </summary>
        /// <param name="ele">DB to do filter on</param>
        /// <returns>First filtered element</returns>
        public DbElement[] MembersInScan(DbElement ele)
        {
            System.Collections.ArrayList alist;

            // A DBTYPE value of 1 selects the secondary member list path instead of walking
            // primary members.
            int primaryType = ele.GetActualType().GetInteger(DbNounField.DBTYPE);
            if (primaryType == 1)
            {

                DbElement[] members;
                try
                {
                    // A PDMS error reading the secondary members is taken as no members.
                    members = ele.GetElementArray(DbAttributeInstance.SMEMB);
                }
                catch (Melnovo.Core.Utilities.Messaging.PdmsException)
                {
                    members = new DbElement[0];
                }
                alist = new ArrayList();

                foreach (DbElement member in members)
                {
                    // Invalid entries are dropped before the filter is asked.
                    if (member.IsValid)
                        if (mFilter.Valid(member))
                            alist.Add(member);
                }
            }
            else
            {
                alist = MembersInScanPrimary(ele);
                
            }

            DbElement[] newList = new DbElement[alist.Count];
            for (int i = 0; i < alist.Count; i++)
            {
                newList[i] = (DbElement)alist[i];
            }
            return newList;
        }
        /// <summary>
        /// Find the filtered element that is members of an element
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns>First filtered element</returns>
        private ArrayList MembersInScanPrimary(DbElement ele)
        {
            ArrayList alist = new ArrayList();
            DbElement member = FirstMemberInScan(ele);
            while (!member.IsNull)
            {
                alist.Add(member);
                // The element itself is passed as ceiling, so the walk never leaves its subtree.
                member = NextInScan(member, ele);
            }
            return alist;
        }
        /// <summary>
        /// Get the filtered item for this element
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns>Next element up</returns>
        public DbElement Parent(DbElement ele)
	      {
            return mFilter.Parent(ele);
	      }

        /// <summary>
        /// Call to see if there are any filtered members
        /// Needs to be replicated because there is a shortcut for PRIMARY lists 
        /// to do it quickly
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns>TRUE if it has members</returns>
        public bool HasMembers(DbElement ele)
        {
            int primaryType = ele.GetActualType().GetInteger(DbNounField.DBTYPE);
            if (primaryType == 1)
            {
                // For this type the whole member list is built, since there is no single
                // first-member shortcut.
                DbElement[] alist = MembersInScan(ele);
                return alist.Length > 0;
            }
            else
            {
                // Primary lists stop at the first visible member instead of building the full
                // list.
                DbElement member = FirstMemberInScan(ele);
                if (member.IsNull)
                {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Test for specific element type
        /// </summary>
        /// <param name="ele">The element to test</param>
        /// <param name="eleType">The element type to test for</param>
        /// <returns>True if any visible members are of the specified type</returns>
        public bool HasMember(DbElement ele, DbElementType eleType)
        {
            DbElement[] memArray = MembersInScan(ele);
            foreach (DbElement member in memArray)
            {
                // Only visible members are compared, so a hidden member of the type is not
                // reported.
                if (member.GetElementType() == eleType)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Find the next element after ce below a ceiling
        /// </summary>
        /// <param name="ce">Element to start at</param>
        /// <param name="ceiling">Ceiling to ensure next exists in</param>
        /// <returns>Next element</returns>
        internal static DbElement NextBelowCeiling(DbElement ce, DbElement ceiling)
        {
            // Climbs owners until a sibling is found; reaching the ceiling or a null owner ends
            // the scan.
            while (!ce.IsNull && !ce.Equals(ceiling))
            {
                DbElement tst = ce.Next();
                if (!tst.IsNull)
                {
                    return tst;
                }
                ce = ce.Owner;
            }
            return DbElement.GetElement();
        }

        /// <summary>
        /// Find the element that is the first on the member list for the filter
        /// </summary>
        /// <param name="ce">Element to start at</param>
        /// <param name="ceiling">Ceiling to ensure first exists in</param>
        /// <returns>First element</returns>
        internal static DbElement FirstBelowCeiling(DbElement ce, DbElement ceiling, BaseFilter filt)
        {
            // Members are entered only for primary lists the filter allows scanning below.
            if (ce.GetElementType().IsPrimaryList && filt.ScanBelow(ce))
            {
                DbElement tst = ce.FirstMember();
                if (!tst.IsNull)
                    return tst;
            }
            // At the ceiling there is nowhere further to go, so its siblings are never reached.
            return ce.Equals(ceiling) ? DbElement.GetElement() : NextBelowCeiling(ce, ceiling);
        }

        #region Public properties
        /// <summary>
        /// Public property for the filter
        /// </summary>
        public CompoundFilter Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }

        /// <summary>
        /// Public property for the top element
        /// </summary>
        public DbElement TopElement
        {
            get { return mTopElement; }
            set { mTopElement = value; }
        }
        #endregion
        #region Data
        /// <summary>
        /// Top element
        /// </summary>
        DbElement mTopElement;
        CompoundFilter mFilter;
        #endregion
    }
}
