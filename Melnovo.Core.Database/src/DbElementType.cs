/*
 * Describes an element type, or noun, of the database and turns its fields into display strings.
 * Subclasses supply the data through the abstract members. The static lookups (GetElementType,
 * NounFieldType, GetAllElementTypes, GetAllUdets) all forward to one shared instance held in
 * internalDbElementType. Field values go through GetAsStringArray, which picks a rendering by
 * field type. The GetAsString overloads then either join that array with a separator or pick one
 * entry by index.
 */
using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
	public abstract class DbElementType : IComparable, IMessage
	{
		/// <summary>
		/// Shared dispatcher for every static lookup in this class. It has to be assigned before
		/// any of them is called, or the call throws NullReferenceException.
		/// </summary>
		protected static DbElementType internalDbElementType;
		
		#region Equality
		/// <summary>
		/// Two nulls are equal, and a null left side never equals a non-null right side. Otherwise
		/// the result comes from the subclass's Equals, which must then handle a null right side
		/// itself.
		/// </summary>
		public static bool operator == (DbElementType left, DbElementType right)
		{
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}
		
		/// <summary>
		/// Kept as the exact negation of the == rule above, so the two operators never both return
		/// true or both return false.
		/// </summary>
		public static bool operator != (DbElementType left, DbElementType right)
		{
			return ReferenceEquals(left, null) ? !ReferenceEquals(right, null) : !left.Equals(right);
		}

		public abstract override bool Equals(object type);
		#endregion
		
		#region Primary Properties
		public abstract DbElementType HardType { get; }
		public abstract DbElementType BaseType { get; }
		public abstract DbElementType[] AscendantTypes();
		public abstract DbElementType[] DerivedTypes();
		public abstract DbAttribute[] SystemAttributes();

		/// <summary>
		/// Works in two passes so the result array is allocated at its exact size. The first pass
		/// counts attributes whose VISI flag is set, and the second copies them in order. With five
		/// system attributes of which the second and fourth are visible, the result is a
		/// two-element array holding those two in their original order. SystemAttributes is called
		/// once per pass, so both calls need to return the same attributes in the same order.
		/// </summary>
		public DbAttribute[] VisibleSystemAttributes()
		{
			int	count = 0;
			
			foreach ( DbAttribute att in SystemAttributes() )
			{
				if ( att.GetBool(DbAttributeField.VISI) )
				{
					count++;
				}
			}
			
			DbAttribute[] result = new DbAttribute[count];

			count = 0;
			foreach ( DbAttribute att in SystemAttributes() )
			{
				if ( att.GetBool(DbAttributeField.VISI) )
				{
					result[count] = att;
					count++;
				}
			}
			return result;
		}
		public abstract int CompareTo(object obj);
		#endregion
		
		#region Exported Root Properties
		public abstract DbElementType[] DescendantTypes();
		public abstract bool GetBool(DbNounField field);
		public abstract override int GetHashCode();
		public abstract int GetInteger(DbNounField field);
		public abstract int[] GetIntegerArray(DbNounField field);
		public abstract string GetString(DbNounField field);
		public abstract DbElementType[] GetElementTypeArray(DbNounField field);
		public abstract bool IsAttributeValid(DbAttribute attname);
		public abstract DbElementType[] BoundTypes();
		public abstract int BoundTypeMaxCardinality( DbElementType type );
		public abstract DbElementType[] MemberTypes();
		public abstract DbElementType[] ReferenceTypes(DbAttribute attname);
		public abstract int[] DatabaseTypes();
		public abstract DbElement GetDefinitionElement();
		public abstract DbElementType[] OwnerTypes();
		public abstract string Description { get; }
		public abstract bool IsPrimary { get; }
		public abstract bool IsPrimaryList { get; }
		public abstract bool IsPseudo { get; }
		public abstract bool IsValid { get; }
		public abstract bool IsWorld { get; }
		public abstract string Name { get; }
		public abstract string ShortName { get; }
		public abstract bool ValidConnections { get; }
		public abstract bool Visible { get; }
		#endregion
		
		#region Unexported Root Properties
        protected abstract DbElementType internalGetElementType(int hash);
        protected abstract DbElementType internalGetElementType(string name);
        protected abstract DbElementType internalGetElementType(DbElement definition);
        public abstract void PassObjectToCPP(int pos, Melnovo.Core.Utilities.Messaging.PdmsMessage message);

		/// <summary>
		/// This overload and the two below only forward the lookup to the shared instance; how an
		/// unknown hash, name or definition is handled is up to the subclass.
		/// </summary>
		public static DbElementType GetElementType(int hash)
		{
			return internalDbElementType.internalGetElementType(hash);
		}

		public static DbElementType GetElementType(string name)
		{
			return internalDbElementType.internalGetElementType(name);
		}

		public static DbElementType GetElementType(DbElement definition)
		{
			return internalDbElementType.internalGetElementType(definition);
		}
		#endregion
		
		#region Helper Functions
		/// <summary>
		/// A non-zero SYNO value marks the type as a synonym. Any exception from GetInteger is
		/// swallowed and reported as false, so types that lack the field count as non-synonyms.
		/// </summary>
		public bool IsSynonym
		{
			get
			{
				try
				{
					return (this.GetInteger(DbNounField.SYNO) != 0);
				}
				catch {}
				return false;
			}
		}
		#endregion

		//
		// exposes uda type to UiMap
        //
		public abstract DbAttribute[] getUDAs();

		// Retrieves the UDAs of this element type
		public DbAttribute[] GetAllUdas() { return getUDAs(); }

		#region NounField Functions
		public static DbFieldType NounFieldType(DbNounField field)
		{
			return internalDbElementType.internalNounFieldType(field);
		}
		protected abstract DbFieldType internalNounFieldType(DbNounField field);
		#endregion
		
		#region Static Attributes (Not Exported to Windows Object)
		public static DbElementType[] GetAllElementTypes()
		{
			return internalDbElementType.internalGetAllElementTypes();
		}
		public static DbElementType[] GetAllUdets()
		{
			return internalDbElementType.internalGetAllUdets();
		}
		#endregion
		
		#region Helper Functions
		/// <summary>
		/// True whenever this type does not equal its own BaseType under the == operator above,
		/// which defers to Equals.
		/// </summary>
		public bool IsUDET() // uda or udet
		{
			return this != BaseType;
		}
		#endregion
		
		#region Asserts to String
		protected abstract DbElementType[] internalGetAllElementTypes();
		protected abstract DbElementType[] internalGetAllUdets();

		/// <summary>
		/// Chooses how to render the value from the field's declared type. Every exception is
		/// swallowed, so a failing lookup yields whatever was collected before the failure, usually
		/// an empty array, never an exception.
		/// </summary>
		public string[] GetAsStringArray(DbNounField field)
		{
			System.Collections.ArrayList allvalues = new System.Collections.ArrayList();
			
			try
			{
				DbFieldType fieldtype = NounFieldType(field);
				if (fieldtype == DbFieldType.LOGICAL)
				{
					if ( GetBool(field) )
					{
						allvalues.Add("TRUE");
					}
					else
					{
						allvalues.Add("FALSE");
					}
				}
				else if (fieldtype == DbFieldType.INTEGER)
				{
					int intval = GetInteger(field);
					
					string value;
					// These integer fields hold hash codes and are shown as their text form rather
					// than as numbers.
					if ( field == DbNounField.SYNO || field == DbNounField.CHOL || field == DbNounField.CHANGE || field == DbNounField.DESDEP || field == DbNounField.DTLNAM )
					{
						value = DbAttribute.HashValueToString(intval);
					}
					else if ( field == DbNounField.DEFI )
					{
						// Casting to an enum and calling ToString gives the member name. For a
						// value with no matching member it gives the plain number.
						value = ((DbNounDefinition)intval).ToString();
					}
					else if ( field == DbNounField.SECOND )
					{
						value = ((DbNounSecondaryHier)intval).ToString();
					}
					else if ( field == DbNounField.IMAP )
					{
						value = ((DbNounMap)intval).ToString();
					}
					else if ( field == DbNounField.CSIG )
					{
						value = ((DbNounClaimSignificance)intval).ToString();
					}
					else if ( field == DbNounField.GRAPH )
					{
						value = ((DbNounGraphics)intval).ToString();
					}
					else if ( field == DbNounField.VALIDC )
					{
						value = ((DbNounValidC)intval).ToString();
					}
					else if ( field == DbNounField.HULC || field == DbNounField.PIPC || field == DbNounField.HOLC || field == DbNounField.CATC || field == DbNounField.DTXC || field == DbNounField.COMC || field == DbNounField.EQUC || field == DbNounField.FRMC || field == DbNounField.PFRC || field == DbNounField.FITC || field == DbNounField.GMTC || field == DbNounField.GMSC || field == DbNounField.DTSC || field == DbNounField.NGMC || field == DbNounField.HNGC || field == DbNounField.JOIC || field == DbNounField.PLNC || field == DbNounField.PRFC || field == DbNounField.PTSC || field == DbNounField.PSKC || field == DbNounField.BUIC )
					{
						value = ((DbNounComponentFlag)intval).ToString();
					}
					else if ( field == DbNounField.PSOWNR )
					{
						value = ((DbNounPsOwnr)intval).ToString();
					}
					else if ( field == DbNounField.PSNEXT )
					{
						value = ((DbNounPsNext)intval).ToString();
					}
					else if ( field == DbNounField.PSFRST )
					{
						value = ((DbNounPsFrst)intval).ToString();
					}
					else if ( field == DbNounField.GCODE )
					{
						value = ((DbNounDraftGraphicalCode)intval).ToString();
					}
					else if ( field == DbNounField.MANUAL )
					{
						// Underscores in the enum name become spaces, so a two-word member name
						// prints as two words.
						value = ((DbNounManual)intval).ToString().Replace("_", " ");
					}
					else
					{
						value = intval.ToString();
					}
					allvalues.Add(value);
				}
				else if ( fieldtype == DbFieldType.TEXT )
				{
					allvalues.Add(GetString(field));
				}
				else if ( fieldtype == DbFieldType.INTEGERARRAY )
				{
					// For integer arrays, CATDEP entries are shown as hash text and DBTP entries
					// as DbType names. Every other array field is shown as decimal numbers, one
					// string per element.
					bool isHashValue = (field == DbNounField.CATDEP);
					foreach (int x in GetIntegerArray(field))
					{
						if (isHashValue) {
							allvalues.Add(DbAttribute.HashValueToString(x));
						} else if (field == DbNounField.DBTP) {
							allvalues.Add(((DbType)x).ToString());
						} else {
							allvalues.Add(x.ToString());
						}
					}
				}
				else
				{
					// An unrecognised field type produces one marker string instead of throwing,
					// so callers still get a single entry.
					allvalues.Add("!Field of Unknown Type");
				}
			}
			catch{}
			
			string[] result = new string[allvalues.Count];
			for(int i=0; i<allvalues.Count; i++)
			{
				result[i] = allvalues[i].ToString();
			}
			
			return result;
		}
		
		/// <summary>
		/// Unlike the DbNounField overload above, this one has no try/catch, so any exception from
		/// the accessors reaches the caller.
		/// </summary>
		public string[] GetAsStringArray(DbNounSpecialField field, int dbrestriction, string itemseparator)
		{
			System.Collections.ArrayList allvalues = new System.Collections.ArrayList();

			if (field == DbNounSpecialField.HASHCODE)
			{
				allvalues.Add(this.GetHashCode().ToString());
			}
			else if (field == DbNounSpecialField.INTERNALNAME)
			{
				allvalues.Add(DbAttribute.HashValueToString(this.GetHashCode()));
			}
			else if (field == DbNounSpecialField.HARDTYPE)
			{
				allvalues.Add(this.HardType.GetAsString(DbNounField.NAME));
			}
			else if (field == DbNounSpecialField.BASETYPE)
			{
				allvalues.Add(this.BaseType.GetAsString(DbNounField.NAME));
			}
			else if (field == DbNounSpecialField.ASCENDANTTYPES || field == DbNounSpecialField.DESCENDANTTYPES || field == DbNounSpecialField.MEMBERTYPES || field == DbNounSpecialField.OWNERTYPES)
			{
				// Starts as an empty array so that the filtering loop below runs zero times if
				// none of the branches assigns it.
				DbElementType[] types = new DbElementType[0];
				
				if (field == DbNounSpecialField.ASCENDANTTYPES)
				{
					types = AscendantTypes();
				}
				else if (field == DbNounSpecialField.DESCENDANTTYPES)
				{
					types = DescendantTypes();
				}
				else if (field == DbNounSpecialField.MEMBERTYPES)
				{
					types = MemberTypes();
				}
				else if (field == DbNounSpecialField.OWNERTYPES)
				{
					types = OwnerTypes();
				}
				
				// doneTypes drops repeats, using ArrayList.Contains and therefore Equals.
				// Invisible types and types whose MANUAL value equals SYNO are skipped. A
				// dbrestriction of 0 accepts every type. Any other value requires it to appear in
				// the type's DBTP array: with dbrestriction 3, DBTP {1, 3} passes and {1, 2} is
				// left out.
				System.Collections.ArrayList doneTypes = new System.Collections.ArrayList();
				foreach (DbElementType type in types)
				{
				    if (!doneTypes.Contains(type) && type.Visible && type.GetInteger(DbNounField.MANUAL) != (int)DbNounManual.SYNO)
				    {
				        bool passesRestriction = false;
				        if ( dbrestriction == 0)
				        {
				            passesRestriction = true;
				        }
				        else
				        {
				            foreach (int databasetype in type.GetIntegerArray(DbNounField.DBTP))
				            {
				                if ( databasetype == dbrestriction )
				                {
				                    passesRestriction = true;
				                    break;
				                }
				            }
				        }
				        
				        if ( passesRestriction )
				        {
				            allvalues.Add(type.GetAsString(DbNounField.NAME));
				            doneTypes.Add(type);
				        }
				    }
				}
			}
			else if (field == DbNounSpecialField.SYSTEMATTRIBUTES || field == DbNounSpecialField.ALLSYSTEMATTRIBUTES || field == DbNounSpecialField.SYSATTSANDDESC)
			{
				DbAttribute[] sysatts = new DbAttribute[0];
				
				if (field == DbNounSpecialField.SYSTEMATTRIBUTES || field == DbNounSpecialField.SYSATTSANDDESC)
				{
					sysatts = VisibleSystemAttributes();
				}
				else if (field == DbNounSpecialField.ALLSYSTEMATTRIBUTES)
				{
					sysatts = SystemAttributes();
				}
				
				foreach (DbAttribute att in sysatts)
				{
					string entry = "";
					// SYSATTSANDDESC entries pair the attribute's QTXT and DESTEX joined by
					// itemseparator. The two other attribute fields give just the attribute NAME.
					if (field == DbNounSpecialField.SYSATTSANDDESC)
					{
						entry = att.GetAsString(DbAttributeField.QTXT) + itemseparator + att.GetAsString(DbAttributeField.DESTEX);
					}
					else
					{
						entry = att.GetAsString(DbAttributeField.NAME);
					}
					allvalues.Add(entry);
				}
			}
			else if (field == DbNounSpecialField.ISPSEUDO)
			{
				if (this.IsPseudo)
				{
					allvalues.Add("TRUE");
				}
				else
				{
					allvalues.Add("FALSE");
				}
			}
			else if (field == DbNounSpecialField.SHORTNAME)
			{
				allvalues.Add(this.ShortName);
			}
			else if (field == DbNounSpecialField.CAPITALISEDNAME)
			{
				// Upper-cases the first character and lower-cases the rest, so "PIPE" becomes
				// "Pipe". An empty name makes Substring(0,1) throw ArgumentOutOfRangeException,
				// which this overload does not catch.
				String name = this.GetAsString(DbNounField.NAME);
				allvalues.Add(name.Substring(0,1).ToUpperInvariant() + name.Substring(1).ToLowerInvariant());
			}
			else if (field == DbNounSpecialField.PRIMARYTYPE)
			{
			    if (this.IsPrimary)
			    {
			        allvalues.Add("TRUE");
			    }
			    else
			    {
					allvalues.Add("FALSE");
				}
			}
			else
			{
				// Special fields with no branch here still give one marker entry rather than an
				// empty array.
				allvalues.Add("!Special field not implemented in GetAsStringArray");
			}

			// Convert ArrayList<string> into string[]
			string[] result = new string[allvalues.Count];
			for(int i=0; i<allvalues.Count; i++)
			{
				result[i] = allvalues[i].ToString();
			}
			
			return result;
		}

		/// <summary>
		/// Defaults the array separator to a comma followed by a space.
		/// </summary>
		public string GetAsString(DbNounField field)
		{
			return GetAsString(field,", ");
		}
		
		/// <summary>
		/// No values give "" and a single value is returned as is. Otherwise the separator goes
		/// only between values, so {"A","B","C"} with ", " gives "A, B, C" with no trailing
		/// separator.
		/// </summary>
		public string GetAsString(DbNounField field, string arrayseparator)
		{
			string result = "";
			string[] values = this.GetAsStringArray(field);
			if (values.Length == 0)
			{
				result = "";
			}
			else if (values.Length == 1)
			{
				result = values[0];
			}
			else
			{
				for(int i=0; i<values.Length; i++)
				{
					result = result + values[i];
					if (i < values.Length - 1)
					{
						result = result + arrayseparator;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reports an index outside the array as a marker string instead of throwing, so callers
		/// must check for that text.
		/// </summary>
		public string GetAsString(DbNounField field, int arrayindex)
		{
			string result = "";
			string[] values = this.GetAsStringArray(field);
			if(arrayindex >= 0 && arrayindex < values.Length ) 
			{
			    result = values[arrayindex];
			}
			else
			{
				result = "!ArrayIndex out of range";
			}
			return result;
		}

		/// <summary>
		/// The defaults used here and in the next two overloads are a comma-space array separator,
		/// no database restriction (0) and ": " as the item separator.
		/// </summary>
		public string GetAsString(DbNounSpecialField field)
		{
			return GetAsString(field,", ", 0, ": ");
		}
		
		public string GetAsString(DbNounSpecialField field, string arrayseparator)
		{
			return GetAsString(field,arrayseparator, 0, ": ");
		}
		
		public string GetAsString(DbNounSpecialField field, int arrayindex)
		{
			return GetAsString(field,arrayindex, 0, ": ");
		}

		/// <summary>
		/// Joins values the same way as the DbNounField overload above. dbrestriction and
		/// itemseparator only affect the type-list and attribute-description special fields.
		/// </summary>
		public string GetAsString(DbNounSpecialField field, string arrayseparator, int dbrestriction, string itemseparator)
		{
			string result = "";
			string[] values = this.GetAsStringArray(field, dbrestriction, itemseparator);
			if (values.Length == 0)
			{
				result = "";
			}
			else if (values.Length == 1)
			{
				result = values[0];
			}
			else
			{
				for(int i=0; i<values.Length; i++)
				{
					result = result + values[i];
					if (i < values.Length - 1)
					{
						result = result + arrayseparator;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// An out-of-range index gives the same marker string as the DbNounField version.
		/// </summary>
		public string GetAsString(DbNounSpecialField field, int arrayindex, int dbrestriction, string itemseparator)
		{
			string result = "";
			string[] values = this.GetAsStringArray(field, dbrestriction, itemseparator);
			if(arrayindex >= 0 && arrayindex < values.Length ) 
			{
			    result = values[arrayindex];
			}
			else
			{
				result = "!ArrayIndex out of range";
			}
			return result;
		}
		#endregion
		
		/// <summary>
		/// Casts the enum to int and checks it against each entry of DatabaseTypes. An empty array
		/// gives false.
		/// </summary>
		public bool SupportsDbType(DbType dbType)
		{
		    return Array.Exists(DatabaseTypes(), currentDbType => currentDbType == (int) dbType);
		}
	}
}
