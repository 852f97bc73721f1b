namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;

    /// <summary>
    /// Wraps a filter built by BaseAttributeFilter for the InRange operator and forwards every call
    /// to it, so matching and index use follow the wrapped filter.
    /// </summary>
    public class AttributeRangeFilter : BaseFilter
    {
        private BaseFilter m_actualFilter;

        public AttributeRangeFilter(DbAttribute att, object lowValue, object highValue)
        {
            // Both bounds are cast to string, so passing any other type throws here; the bounds
            // are joined with one space, e.g. "10" and "20" give "10 20".
            string str = ((string)lowValue) + " " + ((string)highValue);
            m_actualFilter = BaseAttributeFilter.GetAttributeFilter(att, FilterOperator.InRange, str);
        }

        public override bool Equals(object o)
        {
            // Compares the wrapped filter with o directly, so a wrapper is not compared as a
            // wrapper.
            return m_actualFilter.Equals(o);
        }

        public override int GetHashCode()
        {
            return m_actualFilter.GetHashCode();
        }

        private AttributeRangeFilter(BaseFilter filt)
        {
            m_actualFilter = filt;
        }

        public override object Clone()
        {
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
