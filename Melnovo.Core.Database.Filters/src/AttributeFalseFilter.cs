using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// This filter performs a test to see if the value of the particular attribute supplied is false. 
    /// </summary>
    public class AttributeFalseFilter : BaseFilter
    {
        /// <summary>
        /// Member data for this class.
        /// </summary>
        private DbAttribute m_att;

        /// <summary>
        /// Constructor which initialises the filter to accept a particular attribute.
        /// </summary>
        public AttributeFalseFilter(DbAttribute att)
        {
            m_att = att;
            // A null attribute is replaced by the attribute with id 0, so the field is not null
            // after construction.
            if (m_att == null)
                m_att = DbAttribute.GetDbAttribute(0);
        }

        /// <summary>
        /// Provide access to the attribute this filter class is using.
        /// </summary>
        public DbAttribute Attribute
        {
            get
            {
                return m_att;
            }
            set
            {
                m_att = value;
            }
        }

        /// <summary>
        /// Provides a value equality operator.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeFalseFilter))
            {
                return false;
            }

            AttributeFalseFilter filter = (AttributeFalseFilter)o;

            // The attributes are compared with ==, not by their contents.
            return (m_att == filter.m_att);
        }

        /// <summary>
        /// Provide a hashcode implementation by simply calling the GetHashcode on the attribute.
        /// </summary>
        public override int GetHashCode()
        {
            return m_att.GetHashCode();
        }

        /// <summary>
        /// Clone method for copying objects of this type.
        /// </summary>
        public override object Clone()
        {
            return new AttributeFalseFilter(m_att);
        }

        /// <summary>
        /// Returns True if the element actually has the attribute (although it cannot infer/defaulted attributes of pseudo attributes) and it is false.
        /// </summary>
        public override bool Valid(DbElement ele)
        {
            try
            {
                // GetBool throws PdmsException when the element lacks the attribute; that is
                // caught below, so such elements fail.
                bool res = ele.GetBool(m_att);
                return !res;
            }
            catch(PdmsException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns True.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }
    }
}
