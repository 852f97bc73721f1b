/*
 * Tests a reference-valued attribute of an element against a given DbElement, supporting only
 * Equals and DoesNotEqual. Valid reads the reference through GetValidRef. AlternativeEnumerator
 * can supply a RefTable enumerator for an equality test on a table attribute.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;
    using System.Collections;

    public class AttributeRefFilter : BaseFilter
    {
        private DbAttribute m_Att;
        private DbElement m_Value;
        private FilterOperator m_Oper;

        /// <summary>
        /// This constructor sets the operator to Equals and substitutes
        /// DbAttribute.GetDbAttribute(0) for a null attribute.
        /// </summary>
        public AttributeRefFilter(DbAttribute att, DbElement reference)
        {
            m_Att = att;
            if (m_Att == null)
                m_Att = DbAttribute.GetDbAttribute(0);
            m_Value = reference;
            m_Oper = FilterOperator.Equals;
        }

        public AttributeRefFilter(DbAttribute att, FilterOperator filterOperator, DbElement reference)
        {
            m_Att = att;
            m_Value = reference;
            m_Oper = filterOperator;
        }

        public override object Clone()
        {
            return new AttributeRefFilter(m_Att, m_Oper, m_Value);
        }

        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeRefFilter))
                return false;
            AttributeRefFilter filter = (AttributeRefFilter)o;
			if (m_Att == filter.m_Att && m_Oper == filter.m_Oper)
			{
				return m_Value == filter.m_Value;
			}
			else
				return false;
        }

        public override int GetHashCode()
        {
            // The hash uses only the referenced element, so filters on different attributes with
            // the same reference share a hash, while Equals also compares attribute and operator.
            return m_Value.GetHashCode();
        }

        public override bool Valid(DbElement ele)
        {
            // This is the starting value for the ref argument; when GetValidRef returns false, the
            // element fails both operators.
            DbElement i = DbElement.GetElement();
            if (!ele.GetValidRef(m_Att, ref i))
                return false;
            switch (m_Oper)
            {
                case FilterOperator.Equals:
                    return (i == m_Value);
                case FilterOperator.DoesNotEqual:
                    return (i != m_Value);
            }
            // Any other operator rejects every element.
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
            priority = 0;
            // No table lookup is offered for operators other than Equals, or when the reference is
            // null; both cases return null with priority 0.
            if (m_Oper != FilterOperator.Equals)
                return null;
            if (m_Value.IsNull)
                return null;
            if (m_Att.isTable)
            {
                priority = 200;
                // Both bounds are the reference itself, so the lookup is for that single value,
                // with the same priority 200 the integer and string filters report.
                RefTable RefTable = RefTable.GetRefTable(db, m_Att, m_Value, m_Value);
                IEnumerator i = RefTable.GetEnumerator();
                return i;
            }
            return null;
        }
    }
}
