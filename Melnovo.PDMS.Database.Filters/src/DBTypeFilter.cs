using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.CommandLine;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter for DB type
    /// </summary>
    public class DBTypeFilter : BaseFilter
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="type">Type to filter on</param>
        public DBTypeFilter(DbType type) 
        {
            m_dbtype = type;
        }

        /// <summary>
        /// Public property for type
        /// </summary>
        public DbType Type
        {
            get
            {
                return m_dbtype;
            }
            set
            {
                m_dbtype=value;
            }
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="o">Other filter</param>
        /// <returns>Equal the same</returns>
        public override bool Equals(object o)
        {
            // Compares exact runtime types, so a subclass never equals a DBTypeFilter; a null
            // argument throws here.
            if (o.GetType() != typeof(DBTypeFilter))
                return false;
            DBTypeFilter f = (DBTypeFilter)o;
            return (m_dbtype == f.m_dbtype);
        }

	      /// <summary>
	      /// Get Hash code
	      /// </summary>
	      /// <returns>Hash</returns>
	      public override int GetHashCode()
	      {
            // Hashes only the database type, matching the one field Equals compares.
            return m_dbtype.GetHashCode();
	      }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>New filter object</returns>
        public override System.Object Clone()
        {
            DBTypeFilter dbf = new DBTypeFilter(m_dbtype);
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
                // Reading the database type can raise a PDMS error; such elements are treated as
                // failing.
                DbType et = ele.DbType;
                return et == m_dbtype;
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
            // The database type says nothing about members, so every element is scanned below.
            return true;
        }


        #region Data
        DbType m_dbtype;
        #endregion

    }
}
