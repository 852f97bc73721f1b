using Melnovo.Core.Utilities.Interrupt;
using System.Collections;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// A collection of Database elements.
	/// The collection is based on graph theory. The root element defines a first
	/// level of children (the children of the target element). Each of these children
	/// can themselves be regarded as roots and their children calculated and so on.
	/// </summary>
	public class DBElementCollection : IEnumerable
	{

		/// <summary>
		/// Left null when the root is not a world element, or when the parameterless constructor is
		/// used.
		/// </summary>
		internal Db[] m_dbs;
		internal DbElement m_Root;
		internal BaseFilter m_Filt;
		internal bool m_TestRoot = true;

		private Interrupt m_interrupt;

		/// <summary>
		/// Creates a collection containing all children of the World element that match the TrueFilter.
		/// </summary>
		public DBElementCollection()
		{
			// This constructor leaves the database array unset, unlike the other constructors that
			// start at the world.
			m_Filt = new TrueFilter();
			m_Root = DbElement.GetElement();
		}

		/// <summary>
		/// Creates a collection from the World element that matches the given filter.
		/// </summary>
		/// <param name="filt">The filter to match elements to these subject.</param>
		public DBElementCollection( BaseFilter filt )
		{
			m_Filt = filt;
			m_dbs = MDB.CurrentMDB.GetDBArray( MDB.CurrentMDB.DefaultType() );
			m_Root = DbElement.GetElement();
		}

		/// <summary>
		/// Creates a collection from the World element that matches the given filter.
		/// </summary>
		/// <param name="type">The DB type.</param>
		/// <param name="filt">The filter to match elements to these subject.</param>
		public DBElementCollection( DbType type, BaseFilter filt )
		{
			m_Filt = filt;
			m_dbs = MDB.CurrentMDB.GetDBArray( type );
			m_Root = DbElement.GetElement();
		}

		/// <summary>
		/// Creates a collection comprising all the children of the given root.
		/// </summary>
		/// <param name="root"></param>
		public DBElementCollection( DbElement root )
		{
			m_Filt = new TrueFilter();
			SetRoot( root );
		}

		/// <summary>
		/// Creates a collection comprising all the children of the given root that
		/// match the given filter.
		/// </summary>
		/// <param name="root">Element to query.</param>
		/// <param name="filt">Filter to be matched by elements.</param>
		public DBElementCollection( DbElement root, BaseFilter filt )
		{
			m_Filt = filt;
			SetRoot( root );
		}

		private void SetRoot( DbElement root )
		{
			this.m_Root = root;
			// For a world root, the whole database array of that type is searched only when the
			// root's database is the first one of the type. Any other world root searches just its
			// own database.
			if( root.GetElementType() == DbElementTypeInstance.WORLD )
			{
				Db rootdb = root.Db;
				DbType type = root.DbType;
				Db first = MDB.CurrentMDB.GetFirstDB( type );
				// A null first database also falls back to searching only the root's database.
				if( first != null && rootdb.Number == first.Number )
				{
					m_dbs = MDB.CurrentMDB.GetDBArray( type );
				}
				else
				{
					this.m_dbs = new Db[1];
					this.m_dbs[0] = rootdb;
				}
			}
		}

		/// <summary>
		/// Creates a collection comprising all the children below the given root that
		/// match the given filter.
		/// </summary>
		/// <param name="db">Database element to use.</param>
		/// <param name="filt">Filter to be matched by elements.</param>
		public DBElementCollection( Db db, BaseFilter filt )
		{
			m_Filt = filt;
			m_dbs = new Db[1];
			m_dbs[0] = db;
			m_Root = DbElement.GetElement();
		}

		/// <summary>
		/// Creates a collection comprising all the children below the given root that
		/// match the given filter.
		/// </summary>
		/// <param name="dbs">Database elements to use.</param>
		/// <param name="filt">Filter to be matched by elements.</param>
		public DBElementCollection( Db[] dbs, BaseFilter filt )
		{
			m_Filt = filt;
			m_dbs = dbs;
			m_Root = DbElement.GetElement();
		}

		/// <summary>
		/// Gets and sets the filter which will reduce the set of elements from those
		/// that are below the root.
		/// </summary>
		public BaseFilter Filter
		{
			get
			{
				return m_Filt;
			}
			set
			{
				m_Filt = value;
			}
		}

		/// <summary>
		/// Gets and sets whether the root element should be included in the collection.
		/// The default is true i.e. include it.
		/// </summary>
		public bool IncludeRoot
		{
			get
			{
				return m_TestRoot;
			}
			set
			{
				m_TestRoot = value;
			}
		}

		/// <summary>
		/// Sets the interrupt used while enumerating the collection.
		/// </summary>
		public Interrupt Interrupt
		{
			// The getter is private, so only this class reads the interrupt when it builds the
			// enumerator.
			private get { return m_interrupt; }
			set { m_interrupt = value; }
		}

		#region IEnumerable Members

		/// <summary>
		/// Returns an IEnumerator
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			// Each call creates a new enumerator over the current root, filter and interrupt.
			return new DBElementEnumerator( this, Interrupt );
		}

		#endregion
	}
}
