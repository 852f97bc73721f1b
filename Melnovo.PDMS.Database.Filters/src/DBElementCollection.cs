using System;
using System.Collections.Generic;

using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Provides a collection of elements within the PDMS database.
    /// The elements are fetched on demand to reduce the memory footprint.
    /// </summary>
    public class DBElementCollection : System.Collections.IEnumerable
    {
        #region Members

        /// <summary>
        /// When m_dbs is null, the enumeration relies on m_Root alone. The constructors set either
        /// m_dbs, m_Root, or both.
        /// </summary>
        internal Db[] m_dbs = null;
        internal DbElement m_Root = null;
        internal BaseFilter m_Filt = null;
        /// <summary>
        /// Defaults to false, so the root is not itself tested unless IncludeRoot is set.
        /// </summary>
        internal Boolean m_TestRoot = false;

        #endregion
        #region Constructors

        /// <summary>
        /// Descends through the entire MDB starting at world.
        /// </summary>
        public DBElementCollection()
        {
            m_Filt = new TrueFilter();
            // With no argument, the root is the element returned by the API, described as the
            // world.
            m_Root = DbElement.GetElement();
        }

        /// <summary>
        /// Descends through the databases of the current MDB's default type using a specified filter.
        /// </summary>
        /// <param name="filt">The filter to apply.</param>
        public DBElementCollection(BaseFilter filt)
        {
            m_Filt = filt;
            // Reads the current MDB when the collection is built, so a later change of MDB does
            // not update it.
            m_dbs = MDB.CurrentMDB.GetDBArray(MDB.CurrentMDB.DefaultType());
        }

        /// <summary>
        /// Descends through the entire MDB starting at world using a specified filter,
        /// for the specified database type.
        /// </summary>
        /// <param name="type">The database type to find the elements from.</param>
        /// <param name="filt">The filter to apply.</param>
        public DBElementCollection(DbType type, BaseFilter filt)
        {
            m_Filt = filt;
            m_dbs = MDB.CurrentMDB.GetDBArray(type);
        }

        /// <summary>
        /// Descends through all the databases at a given level under the root given.
        /// </summary>
        /// <param name="root">The root element.</param>
        public DBElementCollection(DbElement root)
        {
            m_Filt = new TrueFilter();
            SetRoot(root);
        }

        /// <summary>
        /// Descends all the databases at a given level under the provided root, and filters accordingly.
        /// </summary>
        /// <param name="root">The root element.</param>
        /// <param name="filt">The filter to apply.</param>
        public DBElementCollection(DbElement root, BaseFilter filt)
        {
            m_Filt = filt;
            SetRoot(root);
        }

        /// <summary>
        /// Sets the root element and, for a WORLD root, the databases to search.
        /// </summary>
        private void SetRoot(DbElement root)
        {
            // For a root that is not a WORLD, m_dbs stays null and only m_Root limits the search.
            m_Root = root;

            // If root is a WORLD, we only have to search a
            // subset of the available databases. The subset
            // that are those of the type defined by the
            // world element.
            if (root.GetElementType() == DbElementTypeInstance.WORLD)
            {
                Db db = root.Db;
                DbType dbType = root.DbType;
                Db firstDB = MDB.CurrentMDB.GetFirstDB(dbType);
                // Databases are compared by number. A null first database takes the else branch
                // and searches only the root's own database.
                if (firstDB != null && db.Number == firstDB.Number)
                {
                    // The root is the first of the MDB or DESIGN DBs, we can
                    // search through all the DESIGN DBEs in the MDB.
                    m_dbs = MDB.CurrentMDB.GetDBArray(dbType);
                }
                else
                {
                    // The root is not the FIRST so we can only search throug
                    // the descendants of the root.
                    m_dbs = new Db[] { db };
                }
            }
        }

        /// <summary>
        /// As for the above overload, descends through the specified database only.
        /// </summary>
        /// <param name="db">The Db to find elements within.</param>
        /// <param name="filt">The filter to apply.</param>
        public DBElementCollection(Db db, BaseFilter filt)
        {
            m_Filt = filt;
            m_dbs = new Db[] { db };
        }

        /// <summary>
        /// Descends through all the databases given with the given filter applied.
        /// </summary>
        /// <param name="dbs">An array of Db objects to use.</param>
        /// <param name="filt">The filter to apply.</param>
        public DBElementCollection(Db[] dbs, BaseFilter filt)
        {
            m_Filt = filt;
            // The array is kept by reference, so later changes to it by the caller are seen by
            // this collection.
            m_dbs = dbs;
        }
        #endregion
        #region Accessors

        /// <summary>
        /// Read/write access to the Filter that is applied to this
        /// collection.
        /// </summary>
        public BaseFilter Filter
        {
            get { return m_Filt; }
            set { m_Filt = value; }
        }
        /// <summary>
        /// Read/write access to the Include Root flag. This flag denotes if
        /// the Root should be considered as an element within the collection.
        /// </summary>
        /// <value>True if the root is to be considered an element within this collection, otherwise false.</value>
        public bool IncludeRoot
        {
            get { return m_TestRoot; }
            set { m_TestRoot = value; }
        }

        #endregion
        #region IEnumerator Members

        /// <summary>
        /// Provide an approriate enumerator for this collection.
        /// </summary>
        /// <returns>An IEnumerator object that is tied to this collection.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Instantiate a new enumerator linked to this collection.
            return new DBElementEnumerator(this);
        }
        #endregion
    }
}
