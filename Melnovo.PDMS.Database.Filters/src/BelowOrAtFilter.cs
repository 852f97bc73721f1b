using System;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    #region BelowOrAtFilter

    /// <summary>
    /// Encapsulates filtering for elements 'below' a given element.
    /// Within <b>this</b> filter, we state that if a given element is valid, then any decendants
    /// should also be valid as we will call ScanBelow on the embedded filter.
    /// </summary>
    public class BelowOrAtFilter : BaseFilter
    {
        /// <summary>
        /// The embedded filter.
        /// </summary>
        private BaseFilter mFilter;

        #region Constructors

        /// <summary>
        /// Create a newly initialised BelowOrAtFilter using the given embedded filter.
        /// </summary>
        /// <param name="filter">The filter to embed.</param>
        public BelowOrAtFilter(BaseFilter filter)
        {
            mFilter = filter;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Read/write access to the embedded filter.
        /// </summary>
        public BaseFilter Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }
        #endregion

        #region BaseFilter Methods

        /// <summary>
        /// Compares this filter with another filter for equality.
        /// </summary>
        public override bool Equals(Object o)
        {
            if (o.GetType() != typeof(BelowOrAtFilter))
            {
                return false;
            }

            return mFilter.Equals(((BelowOrAtFilter)o).mFilter);
        }

        /// <summary>
        /// Returns hash code for this class.
        /// </summary>
        public override int GetHashCode()
        {
            return mFilter.GetHashCode();
        }

        /// <summary>
        /// Make a copy of this BelowOrAtFilter.
        /// </summary>
        public override Object Clone()
        {
            BelowOrAtFilter copy = new BelowOrAtFilter((BaseFilter)mFilter.Clone());
            return copy;
        }

        /// <summary>
        /// Determines if this element or any element above it passes the embedded filter.
        /// </summary>
        /// <param name="ele">Element to test.</param>
        /// <returns>True if this element or any element above it returns true for the embedded filter.</returns>
        public override bool Valid(DbElement ele)
        {
            // Unlike BelowFilter, the walk starts at the element itself, so an element that passes
            // the embedded filter is valid.
            DbElement test = ele;
            while (!test.IsNull)
            {
                if (mFilter.Valid(test))
                {
                    return true;
                }
                test = test.Owner;
            }

            return false;
        }

        /// <summary>
        /// As for Valid but ignores hierachy scanning for the purpose of optimisation.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            // If the embedded filter says we can scan below ele
            // there is the possibility that something below this element
            // will satisfy the style.
            if (mFilter.ScanBelow(ele))
            {
                // If the embedded filter allows descent, matches may still lie further down.
                return true;
            }

            // If this element is also valid then
            // the scan below can include this element.
            if (Valid(ele))
            {
                // If this element or an ancestor matches, every descendant also matches, so
                // descent must continue.
                return true;
            }
            return false;
        }
        #endregion
    }
    #endregion
}
