/*
 * Wraps whichever attribute filter BaseAttributeFilter.GetAttributeFilter builds for an InRange
 * test on the given bounds. Valid, ScanBelow, AlternativeEnumerator, Equals, GetHashCode and Clone
 * all forward to that inner filter.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;

    public class AttributeRangeFilter : BaseFilter
    {
        private BaseFilter m_actualFilter;

        public AttributeRangeFilter(DbAttribute att, object lowValue, object highValue)
        {
            // The text forms of the bounds are joined with one space, e.g. "10" and "20" give
            // "10 20".
            string str = lowValue + " " + highValue;
            m_actualFilter = BaseAttributeFilter.GetAttributeFilter(att, FilterOperator.InRange, str);
        }

        public override bool Equals(object o)
        {
            // Compares the wrapped filter with o, taking the wrapped filter of o when o is a
            // wrapper.
            AttributeRangeFilter other = o as AttributeRangeFilter;
            return m_actualFilter.Equals(other != null ? other.m_actualFilter : o);
        }

        public override int GetHashCode()
        {
            // Delegating means a wrapper hashes the same as the filter it wraps, which matches
            // Equals, since Equals also accepts a bare inner filter.
            return m_actualFilter.GetHashCode();
        }

        /// <summary>
        /// Clone uses this constructor to wrap an already built filter without rebuilding it from
        /// bounds.
        /// </summary>
        private AttributeRangeFilter(BaseFilter filt)
        {
            m_actualFilter = filt;
        }

        public override object Clone()
        {
            // The inner filter is cloned too, so the copy shares no filter instance with the
            // original.
            return new AttributeRangeFilter((BaseFilter) m_actualFilter.Clone());
        }

        public override bool Valid(DbElement ele)
        {
            return m_actualFilter.Valid(ele);
        }

        public override bool ScanBelow(DbElement ele)
        {
            return m_actualFilter.ScanBelow(ele);
        }

        public override System.Collections.IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            return m_actualFilter.AlternativeEnumerator(db, out priority);
        }
    }
}
