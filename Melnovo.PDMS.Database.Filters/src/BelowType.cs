using System;
using System.Collections.Generic;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Tracing;

namespace Melnovo.Core.Database.Filters
{
    #region BelowType

    /// <summary>
    /// Encapsulates type filtering for elements 'below' a given element.
    /// </summary>
    public class BelowType : BaseFilter
    {
        #region Members
        /// <summary>
        /// Trace number used when tracing this filter.
        /// </summary>
        private const TraceNumber FilterTraceNumber = TraceNumber.Database;
        /// <summary>
        /// object to test is the 'below' element is a given type.
        /// </summary>
        private TypeFilter mTypeFilter;
        /// <summary>
        /// All descendant element types or subtypes
        /// </summary>
        private TypeFilter mDescendants;
        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of a 'below' type filter with given type.
        /// </summary>
        /// <param name="type">the type of filter</param>
        public BelowType(DbElementType type)
        {
            // mDescendants holds only the descendant types of the given types, not the types
            // themselves. An ancestor that is neither a target type nor a possible descendant ends
            // the walk.
            mTypeFilter = new TypeFilter(type);
            mDescendants = new TypeFilter();
            AddDescendants(type);
        }

        /// <summary>
        /// Create a new instance of a 'below' type filter with given types.
        /// </summary>
        /// <param name="types">the types in the filter</param>
        public BelowType(DbElementType[] types)
        {
            mTypeFilter = new TypeFilter(types);
            mDescendants = new TypeFilter();
            AddDescendants(types);
        }

        /// <summary>
        /// Create an empty filter. Types can be added later.
        /// </summary>
        public BelowType()
        {
            mTypeFilter = new TypeFilter();
            mDescendants = new TypeFilter();
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Add a type to the filter. Initially an empty filter will pass any element.
        /// </summary>
        /// <param name="type">the type to add</param>
        public void Add(DbElementType type)
        {
            mTypeFilter.Add(type);
            // Every added type also extends the descendant set, keeping it in step with
            // mTypeFilter.
            AddDescendants(type);
        }

        /// <summary>
        /// Add an array of element types to the filter.
        /// <see cref="BelowType.Add(DbElementType)"/>.
        /// </summary>
        /// <param name="types">the type list to add</param>
        public void Add(DbElementType[] types)
        {
            foreach (DbElementType type in types)
            {
                Add(type);
            }
        }

        /// <summary>
        /// remove a single type from the filter
        /// </summary>
        /// <param name="type">the type to remove</param>
        public void Remove(DbElementType type)
        {
            mTypeFilter.Remove(type);
            // The descendant set is rebuilt from the remaining types, since descendants may be
            // shared between types.
            RecalculateDescendants();
        }

        /// <summary>
        /// get the list of types in this filter
        /// </summary>
        public DbElementType[] types { get { return mTypeFilter.types; } }

        #endregion

        #region BaseFilter Methods

        /// <summary>
        /// True if this filter completely equals the one passed in.
        /// </summary>
        /// <param name="o">the object to compare against</param>
        /// <returns>true if the filters are equal</returns>
        public override bool Equals(Object o)
        {
            if (o.GetType() != typeof(BelowType))
            {
                return false;
            }

            // Only the chosen types are compared. mDescendants is derived from them.
            return mTypeFilter.Equals(((BelowType)o).mTypeFilter);
        }

        /// <summary>
        /// hashcode for this instance
        /// </summary>
        /// <returns>the hashcode based on hash of type list</returns>
        public override int GetHashCode()
        {
            return mTypeFilter.GetHashCode();
        }

        /// <summary>
        /// Make a copy of this filter.
        /// </summary>
        public override Object Clone()
        {
            BelowType copy = new BelowType();
            // Both filters are cloned so the copy can be changed independently.
            copy.mDescendants = (TypeFilter)mDescendants.Clone();
            copy.mTypeFilter = (TypeFilter)mTypeFilter.Clone();
            return copy;
        }

        /// <summary>
        /// Determine if any of the elements above this element are of the
        /// same type as any in the type list of this filter.
        /// </summary>
        /// <param name="ele">the element to test</param>
        /// <returns>true if any element above is of given type</returns>
        public override bool Valid(DbElement ele)
        {
            // The trace entry is disposed by the using block on every return path.
            using (TraceEntry lEntry = TraceEntry.Enter("BelowType::Valid", FilterTraceNumber))
            {
                // The walk starts at the owner, so the element itself never counts as a match.
                DbElement test = ele.Owner;
                while (!test.IsNull)
                {
                    // The type match is tested before the descendant check. An ancestor of a
                    // target type can still match even when that type is absent from mDescendants,
                    // which holds only descendant types.
                    if (mTypeFilter.Valid(test))
                    {
                        return true;
                    }
                    // An ancestor whose type cannot lie under any target type means no higher
                    // ancestor can match either.
                    if (!mDescendants.Valid(test))
                        return false;
                    test = test.Owner;
                }

                return false;
            }
        }

        /// <summary>
        /// As for ValidElement but ignores hierachy scanning for the purpose of optimisation.
        /// </summary>
        /// <param name="ele">the element to test</param>
        public override bool ScanBelow(DbElement ele)
        {
            using (TraceEntry lEntry = TraceEntry.Enter("BelowType::ScanBelow", FilterTraceNumber))
            {
                // If this element is of given type the type it could have
                // the style second hand (ie i have the same type as a style
                // parent.
                if (mTypeFilter.Valid(ele))
                {
                    return true;
                }

                // If the filter allows scanning below then the type filter
                // could apply to any element below this one.
                if (mTypeFilter.ScanBelow(ele))
                {
                    return true;
                }

                // If this element is of the given type then it could have
                // the style (our filter) since its not the first element.
                return Valid(ele);
            }
        }
        #endregion

        //  ============
        //  Descendants
        //  ============

        /// <summary>
        /// Add the descendants of a type to the list of types that stop the selection process.
        /// </summary>
        /// <param name="type">the type</param>
        private void AddDescendants(DbElementType type)
        {
            // Only descendants are added here, so the stop check in Valid never uses the target
            // types themselves.
            DbElementType[] lTypes = type.DescendantTypes();
            mDescendants.Add(lTypes);
        }

        /// <summary>
        /// Add a list of types to descendants.
        /// </summary>
        /// <param name="types">the list of types</param>
        private void AddDescendants(DbElementType[] types)
        {
            foreach (DbElementType type in types)
            {
                AddDescendants(type);
            }
        }

        /// <summary>
        /// Re-calculate the full list of descendant types.
        /// </summary>
        private void RecalculateDescendants()
        {
            mDescendants = new TypeFilter();
            foreach (DbElementType type in this.mTypeFilter.types)
            {
                AddDescendants(type);
            }
        }
    }
    #endregion
}
