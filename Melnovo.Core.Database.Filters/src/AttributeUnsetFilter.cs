/*
 * Passes elements whose attribute's text form, lowered in case, is "unset"; with the Not flag set,
 * it instead passes elements whose text form is anything else.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;

    public class AttributeUnsetFilter : BaseFilter
    {
        private DbAttribute m_att;
        /// <summary>
        /// When true, Valid inverts the unset test; it defaults to false.
        /// </summary>
        private bool m_notFlag = false;

        public AttributeUnsetFilter(DbAttribute att)
        {
            m_att = att;
            if (m_att == null)
                m_att = DbAttribute.GetDbAttribute(0);
        }

        public AttributeUnsetFilter(DbAttribute att, bool not)
        {
            m_att = att;
            m_notFlag = not;
            if (m_att == null)
                m_att = DbAttribute.GetDbAttribute(0);
        }
        public DbAttribute Attribute
        {
            set
            {
                m_att = value;
            }
            get
            {
                return m_att;
            }
        }
        public bool Not
        {
            get
            {
                return m_notFlag;
            }
            set
            {
                m_notFlag = value;
            }
        }

        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            // An as cast is used, so a derived instance can compare equal, and null or other types
            // give false.
            AttributeUnsetFilter filter = o as AttributeUnsetFilter;
            if (filter == null)
                return false;
            return (m_att == filter.m_att && m_notFlag == filter.m_notFlag);
        }

        public override int GetHashCode()
        {
            // The hash ignores the Not flag, so a filter and its negation share a hash while
            // Equals separates them.
            return m_att.GetHashCode();
        }

        public override object Clone()
        {
            return new AttributeUnsetFilter(m_att, m_notFlag);
        }

        public override bool Valid(DbElement ele)
        {
            bool val = false;
            try
            {
                // ToLower makes "UNSET" and "Unset" match as well.
                string res = ele.GetAsString(m_att).ToLower();
                val = ("unset".Equals(res));
                if (m_notFlag)
                    val = !val;
            }
            catch (Melnovo.Core.Utilities.Messaging.PdmsException)
            {
            }
            // If GetAsString throws PdmsException, val stays false, so the element is rejected
            // even when Not is set.
            return val;
        }

        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }
    }
}
