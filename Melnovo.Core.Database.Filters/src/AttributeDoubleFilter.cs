/*
 * Two filters test one double-valued attribute of a database element: one compares it with a
 * single value using a FilterOperator, and the other checks that it lies within an inclusive
 * low-high range. Each constructor replaces a null attribute with DbAttribute.GetDbAttribute(0).
 * Valid reads the element's value through GetValidDouble and rejects elements with no valid value
 * before any comparison. Both filters return true from ScanBelow, and Clone builds a new instance
 * from the same fields.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;

    public class AttributeDoubleFilter : BaseFilter
    {
        private DbAttribute m_Att;
        private FilterOperator m_Oper;
        private double m_Value;

		private AttributeDoubleFilter()
		{// prevent paramless constructor by private method
		}

        public AttributeDoubleFilter(DbAttribute att, FilterOperator filterOperator, double attValue)
        {
            m_Att = att;
            if (m_Att == null)
                m_Att = DbAttribute.GetDbAttribute(0);
            m_Oper = filterOperator;
            m_Value = attValue;
        }

        public override object Clone()
        {
            return new AttributeDoubleFilter(m_Att, m_Oper, m_Value);
        }

        public override bool Equals(object o)
        {
            // An exact type match is required, so an instance of a derived type never equals this
            // filter.
            if (o.GetType() != typeof(AttributeDoubleFilter))
                return false;
            AttributeDoubleFilter filter = (AttributeDoubleFilter)o;
            return (this.m_Att == filter.m_Att && this.m_Oper == filter.m_Oper && this.m_Value == filter.m_Value);
        }

        public override int GetHashCode()
        {
            // Only the attribute and the value truncated toward zero feed the hash, e.g. 3.7 and
            // 3.2 both add 3. Filters that differ only in operator or fraction therefore share a
            // hash, but Equals still tells them apart.
            return m_Att.GetHashCode() + (int)m_Value;
        }

        public override bool Valid(DbElement ele)
        {
            double val = 0;
            // An element with no valid double fails every operator, DoesNotEqual included.
            if (!ele.GetValidDouble(m_Att, ref val))
                return false;
            switch (m_Oper)
            {
                case FilterOperator.Equals:
                    return (val == m_Value);
                case FilterOperator.DoesNotEqual:
                    return (val != m_Value);
                case FilterOperator.LessThan:
                    return (val < m_Value);
                case FilterOperator.LessThanOrEqualTo:
                    return (val <= m_Value);
                case FilterOperator.GreaterThan:
                    return (val > m_Value);
                case FilterOperator.GreaterThanOrEqualTo:
                    return (val >= m_Value);
            }
            // Operators not listed above, such as InRange or StartsWith, reject every element.
            return false;
        }

        public DbAttribute Attribute
        {
            set
            {
                m_Att = value;
            }
            get
            {
                return m_Att;
            }
        }

        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }
    }

    public class AttributeDoubleRangeFilter : BaseFilter
    {
        private DbAttribute m_Att;
        private double m_LoValue;
        private double m_HiValue;

        private AttributeDoubleRangeFilter()
        {// prevent paramless constructor by private method
        }

        public AttributeDoubleRangeFilter(DbAttribute att, double LoValue, double HiValue)
        {
            m_Att = att;
            if (m_Att == null)
                m_Att = DbAttribute.GetDbAttribute(0);
            m_LoValue = LoValue;
            m_HiValue = HiValue;
        }
        public override object Clone()
        {
            return new AttributeDoubleRangeFilter(m_Att, m_LoValue, m_HiValue);
        }

        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeDoubleRangeFilter))
                return false;
            AttributeDoubleRangeFilter filter = (AttributeDoubleRangeFilter)o;
            return (this.m_Att == filter.m_Att && this.m_LoValue == filter.m_LoValue && this.m_HiValue == filter.m_HiValue);
        }

        public override int GetHashCode()
        {
            // The hash uses only the attribute and the truncated low bound and ignores the high
            // bound, which stays consistent with Equals.
            return m_Att.GetHashCode() + (int)m_LoValue;
        }

        public DbAttribute Attribute
        {
            set
            {
                m_Att = value;
            }
            get
            {
                return m_Att;
            }
        }

        public override bool Valid(DbElement ele)
        {
            double val = 0;
            if (!ele.GetValidDouble(m_Att, ref val))
                return false;
            // Both bounds are inclusive: with 5 and 10, the values 5 and 10 pass and 4.9 fails; a
            // low bound above the high bound passes nothing.
            return (val >= m_LoValue && val <= m_HiValue);
        }

        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }
    }
}
