/*
 * Describes one attribute of the database schema through an abstract instance API and a static
 * API. Every static lookup forwards to the single shared internalDbAttribute, so a derived type
 * has to assign that field before GetDbAttribute, GetAllAttributes, AttributeFieldType or
 * HashValueToString are used. The concrete helpers turn field values into display strings.
 * GetAsStringArray reads a field according to its field type and maps integers to names through
 * hash values or enum casts, and the GetAsString overloads join or index that array.
 * GetDefinitionElement scans the definition elements for one that lists a given element type.
 */
using Melnovo.Core.Utilities;
using Melnovo.Core.Utilities.CommandLine;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database
{
    using System;
    using System.Collections;

    public abstract class DbAttribute : IComparable, IMessage
    {
        // fields
        protected static DbAttribute internalDbAttribute;

        #region inherited method signatures
        public abstract int CompareTo(object obj);
        public abstract override bool Equals(object type);
        public abstract bool GetBool(DbAttributeField field);
        public abstract override int GetHashCode();
        public abstract int GetInteger(DbAttributeField field);
        public abstract int[] GetIntegerArray(DbAttributeField field);
        public abstract string GetString(DbAttributeField field);
        /// <summary>
        /// These three protected lookups are the instance side of the public static GetDbAttribute
        /// overloads, which call them on internalDbAttribute rather than on this.
        /// </summary>
        protected abstract DbAttribute internalGetDbAttribute(int hashValue);
        protected abstract DbAttribute internalGetDbAttribute(string name);
        protected abstract DbAttribute internalGetDbAttribute(DbElement definition);
        public abstract DbElement[] GetDefinitionElements();
        public abstract bool NoClaim(DbElementType elementType);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out int def);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out double def);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out bool def);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out string def);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out int[] def);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out double[] def);
        public abstract PdmsMessage GetDefault(DbElementType elementType, out bool[] def);
        
        public abstract int[] GetAllIntegerDefaults();
        public abstract string[] GetAllStringDefaults();
        public abstract string DescriptionByType(DbElementType elementType);
        public abstract string CategoryByType(DbElementType elementType);
        public abstract bool HiddenByType(DbElementType elementType);
        public abstract bool IsNounAllowed(DbElementType elementType1, DbElementType elementType2);
        public abstract bool IsAllowed(DbElementType elementType, int value);
        public abstract bool IsAllowed(DbElementType elementType, double value);
        public abstract bool IsAllowed(DbElementType elementType, string value);

        public abstract override string ToString();
        public abstract string Description { get; }
        public abstract int HashValue { get; }
        public abstract bool IsArray { get; }
        public abstract bool IsPseudo { get; }
        public abstract bool IsUDA { get; }
        public abstract bool IsValid { get; }
        public abstract int MaximumSize { get; }
        public abstract string Name { get; }
        public abstract string QueryText { get; }
        public abstract string ShortName { get; }
        public abstract DbAttributeType Type { get; }
        public abstract DbAttributeUnit Units { get; }
        public abstract DbDoubleDimension Dimension { get; }
        public abstract string Category { get; }
        public abstract bool Hyperlink { get; }
        public abstract string[] AllowedValues(DbElementType type);
        public abstract int[] AllowedIntRanges(DbElementType type);
        public abstract double[] AllowedRanges(DbElementType type);
        public abstract bool IsAllowedOptional(DbElementType type);
        public abstract void PassObjectToCPP(int pos, PdmsMessage message);
        public abstract bool hidden { get; }
        public abstract bool protect { get; }
        public abstract bool isTable { get; }

        protected abstract DbFieldType internalAttributeFieldType(DbAttributeField field);

        protected abstract DbAttribute[] internalGetAllAttributes();

        protected abstract DbAttribute[] internalGetAllUdas();

        protected abstract string internalHashValueToString(int hashvalue);
        #endregion
        #region static implementation

        public static DbAttribute GetDbAttribute(int hashValue)
        {
            return internalDbAttribute.internalGetDbAttribute(hashValue);
        }

        public static DbAttribute GetDbAttribute(string name)
        {
            return internalDbAttribute.internalGetDbAttribute(name);
        }

        public static DbAttribute GetDbAttribute(DbElement definition)
        {
            return internalDbAttribute.internalGetDbAttribute(definition);
        }

        /// <summary>
        /// Walks GetDefinitionElements in order and, for each valid element, reads its ELEL
        /// element-type array; the first definition whose array contains etype is returned. The
        /// inner break ends the type scan, and the defn check then leaves the outer loop, so later
        /// definitions are never examined. Invalid definitions are skipped without reading ELEL.
        /// </summary>
        public DbElement GetDefinitionElement(DbElementType etype)
        {
            DbElement defn = null;
            DbElement edef;
            DbElementType[] eltypes;
            DbElement[] edefs;
            edefs = GetDefinitionElements();
            for (int j = 0; j < edefs.Length; j++)
            {
                edef = edefs[j];
                if (edef.IsValid)
                {
                    eltypes = edef.GetElementTypeArray(DbAttributeInstance.ELEL);
                    for (int i = 0; i < eltypes.Length; i++)
                    {
                        DbElementType eltype = eltypes[i];
                        if (eltype.Equals(etype))
                        {
                            defn = edef;
                            break;
                        }
                    }
                }

                if (defn != null)
                {
                    break;
                }
            }
            // With no match, the result comes from DbElement.GetElement on the two-zero handle
            // rather than a null from this method, so callers receive an element object that they
            // may need to test, for example with IsValid.
            if (defn == null)
            {
                int[] invalidHandle = { 0, 0 };
                defn = DbElement.GetElement(invalidHandle);
            }
            return defn;
        }

        /// <summary>
        /// Same null handling as Db's ==: casting to object keeps the null tests from re-entering
        /// this operator.
        /// </summary>
        public static bool operator ==(DbAttribute left, DbAttribute right)
        {
            if ((object)left == null) return ((object)right == null);
            return left.Equals(right);
        }

        /// <summary>
        /// Written out instead of negating ==: a null left side gives true only when right is
        /// non-null, and otherwise the derived Equals decides.
        /// </summary>
        public static bool operator !=(DbAttribute left, DbAttribute right)
        {
            // Return true if the fields don't match.
            if ((object)left == null) return !((object)right == null);
            return !left.Equals(right);
        }

        /// <summary>
        /// True when the SYNO field holds a nonzero integer. Any exception from GetInteger,
        /// whatever its cause, is swallowed and reported as false.
        /// </summary>
        public Boolean IsSynonym
        {
            get
            {
                try
                {
                    return GetInteger(DbAttributeField.SYNO) != 0;
                }
                catch
                {
                    return false;
                }
            }
        }
        public static DbFieldType AttributeFieldType(DbAttributeField field)
        {
            return internalDbAttribute.internalAttributeFieldType(field);

        }

        public static DbAttribute[] GetAllAttributes()
        {
            return internalDbAttribute.internalGetAllAttributes();
        }

        public static DbAttribute[] GetAllUdas()
        {
            return internalDbAttribute.internalGetAllUdas();
        }

        public static string HashValueToString(int hashvalue)
        {
            return internalDbAttribute.internalHashValueToString(hashvalue);
        }
        #endregion
        #region Attribute defn specific

        /// <summary>
        /// Returns the field's value as display strings, chosen by the field type that the static
        /// AttributeFieldType reports: one entry for logical, integer and text fields, and one per
        /// element for integer arrays. Any exception inside is caught and discarded, so the result
        /// holds whatever was added before the failure, which may be an empty array. Callers cannot
        /// tell a failure apart from an empty value.
        /// </summary>
        public string[] GetAsStringArray(DbAttributeField field)
        {

            ArrayList mylist = new ArrayList();
            try
            {
                DbFieldType fType = AttributeFieldType(field);
                if (fType == DbFieldType.LOGICAL)
                {
                    if (GetBool(field))
                    {
                        mylist.Add("TRUE");
                    }
                    else
                    {
                        mylist.Add("FALSE");
                    }
                }
                else if (fType == DbFieldType.INTEGER)
                {
                    int ival = GetInteger(field);
                    string outstr;
                    // These integer fields store hash values rather than plain numbers, so they
                    // are turned back into names through HashValueToString.
                    if ((field == DbAttributeField.UNIT) ||
                            (field == DbAttributeField.SYNO) ||
                            (field == DbAttributeField.ITSATT) ||
                            (field == DbAttributeField.COORD) ||
                            (field == DbAttributeField.ITSEL) ||
                            (field == DbAttributeField.EQUIVA) ||
                            (field == DbAttributeField.TABATT) ||
                            (field == DbAttributeField.DTLATT) ||
                            (field == DbAttributeField.ENUM))
                    {
                        outstr = HashValueToString(ival);
                    }
                    else
                    {
                        // Casting to an enum and concatenating with an empty string calls the
                        // enum's ToString, which yields the member name. A value with no defined
                        // member prints as its number, so an unknown code still produces output.
                        if (((field == DbAttributeField.DEFI) || (field == DbAttributeField.WDEFI)))
                        {
                            outstr = (DbAttributeDefinition)ival + "";
                        }
                        else if (field == DbAttributeField.TYPE)
                        {
                            outstr = (DbAttributeType)ival + "";
                        }
                        else if (field == DbAttributeField.ITYP)
                        {
                            outstr = (DbAttributeIntrepidQueryType)ival + "";
                        }
                        else if (field == DbAttributeField.DTYP)
                        {
                            // DTYP shares the DbAttributeType enum with TYPE.
                            outstr = (DbAttributeType)ival + "";
                        }
                        else if (field == DbAttributeField.DCHC)
                        {
                            outstr = (DbAttributeChangeCode)ival + "";
                        }
                        else if (field == DbAttributeField.DFDP)
                        {
                            outstr = (DbAttributePrecisionCode)ival + "";
                        }
                        else if (field == DbAttributeField.COPY)
                        {
                            outstr = (DbAttributeCopyCode)ival + "";
                        }
                        else if (field == DbAttributeField.TBLTYP)
                        {
                            outstr = (DbAttributeIntTableType)ival + "";
                        }
                        else if (field == DbAttributeField.PSCODE)
                        {
                            outstr = (DbAttributePseudoCodeLocation)ival + "";
                        }
                        else
                        {
                            // Integer fields not listed above print the number in decimal.
                            outstr = ival + "";
                        }
                    }
                    mylist.Add(outstr);
                }
                else if (fType == DbFieldType.TEXT)
                {
                    mylist.Add(GetString(field));
                }
                else if (fType == DbFieldType.INTEGERARRAY)
                {
                    int[] ivalarray = GetIntegerArray(field);
                    // Array fields get the same treatment per element. RULEDP entries are hash
                    // values, QUAL entries map to DbAttributeQualifier, and AVAIDB and DEPEND
                    // entries map to DbType names. Any other array prints as numbers, and an empty
                    // array adds nothing.
                    if (field == DbAttributeField.RULEDP)
                    {
                        foreach (int ival in ivalarray)
                        {
                            mylist.Add(HashValueToString(ival));
                        }
                    } 
                    else if (field == DbAttributeField.QUAL)
                    {
                        foreach (int ival in ivalarray)
                        {
                            mylist.Add(((DbAttributeQualifier)ival) + "");
                        }
                    }
                    else if ((field == DbAttributeField.AVAIDB) || (field == DbAttributeField.DEPEND))
                    {
                        foreach (int ival in ivalarray)
                        {
                            mylist.Add(((DbType)ival) + "");
                        }
                    }
                    else
                    {
                        foreach (int ival in ivalarray)
                        {
                            mylist.Add(ival + "");
                        }
                    }
                }
                else
                {
                    // A field type outside the four handled ones yields this marker text as the
                    // single entry instead of an exception.
                    mylist.Add("!Field of Unknown Type");
                }
            }
            catch
            {
            }
            // Copies the ArrayList into a string array. Every entry is already a string, so
            // ToString only changes the static type.
            string[] retarray = new string[mylist.Count];
            for (int jj = 0; jj < mylist.Count; jj++)
            {
                retarray[jj] = mylist[jj].ToString();
            }
            return retarray;
        }

        /// <summary>
        /// Handles values that are derived rather than stored in a single field. Unlike the other
        /// overload it has no try block, so exceptions from GetInteger, GetAsString or Substring
        /// reach the caller.
        /// </summary>
        public string[] GetAsStringArray(DbAttributeSpecialField field)
        {

            ArrayList mylist = new ArrayList();
            if (field == DbAttributeSpecialField.TYPESIZE)
            {
                var mytmp = "";
                // Type codes 1 to 9 map to lower-case type names, and any other code gives the
                // marker !UNKNOWN.
                int typenum = GetInteger(DbAttributeField.TYPE);
                if (typenum == 1)
                {
                    mytmp = "integer";
                }
                else if (typenum == 2)
                {
                    mytmp = "real";
                }
                else if (typenum == 3)
                {
                    mytmp = "logical";
                }
                else if (typenum == 4)
                {
                    mytmp = "string";
                }
                else if (typenum == 5)
                {
                    mytmp = "element";
                }
                else if (typenum == 6)
                {
                    mytmp = "word";
                }
                else if (typenum == 7)
                {
                    mytmp = "dir";
                }
                else if (typenum == 8)
                {
                    mytmp = "pos";
                }
                else if (typenum == 9)
                {
                    mytmp = "ori";
                }
                else
                {
                    mytmp = "!UNKNOWN";
                }
                // The size is appended only for codes other than 7, 8 and 9, and only when it is
                // above 1. Type 4 with SIZE 12 gives string(12), type 1 with SIZE 1 stays integer,
                // and type 8 with SIZE 3 stays pos.
                var mysize = GetInteger(DbAttributeField.SIZE);
                if ((typenum != 7) && (typenum != 8) && (typenum != 9))
                {
                    if (mysize > 1) mytmp = mytmp + "(" + mysize + ")";
                }
                mylist.Add(mytmp);
            }
            else if (field == DbAttributeSpecialField.HASHCODE)
            {
                // Both of these use GetHashCode as implemented by the derived type; INTERNALNAME
                // passes that value through HashValueToString as a hash value.
                mylist.Add(GetHashCode() + "");
            }
            else if (field == DbAttributeSpecialField.INTERNALNAME)
            {
                mylist.Add(HashValueToString(GetHashCode()));
            }
            else if (field == DbAttributeSpecialField.CAPITALISEDNAME)
            {
                // Upper-cases the first character and lower-cases the rest with invariant rules,
                // so ABC and abC both become Abc. An empty name makes Substring(0, 1) throw
                // ArgumentOutOfRangeException.
                var myname = GetAsString(DbAttributeField.NAME);
                mylist.Add((myname.Substring(0, 1).ToUpperInvariant() + myname.Substring(1).ToLowerInvariant()));
            }
            else
            {
                // An unhandled special field returns this sentence as its value instead of
                // throwing.
                mylist.Add("Special field not implemented in GetAsStringArray");
            }

            string[] retarray = new string[mylist.Count];
            for (int jj = 0; jj < mylist.Count; jj++)
            {
                retarray[jj] = mylist[jj].ToString();
            }
            return retarray;

        }

        public string GetAsString(DbAttributeField field)
        {
            return GetAsString(field, ", ");
        }

        /// <summary>
        /// Builds the whole array with GetAsStringArray and puts arrayseparator between entries but
        /// not after the last, so entries A, B and C with separator / give A/B/C. No entries give
        /// an empty string, and a single entry is returned alone, so the separator appears only for
        /// array fields with two or more values.
        /// </summary>
        public string GetAsString(DbAttributeField field, string arrayseparator)
        {
            string retval = "";
            string[] mystrings = GetAsStringArray(field);
            if (mystrings.Length == 0)
            {
                retval = "";
            }
            else if (mystrings.Length == 1)
            {
                retval = mystrings[0];
            }
            else
            {
                for (int i = 0; i < mystrings.Length; i++)
                {
                    retval = retval + mystrings[i];
                    if (i < (mystrings.Length - 1))
                    {
                        retval = retval + arrayseparator;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Recomputes the full array on each call and picks one entry. An index below zero, or at
        /// or past the length, returns the marker text !ArrayIndex out of range instead of
        /// throwing, so for a non-array field only index 0 is in range.
        /// </summary>
        public string GetAsString(DbAttributeField field, int arrayindex)
        {
            string retval = "";
            string[] retarray = GetAsStringArray(field);
            if ((arrayindex >= 0) && (arrayindex < retarray.Length))
            {
                retval = retarray[arrayindex];
            }
            else
            {
                retval = "!ArrayIndex out of range";
            }

            return retval;
        }

        /// <summary>
        /// These three overloads repeat the joining and indexing of the DbAttributeField ones for
        /// special fields. Every special-field branch adds exactly one entry, so the separator is
        /// never used.
        /// </summary>
        public string GetAsString(DbAttributeSpecialField field)
        {
            return GetAsString(field, ", ");
        }

        public string GetAsString(DbAttributeSpecialField field, string arrayseparator)
        {
            string retval = "";
            string[] mystrings = GetAsStringArray(field);
            if (mystrings.Length == 0)
            {
                retval = "";
            }
            else if (mystrings.Length == 1)
            {
                retval = mystrings[0];
            }
            else
            {
                for (int i = 0; i < mystrings.Length; i++)
                {
                    retval = retval + mystrings[i];
                    if (i < (mystrings.Length - 1))
                    {
                        retval = retval + arrayseparator;
                    }
                }
            }
            return retval;
        }

        public string GetAsString(DbAttributeSpecialField field, int arrayindex)
        {
            string retval = "";
            string[] retarray = GetAsStringArray(field);
            if ((arrayindex >= 0) && (arrayindex < retarray.Length))
            {
                retval = retarray[arrayindex];
            }
            else
            {
                retval = "!ArrayIndex out of range";
            }

            return retval;
        }
        #endregion

    }
}
