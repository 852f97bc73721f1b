using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.CommandLine;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter for an INT field
    /// </summary>
    public class FieldIntFilter : BaseFilter
    {
        private DbNounField m_field;
        private int m_val;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="field"></param>
        /// <param name="val"></param>
        public FieldIntFilter(DbNounField field,int val) 
        {
            // The value is matched exactly against the field read from the element's actual type.
            m_field = field;
            m_val = val;
        }

        /// <summary>
        /// Public property for field
        /// </summary>
        public DbNounField Field
        {
            get
            {
                return m_field;
            }
            set
            {
                m_field = value;
            }
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="o">Other filter</param>
        /// <returns>Equal the same</returns>
        public override bool Equals(object o)
        {
            // Exact type match only; a null argument throws here.
            if (o.GetType() != typeof(FieldIntFilter))
                return false;
            FieldIntFilter f = (FieldIntFilter)o;
            return (m_field == f.m_field && m_val==f.m_val);
        }

	      /// <summary>
	      /// Get Hash code
	      /// </summary>
	      /// <returns>Hash</returns>
	      public override int GetHashCode()
	      {
            // Hashes the field alone, which keeps equal filters with equal hashes while unequal
            // values may collide.
            return m_field.GetHashCode();
	      }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>New filter object</returns>
        public override System.Object Clone()
        {
            FieldIntFilter dbf = new FieldIntFilter(m_field,m_val);
            return dbf;
        }

        /// <summary>
        /// Filter function
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns>True if element passed filter</returns>
        public override bool Valid(Melnovo.Core.Database.DbElement ele)
        {
            try
            {
                DbElementType et = ele.GetActualType();
                // Reads from the element's type, so every element of the same type passes or fails
                // together.
                int val = et.GetInteger(m_field);
                // A PDMS error reading the field makes the element fail the filter.
                return (val == m_val);
            }
            catch (Melnovo.Core.Utilities.Messaging.PdmsException)
            {
            }
            return false;
        }
        /// <summary>
        /// Call to see if this element should be scanned if its members should be scanned
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns></returns>
        public override bool ScanBelow(Melnovo.Core.Database.DbElement ele)
        {
            return true;
        }
    }
}
