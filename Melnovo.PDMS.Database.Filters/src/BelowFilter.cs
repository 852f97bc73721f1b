using System;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    #region BelowFilter
    /// <summary>
    /// Encapsulates filtering for elements 'below' a given element.
    /// </summary>
    public class BelowFilter : BaseFilter
    {
        #region Members
        /// <summary>
        /// The embedded filter.
        /// </summary>
        private BaseFilter mFilter;
        #endregion

        #region Constructors

        /// <summary>
        /// Create a newly initialised BelowFilter using the given embedded filter.
        /// </summary>
        /// <param name="filter">The filter to embed.</param>
        public BelowFilter(BaseFilter filter)
        {
            // The embedded filter is kept by reference and is only copied in Clone.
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
            if (o.GetType() != typeof(BelowFilter))
            {
                return false;
            }

            // Equality delegates to the embedded filters, so two BelowFilters are equal when what
            // they wrap is equal.
            return mFilter.Equals(((BelowFilter)o).mFilter);
        }

        /// <summary>
        /// Returns hash code for this class.
        /// </summary>
        public override int GetHashCode()
        {
            return mFilter.GetHashCode();
        }

        /// <summary>
        /// Make a copy of this BelowFilter.
        /// </summary>
        public override Object Clone()
        {
            // The embedded filter is deep-copied so the copy can be changed without affecting this
            // one.
            BelowFilter copy = new BelowFilter((BaseFilter)mFilter.Clone());
            return copy;
        }

        /// <summary>
        /// Determine if any of the elements above this element pass the embedded filter.
        /// </summary>
        /// <param name="ele">Element to be tested.</param>
        /// <returns>True if any element above this one returns true for the embedded filter.</returns>
        public override bool Valid(DbElement ele)
        {
            // The walk starts at the owner, so the element itself is never tested; this is what
            // makes the filter strictly "below".
            DbElement test = ele.Owner;
            // The walk stops at a null owner, above the top of the hierarchy, and returns false if
            // no ancestor matched.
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
        /// As for ValidElement but ignores hierachy scanning for the purpose of optimisation.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            // If this element is valid, then there it could have
            // the style below.
            if (mFilter.Valid(ele))
            {
                // A match here means every descendant of this element is below a match.
                return true;
            }

            // If the filter allows scanning below then the
            // filter could apply to any element below this one.
            if (mFilter.ScanBelow(ele))
            {
                return true;
            }

            // If this element is valid then it could
            // have the style (our filter)
            if (Valid(ele))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
    #endregion
}
