using System;
using System.Collections.Generic;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Tracing;

namespace Melnovo.Core.Database.Filters
{
    #region BelowOrAtType

    /// <summary>
    /// Encapsulates type filtering for elements 'below or at' a given element.
    /// </summary>
    public class BelowOrAtType : BaseFilter
    {
        #region Members
        /// <summary>
        /// The object to test if 'below or at' an element, holds a list of DbElementType.s
        /// </summary>
        private TypeFilter mTypeFilter;
        /// <summary>
        /// All descendant element type or subtypes
        /// </summary>
        private TypeFilter mDescendants;
        #endregion

        #region Constructors

        /// <summary>
        /// The type to find below an element.
        /// </summary>
        /// <param name="type">the type.</param>
        public BelowOrAtType(DbElementType type)
        {
            // mDescendants holds the given types plus all their possible descendant types.
            // Climbing past an element of any other type cannot reach a matching ancestor, so the
            // walk can stop early.
            mTypeFilter = new TypeFilter(type);
            mDescendants = new TypeFilter();
            AddDescendants(type);
        }

        /// <summary>
        /// The types to find below an element.
        /// </summary>
        /// <param name="types">the type.</param>
        public BelowOrAtType(DbElementType[] types)
        {
            mTypeFilter = new TypeFilter(types);
            mDescendants = new TypeFilter();
            AddDescendants(types);
        }

        /// <summary>
        /// Create empty filter. Types can be added later.
        /// </summary>
        public BelowOrAtType()
        {
            // Both filters start empty. Clone relies on this constructor and then replaces both
            // fields.
            mTypeFilter = new TypeFilter();
            mDescendants = new TypeFilter();
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Add a new element type to this filter. Empty filter passes all elements.
        /// </summary>
        public void Add(DbElementType type)
        {
            mTypeFilter.Add(type);
            // The two filters must be kept in step. Every added type also extends the descendant
            // set.
            AddDescendants(type);
        }

        /// <summary>
        /// Add a list of element types to this filter.
        /// </summary>
        public void Add(DbElementType[] types)
        {
            foreach (DbElementType type in types)
            {
                Add(type);
            }
        }

        /// <summary>
        /// Remove a type from this filter.
        /// </summary>
        public void Remove(DbElementType type)
        {
            mTypeFilter.Remove(type);
            // The descendant set is rebuilt from scratch, since another remaining type may share
            // descendants with the removed one.
            RecalculateDescendants();
        }

        /// <summary>
        /// Read access to the list of element types in this filter
        /// </summary>
        public DbElementType[] types { get { return mTypeFilter.types; } }

        #endregion

        #region BaseFilter Methods

        /// <summary>
        /// Equality comparison on all the elment types in this filter.
        /// </summary>
        public override bool Equals(Object o)
        {
            if (o.GetType() != typeof(BelowOrAtType))
            {
                return false;
            }

            // Only the chosen types are compared. mDescendants is derived from them, so it needs
            // no comparison.
            return mTypeFilter.Equals(((BelowOrAtType)o).mTypeFilter);
        }

        /// <summary>
        /// Hash code based on hash code of type list.
        /// </summary>
        public override int GetHashCode()
        {
            return mTypeFilter.GetHashCode();
        }

        /// <summary>
        /// Make a copy of this BelowOrAtType.
        /// </summary>
        public override Object Clone()
        {
            BelowOrAtType copy = new BelowOrAtType();
            // Both filters are cloned so the copy can be changed independently.
            copy.mDescendants = (TypeFilter)mDescendants.Clone();
            copy.mTypeFilter = (TypeFilter)mTypeFilter.Clone();
            return copy;
        }

        /// <summary>
        /// Determinte if any of the elements above this element is of the same type as any in the
        /// type list. Returns true if so.
        /// </summary>
        /// <param name="ele">The element to be tested.</param>
        public override bool Valid(DbElement ele)
        {
            DbElement test = ele;
            while (!test.IsNull)
            {
                // The descendant check comes first, so an element whose type cannot lie under any
                // target type ends the walk with false.
                if (!mDescendants.Valid(test))
                    return false;

                // The test includes the element itself, which gives the "or at" behaviour.
                if (mTypeFilter.Valid(test))
                {
                    return true;
                }
                test = test.Owner;
            }

            return false;
        }

        /// <summary>
        /// As for Valid but ignores hierachy scanning for the purpose of optimisation.
        /// As the type of elements below this element cannot be changed, we do not
        /// need to scan below.
        /// Therefore scan below is equal to an 'at' type filter.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            // If the filter allows scanning below then the element could
            // have the style.
            if (mTypeFilter.ScanBelow(ele))
            {
                return true;
            }

            // If this element is also valid then filter scan can include
            // this element.
            return Valid(ele);
        }
        #endregion

        //  ============
        //  Descendants
        //  ============

        /// <summary>
        /// Add type and its descendants to the list of types that stop the selection process.
        /// </summary>
        /// <param name="type">the type.</param>
        private void AddDescendants(DbElementType type)
        {
            // Unlike BelowType, the types themselves go into the descendant set, because the walk
            // also tests the element itself and must not stop on an element of the target type.
            this.mDescendants.Add(type);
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
