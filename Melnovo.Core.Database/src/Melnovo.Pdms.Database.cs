using System;
using System.Collections;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;

internal class AssemblyVersion
{
	public const string kCopyright = "Copyright 1974 to current year.  Northgate Plant Systems Ltd and its subsidiaries. All rights reserved.";

	public const string kProductName = "Melnovo.Pdms.Database";

	public const string kDescription = "PDMS Database .NET Interface";

	public const string kCompanyName = "Northgate Plant Systems Ltd";

	public const string kFileVersion = "12.1.1.0";

	public const string kAssemblyVersion = "12.1.0.0";
}

namespace Melnovo.Core.Database
{
	/// <summary>
	/// The Pdms MDB object represents an MDB. Access to PDMS data requires an MDB to be open.
	/// Either a part database (PADD) or a MDB can be opened.
	/// </summary>
	public abstract class MDB
	{
		/// <summary>
		/// The current MDB object that has been opened for use.
		/// </summary>
		public static MDB CurrentMDB;

		/// <summary>
		/// The database element for the MDB element. Used for attribute queries.
		/// </summary>
		public abstract DbElement MdbElement { get; }

		/// <summary>
		/// Gets the set of MDB parameters used for opening the MDB.
		/// </summary>
		public abstract MDBSetup SetUp { get; }

		/// <summary>
		/// Retrieve error messages. Errors issued these may not all relate just to this MDB interface.
		/// </summary>
		/// <returns></returns>
		public abstract PdmsMessage[] RetrieveErrors();

		/// <summary>
		/// Retrieve warning messages. Warnings issued these may not all relate just to this MDB interface.
		/// </summary>
		/// <returns></returns>
		public abstract PdmsMessage[] RetrieveWarnings();

		/// <summary>
		/// Opens the MDB so that it can be accessed via the database objects.
		/// </summary>
		/// <param name="setup">MDB Setup options describing the MDB to open.</param>
		/// <example>
		/// This sample attempts to open the MDB named 'main' for read only.
		/// <code>
		/// MDBSetup setup = MDBSetup.CreateMDBSetup("main");
		/// setup.ReadOnly = true;
		/// MDB.CurrentMDB.Open(setup);
		/// </code>
		/// </example>
		public abstract void Open(MDBSetup setup);

		/// <summary>
		/// Close the MDB opened with the Open call.
		/// </summary>
		public abstract void Close();

		/// <summary>
		/// The default session type of the current MDB
		/// </summary>
		/// <returns></returns>
		public abstract DbType DefaultType();

		/// <summary>
		/// Get a list of the databases that are in the current MDB set up. This list will
		/// include all allowed databases of each type.
		/// </summary>
		/// <returns></returns>
		public abstract Db[] GetDBArray();

		/// <summary>
		/// Gets the DBs of a particular database type
		/// </summary>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract Db[] GetDBArray(DbType type);

		/// <summary>
		/// Gets all DBs which are applicable to the specified attribute type.
		/// </summary>
		/// <param name="type">Attribute type of interest</param>
		/// <returns></returns>
		public abstract Db[] GetDBArray(DbAttribute type);

		/// <summary>
		/// Gets a specific DB from its DBNumber 
		/// </summary>
		/// <param name="dbNumber">The DB number which is returned as the DBNum member of a DbElement</param>
		/// <returns></returns>
		public abstract Db GetDB(int dbNumber);

		/// <summary>
		/// Get the first DB of a particular type.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract Db GetFirstDB(DbType type);

		/// <summary>
		/// Get the last DB of a particular type.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract Db GetLastDB(DbType type);

		/// <summary>
		/// Get the next DB of a given type. The type must be one of those available on the database.
		/// The returned DB may have a different type.
		/// </summary>
		/// <param name="database">The current DB</param>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract Db GetNextDB(Db database, DbType type);

		/// <summary>
		/// Get the next DB of a given database type. The type is the type the database was assigned and not
		/// the type that will be returned.
		/// </summary>
		/// <param name="database">The current DB</param>
		/// <returns></returns>
		public Db GetNextDB(Db database)
		{
			// Uses the DB's own assigned type as the search type. A null database throws here,
			// before the abstract overload is reached.
			return GetNextDB(database, database.Type);
		}

		/// <summary>
		/// Get the previous DB of a given type. The type must be one of those available on the database.
		/// The returned DB may have a different type.
		/// </summary>
		/// <param name="database">The current DB</param>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract Db GetPreviousDB(Db database, DbType type);

		/// <summary>
		/// Get the previous DB of a given database type. The type is the type the database was assigned and not
		/// the type that will be returned.
		/// </summary>
		/// <param name="database">The current DB</param>
		/// <returns></returns>
		public Db GetPreviousDB(Db database)
		{
			// Same rule as GetNextDB: the DB's assigned type is used, and a null database throws
			// at this point.
			return GetPreviousDB(database, database.Type);
		}

		/// <summary>
		/// Get write mode of current DBs of a particular type.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract DbWriteMode WriteMode(DbType type);

		/// <summary>
		/// Get the first world element for a database type
		/// </summary>
		/// <param name="type">Database type</param>
		/// <returns></returns>
		public abstract DbElement GetFirstWorld(DbType type);

		/// <summary>
		/// Find elements of a particular type with a particular attribute set to a given string value.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="att">Database attribute</param>
		/// <param name="key">String value</param>
		/// <returns></returns>
		public abstract DbElement[] FindElements(DbType type, DbAttribute att, string key);

		/// <summary>
		/// Find elements of a particular type with a NAME or NAMN attribute set to a given value.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="Name">String value</param>
		/// <returns></returns>
		public abstract DbElement[] FindElements(DbType type, string Name);

		/// <summary>
		/// Find an element of a particular type with a NAME or NAMN attribute set to a given value.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="Name">String value</param>
		/// <returns></returns>
		public abstract DbElement FindElement(DbType type, string Name);

		/// <summary>
		/// Find an element of a NAMN type outside the current NAMN context with a NAMN attribute set to a given value.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="Name">String value</param>
		/// <returns></returns>
		public abstract DbElement FindOtherElement(DbType type, string Name);

		/// <summary>
		/// Find the first element with a NAME or NAMN attribute set to a given value.
		/// </summary>
		/// <param name="Name">String value</param>
		/// <returns></returns>
		public abstract DbElement FindElement(string Name);

		/// <summary>
		/// Find elements of a particular type with a particular attribute set to a given set of integer values.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="att">Database attribute</param>
		/// <param name="key">Integer value</param>
		/// <returns></returns>
		public abstract DbElement[] FindElements(DbType type, DbAttribute att, int[] key);

		/// <summary>
		/// Find elements of a particular type with a particular attribute set to a given element value.
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="att">Database attribute</param>
		/// <param name="element">Database element</param>
		/// <returns></returns>
		public abstract DbElement[] FindElements(DbType type, DbAttribute att, DbElement element);

		/// <summary>
		/// Get the MDB name for this MDB object
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// Save the work.
		/// </summary>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool SaveWork(string comment);

		/// <summary>
		/// Save the work on a specific set of Dbs.
		/// </summary>
		/// <param name="dbs">Set of databases to have the work saved</param>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool SaveWork(Db[] dbs, string comment);

		/// <summary>
		/// Get work.
		/// </summary>
		/// <returns></returns>
		public abstract bool GetWork();

		/// <summary>
		/// Get work, on a specific set of Dbs.
		/// </summary>
		/// <param name="dbs">Set of Dbs.</param>
		/// <returns></returns>
		public abstract bool GetWork(Db[] dbs);

		/// <summary>
		/// Quit work.
		/// </summary>
		/// <returns></returns>
		public abstract bool QuitWork();
		
		/// <summary>
		/// Quit work, on a specific set of Dbs.
		/// </summary>
		/// <param name="dbs">Set of Dbs.</param>
		/// <returns></returns>
		public abstract bool QuitWork(Db[] dbs);

		/// <summary>
		/// Claim a set of elements.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <returns></returns>
		public abstract bool Claim(DbElement[] elements);

		/// <summary>
		/// Release a set of elements, if they were claimed. Claims will still be registered for any
		/// dependent un-released elements.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <returns></returns>
		public abstract bool Release(DbElement[] elements);

		/// <summary>
		/// Release - of all elements, including dependent if the claims are extracted.
		/// </summary>
		/// <returns></returns>
		public abstract bool ReleaseAll();

		/// <summary>
		/// Extract claims - upgrade an existing claim to an extraction for persistent.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <returns></returns>
		public abstract bool ExtractClaim(DbElement[] elements);

		/// <summary>
		/// Extract release - release elements without completing quit work.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <returns></returns>
		public abstract bool ExtractRelease(DbElement[] elements);

		/// <summary>
		/// Flush elements and their children.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool Flush(DbElement[] elements, string comment);

		/// <summary>
		/// Issue elements etc.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool Issue(DbElement[] elements, string comment);

		/// <summary>
		/// Drop elements and their dependants. The claim will be retained on the session.
		/// </summary>
		/// <param name="elements">Database elements</param>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool Drop(DbElement[] elements, string comment);

		/// <summary>
		/// Refine to current version leaving claims unchanged. Updates data held in all databases without
		/// regard to which have changed.
		/// </summary>
		/// <param name="dbs">Databases to be refined</param>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool Refresh(Db[] dbs, string comment);

		/// <summary>
		/// Refine all Dbs to current version leaving claims unchanged. Updates data held in all databases without
		/// regard to which have changed.
		/// </summary>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool Refresh(string comment);

		/// <summary>
		/// Refine to current version leaving claims unchanged, but forcing a refine on all master databases
		/// in the set regardless of whether they have changed since last refine.
		/// </summary>
		/// <param name="dbs">Databases to be refined</param>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool FullRefresh(Db[] dbs, string comment);

		/// <summary>
		/// FUll refine on all Dbs
		/// </summary>
		/// <param name="comment">Comment attached to the save</param>
		/// <returns></returns>
		public abstract bool FullRefresh(string comment);

		/// <summary>
		/// Get my claims.
		/// </summary>
		/// <param name="claimList"></param>
		public abstract void GetMyClaims(out DbElement[] claimList);

		/// <summary>
		/// Get other claims.
		/// </summary>
		/// <param name="claimList"></param>
		/// <param name="users"></param>
		public abstract void GetClaimsOther(out DbElement[] claimList, out int[] users);

		/// <summary>
		/// Get to claims.
		/// </summary>
		/// <param name="claimList"></param>
		public abstract void GetClaimsTo(out DbElement[] claimList);

		/// <summary>
		/// Get from claims.
		/// </summary>
		/// <param name="claimList"></param>
		/// <param name="users"></param>
		public abstract void GetClaimsFrom(out DbElement[] claimList, out int[] users);

		/// <summary>
		/// Get deleted claims.
		/// </summary>
		/// <param name="claimList"></param>
		public abstract void GetClaimsDeleted(out DbElement[] claimList);

		/// <summary>
		/// Get user claims.
		/// </summary>
		/// <param name="users"></param>
		public abstract void GetUserClaims(out int[] users);

		/// <summary>
		/// Update the online databases to the latest version
		/// </summary>
		public abstract void UpdateClaimsToLatest();
	}

	/// <summary>
	/// A pdms MDBSetup object is used to represent the MDB parameters required to open an MDB
	/// </summary>
	public abstract class MDBSetup
	{
		/// <summary>
		/// The prototype that CreateMDBSetup forwards to. It must be set before the first call.
		/// </summary>
		protected static MDBSetup internalMDBSetup;

		/// <summary>
		/// Implemented by the prototype held in internalMDBSetup and reached only through
		/// CreateMDBSetup.
		/// </summary>
		protected abstract MDBSetup internalCreateMDBSetup(string name);

		/// <summary>
		/// Create an MDBSetup object - used to open the MDB
		/// </summary>
		/// <param name="name">Name of MDB</param>
		/// <returns></returns>
		public static MDBSetup CreateMDBSetup(string name)
		{
			// Every static factory in these classes forwards to a protected static prototype
			// instance. A derived class must assign that field before the first call, or the call
			// throws NullReferenceException.
			return internalMDBSetup.internalCreateMDBSetup(name);
		}

		/// <summary>
		/// Default session type
		/// </summary>
		public abstract DbType DefaultType
		{
			get;
			set;
		}

		/// <summary>
		/// Name of MDB.
		/// </summary>
		public abstract string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Mdb database element.
		/// </summary>
		/// <remarks>
		/// This sets MdbElement and Name
		/// </remarks>
		public abstract DbElement Mdb
		{
			get;
			set;
		}

		/// <summary>
		/// Open for read only.
		/// </summary>
		public abstract bool ReadOnly
		{
			get;
			set;
		}

		/// <summary>
		/// Read databases to include. The name is the DB index name and the other parameters are a
		/// preferred DB to open from. For online MDBs all working versions are opened.
		/// </summary>
		public abstract DbType[] ReadTypes
		{
			get;
			set;
		}

		/// <summary>
		/// Stamp database element.
		/// </summary>
		public abstract DbElement Stamp
		{
			get;
			set;
		}

		/// <summary>
		/// Session sub type.
		/// </summary>
		public abstract int Subtype
		{
			get;
			set;
		}

		/// <summary>
		/// Write databases to include.
		/// </summary>
		public abstract DbType[] WriteTypes
		{
			get;
			set;
		}

		/// <summary>
		/// No save after work at save point - for batch updates -
		/// these must save the work to persistent the work
		/// </summary>
		public abstract bool Nosave
		{
			get;
			set;
		}
	}

	/// <summary>
	/// A Set of Database names for a given attribute.
	/// </summary>
	public abstract class NameTable : IEnumerable, IDisposable
	{
		/// <summary>
		/// The prototype that every GetNameTable overload forwards to. It must be set before use.
		/// </summary>
		protected static NameTable internalNameTable;

		protected abstract NameTable internalGetNameTable(Db db, DbAttribute att, string firstName, string lastName);

		protected abstract NameTable internalGetNameTable(Db db, DbAttribute att, string prefix);

		protected abstract NameTable internalGetNameTable(Db db, DbAttribute att);

		/// <summary>
		/// Get a range of databases names. If
		/// rangeName is null all elements for that attribute will be returned else all elements
		/// in the range rangeName to rangeName + '~' are returned.
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute to be explored</param>
		/// <param name="firstName">Range limit</param>
		/// <param name="lastName">Range limit</param>
		/// <returns></returns>
		public static NameTable GetNameTable(Db db, DbAttribute att, string firstName, string lastName)
		{
			// The range is handled entirely by the implementation. This method passes firstName
			// and lastName through unchanged, including null.
			return internalNameTable.internalGetNameTable(db, att, firstName, lastName);
		}

		/// <summary>
		/// Get all attributes with a given prefix.
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute to be explored</param>
		/// <param name="prefix">Attribute prefix</param>
		/// <returns></returns>
		public static NameTable GetNameTable(Db db, DbAttribute att, string prefix)
		{
			return internalNameTable.internalGetNameTable(db, att, prefix);
		}

		/// <summary>
		/// Get all attributes
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute type to be explored</param>
		/// <returns></returns>
		public static NameTable GetNameTable(Db db, DbAttribute att)
		{
			return internalNameTable.internalGetNameTable(db, att);
		}

		/// <summary>
		/// Enumerator for IEnumerable interface.
		/// </summary>
		/// <returns></returns>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Release the NameTable - this frees memory held by the object
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// A Set of ref. attributes for a given attribute.
	/// </summary>
	public abstract class RefTable : IEnumerable, IDisposable
	{
		/// <summary>
		/// The prototype behind GetRefTable. It must be set before use.
		/// </summary>
		protected static RefTable internalRefTable;

		protected abstract RefTable internalGetRefTable(Db db, DbAttribute att, DbElement firstKey, DbElement lastKey);

		protected abstract RefTable internalGetRefTable(Db db, DbAttribute att);

		/// <summary>
		/// Get all ref. attributes in a range of elements. If <paramref name="firstKey"/> is null all
		/// elements for that attribute will be returned else all elements from <paramref name="firstKey"/> to
		/// <paramref name="lastKey"/> are returned.
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute to be explored</param>
		/// <param name="firstKey">Range limit</param>
		/// <param name="lastKey">Range limit</param>
		/// <returns></returns>
		public static RefTable GetRefTable(Db db, DbAttribute att, DbElement firstKey, DbElement lastKey)
		{
			// A null firstKey is passed through unchanged; the summary says that case returns
			// every element for the attribute.
			return internalRefTable.internalGetRefTable(db, att, firstKey, lastKey);
		}

		/// <summary>
		/// Get table of ref. attributes.
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute type to be explored</param>
		/// <returns></returns>
		public static RefTable GetRefTable(Db db, DbAttribute att)
		{
			return internalRefTable.internalGetRefTable(db, att);
		}

		/// <summary>
		/// Enumerator for IEnumerable interface
		/// </summary>
		/// <returns></returns>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Release the RefTable - this frees memory held by the object
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// A Set of integer attributes for a given attribute.
	/// </summary>
	public abstract class IntTable : IEnumerable, IDisposable
	{
		/// <summary>
		/// The prototype behind GetIntTable. It must be set before use.
		/// </summary>
		protected static IntTable internalIntTable;

		protected abstract IntTable internalGetIntTable(Db db, DbAttribute att, int firstKey, int lastKey);

		protected abstract IntTable internalGetIntTable(Db db, DbAttribute att);

		/// <summary>
		/// Get table of integer attributes in a range of elements. If
		/// firstKey is null all elements for that attribute will be returned else all elements
		/// from firstKey to lastKey are returned.
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute to be explored</param>
		/// <param name="firstKey">Range limit</param>
		/// <param name="lastKey">Range limit</param>
		/// <returns></returns>
		public static IntTable GetIntTable(Db db, DbAttribute att, int firstKey, int lastKey)
		{
			// The keys are value-type ints, so they cannot be null. A full table is requested
			// through the two-argument overload instead.
			return internalIntTable.internalGetIntTable(db, att, firstKey, lastKey);
		}

		/// <summary>
		/// Get table of integer attributes
		/// </summary>
		/// <param name="db">Database</param>
		/// <param name="att">Attribute to be explored</param>
		/// <returns></returns>
		public static IntTable GetIntTable(Db db, DbAttribute att)
		{
			return internalIntTable.internalGetIntTable(db, att);
		}

		/// <summary>
		/// Enumerator for IEnumerable interface.
		/// </summary>
		/// <returns></returns>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Release the IntTable -  this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// A Set of element types for a database.
	/// </summary>
	public abstract class TypeTable : IEnumerable, IDisposable
	{
		/// <summary>
		/// The prototype behind GetTypeTable. It must be set before use.
		/// </summary>
		protected static TypeTable internalTypeTable;

		protected abstract TypeTable internalGetTypeTable(Db db);

		/// <summary>
		/// Create a type table showing the elements with a given type in a database. 
		/// </summary>
		/// <param name="db">Database</param>
		/// <returns></returns>
		public static TypeTable GetTypeTable(Db db)
		{
			// The returned table is disposable; the owner calls Dispose to free its memory.
			return internalTypeTable.internalGetTypeTable(db);
		}

		/// <summary>
		/// Set the element type with which to create a table.
		/// </summary>
		/// <param name="typ">Element type</param>
		public abstract void setType(DbElementType typ);

		/// <summary>
		/// Set the actual element type with which to create a table.
		/// </summary>
		/// <param name="typ">Element type</param>
		public abstract void setActualType(DbElementType typ);

		/// <summary>
		/// Enumerator for IEnumerable interface.
		/// </summary>
		/// <returns></returns>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Release the TypeTable - this frees memory held by the object
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// A Set of Database names for a given attribute. Includes the DB number within the set of names
	/// </summary>
	public abstract class MdbNameTable : IEnumerable, IDisposable
	{
		/// <summary>
		/// The prototype behind GetMdbNameTable. It must be set before use.
		/// </summary>
		protected static MdbNameTable internalMdbNameTable;

		protected abstract MdbNameTable internalGetMdbNameTable(DbType dbtype, DbAttribute att, string firstName, string lastName);

		protected abstract MdbNameTable internalGetMdbNameTable(DbType dbtype, DbAttribute att);

		/// <summary>
		/// Table of names in the MDB. Includes DB numbers. Either both lastname and firstname must be null or neither.
		/// </summary>
		/// <param name="dbtype">Database type of interest</param>
		/// <param name="att">Attribute type of interest</param>
		/// <param name="firstName">Range begin</param>
		/// <param name="lastName">Range end</param>
		/// <returns></returns>
		public static MdbNameTable GetMdbNameTable(DbType dbtype, DbAttribute att, string firstName, string lastName)
		{
			// Both range names must be null or both set. Nothing here checks that, so the
			// implementation has to deal with mismatched input.
			return internalMdbNameTable.internalGetMdbNameTable(dbtype, att, firstName, lastName);
		}

		/// <summary>
		/// Table of names in the MDB. Includes DB numbers.
		/// </summary>
		/// <param name="dbtype">Database type of interest</param>
		/// <param name="att">Attribute type of interest</param>
		/// <returns></returns>
		public static MdbNameTable GetMdbNameTable(DbType dbtype, DbAttribute att)
		{
			return internalMdbNameTable.internalGetMdbNameTable(dbtype, att);
		}

		/// <summary>
		/// Enumerator for IEnumerable interface.
		/// </summary>
		/// <returns></returns>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Release the MdbNameTable - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// A Set of integer attributes for a given attribute. Includes the DB number within the set 
	/// of attributes.
	/// </summary>
	public abstract class MdbIntTable : IEnumerable, IDisposable
	{
		/// <summary>
		/// The prototype behind GetMdbIntTable. It must be set before use.
		/// </summary>
		protected static MdbIntTable internalMdbIntTable;

		protected abstract MdbIntTable internalGetMdbIntTable(DbType dbtype, DbAttribute att, int firstKey, int lastKey);
		
		protected abstract MdbIntTable internalGetMdbIntTable(DbType dbtype, DbAttribute att);

		/// <summary>
		/// Create a table of integer attributes in the MDB DN for attribute with a  particular 
		/// database type. 
		/// </summary>
		/// <param name="dbtype">Database type of interest</param>
		/// <param name="att">Attribute type of interest</param>
		/// <param name="firstKey">Range begin</param>
		/// <param name="lastKey">Range end</param>
		/// <returns></returns>
		public static MdbIntTable GetMdbIntTable(DbType dbtype, DbAttribute att, int firstKey, int lastKey)
		{
			return internalMdbIntTable.internalGetMdbIntTable(dbtype, att, firstKey, lastKey);
		}
		
		/// <summary>
		/// Create table of integer attributes. Includes DB numbers.
		/// </summary>
		/// <param name="dbtype">Database type of interest</param>
		/// <param name="att">Attribute type of interest</param>
		/// <returns></returns>
		public static MdbIntTable GetMdbIntTable(DbType dbtype, DbAttribute att)
		{
			return internalMdbIntTable.internalGetMdbIntTable(dbtype, att);
		}
		
		/// <summary>
		/// Enumerator for IEnumerable interface.
		/// </summary>
		/// <returns></returns>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Release the MdbIntTable - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Enumerator class for a nameTable. Used by foreach block 
	/// </summary>
	public abstract class NameTableEnumerator : IEnumerator, IDisposable
	{
		/// <summary>
		/// Moves the enumerator forward to next item
		/// </summary>
		/// <returns>True if success</returns>
		public abstract bool MoveNext();

		/// <summary>
		/// The name.
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Resets the iterator to the very begining.On failure , the object will be left in a valid iterator state but no
		/// guarantee is provided that the state will be the same
		/// as before the call was made.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Release the enumerator - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Enumerator class for a RefTable. Used by foreach block.
	/// </summary>
	public abstract class RefTableEnumerator : IEnumerator, IDisposable
	{
		/// <summary>
		/// Moves the enumerator forward to the next item
		/// </summary>
		/// <returns>True if success</returns>
		public abstract bool MoveNext();

		/// <summary>
		/// The ref.
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Resets the iterator to the very begining.On failure , the object will be left in a valid iterator state but no
		/// guarantee is provided that the state will be the same
		/// as before the call was made.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Release the enumerator - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Enumerator class for a IntTable. Used by foreach block.
	/// </summary>
	public abstract class IntTableEnumerator : IEnumerator, IDisposable
	{
		/// <summary>
		/// Moves the enumerator forward to the next item
		/// </summary>
		/// <returns>True if success</returns>
		public abstract bool MoveNext();

		/// <summary>
		/// The IntValue
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Resets the iterator to the very begining.On failure , the object will be left in a valid iterator state but no
		/// guarantee is provided that the state will be the same
		/// as before the call was made.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Release the enumerator - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Enumerator class for a TypeTable. Used by foreach block.
	/// </summary>
	public abstract class TypeTableEnumerator : IEnumerator, IDisposable
	{
		/// <summary>
		/// Moves the enumerator forward to the next item
		/// </summary>
		/// <returns>True if success</returns>
		public abstract bool MoveNext();
		
		/// <summary>
		/// The element type
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Resets the iterator to the very begining.On failure , the object will be left in a valid iterator state but no
		/// guarantee is provided that the state will be the same
		/// as before the call was made.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Release the enumerator - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Enumerator class for a MdbNameTable. Used by foreach block.
	/// </summary>
	public abstract class MdbNameTableEnumerator : IEnumerator, IDisposable
	{
		/// <summary>
		/// Moves the enumerator forward to the next item
		/// </summary>
		/// <returns>True if success</returns>
		public abstract bool MoveNext();

		/// <summary>
		/// The ref.
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Resets the iterator to the very begining.On failure , the object will be left in a valid iterator state but no
		/// guarantee is provided that the state will be the same
		/// as before the call was made.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Release the enumerator- this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Enumerator class for a MdbIntTable. Used by foreach block.
	/// </summary>
	public abstract class MdbIntTableEnumerator : IEnumerator, IDisposable
	{
		/// <summary>
		/// Moves the enumerator forward to the next item
		/// </summary>
		/// <returns>True if success</returns>
		public abstract bool MoveNext();

		/// <summary>
		/// The integer value
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Resets the iterator to the very begining. On failure, the object will be left in a valid iterator state but no
		/// guarantee is provided that the state will be the same as before the call was made.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Release the enumerator - this frees memory held by the object.
		/// </summary>
		public abstract void Dispose();
	}

	/// <summary>
	/// Parameter list composite class.
	/// </summary>
	public class ParameterList
	{
		/// <summary>
		/// Returns the parameter value as a string.
		/// The position of the parameter, starting at one and ending at ten.
		/// </summary>
		public string AsString(int index)
		{
			return "";
		}

		/// <summary>
		/// Sets the value of the parameter.
		/// The position of the parameter, starting at one and ending at ten.
		/// The string containing the new parameter.
		/// </summary>
		public void SetFromString(int index, string value)
		{
		}

		/// <summary>
		/// Returns the parameter value as a double.
		/// The position of the parameter, starting at one and ending at ten.
		/// </summary>
		public double AsDouble(int index)
		{
			return 0.0;			
		}

		/// <summary>
		/// Sets the value of the parameter.
		/// The position of the parameter, starting at one and ending at ten.
		/// The double containing the new parameter.
		/// </summary>
		public void SetFromDouble(int index, double d)
		{
		}

		/// <summary>
		/// Returns the parameter value as an integer.
		/// The position of the parameter, starting at one and ending at ten.
		/// </summary>
		public double AsInteger(int index)
		{
			return 0.0;			
		}

		/// <summary>
		/// Sets the value of the parameter.
		/// The position of the parameter, starting at one and ending at ten.
		/// The integer containing the new parameter.
		/// </summary>
		public void SetFromInteger(int index, int i)
		{
		}

		/// <summary>
		/// Returns the type of a particular parameter.
		/// The position of the parameter, starting at one and ending at ten.
		/// </summary>
		public DbParameterType GetParameterType(int index)
		{
			return DbParameterType.DbParameterNone;			
		}
	}

	/// <summary>
	/// This exception is thrown if attempting to access a project database but the project is not open.
	/// </summary>
	public class ProjectError : Exception
	{
		/// <summary>
		/// Carries no message or inner exception. The thrown type is the only signal that the
		/// project is not open or that the DB lookup failed.
		/// </summary>
		public ProjectError()
		{
		}
	}

	/// <summary>
	/// The Pdms Project class is essentially for database access since all databases are part
	/// of a project, except for Part databases and Miscellaneous and Communication databases.
	/// 
	/// A PDMS project is a set of databases opened for a known user with the privilege and permission settings for that user.
	/// </summary>
	public abstract class Project
	{
		/// <summary>
		/// The current project in use.
		/// </summary>
		public static Project CurrentProject;

		/// <summary>
		/// Does the current user have a valid login to the project.
		/// </summary>
		/// <returns>True if the user is logged in</returns>
		public bool IsLoggedIn()
		{
			// Reads the static CurrentProject rather than this instance, so the answer always
			// describes the current project. The user counts as logged in when UserName is
			// anything other than the exact text "Null Element".
			return CurrentProject.UserName != "Null Element";
		}

		/// <summary>
		/// Close the project.
		/// </summary>
		public abstract void Close();

		/// <summary>
		/// Is the project open.
		/// </summary>
		/// <returns>Project open status</returns>
		public abstract bool IsOpen();

		/// <summary>
		/// Open the project, supplying username and password.
		/// </summary>
		/// <param name="name">Name of project</param>
		/// <param name="username">Login name</param>
		/// <param name="password">Password</param>
		/// <returns>True if success</returns>
		public abstract bool Open(string name, string username, string password);

		/// <summary>
		/// Open the project without supplying login details.
		/// </summary>
		/// <param name="name">Name of project</param>
		/// <returns>True if success</returns>
		public abstract bool Open(string name);

		/// <summary>
		/// Login based on the username and password given.
		/// </summary>
		/// <param name="username">Login name</param>
		/// <param name="password">Password</param>
		/// <returns>True if success</returns>
		public abstract bool Login(string username, string password);

		/// <summary>
		/// Is the project password protected.
		/// </summary>
		/// <returns>True if password protected</returns>
		public abstract bool IsPasswordProtected();

		/// <summary>
		/// Is the current user logged in using operating system password or Microsoft integrated login
		/// For PDMS Online only.
		/// </summary>
		/// <returns></returns>
		public abstract bool IsAuthenticatedUserProject();

		/// <summary>
		/// Get user name,group names, project users and other user data.
		/// </summary>
		/// <returns>String array containing user data</returns>
		public abstract string[] GetUserData();

		/// <summary>
		/// Get MDB data.
		/// </summary>
		/// <returns>MDB data</returns>
		public abstract string[] GetMdbData();

		/// <summary>
		/// Name of the project.
		/// </summary>
		public abstract string Name
		{
			get;
		}

		/// <summary>
		/// Is it the Global project
		/// </summary>
		public abstract bool IsGlobal
		{
			get;
		}

		/// <summary>
		/// The system DB. This database only holds elements that should also be in the GLB project if the project in question
		/// is not the GLB project. Ie when the projects in the MDB are:
		///		GLB /GLB
		///		SYS /System Administration
		///		ADMIN /Administration
		///		USER /User database
		/// Then when the user project is open, the basic items like
		///		system
		///		DBs and databases below
		///		PaysDefined databases
		///		/GLOBAL
		/// Will not be visible to the session and hence will not be available to the installation. Placing these items in the
		/// SystemDB ensures they are visible to the session.
		/// </summary>
		public abstract Db SystemDB
		{
			get;
		}

		/// <summary>
		/// The GLOBAL DB for the project.
		/// </summary>
		public abstract Db GlobalDB
		{
			get;
		}

		/// <summary>
		/// Gets the MISC project database. Throws an exception if none exists
		/// </summary>
		public Db MiscellaneousDB
		{
			get
			{
				// Throws ProjectError unless the current MDB holds exactly one DB of this type.
				return getProjDB(DbType.Miscellaneous);
			}
		}

		/// <summary>
		/// Gets the INCOMING project database. Throws an exception if none exists
		/// </summary>
		public Db CommunicationsDB
		{
			get
			{
				// Throws ProjectError unless the current MDB holds exactly one DB of this type.
				return getProjDB(DbType.Communications);
			}
		}

		/// <summary>
		/// The username with which the project is open.
		/// </summary>
		public abstract string UserName
		{
			get;
		}

		/// <summary>
		/// Gets the project type
		/// </summary>
		public abstract DbProjectType Type
		{
			get;
		}

		/// <summary>
		/// Shared by MiscellaneousDB and CommunicationsDB. It looks the DB up in the current MDB
		/// each time and keeps no cached copy.
		/// </summary>
		static Db getProjDB(DbType t)
		{
			// Needs MDB.CurrentMDB to be set; if it is null, this throws NullReferenceException
			// before any project check runs.
			Db[] a = MDB.CurrentMDB.GetDBArray(t);
			// The DB must be unique for its type. Zero matches or two or more both throw
			// ProjectError, so callers never get a choice between several DBs.
			if (a.Length != 1)
				throw new ProjectError();
			return a[0];
		}

		/// <summary>
		/// Open the MDB and return it as a MDB object
		/// </summary>
		/// <param name="setup">MDB set up parameters</param>
		/// <returns></returns>
		public static MDB OpenMDB(MDBSetup setup)
		{
			// Opens through the static CurrentMDB instead of creating an MDB. The return value is
			// that same object, so later changes to CurrentMDB are not reflected in a reference
			// kept from here.
			MDB.CurrentMDB.Open(setup);
			return MDB.CurrentMDB;
		}
	}

	/// <summary>
	/// Spatial abstract class.
	/// </summary>
	public abstract class Spatial
	{
		/// <summary>
		/// Instance.
		/// </summary>
		public static Spatial Instance;

		/// <summary>
		/// Gets the set of elements in a given range.
		/// </summary>
		/// <param name="rbox">Range</param>
		/// <param name="bFully">Full</param>
		/// <returns></returns>
		public abstract DbElement[] ElementsInBox(LimitsBox rbox,bool bFully);

		/// <summary>
		/// Gets the set of types of element within a given range.
		/// </summary>
		/// <param name="rbox">Range</param>
		/// <param name="types">List of element  types</param>
		/// <param name="bFully">Full</param>
		/// <returns>Elements</returns>
		public abstract DbElement[] ElementsInBox(LimitsBox rbox,DbElementType[] types, bool bFully);

		/// <summary>
		/// Get the set of elements in the exact limits box of a given element.
		/// </summary>
		/// <param name="ele">Element</param>
		/// <param name="bFully">Full</param>
		/// <returns></returns>
		public abstract DbElement[] ElementsInElementExact(DbElement ele,bool bFully);

		/// <summary>
		/// Get a set of a types of element in the exact limits box of a given element.
		/// </summary>
		/// <param name="ele">Range</param>
		/// <param name="types">List of types</param>
		/// <param name="bFully">Full</param>
		/// <returns></returns>
		public abstract DbElement[] ElementsInElementExact(DbElement ele,DbElementType[] types, bool bFully);

		/// <summary>
		/// Get the set of elements in the approximate limits box of a given element.
		/// </summary>
		/// <param name="ele">Element</param>
		/// <param name="bFully">Full</param>
		/// <returns></returns>
		public abstract DbElement[] ElementsInElementBox(DbElement ele,bool bFully);

		/// <summary>
		/// Get a set of a types of element in the approximate limits box of a given element.
		/// </summary>
		/// <param name="ele">Range</param>
		/// <param name="types">List of element types</param>
		/// <param name="bFully">Full</param>
		/// <returns></returns>
		public abstract DbElement[] ElementsInElementBox(DbElement ele,DbElementType[] types, bool bFully);

		/// <summary>
		/// Determine if one element is in another
		/// </summary>
		/// <param name="ele1">Element 1</param>
		/// <param name="ele2">Element 2</param>
		/// <param name="bFully">Full</param>
		/// <returns>True if element is within</returns>
		public abstract bool ElementInElementExact(DbElement ele1,DbElement ele2, bool bFully);

		/// <summary>
		/// Determine if an element is in a limits box.
		/// </summary>
		/// <param name="ele">Element</param>
		/// <param name="rbox">Range</param>
		/// <returns>True if the element is within</returns>
		public abstract bool ElementInBox(DbElement ele,LimitsBox rbox);

		/// <summary>
		/// Determine if an element is in a limits box.
		/// </summary>
		/// <param name="ele1">Element 1</param>
		/// <param name="ele2">Element 2m</param>
		/// <returns>True if the element is within</returns>
		public abstract bool ElementInElementBox(DbElement ele1,DbElement ele2);

		/// <summary>
		/// Gets the limits box of a given element.
		/// </summary>
		/// <param name="ele">Element</param>
		/// <param name="rbox">Element range</param>
		/// <returns>True if success</returns>
		public abstract bool LimitsBox(DbElement ele,out LimitsBox rbox);
	}

	/// <summary>
	/// DbSystem abstract class.
	/// </summary>
	public abstract class DbSystem
	{
		/// <summary>
		/// Instance.
		/// </summary>
		public static DbSystem Instance;

		/// <summary>
		/// Get the first element of a given type.
		/// </summary>
		/// <param name="type">Element type</param>
		/// <returns></returns>
		public abstract DbElement GetFirst(DbElementType type);

		/// <summary>
		/// Get the next element of a given type.
		/// </summary>
		/// <param name="ce">Element of database type</param>
		/// <param name="type">Element type</param>
		/// <returns></returns>
		public abstract DbElement GetNext(DbElement ce,DbElementType type);

		/// <summary>
		/// Get all world level elements of a given type.
		/// </summary>
		/// <param name="type">Element type</param>
		/// <returns></returns>
		public abstract DbElement[] GetAllWorldLevel(DbElementType type);

		/// <summary>
		/// Get all elements of a given type.
		/// </summary>
		/// <param name="type">Element type</param>
		/// <returns></returns>
		public abstract DbElement[] GetAll(DbElementType type);

		/// <summary>
		/// Find an element given its name.
		/// </summary>
		/// <param name="name">Element name</param>
		/// <returns></returns>
		public abstract DbElement FindElement(string name);

		/// <summary>
		/// Get the hub that the database is attached to.
		/// </summary>
		/// <returns></returns>
		public abstract DbElement GetHub();

		/// <summary>
		/// Get all dbs owned by a user.
		/// </summary>
		/// <param name="user">User element</param>
		/// <returns></returns>
		public abstract DbElement[] GetAllWorkingDbs(DbElement user);

		/// <summary>
		/// Get all dbs.
		/// </summary>
		/// <returns></returns>
		public abstract DbElement[] GetAllDbs();
	}

	/// <summary>
	/// Pdms float class.
	/// </summary>
	public abstract class DbDouble : IComparable
	{
		/// <summary>
		/// Internal.
		/// </summary>
		protected static DbDouble m_internalDbDouble;

		/// <summary>
		/// The units.
		/// </summary>
		public abstract DbDoubleUnits Units { get; }

		/// <summary>
		/// The dimension.
		/// </summary>
		public abstract DbDoubleDimension Dimension { get; }

		/// <summary>
		/// The value in current units.
		/// </summary>
		public abstract double Value { get; }

		/// <summary>
		/// The value in database units.
		/// </summary>
		public abstract double DatabaseValue { get; }

		/// <summary>
		/// Format option.
		/// </summary>
		public abstract DbFormat Format
		{
			get;set;
		}
		#region Static Constructors

		/// <summary>
		/// New object.
		/// </summary>
		/// <returns></returns>
		protected abstract DbDouble internalCreate();

		/// <summary>
		/// New object with current units.
		/// </summary>
		/// <param name="val">Value in current units</param>
		protected abstract DbDouble internalCreate(double val);

		/// <summary>
		/// New object with current units.
		/// </summary>
		/// <param name="val">string value with current units</param>
		protected abstract DbDouble internalCreate(string val);

		/// <summary>
		/// New object with default units.
		/// </summary>
		/// <param name="val">string value</param>
		/// <param name="format">Format</param>
		protected abstract DbDouble internalCreate(string val, DbFormat format);

		/// <summary>
		/// New object with given units.
		/// </summary>
		/// <param name="val">Value in defined units</param>
		/// <param name="units">Units definition</param>
		protected abstract DbDouble internalCreate(string val, DbDoubleUnits units);

		/// <summary>
		/// New object with given format.
		/// </summary>
		/// <param name="val">Value in current units</param>
		/// <param name="format">Format definition</param>
		protected abstract DbDouble internalCreate(double val, DbFormat format);

		/// <summary>
		/// New object with given units.
		/// </summary>
		/// <param name="val">Value in defined units</param>
		/// <param name="units">Units definition</param>
		protected abstract DbDouble internalCreate(double val, DbDoubleUnits units);

		/// <summary>
		/// New object with fixed units.
		/// </summary>
		/// <param name="val">Value in bore units</param>
		protected abstract DbDouble internalCreateBore(double val);

		/// <summary>
		/// New object with fixed units.
		/// </summary>
		/// <param name="val">Value in bore units</param>
		protected abstract DbDouble internalCreateBore(string val);

		/// <summary>
		/// New object with fixed units.
		/// </summary>
		/// <param name="val">String value using specified formatting</param>
		/// <param name="format">Format definition</param>
		protected abstract DbDouble internalCreateBore(string val, DbFormat format);

		/// <summary>
		/// New object, same as other reference.
		/// </summary>
		/// <param name="other">Other DbDouble</param>
		protected abstract DbDouble internalCreate(DbDouble other);

		#endregion
		/// <summary>
		/// New object with initial value of zero (Default).
		/// </summary>
		/// <returns></returns>
		public static DbDouble Create()
		{
			// Creates a value of zero. Its units and format come from the implementation held in
			// m_internalDbDouble.
			return m_internalDbDouble.internalCreate();
		}

		/// <summary>
		/// New object with current units.
		/// </summary>
		/// <param name="val">Value in current units</param>
		public static DbDouble Create(double val)
		{
			// The number is taken to be in the current units of its dimension, not database units.
			// Changing CurrentUnits beforehand changes how the same double is read.
			return m_internalDbDouble.internalCreate(val);
		}

		/// <summary>
		/// New object with given format.
		/// </summary>
		/// <param name="val">Value in current units</param>
		/// <param name="format">Format definition</param>
		public static DbDouble Create(double val, DbFormat format)
		{
			return m_internalDbDouble.internalCreate(val, format);
		}

		/// <summary>
		/// New object with given units.
		/// </summary>
		/// <param name="val">Value in defined units</param>
		/// <param name="units">Units definition</param>
		public static DbDouble Create(double val, DbDoubleUnits units)
		{
			// The number is read in the given units, so 25.4 with inch units and 25.4 with
			// millimetre units give different stored values.
			return m_internalDbDouble.internalCreate(val, units);
		}

		/// <summary>
		/// New object with default units.
		/// </summary>
		/// <param name="val">String representation of value using formatting given in database format.
		/// If Format is set up with units set then the given value will be converted to current database units before returning</param>
		public static DbDouble Create(string val)
		{
			// The string is parsed using the database format. Where that format has units set, the
			// result is converted to current database units.
			return m_internalDbDouble.internalCreate(val);
		}

		/// <summary>
		/// New object with specified format.
		/// </summary>
		/// <param name="val">String representation of value using formatting given in specified format.
		/// If Format is set up with units set then the given value will be converted to current database units before returning.</param>
		/// <param name="format">Format definition</param>
		public static DbDouble Create(string val, DbFormat format)
		{
			// The string is parsed using the given format instead of the default one. The
			// conversion rule on units is the same as for Create(string).
			return m_internalDbDouble.internalCreate(val, format);
		}

		/// <summary>
		/// New object with fixed units.
		/// </summary>
		/// <param name="val">Value in bore units</param>
		public static DbDouble CreateBore(double val)
		{
			// Bore values use fixed bore units, which do not follow the current units of the
			// dimension.
			return m_internalDbDouble.internalCreateBore(val);
		}

		/// <summary>
		/// New object with fixed units.
		/// </summary>
		/// <param name="val">Value in bore units</param>
		public static DbDouble CreateBore(string val)
		{
			return m_internalDbDouble.internalCreateBore(val);
		}

		/// <summary>
		/// New object with fixed units.
		/// </summary>
		/// <param name="val">String value using specified formatting</param>
		/// <param name="format">Format definition</param>
		public static DbDouble CreateBore(string val, DbFormat format)
		{
			return m_internalDbDouble.internalCreateBore(val, format);
		}

		/// <summary>
		/// New object, same as other reference.
		/// </summary>
		/// <param name="other">Other DbDouble</param>
		public static DbDouble Create(DbDouble other)
		{
			// Builds a new object from other; the existing object is not returned as it stands.
			return m_internalDbDouble.internalCreate(other);
		}

		#region Operators
		/// <summary>
		/// Test for equality.
		/// </summary>
		/// <param name="left">Left side</param>
		/// <param name="right">Right side</param>
		/// <returns></returns>
		public static bool operator ==(DbDouble left, DbDouble right)
		{
			// Null-safe. Two nulls are equal, and a null left side equals only a null right side.
			// A null right side is passed on to Equals, which must handle it.
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		/// <summary>
		/// Test for inequality.
		/// </summary>
		/// <param name="left">Left side</param>
		/// <param name="right">Right side</param>
		/// <returns></returns>
		public static bool operator !=(DbDouble left, DbDouble right)
		{
			// Exact negation of the == operator, with the same null rules, so a != b is always !(a
			// == b).
			return ReferenceEquals(left, null) ? !ReferenceEquals(right, null) : !left.Equals(right);
		}

		/// <summary>
		/// Addition.
		/// </summary>
		/// <param name="a1">First value</param>
		/// <param name="a2">Second value</param>
		/// <returns></returns>
		public static DbDouble operator +(DbDouble a1, DbDouble a2)
		{
			// Unlike == and !=, the arithmetic operators do no null check. A null left operand
			// throws NullReferenceException, and a null right operand goes on to Add.
			return a1.Add(a2);
		}

		/// <summary>
		/// Subtraction.
		/// </summary>
		/// <param name="a1">First value</param>
		/// <param name="a2">Second value</param>
		/// <returns></returns>
		public static DbDouble operator -(DbDouble a1, DbDouble a2)
		{
			// The result follows Subtract, so its units are those of the left operand, as for Add.
			return a1.Subtract(a2);
		}

		/// <summary>
		/// Multiplication.
		/// </summary>
		/// <param name="a1">First value to multiply</param>
		/// <param name="a2">Second value to multiply</param>
		/// <returns></returns>
		public static DbDouble operator *(DbDouble a1, DbDouble a2)
		{
			// The result follows Multiply, keeping the left operand's units.
			return a1.Multiply(a2);
		}

		/// <summary>
		/// Division.
		/// </summary>
		/// <param name="a1">First value to divide</param>
		/// <param name="a2">Second value to divide</param>
		/// <returns></returns>
		public static DbDouble operator /(DbDouble a1, DbDouble a2)
		{
			// Division by a zero value throws, according to Divide's own summary. The result keeps
			// the left operand's units.
			return a1.Divide(a2);
		}

		/// <summary>
		/// Test if greater than (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a1">Object1 value</param>
		/// <param name="a2">Object2 value</param>
		/// <returns></returns>
		public static bool operator >(DbDouble a1, DbDouble a2)
		{
			// Comparison uses the shorter of the two dimensions. Values of different dimensions
			// can still be ordered, so > is not a test of equal dimensions.
			return a1.GreaterThan(a2);
		}

		/// <summary>
		/// Test if greater than or equal (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a1">Object1 value</param>
		/// <param name="a2">Object2 value</param>
		/// <returns></returns>
		public static bool operator >=(DbDouble a1, DbDouble a2)
		{
			// Same dimension rule as >. A null a1 throws NullReferenceException.
			return a1.GreaterThanOrEqualTo(a2);
		}

		/// <summary>
		/// Test if less than (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a1">Object1 value</param>
		/// <param name="a2">Object2 value</param>
		/// <returns></returns>
		public static bool operator <(DbDouble a1, DbDouble a2)
		{
			// Same dimension rule as >. A null a1 throws NullReferenceException.
			return a1.LessThan(a2);
		}

		/// <summary>
		/// Test if less than or equal (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a1">Object1 value</param>
		/// <param name="a2">Object2 value</param>
		/// <returns></returns>
		public static bool operator <=(DbDouble a1, DbDouble a2)
		{
			// Same dimension rule as >. A null a1 throws NullReferenceException.
			return a1.LessThanOrEqualTo(a2);
		}
		#endregion

		/// <overloads>
		/// Returns a new instance of DbDouble, Value appropriate for the current database units as
		/// define by a call to DatabaseUnits(DbDoubleUnits units), with the same value as this instance.
		/// </overloads>
		/// <summary>
		/// Makes a deep copy of the instance, Value in the default units of  for dimension.
		/// </summary>
		/// <returns></returns>
		public abstract DbDouble Clone();

		/// <summary>
		/// Returns the string representation, Value in the default units of  for dimension, of the value of this instance.
		/// For example:  DbDouble.Create(estimate,units);  estimate.ToString();  produces a string representation of the value "estimate"
		/// in the current database units. 
		/// </summary>
		/// <returns></returns>
		public abstract override string ToString();

		/// <summary>
		/// Returns the string representation, Value using the units of the instance, of the value of this instance 
		/// using the the DbFormat passed in.
		/// </summary>
		/// <param name="format">Format instance</param>
		/// <returns></returns>
		public abstract string ToString( DbFormat format );

		/// <summary>
		/// Returns a new DbDouble with converted value.
		/// </summary>
		/// <param name="units">Units</param>
		/// <returns></returns>
		public abstract DbDouble ConvertUnits(DbDoubleUnits units);

		/// <summary>
		/// Compares this instance with another object or value type.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public abstract int CompareTo(object obj);

		/// <summary>
		/// Determines whether this instance and a specified object, which must also be a DbDouble
		/// object, have the same value.
		/// </summary>
		/// <param name="obj">Another object</param>
		/// <returns></returns>
		public abstract override bool Equals(object obj);

		/// <summary>
		/// Adds two object instances, Value result in the same units as this instance, but using the default units and formatting
		/// for the database.
		/// </summary>
		/// <param name="a2">Other DbDouble value to add with this instance</param>
		/// <seealso cref="ToString()"/>
		public abstract DbDouble Add(DbDouble a2);

		/// <summary>
		/// Subtracts two object instances, Value result in the same units as this instance, but using the default units and formatting
		/// for the database.
		/// </summary>
		/// <param name="a2">Other DbDouble value to subtract from this instance</param>
		/// <seealso cref="ToString()"/>
		public abstract DbDouble Subtract(DbDouble a2);

		/// <summary>
		/// Multiplies two object instances, Value result in the same units as this instance, but using the default units and formatting
		/// for the database.
		/// </summary>
		/// <param name="a2">Other DbDouble value to be multiplied with this instance</param>
		/// <seealso cref="ToString()"/>
		public abstract DbDouble Multiply(DbDouble a2);

		/// <summary>
		/// Divides two object instances, Throws a divide by zero exception if the second instance is zero.
		/// The result in the same units as object on the left, using the default units and formatting
		/// for the database.
		/// </summary>
		/// <param name="a2">Other DbDouble value to be divided by this instance</param>
		/// <seealso cref="ToString()"/>
		public abstract DbDouble Divide(DbDouble a2);

		/// <summary>
		/// Compares two object instances, result value is true if the instance on the left is greater than
		/// the instance on the right (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a2">Other DbDouble value</param>
		public abstract bool GreaterThan(DbDouble a2);

		/// <summary>
		/// Compares two object instances, result value is true if the instance on the left is greater than or equal to
		/// the instance on the right (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a2">Other DbDouble value</param>
		public abstract bool GreaterThanOrEqualTo(DbDouble a2);

		/// <summary>
		/// Compares two object instances, result value is true if the instance on the left is less than
		/// the instance on the right (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a2">Other DbDouble value</param>
		public abstract bool LessThan(DbDouble a2);

		/// <summary>
		/// Compares two object instances, result value is true if the instance on the left is less than or equal to
		/// the instance on the right (Compares based on the shorter of the two dimensions)
		/// </summary>
		/// <param name="a2">Other DbDouble value</param>
		public abstract bool LessThanOrEqualTo(DbDouble a2);

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Database format class - defines a number of formatting elements that is used for string conversion
	/// from/to a database internal value.
	/// 
	/// If formatting parameters are applied as part of a DbDouble then these are used
	/// by default unless another clear value is passed to a method where needed.
	/// 
	/// It consists of a number of standard options but has the capability to be extended with other parameters.
	/// </summary>
	public abstract class DbFormat
	{
		/// <summary>
		/// Initialiser.	
		/// </summary>
		protected static DbFormat m_internalDbFormat;

		/// <summary>
		/// Label between fraction - currently ignored.
		/// </summary>
		public abstract string ComponentSeparator { get;set;}	
		/// <summary>
		/// Denominator for fractions - currently ignored.
		/// </summary>
		public abstract int Denominator { get;set;}	
		/// <summary>
		/// Dimension to which this applies.
		/// </summary>
		public abstract DbDoubleDimension Dimension { get;set; }
		/// <summary>
		/// The number of decimal places to use.
		/// </summary>
		public abstract int DecimalPoints { get;set;}
		/// <summary>
		/// Labels to be in english.
		/// </summary>
		public abstract bool ENU { get; set;}
		/// <summary>
		/// Fractions are to be used - not currently implemented.
		/// </summary>
		public abstract bool Fraction { get;set; }
		/// <summary>
		/// String to use for feet unit in fractions - not currently implemented.
		/// </summary>
		public abstract string FeetLabel { get;set;}
		/// <summary>
		/// Label for inch denominator in fractional display - not currently implemented.
		/// </summary>
		public abstract string InchSeparator { get;set;}	
		/// <summary>
		/// Label to use before value.
		/// </summary>
		public abstract string Label { get;set;}
		/// <summary>
		/// Origin expression to add to database coordinate values.
		/// </summary>
		public abstract string OriginExpression { get;set;} 
		/// <summary>
		/// Fractions should be padded with spaces - not currently implemented.
		/// </summary>
		public abstract bool PadFractions { get;set;}
		/// <summary>
		/// Database units.
		/// </summary>
		public abstract DbDoubleUnits Units { get;set;}
		/// <summary>
		/// Only show significant digits.
		/// </summary>
		public abstract bool Zeros { get;set;}

		/// <summary>
		/// If true then in the 'trailing zeros' are included in the precision
		/// </summary>
		public abstract bool TrailZeros { get; set;}

		/// <summary>
		/// The next format in a chain of formats; null when there is none.
		/// </summary>
		public abstract DbFormat NextFormat { get; set;}

		/// <summary>
		/// Makes a deep copy of the instance, Value in the default units of the values dimension.
		/// </summary>
		public abstract DbFormat Clone();

		/// <summary>
		/// Summary of the current settings and using these settings to format a simple value.
		/// </summary>
		public abstract override string ToString();

		/// <summary>
		/// Determines whether two DbFormat objects have the same value.
		/// </summary>
		/// <param name="obj"></param>
		public abstract override bool Equals(object obj);

		/// <summary>
		/// New version with default settings.
		/// </summary>
		protected abstract DbFormat internalCreate();

		/// <summary>
		/// New version, same as other.
		/// </summary>
		/// <param name="other"></param>
		protected abstract DbFormat internalCreate(DbFormat other);

		/// <summary>
		/// A named format,
		/// </summary>
		/// <param name="formatName"></param>
		/// <returns></returns>
		protected abstract DbFormat internalGetFormat(string formatName);
		
		/// <summary>
		/// Get a format for a specified dimension and units.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		/// <returns></returns>
		protected abstract DbFormat internalGetFormat(DbDoubleDimension dimension, DbDoubleUnits units);

		/// <summary>
		/// Get a format for a specified dimension.
		/// </summary>
		/// <param name="dimension"></param>
		/// <returns></returns>
		protected abstract DbFormat internalGetFormat(DbDoubleDimension dimension);

		/// <summary>
		/// Add a format for a specified dimension and units.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		/// <param name="format">Format to be added</param>
		protected abstract void internalAddFormat(DbDoubleDimension dimension, DbDoubleUnits units, DbFormat format);

		/// <summary>
		/// Add a format for a specified dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="format">Format to be added</param>
		protected abstract void internalAddFormat(DbDoubleDimension dimension, DbFormat format);

		/// <summary>
		/// Delete format for specified dimension and units.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		protected abstract void internalRemoveFormat(DbDoubleDimension dimension, DbDoubleUnits units);

		/// <summary>
		/// Delete format for specified dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		protected abstract void internalRemoveFormat(DbDoubleDimension dimension);

		/// <summary>
		/// Get the units currently in use for a dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		protected abstract DbDoubleUnits internalGetCurrentUnits(DbDoubleDimension dimension);

		/// <summary>
		/// Set the specified units as the current units for a dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		protected abstract void internalAddCurrentUnits(DbDoubleDimension dimension, DbDoubleUnits units);

		/// <summary>
		/// Clear available units.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		protected abstract void internalRemoveCurrentUnits(DbDoubleDimension dimension);

		/// <summary>
		/// Gets a new Instance of DbFormat of same Dimension same as default settings.
		/// </summary>
		public static DbFormat Create()
		{
			// A new object with default settings. Changing it does not alter the shared
			// per-dimension format.
			return m_internalDbFormat.internalCreate();
		}

		/// <summary>
		/// Gets a pointer to the default DbFormat for a Dimension. This DbFormat will be used
		/// for strings with formatting but for which no DbFormat object is otherwise associated with,
		/// e.g. for the method DbDouble.ToString(DbDoubleUnits units). Note, destroying this object
		/// reverts back to system defaults.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		public static DbFormat GetFormat(DbDoubleDimension dimension)
		{
			// Returns the shared default format for the dimension. Other string conversions that
			// have no format of their own use it, so changes to it affect them too.
			return m_internalDbFormat.internalGetFormat(dimension);
		}

		/// <summary>
		/// Find format for a specified dimension named in the database.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units"></param>
		public static DbFormat GetFormat(DbDoubleDimension dimension, DbDoubleUnits units)
		{
			return m_internalDbFormat.internalGetFormat(dimension, units);
		}

		/// <summary>
		/// Adds a DbFormat for a DbDoubleDimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="format">DbForamt to be added</param>
		public static void AddFormat(DbDoubleDimension dimension, DbFormat format)
		{
			// Registers the format as the per-dimension default that GetFormat(dimension) returns.
			m_internalDbFormat.internalAddFormat(dimension, format);
		}

		/// <summary>
		/// Adds a DbFormat for a DbDoubleDimension and DbDoubleUnits.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		/// <param name="format">DbForamt to be added</param>
		public static void AddFormat(DbDoubleDimension dimension, DbDoubleUnits units, DbFormat format)
		{
			m_internalDbFormat.internalAddFormat(dimension, units, format);
		}

		/// <summary>
		/// Remove format for a specified dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		public static void RemoveFormat(DbDoubleDimension dimension)
		{
			// Removing the format for a dimension makes later conversions fall back to system
			// defaults.
			m_internalDbFormat.internalRemoveFormat(dimension);
		}

		/// <summary>
		/// Remove format for a specified dimension and units.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		public static void RemoveFormat(DbDoubleDimension dimension, DbDoubleUnits units)
		{
			m_internalDbFormat.internalRemoveFormat(dimension, units);
		}

		/// <summary>
		/// Get the format for a specified dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		public static DbDoubleUnits GetCurrentUnits(DbDoubleDimension dimension)
		{
			// The units returned here are the ones used for numbers entered without explicit
			// units.
			return m_internalDbFormat.internalGetCurrentUnits(dimension);
		}

		/// <summary>
		/// Set a format for a specified dimension.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		/// <param name="units">Database units</param>
		public static void AddCurrentUnits(DbDoubleDimension dimension, DbDoubleUnits units)
		{
			// Sets the current units for the dimension; this changes how later plain numbers are
			// read.
			m_internalDbFormat.internalAddCurrentUnits(dimension, units);
		}

		/// <summary>
		/// Clear available units.
		/// </summary>
		/// <param name="dimension">Dimension to which this applies</param>
		public static void RemoveCurrentUnits(DbDoubleDimension dimension)
		{
			// Clears the current units for the dimension, so later reads of current units depend
			// on the implementation's default.
			m_internalDbFormat.internalRemoveCurrentUnits(dimension);
		}

		/// <summary>
		/// Find a DbFormat by a named format in the database.
		/// </summary>
		/// <param name="formatName">Name of a format</param>
		/// <returns></returns>
		public static DbFormat GetFormat(string formatName)
		{
			return m_internalDbFormat.internalGetFormat(formatName);
		}

		/// <summary>
		/// Create a format which is a copy of a given format.
		/// </summary>
		/// <param name="other">Other format</param>
		/// <returns></returns>
		public static DbFormat Create(DbFormat other)	
		{														
			return m_internalDbFormat.internalCreate(other);
		}

		/// <summary>
		/// Test for equality.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator ==( DbFormat left, DbFormat right )
		{
			// Null handling matches the DbDouble equality operator: two nulls are equal, and a
			// null left side equals only a null right side.
			return ReferenceEquals( left, null ) ? ReferenceEquals( right, null ) : left.Equals( right );
		}

		/// <summary>
		/// Test for inequality.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator !=( DbFormat left, DbFormat right )
		{
			// Exact negation of the == operator for DbFormat.
			return ReferenceEquals( left, null ) ? !ReferenceEquals( right, null ) : !left.Equals( right );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// An enum for attribute change types.
	/// </summary>
	public enum DbAttributeChangeCode
	{
		/// <summary>
		/// NONE.
		/// </summary>
		NONE = 0,
		/// <summary>
		/// HEAD.
		/// </summary>
		HEAD = 1,
		/// <summary>
		/// TAIL.
		/// </summary>
		TAIL = 2,
		/// <summary>
		/// TXFM.
		/// </summary>
		TXFM = 3,
		/// <summary>
		/// REDRAW.
		/// </summary>
		REDRAW = 4
	}

	/// <summary>
	/// An enum for attribute copy codes.
	/// </summary>
	public enum DbAttributeCopyCode
	{
		/// <summary>
		/// ALWAYS.
		/// </summary>
		ALWAYS = 0,
		/// <summary>
		/// NOLIKE.
		/// </summary>
		NOLIKE = 1,
		/// <summary>
		/// NO.
		/// </summary>
		NO = 2,
		/// <summary>
		/// CONNECTION.
		/// </summary>
		CONNECTION = 3,
		/// <summary>
		/// SPECIAL.
		/// </summary>
		SPECIAL = 4,
		/// <summary>
		/// ATTS.
		/// </summary>
		ATTS = 5,
		/// <summary>
		/// LNAM.
		/// </summary>
		LNAM = 6
	}

	/// <summary>
	/// Attribute Definition.
	/// </summary>
	public enum DbAttributeDefinition
	{
		/// <summary>
		/// DDL.
		/// </summary>
		DDL = 1,
		/// <summary>
		/// PSEUDO.
		/// </summary>
		PSEUDO = 4,
		/// <summary>
		/// DDLorPSEUDO.
		/// </summary>
		DDLorPSEUDO = 5
	}

	/// <summary>
	/// Attribute field.
	/// </summary>
	public enum DbAttributeField
	{
		/// <summary>
		/// Name field.
		/// </summary>
		NAME = 639374,
		DESTEX = 347970064,
		TYPE = 642215,
		SIZE = 649072,
		UNIT = 932061,
		VISI = 722704,
		ITYP = 865143,
		DTLATT = 298167376,
		DEFER = 10200307,
		ITSATT = 298172484,
		COORD = 3022842,
		ITSEL = 7021548,
		QSET = 929276,
		DTYP = 865138,
		CASC = 604371,
		TUBE = 631901,
		QTXT = 943154,
		RPTX = 1018863,
		CATPAR = 259672746,
		QSUPPA = 23714171,
		QUAL = 768950,
		INVIS = 10822392,
		DESRUL = 184246870,
		LGSPLA = 21586620,
		TKEYLN = 208289468,
		TDATLN = 208187948,
		CATRUL = 184247490,
		TABLE = 3426347,
		DEPEND = 65477461,
		CHANGE = 76272573,
		CATEG = 4364553,
		DEFI = 713101,
		WDEFI = 5436284,
		SYNO = 837586,
		EQUIVA = 26764970,
		TABATT = 298159589,
		PLCF = 652066,
		DFDP = 849451,
		TRUN = 822818,
		DCHC = 596407,
		COPY = 1035588,
		PNAME = 3445648,
		IDREF = 3831741,
		EXPSIZ = 378772286,
		TBLTYP = 243802460,
		PRTCTA = 25583299,
		AVAIDB = 31533490,
		DACCHK = 162682213,
		ENUM = 803012,
		RULEDP = 232347465,
		CONNEX = 347848590,
		PSCODE = 74699701,
		MANUAL = 173673355,
		TTIP = 853490,
		BASLAT = 288291098,
	}

	/// <summary>
	/// Database table type.
	/// </summary>
	public enum DbAttributeIntTableType
	{
		/// <summary>
		/// OTHER.
		/// </summary>
		OTHER = 0,
		/// <summary>
		/// REFERENCE.
		/// </summary>
		REFERENCE = 1,
		/// <summary>
		/// REFTYPE.
		/// </summary>
		REFTYPE = 2,
		/// <summary>
		/// REFTYPEPPOINT.
		/// </summary>
		REFTYPEPPOINT = 3
	}

	/// <summary>
	/// Represents units used in measuring a specific Dimension.
	/// </summary>
	/// <remarks>
	/// Provides an object encapsulation of the PDMS Units concept,
	/// applicable for value of an instance of DbDouble. A unit has a
	/// specific dimension (instance of DbDoubleDimension) to which is can be
	/// applied.
	/// </remarks>
	public abstract class DbDoubleUnits : IComparable
	{
		/// <summary>
		/// Internal methods.
		/// </summary>
		protected static DbDoubleUnits m_internalDbDoubleUnits;

		/// <summary>
		/// IComparable interface, the value must be an instance of DbDimensionUnits.
		/// </summary>
		/// <param name="obj">Another object</param>
		public abstract int CompareTo(object obj);

		/// <summary>
		/// Pass an instance of DbDoubleUnits back to a PdmsMessage in response to CASTOBJECT requests.
		/// </summary>
		/// <param name="pos">Argument position</param>
		/// <param name="message">PDMS Messaging object</param>
		public abstract void PassObjectToCPP(int pos, PdmsMessage message);

		/// <summary>
		/// Makes a deep copy of the instance, value in the default units of the values dimension.
		/// </summary>
		public abstract DbDoubleUnits Clone();

		/// <summary>
		/// The standard unit, if this unit is non-standard, i.e. in the PDMS
		/// database Units definitions it has a STANDARD with a units, this defines the unit.
		/// This should equal the DatabaseUnits of the Dimension.
		/// </summary>
		public abstract DbUnits StandardUnits { get; }

		/// <summary>
		/// The long PDMS unit name with description in parenthesis.
		/// e.g. 'millimetres (mm)'
		/// </summary>
		public abstract string Description { get; }

		/// <summary>
		/// The DbDoubleDimension with which this unit belongs.
		/// </summary>
		public abstract DbDoubleDimension Dimension { get; }

		/// <summary>
		/// Value of this unit relative to the standard unit (defined a 1.0).
		/// </summary>
		public abstract double Factor { get; }

		/// <summary>
		/// PDMS maintained units are flagged here, i.e. no standard value is given in
		/// PDMS in the units definition (e.g. temperature).
		/// </summary>
		public abstract bool IsStandard { get; }
		
		/// <summary>
		/// The long PDMS unit name, e.g. 'millimetres'.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// The short name, upto 4-5 characters, of the unit used for measurement display, for example 'mm'.
		/// </summary>
		public abstract string ShortName { get; }

		/// <summary>
		/// Unit value is non-zero, i.e. the unit has not been reset to the unset state.
		/// </summary>
		public abstract bool Set { get; }

		/// <summary>
		/// Unit value is zero, i.e. the unit has not been reset to the unset state.
		/// </summary>
		public abstract bool Unset { get; }


		/// <summary>
		/// The abbreviated name, as defined by ShortName.
		/// </summary>
		public abstract override string ToString();

		/// <summary>
		/// Determines whether this instance and a specified object (which must be
		/// a DbDoubleUnits object also) have the same value.
		/// </summary>
		/// <param name="obj">Another object</param>
		public abstract override bool Equals(object obj);

		/// <summary>
		/// Returns an instance of DbDoubleUnits for the given unit. Throws and exception if the
		/// the expression given does not correspond to a valid unit.
		/// </summary>
		/// <param name="expression">String corresponding to unit name or short name</param>
		protected abstract DbDoubleUnits internalGetUnits(string expression);

		/// <summary>
		/// Returns an instance of DbDoubleUnits for the given unit. Throws and exception if the hash given
		/// does not correspond to a valid dimension.
		/// </summary>
		/// <param name="hash">Item hash value</param>
		protected abstract DbDoubleUnits internalGetUnits(int hash);

		/// <summary>
		/// Returns an instance of DbDoubleUnits for the given unit.
		/// </summary>
		/// <param name="units">Units definition</param>
		protected abstract DbDoubleUnits internalGetUnits(DbUnits units);
		
		/// <summary>
		/// Returns an instance of DbDoubleUnits given another DbDoubleUnits object.
		/// </summary>
		/// <param name="other"> Another unit</param>
		protected abstract DbDoubleUnits internalGetUnits(DbDoubleUnits other);

		/// <summary>
		/// Returns a lists of units defined for this valid Dimension.
		/// </summary>
		protected abstract DbDoubleUnits[] internalGetAllUnits();

		/// <summary>
		/// Internal.
		/// </summary>
		protected abstract int internalGetHashCode();

		/// <summary>
		/// Returns an instance of DbDoubleUnits for the unit corresponding to the UNIT named in the PdmsUsers DTABLE.
		/// </summary>
		/// <param name="expression">String corresponding to unit name or short name</param>
		public static DbDoubleUnits GetUnits(string expression)
		{
			// Accepts either the long unit name or the short name. The summary of the matching
			// internal method says an expression that names no unit throws.
			return m_internalDbDoubleUnits.internalGetUnits(expression);
		}

		/// <summary>
		/// Returns an instance of DbDoubleUnits for the given unit.
		/// </summary>
		/// <param name="hash">Item hash value</param>
		public static DbDoubleUnits GetUnits(int hash)
		{
			// The summary of the matching internal method says a hash that matches no valid entry
			// throws.
			return m_internalDbDoubleUnits.internalGetUnits(hash);
		}

		/// <summary>
		/// Returns an instance of DbDoubleUnits for the given unit.
		/// </summary>
		/// <param name="units">Units definition</param>
		public static DbDoubleUnits GetUnits(DbUnits units)
		{
			return m_internalDbDoubleUnits.internalGetUnits(units);
		}

		/// <summary>
		/// Returns an instance of DbDoubleUnits given another DbDoubleUnits object.
		/// </summary>
		/// <param name="other">Another dimension</param>
		public static DbDoubleUnits GetUnits(DbDoubleUnits other)
		{
			return m_internalDbDoubleUnits.internalGetUnits(other);
		}

		/// <summary>
		/// Returns a lists of units defined for the valid DbDoubleDimension of this instance.
		/// </summary>
		public static DbDoubleUnits[] AllUnits()
		{
			// Static, so it does not depend on any instance; the list comes from the prototype
			// implementation.
			return m_internalDbDoubleUnits.internalGetAllUnits();
		}

		/// <summary>
		/// Test for equality.
		/// </summary>
		/// <param name="left">Left side</param>
		/// <param name="right"> Right side</param>
		public static bool operator ==(DbDoubleUnits left, DbDoubleUnits right)
		{
			// Same null rules as the other value types here: two nulls are equal, and a null left
			// side equals only a null right side.
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}
		
		/// <summary>
		/// Test for inequality.
		/// </summary>
		/// <param name="left">Left side</param>
		/// <param name="right"> Right side</param>
		public static bool operator !=(DbDoubleUnits left, DbDoubleUnits right)
		{
			// Exact negation of the == operator for DbDoubleUnits.
			return ReferenceEquals(left, null) ? !ReferenceEquals(right, null) : !left.Equals(right);
		}

		public override int GetHashCode()
		{
			// The hash is delegated to the implementation, so it can stay in line with the
			// value-based Equals of each units object.
			return internalGetHashCode();
		}
	}

	/// <summary>
	/// Represents dimension units used in measurements.
	/// </summary>
	/// <remarks>
	/// Provides an object encapsulation of the PDMS Dimension concept,
	/// applicable for value of an instance of DbDouble.
	/// </remarks>
	public abstract class DbDoubleDimension : IComparable, IMessage
	{
		/// <summary>
		/// Internal constructor.
		/// </summary>
		protected static DbDoubleDimension m_internalDbDoubleDimension;

		/// <summary>
		/// IComparable interface, the value must be an instance of DbDimensionDimension.
		/// </summary>
		/// <param name="obj">Another object</param>
		public abstract int CompareTo(object obj);

		/// <summary>
		/// Pass an instance of DbDoubleDimension back to a PdmsMessage in response to CASTOBJECT requests.
		/// </summary>
		/// <param name="pos">Argument position</param>
		/// <param name="message">PDMS Messaging object</param>
		public abstract void PassObjectToCPP(int pos, PdmsMessage message);

		/// <summary>
		/// Makes a deep copy of the instance, value in the default units of the values dimension.
		/// </summary>
		public abstract DbDoubleDimension Clone();

		/// <summary>
		/// Abbreviated PDMS qualifier name.
		/// </summary>
		public abstract override string ToString();

		/// <summary>
		/// The currently selected Units used, indicates the default units that are used on
		/// for entry of numeric values without an explicit units. Also sets the default units
		/// used by ToStirng() methods.
		/// </summary>
		public abstract DbDoubleUnits CurrentUnits { get; set;}
		
		/// <summary>
		/// This indicates the default systemically defined (native) units for PDMS database values.
		/// </summary>
		public abstract DbDoubleUnits DatabaseUnits { get; }

		/// <summary>
		/// Lists of avaialble units for this valid dimension.
		/// </summary>
		public abstract DbDoubleUnits[] Units{ get;}

		/// <summary>
		/// The PDMS qualifier name.
		/// </summary>
		public abstract string Qualifier { get; }

		/// <summary>
		/// Categorisation of the SI/Non-SI dimension.
		/// </summary>
		public abstract DbDimension StandardDimension { get; }

		/// <summary>
		/// A standard description based upon the StandardDimension.
		/// Current values are "angular", "extent", "force", "mass", "temperature" and "time".
		/// </summary>
		public abstract string Description { get; }

		/// <summary>
		/// Conversion factor used within the DIMST command via the 'CONVERT' phrase,
		/// as well as PDMS internal conversion from the database units to/from the current expression.
		/// </summary>
		public abstract double Factor { get; }

		/// <summary>
		/// True if the units are either not explicitly assigned a value, or their explicit value is one.
		/// </summary>
		public abstract bool IsStandard { get; }

		/// <summary>
		/// The name of the dimension, flagging the STANDARD status.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// True if the STANDARD value is zero, i.e. unset.
		/// </summary>
		public abstract bool Set{ get; }

		/// <summary>
		/// True if the dimension is not STANDARD or the STANDARD value is non zero (i.e. set).
		/// </summary>
		public abstract bool Unset { get; }

		/// <summary>
		/// True is entry and value is numeric.
		/// </summary>
		public abstract bool Numeric();

		/// <summary>
		/// Determines whether this instance and a specified object (which must be
		/// a DbDoubleDimensioinal object also) have the same value.
		/// </summary>
		/// <param name="obj">Another object</param>
		public abstract override bool Equals(object obj);

		/// <summary>
		/// Returns an instance of DbDimensionDimension for the given dimension. Throws and exception if the
		/// the expression given does not correspond to a valid dimension.
		/// </summary>
		/// <param name="expression">Expression </param>
		protected abstract DbDoubleDimension internalGetDimension(string expression);

		/// <summary>
		/// Returns an instance of DbDimensionDimension for the given dimension. Throws and exception if the hash given
		/// does not correspond to a valid dimension.
		/// </summary>
		/// <param name="hash">Item hash value</param>
		protected abstract DbDoubleDimension internalGetDimension(int hash);

		/// <summary>
		/// Returns an instance of DbDimensionDimension for the given dimension.
		/// </summary>
		/// <param name="dimension">Dimension</param>
		protected abstract DbDoubleDimension internalGetDimension(DbDimension dimension);

		/// <summary>
		/// Returns an instance of DbDimensionDimension given another DbDimensionDimension object.
		/// </summary>
		/// <param name="other">Other dimension</param>
		protected abstract DbDoubleDimension internalGetDimension(DbDoubleDimension other);

		/// <summary>
		/// Returns a lists of all dimensions defined for this valid dimension.
		/// </summary>
		protected abstract DbDoubleDimension[] internalAllDimensions();

		/// <summary>
		/// Internal.
		/// </summary>
		protected abstract int internalGetHashCode();

		/// <summary>
		/// Reset current units to default. The current units are stored on the session, as these are
		/// persistent beyond the session, so this will also affect other sessions.
		/// </summary>
		protected abstract bool internalDefaultUnits();

		/// <summary>
		/// Completely stops any updates being made that would reflect changes done to the
		/// DbDoubleUnits setting. Any units created or changed after making this call
		/// will not take effect until a call to Unsuspend() is made.
		/// </summary>
		protected abstract bool internalSuspend();

		/// <summary>
		/// Undoes the suspend on update, any units created or changed after Suspend() was called
		/// will now be in effect.
		/// </summary>
		protected abstract bool internalUnsuspend();

		/// <summary>
		/// The current update suspend level - a value of zero means updates are not suspended, a value
		/// of one or more means updates are suspending. The internal number of the suspend level must be
		/// decremented to zero (i.e. the same number of Unsuspend() calls, as Suspend() calls, must be made
		/// to return update to update to 'normal'.
		/// </summary>
		protected abstract int internalSuspendLevel { get; }

		/// <summary>
		/// Suspend is to be reinstated after a context in which Suspend was called previously.
		/// </summary>
		protected abstract bool internalReinstate();

		/// <summary>
		/// Returns an instance of DbDimensionDimension for the given dimension.
		/// </summary>
		/// <param name="expression">String to convert to dimension</param>
		public static DbDoubleDimension GetDimension(string expression)
		{
			// The summary of the matching internal method says an expression that is not a valid
			// dimension throws.
			return m_internalDbDoubleDimension.internalGetDimension(expression);
		}

		/// <summary>
		/// Returns an instance of DbDimensionDimension for the given dimension.
		/// </summary>
		/// <param name="hash">Item hash value</param>
		public static DbDoubleDimension GetDimension(int hash)
		{
			return m_internalDbDoubleDimension.internalGetDimension(hash);
		}

		/// <summary>
		/// Returns an instance of DbDimensionDimension for the given dimension.
		/// </summary>
		/// <param name="dimension">Dimension</param>
		public static DbDoubleDimension GetDimension(DbDimension dimension)
		{
			return m_internalDbDoubleDimension.internalGetDimension(dimension);
		}

		/// <summary>
		/// Returns an instance of DbDimensionDimension given another DbDimensionDimension object.
		/// </summary>
		/// <param name="other">Other dimension</param>
		public static DbDoubleDimension GetDimension(DbDoubleDimension other)
		{
			return m_internalDbDoubleDimension.internalGetDimension(other);
		}

		/// <summary>
		/// Returns a lists of all dimensions defined for this valid dimension.
		/// </summary>
		public static DbDoubleDimension[] AllDimensions()
		{
			return m_internalDbDoubleDimension.internalAllDimensions();
		}

		/// <summary>
		/// Reset current units to default.
		/// </summary>
		public static bool DefaultUnits()
		{
			// Current units are kept on the session and outlast it, so a reset here also affects
			// other sessions.
			return m_internalDbDoubleDimension.internalDefaultUnits();
		}

		/// <summary>
		/// Completely stops any updates being made that would reflect changes done to the
		/// DbDoubleUnits setting. Any units created or changed after making this call
		/// will not take effect until a call to Unsuspend() is made.
		/// </summary>
		public static bool Suspend()
		{
			// Suspends nest. Each call raises SuspendLevel by one, and unit changes made meanwhile
			// take effect only when the level is back at zero.
			return m_internalDbDoubleDimension.internalSuspend();
		}

		/// <summary>
		/// Undoes the suspend on update, any units created or changed after Suspend() was called
		/// will now be in effect.
		/// </summary>
		public static bool Unsuspend()
		{
			// One call undoes one Suspend. After two Suspend calls, updates resume only after the
			// second Unsuspend.
			return m_internalDbDoubleDimension.internalUnsuspend();
		}

		/// <summary>
		/// The current update suspend level - a value of zero means updates are not suspended, a value
		/// of one or more means updates are suspending. The internal number of the suspend level must be
		/// decremented to zero (i.e. the same number of Unsuspend() calls, as Suspend() calls, must be made
		/// to return update to update to 'normal'.
		/// </summary>
		public static int SuspendLevel
		{
			get
			{
				// Zero means updates are live; one or more means they are suspended.
				return m_internalDbDoubleDimension.internalSuspendLevel;
			}
		}

		/// <summary>
		/// Suspend is to be reinstated after a context in which Suspend was called previously.
		/// Only has an effect if the SuspendLevel is currently zero.
		/// </summary>
		public static bool Reinstate()
		{
			// Has an effect only when SuspendLevel is zero, so it restores an earlier suspend
			// rather than adding to one still active.
			return m_internalDbDoubleDimension.internalReinstate();
		}

		/// <summary>
		/// Test for equality.
		/// </summary>
		/// <param name="left">Left side</param>
		/// <param name="right">Right side</param>
		public static bool operator ==(DbDoubleDimension left, DbDoubleDimension right)
		{
			// Same null rules as DbDoubleUnits: two nulls are equal, and a null left side equals
			// only a null right side.
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		/// <summary>
		/// Test for inequality.
		/// </summary>
		/// <param name="left">Left side</param>
		/// <param name="right">Right side</param>
		public static bool operator !=(DbDoubleDimension left, DbDoubleDimension right)
		{
			// Exact negation of the == operator for DbDoubleDimension.
			return ReferenceEquals(left, null) ? !ReferenceEquals(right, null) : !left.Equals(right);
		}

		public override int GetHashCode()
		{
			// The hash is delegated to the implementation, so equal dimensions can give equal
			// hashes.
			return internalGetHashCode();
		}
	}

	/// <summary>
	/// Element type (noun) field. The values are the host's name hashes.
	/// </summary>
	public enum DbNounField
	{
		BUIC = 597620,
		CATC = 605100,
		CATDEP = 232864500,
		CHANGE = 76272573,
		CHOL = 778791,
		COMC = 600375,
		CSIG = 676299,
		DBTP = 861007,
		DBTYPE = 81285745,
		DEFI = 713101,
		DESDEP = 232863880,
		DTLNAM = 187883527,
		DTSC = 604885,
		DTXC = 608530,
		EQUC = 606263,
		FITC = 605319,
		FRMC = 600459,
		GCODE = 3278401,
		GMSC = 604699,
		GMTC = 605428,
		GRAPH = 5099119,
		HNGC = 595979,
		HOLC = 599651,
		HULC = 599813,
		IMAP = 847458,
		ISDATTR = -1318204268,
		ISFATTR = -1318202810,
		JOIC = 597466,
		MANUAL = 173673355,
		NAME = 639374,
		NGMC = 600170,
		PFRC = 603790,
		PIPC = 602413,
		PLNC = 601036,
		PRFC = 595366,
		PSFRST = 297966157,
		PSKC = 599038,
		PSNEXT = 300373315,
		PSOWNR = 266716114,
		PTSC = 604897,
		SAVED = 2771704,
		SECOND = 65664829,
		SYNO = 837586,
		VALIDC = 45889870,
		VISI = 722704
	}

	/// <summary>
	/// Element type fields that are worked out rather than stored.
	/// </summary>
	public enum DbNounSpecialField
	{
		ALLSYSTEMATTRIBUTES = 1,
		ASCENDANTTYPES = 2,
		BASETYPE = 3,
		CAPITALISEDNAME = 4,
		DESCENDANTTYPES = 5,
		HARDTYPE = 6,
		HASHCODE = 7,
		INTERNALNAME = 8,
		ISPSEUDO = 9,
		MEMBERTYPES = 10,
		OWNERTYPES = 11,
		PRIMARYTYPE = 12,
		SHORTNAME = 13,
		SYSATTSANDDESC = 14,
		SYSTEMATTRIBUTES = 15
	}

	/// <summary>
	/// Attribute fields that are worked out rather than stored.
	/// </summary>
	public enum DbAttributeSpecialField
	{
		TYPESIZE = 1,
		HASHCODE = 2,
		INTERNALNAME = 3,
		CAPITALISEDNAME = 4
	}

	/// <summary>
	/// Value type of an attribute or element type field.
	/// </summary>
	public enum DbFieldType
	{
		LOGICAL = 1,
		INTEGER = 2,
		INTEGERARRAY = 3,
		TEXT = 4
	}

	/// <summary>
	/// Value type of an attribute; the numbers are those of the TYPE field.
	/// </summary>
	public enum DbAttributeType
	{
		INTEGER = 1,
		DOUBLE = 2,
		REAL = 2,
		BOOLEAN = 3,
		BOOL = 3,
		STRING = 4,
		ELEMENT = 5,
		DATETIME = 10
	}

	/// <summary>
	/// Units of an attribute value.
	/// </summary>
	public enum DbAttributeUnit
	{
		ANY = 0
	}

	/// <summary>
	/// Physical dimension of a value.
	/// </summary>
	public enum DbDimension
	{
		BORE = 1
	}

	/// <summary>
	/// What a field format writes for a field that has no format of its own.
	/// </summary>
	public enum DbFieldFormatDefaultAction
	{
		GET_AS_STRING = 1,
		FIXED_STRING = 2
	}

	/// <summary>
	/// Type of a parameter in a parameter list.
	/// </summary>
	public enum DbParameterType
	{
		DbParameterNone = 0
	}

	/// <summary>
	/// Manual classification of an element type.
	/// </summary>
	public enum DbNounManual
	{
		SYNO = 1
	}

	/// <summary>
	/// Database type.
	/// </summary>
	public enum DbType
	{
		[System.ComponentModel.Description("Unknown")]
		Unknown = 0,
		[System.ComponentModel.Description("Design")]
		DESIGN = 1,
		[System.ComponentModel.Description("Master")]
		MASTER = 2,
		[System.ComponentModel.Description("Miscellaneous")]
		Miscellaneous = 3,
		[System.ComponentModel.Description("Communications")]
		Communications = 4
	}

	/// <summary>
	/// Units of a database value.
	/// </summary>
	public enum DbUnits
	{
	}

	/// <summary>
	/// Value type of an expression.
	/// </summary>
	public enum DbExpressionType
	{
	}

	/// <summary>
	/// Status of a rule.
	/// </summary>
	public enum DbRuleStatus
	{
	}

	/// <summary>
	/// Write mode of a database type.
	/// </summary>
	public enum DbWriteMode
	{
	}

	/// <summary>
	/// Type of a project.
	/// </summary>
	public enum DbProjectType
	{
	}

	/// <summary>
	/// Query type of an attribute (ITYP field).
	/// </summary>
	public enum DbAttributeIntrepidQueryType
	{
	}

	/// <summary>
	/// Precision code of an attribute.
	/// </summary>
	public enum DbAttributePrecisionCode
	{
	}

	/// <summary>
	/// Where the code of a pseudo attribute lives.
	/// </summary>
	public enum DbAttributePseudoCodeLocation
	{
	}

	/// <summary>
	/// Qualifier kind of an attribute.
	/// </summary>
	public enum DbAttributeQualifier
	{
	}

	/// <summary>
	/// Definition kind of an element type.
	/// </summary>
	public enum DbNounDefinition
	{
	}

	/// <summary>
	/// Secondary hierarchy kind of an element type.
	/// </summary>
	public enum DbNounSecondaryHier
	{
	}

	/// <summary>
	/// Map kind of an element type.
	/// </summary>
	public enum DbNounMap
	{
	}

	/// <summary>
	/// Claim significance of an element type.
	/// </summary>
	public enum DbNounClaimSignificance
	{
	}

	/// <summary>
	/// Graphics kind of an element type.
	/// </summary>
	public enum DbNounGraphics
	{
	}

	/// <summary>
	/// Validity code of an element type.
	/// </summary>
	public enum DbNounValidC
	{
	}

	/// <summary>
	/// Component flag of an element type.
	/// </summary>
	public enum DbNounComponentFlag
	{
	}

	/// <summary>
	/// Pseudo owner code of an element type.
	/// </summary>
	public enum DbNounPsOwnr
	{
	}

	/// <summary>
	/// Pseudo next code of an element type.
	/// </summary>
	public enum DbNounPsNext
	{
	}

	/// <summary>
	/// Pseudo first member code of an element type.
	/// </summary>
	public enum DbNounPsFrst
	{
	}

	/// <summary>
	/// Draft graphical code of an element type.
	/// </summary>
	public enum DbNounDraftGraphicalCode
	{
	}

	/// <summary>
	/// Handles the Changes event of DatabaseService.
	/// </summary>
	public delegate void DbChangesEventHandler(object sender, DbChangesEventArgs e);

	/// <summary>
	/// Handles the Claim and Release events of DatabaseService.
	/// </summary>
	public delegate void DbClaimEventHandler(object sender, DbClaimEventArgs e);

	/// <summary>
	/// Handles the PreGetWork and PostGetWork events of DatabaseService.
	/// </summary>
	public delegate void DbGetWorkEventHandler(object sender, DbGetWorkChangesEventArgs e);

	/// <summary>
	/// Handles the undo and redo events of DatabaseService.
	/// </summary>
	public delegate void DbUndoEventHandler(object sender, DbUndoChangesEventArgs e);
}
