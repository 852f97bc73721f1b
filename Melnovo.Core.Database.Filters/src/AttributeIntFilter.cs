/*
 * These are the integer counterparts of the double filters: one compares an attribute's integer
 * value with a single value by operator, and the other checks an inclusive range. Valid reads the
 * value with GetValidInteger and rejects elements that lack one. Unlike the double filters, both
 * override AlternativeEnumerator. For a table attribute it can return an enumerator over an
 * IntTable with priority 200; otherwise it returns null with priority 0.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;
    using System.Collections;

    public class AttributeIntFilter : BaseFilter
    {
        private DbAttribute m_Att;
        private FilterOperator m_Oper;
        private int m_Value;

		private AttributeIntFilter()
		{// prevent default-constructor by private method
			}

        public AttributeIntFilter(DbAttribute att, FilterOperator filterOperator, int attValue)
        {
            m_Att = att;
            if (m_Att == null)
                m_Att = DbAttribute.GetDbAttribute(0);
            m_Oper = filterOperator;
            m_Value = attValue;
        }

        public override object Clone()
        {
            return new AttributeIntFilter(m_Att, m_Oper, m_Value);
        }

        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeIntFilter))
                return false;
            AttributeIntFilter filter = (AttributeIntFilter)o;
			if (this.m_Att == filter.m_Att && this.m_Oper == filter.m_Oper)
			{
				return (this.m_Value == filter.m_Value);
			}
			else
			{
				return false;
			}
        }

        public override int GetHashCode()
        {
            // The hash sums the attribute hash and the value and leaves the operator out, so equal
            // filters still hash alike.
            return m_Att.GetHashCode() + m_Value;
        }

        public override bool Valid(DbElement ele)
        {
            int val = 0;
            // A missing or invalid integer value fails every operator, DoesNotEqual included, and
            // unlisted operators fall through to false below.
            if (!ele.GetValidInteger(m_Att, ref val))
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

        public override IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            // Priority starts at 0 so that every null return reports no usable shortcut.
            priority = 0;
            // Only equality can be served from the table, as a lookup from m_Value to m_Value.
            if (m_Oper != FilterOperator.Equals)
                return null;
            if (m_Att.isTable)
            {
                // If any default of the attribute equals the value, no table enumerator is offered
                // and null is returned with priority still 0.
                int[] defaults = m_Att.GetAllIntegerDefaults();
                foreach (int i in defaults)
                {
                    if (i == m_Value)
                        return null; /*short circuit if default is same as value*/
                }
                priority = 200; /* quite efficient to scan an int table; well prioritized */
                // Both bounds are m_Value, so the table enumeration covers only the single
                // requested value.
                IntTable IntTable = IntTable.GetIntTable(db, m_Att, m_Value, m_Value);
                IEnumerator i1 = IntTable.GetEnumerator();
                return i1;
            }
            return null;
        }

    }

	public class AttributeIntRangeFilter : BaseFilter
    {
        private DbAttribute m_Att;
        private int m_LoValue;
        private int m_HiValue;

		private AttributeIntRangeFilter()
		{// prevent paramless constructor by private method
			}

        public AttributeIntRangeFilter(DbAttribute att, int LoValue, int HiValue)
        {
            m_Att = att;
            if (m_Att == null)
                m_Att = DbAttribute.GetDbAttribute(0);
            m_LoValue = LoValue;
            m_HiValue = HiValue;
        }
        public override object Clone()
        {
            return new AttributeIntRangeFilter(m_Att, m_LoValue, m_HiValue);
        }

        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeIntRangeFilter))
                return false;
            AttributeIntRangeFilter filter = (AttributeIntRangeFilter)o;
            return (this.m_Att == filter.m_Att && this.m_LoValue == filter.m_LoValue &&
                this.m_HiValue == filter.m_HiValue);
        }

        public override int GetHashCode()
        {
            // The high bound is left out of the hash, e.g. ranges 1..5 and 1..9 on one attribute
            // share a hash.
            return m_Att.GetHashCode() + m_LoValue;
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
            int val = 0;
            if (!ele.GetValidInteger(m_Att, ref val))
                return false;
            // The range is inclusive at both ends: with 1 and 5, the values 1 and 5 pass and 6
            // fails.
            return (val >= m_LoValue && val <= m_HiValue);
        }

        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }

        public override IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            priority = 0;
            // No operator check is needed here, unlike the single-value filter, which requires
            // Equals.
            if (m_Att.isTable)
            {
                int[] defaults = m_Att.GetAllIntegerDefaults();
            foreach (int i in defaults)
                {
                    // A default inside the range, e.g. default 0 with the range -1..3, makes the
                    // method return null with priority 0.
                    if (i >= m_LoValue && i <= m_HiValue)
                        return null; /*short circuit if default lies within the range*/
                }
                priority = 200; /* quite efficient to scan an int table; well prioritized */
                // The table is queried with the filter's own low and high bounds.
                IntTable IntTable = IntTable.GetIntTable(db, m_Att, m_LoValue, m_HiValue);
                IEnumerator i1 = IntTable.GetEnumerator();
                return i1;
            }
            return null;
        }
    }
}
