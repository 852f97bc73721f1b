/*
 * Passes elements whose boolean attribute reads true; a null attribute is replaced by
 * DbAttribute.GetDbAttribute(0).
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using Melnovo.Core.Utilities.Messaging;
    using System;

    public class AttributeTrueFilter : BaseFilter
    {
        private DbAttribute m_att;

        public AttributeTrueFilter(DbAttribute att)
        {
            m_att = att;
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

        public override bool Equals(object o)
        {
            // Requires the exact type AttributeTrueFilter, so derived types never compare equal.
            if (o.GetType() != typeof(AttributeTrueFilter))
                return false;
            AttributeTrueFilter filter = (AttributeTrueFilter)o;
            // Equality and the hash both depend only on the attribute, so they stay consistent.
            return (m_att == filter.m_att);
        }

        public override int GetHashCode()
        {
            return m_att.GetHashCode();
        }

        public override object Clone()
        {
            return new AttributeTrueFilter(m_att);
        }

        public override bool Valid(DbElement ele)
        {
            try
            {
                // A PdmsException thrown by GetBool is swallowed and counts as false; other
                // exceptions propagate.
                return ele.GetBool(m_att);
            }
            catch (PdmsException)
            {
            }
            return false;
        }

        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }
    }
}
