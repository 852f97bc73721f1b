/*
 * Compares an element's attribute, read as text, with a string using Equals, DoesNotEqual,
 * StartsWith or EndsWith. STRING attributes are read with GetValidString and all others with
 * GetValidAsString, and an element with no valid value is rejected. AlternativeEnumerator offers a
 * NameTable enumerator with priority 200 for Equals or StartsWith on table string attributes.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;
    using System.Collections;

    public class AttributeStringFilter : BaseFilter
    {
        private DbAttribute m_Att;
        private FilterOperator m_Oper;
        private string m_Value;

		private AttributeStringFilter()
		{// prevent paramless constructor by private method
			}

        public AttributeStringFilter(DbAttribute att, FilterOperator filterOperator, string attValue)
        {
            m_Att = att;
            if (m_Att == null)
                m_Att = DbAttribute.GetDbAttribute(0);
            m_Oper = filterOperator;
            m_Value = attValue;
        }

        public override object Clone()
        {
            return new AttributeStringFilter(m_Att, m_Oper, m_Value);
        }

        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeStringFilter))
                return false;
            AttributeStringFilter filter = (AttributeStringFilter)o;
            return (this.m_Att == filter.m_Att && this.m_Oper == filter.m_Oper && this.m_Value == filter.m_Value);
        }

        public override int GetHashCode()
        {
            // Only the attribute is hashed, so filters on one attribute with different values or
            // operators share a hash.
            return m_Att.GetHashCode();
        }

        public override bool Valid(DbElement ele)
        {
            string val = null;
            // Non-string attributes are compared by the text that GetValidAsString returns for
            // them.
            if (m_Att.Type == DbAttributeType.STRING)
            {
                if (!ele.GetValidString(m_Att, ref val))
                    return false;
            }
            else
            {
                if (!ele.GetValidAsString(m_Att, ref val))
                    return false;
            }
            switch (m_Oper)
            {
                case FilterOperator.Equals:
                    // The == and != operators on strings compare ordinally and case-sensitively.
                    return (val == m_Value);
                case FilterOperator.DoesNotEqual:
                    return (val != m_Value);
                case FilterOperator.StartsWith:
                    // The single-argument StartsWith and EndsWith use culture-sensitive comparison
                    // under the current culture.
                    return (val.StartsWith(m_Value));
                case FilterOperator.EndsWith:
                    return (val.EndsWith(m_Value));
                case FilterOperator.Contains:
                    // Contains leaves the switch, so, like any unlisted operator, it rejects every
                    // element.
                    break;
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
            priority = 0;
            if (m_Oper != FilterOperator.Equals && m_Oper != FilterOperator.StartsWith)
                return null;
            // Only table attributes of type STRING are served from a name table; all others return
            // null with priority 0.
            if (m_Att.isTable && m_Att.Type == DbAttributeType.STRING)
            {
                string[] defaults = m_Att.GetAllStringDefaults();
                foreach (string i in defaults)
                {
                    // A default equal to the value yields null with priority 0; for StartsWith the
                    // value is compared whole, not as a prefix of the default.
                    if (i == m_Value)
                        return null; /*short circuit if default is same as value*/
                }
                priority = 200; /* string tables are efficient; so the priority is high */
                NameTable NameTable;
                // StartsWith uses the three-argument GetNameTable with the value alone, while
                // Equals uses the four-argument form with the value as both bounds.
                if (m_Oper == FilterOperator.StartsWith)
                {
                 NameTable = NameTable.GetNameTable(db, m_Att, m_Value);
                }
                else
                {
                NameTable = NameTable.GetNameTable(db, m_Att, m_Value, m_Value);
                } 
                IEnumerator i1 = NameTable.GetEnumerator();
                return i1;
            }
            return null;
        }

    }
}
