using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.CommandLine;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter for a field that must be set to true
    /// </summary>
    public class FieldTrueFilter : BaseFilter
    {
        private DbNounField m_field;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="field"></param>
        public FieldTrueFilter(DbNounField field) 
        {
            m_field = field;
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
            if (o.GetType() != typeof(FieldTrueFilter))
                return false;
            FieldTrueFilter f = (FieldTrueFilter)o;
            // Only the field is compared, since it is the filter's sole setting.
            return (m_field == f.m_field);
        }

	      /// <summary>
	      /// Get Hash code
	      /// </summary>
	      /// <returns>Hash</returns>
	      public override int GetHashCode()
	      {
            return m_field.GetHashCode();
	      }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>New filter object</returns>
        public override System.Object Clone()
        {
            FieldTrueFilter dbf = new FieldTrueFilter(m_field);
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
                // The element passes only when its type has the field set true; a PDMS error fails
                // it.
                bool val = et.GetBool(m_field);
                return (val);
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
