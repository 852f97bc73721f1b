// Stand-in for the CAD host's attribute definitions, read from Definitions.txt: name, value kind,
// size, pseudo flag and attribute fields.
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// An attribute definition. Its value kind is the number of the TYPE field.
    /// </summary>
    public class HostAttribute : DbAttribute
    {
        // The value kinds by TYPE number: integer, real, logical, string, element, word, dir, pos,
        // ori, date.
        private static readonly string[] kinds = { "", "INTEGER", "REAL", "LOGICAL", "STRING", "ELEMENT", "WORD", "DIR", "POS", "ORI", "DATETIME" };
        private static readonly Type[] valueTypes = { null, typeof(int), typeof(double), typeof(bool), typeof(string), typeof(DbElement), typeof(string), typeof(Direction), typeof(Position), typeof(Orientation), typeof(DateTime) };
        private static readonly List<HostAttribute> all = new List<HostAttribute>();
        private static readonly Dictionary<int, HostAttribute> byHash = new Dictionary<int, HostAttribute>();
        private static readonly Dictionary<DbAttributeField, DbFieldType> fieldTypes = new Dictionary<DbAttributeField, DbFieldType>();
        private static readonly Dictionary<DbAttributeField, object> fieldValues = new Dictionary<DbAttributeField, object>();

        private readonly string name;
        private readonly string description;
        private readonly int hash;
        private readonly bool valid;
        private readonly int kind;
        private readonly int size;
        private readonly bool array;
        private readonly bool pseudo;

        /// <summary>
        /// The invalid attribute of an unknown name.
        /// </summary>
        internal HostAttribute(string name)
        {
            this.name = name;
            description = "";
        }

        /// <summary>
        /// An attribute defined in Definitions.txt; flags are ARRAY and PSEUDO.
        /// </summary>
        internal HostAttribute(string name, string kind, int size, string[] flags, string description)
        {
            this.name = name;
            this.description = description;
            this.size = size;
            this.kind = Array.IndexOf(kinds, kind);
            hash = HostDatabase.Hash(name);
            valid = this.kind > 0;
            array = flags.Contains("ARRAY");
            pseudo = flags.Contains("PSEUDO");
            if (!valid || byHash.ContainsKey(hash))
            {
                throw new InvalidOperationException("Attribute " + name + " is defined twice or has no kind.");
            }
            all.Add(this);
            byHash[hash] = this;
        }

        internal static void Register()
        {
            internalDbAttribute = new HostAttribute("");
        }

        internal static void AddField(DbAttributeField field, DbFieldType type, string value)
        {
            fieldTypes[field] = type;
            fieldValues[field] = HostDatabase.FieldValue(type, value);
        }

        internal static HostAttribute Find(int hash)
        {
            HostAttribute att;
            return byHash.TryGetValue(hash, out att) ? att : null;
        }

        /// <summary>
        /// The value an element has before the attribute is set: zero, false, empty, the null
        /// element, the default position, direction or orientation, or an empty array.
        /// </summary>
        internal object Default()
        {
            if (array)
            {
                return Array.CreateInstance(valueTypes[kind], 0);
            }
            switch (kind)
            {
                case 1: return 0;
                case 2: return 0.0;
                case 3: return false;
                case 5: return DbElement.GetElement();
                case 7: return Direction.Create();
                case 8: return Position.Create();
                case 9: return Orientation.Create();
                case 10: return DateTime.MinValue;
                default: return "";
            }
        }

        /// <summary>
        /// The value to store: the given one, a copy of an array, or integers made real for a real
        /// attribute. A value of another kind throws.
        /// </summary>
        internal object Accept(object value)
        {
            if (kind == 2 && value is int)
            {
                value = (double)(int)value;
            }
            if (kind == 2 && value is int[])
            {
                value = ((int[])value).Select(i => (double)i).ToArray();
            }
            Type type = array ? valueTypes[kind].MakeArrayType() : valueTypes[kind];
            if (value == null || !type.IsInstanceOfType(value))
            {
                throw HostDatabase.Error(HostDatabase.WrongKind, "Attribute " + name + " holds " + (array ? "an array of " : "") + kinds[kind].ToLowerInvariant() + " values.");
            }
            return value is Array ? ((Array)value).Clone() : value;
        }

        public override bool Equals(object type)
        {
            var other = type as HostAttribute;
            return other != null && other.hash == hash;
        }

        public override int GetHashCode()
        {
            return hash;
        }

        public override int CompareTo(object obj)
        {
            return string.CompareOrdinal(name, ((DbAttribute)obj).Name);
        }

        public override string ToString()
        {
            return name;
        }

        public override string Name
        {
            get { return name; }
        }

        public override string ShortName
        {
            get { return name; }
        }

        public override string Description
        {
            get { return description; }
        }

        public override string QueryText
        {
            get { return name; }
        }

        public override int HashValue
        {
            get { return hash; }
        }

        public override bool IsValid
        {
            get { return valid; }
        }

        public override DbAttributeType Type
        {
            get { return (DbAttributeType)kind; }
        }

        /// <summary>
        /// Definitions.txt gives attributes no dimension, so their values are plain numbers.
        /// </summary>
        public override DbDoubleDimension Dimension
        {
            get { return null; }
        }

        public override bool IsArray
        {
            get { return array; }
        }

        public override int MaximumSize
        {
            get { return size; }
        }

        /// <summary>
        /// True for an attribute whose value the host works out rather than stores.
        /// </summary>
        public override bool IsPseudo
        {
            get { return pseudo; }
        }

        /// <summary>
        /// User-defined attributes are those whose names start with ':'.
        /// </summary>
        public override bool IsUDA
        {
            get { return name.StartsWith(":"); }
        }

        public override bool GetBool(DbAttributeField field)
        {
            return (bool)Field(field);
        }

        public override int GetInteger(DbAttributeField field)
        {
            return (int)Field(field);
        }

        public override int[] GetIntegerArray(DbAttributeField field)
        {
            return (int[])((int[])Field(field)).Clone();
        }

        public override string GetString(DbAttributeField field)
        {
            return (string)Field(field);
        }

        private object Field(DbAttributeField field)
        {
            switch (field)
            {
                case DbAttributeField.NAME: return name;
                case DbAttributeField.DESTEX: return description;
                case DbAttributeField.QTXT: return name;
                case DbAttributeField.TYPE: return kind;
                case DbAttributeField.SIZE: return size;
                case DbAttributeField.DEFI: return (int)(pseudo ? DbAttributeDefinition.PSEUDO : DbAttributeDefinition.DDL);
            }
            object value;
            if (fieldValues.TryGetValue(field, out value))
            {
                return value;
            }
            throw new NotSupportedException("The attribute field " + field + " is not in Definitions.txt.");
        }

        protected override DbFieldType internalAttributeFieldType(DbAttributeField field)
        {
            switch (field)
            {
                case DbAttributeField.NAME:
                case DbAttributeField.DESTEX:
                case DbAttributeField.QTXT:
                    return DbFieldType.TEXT;
                case DbAttributeField.TYPE:
                case DbAttributeField.SIZE:
                case DbAttributeField.DEFI:
                    return DbFieldType.INTEGER;
            }
            DbFieldType type;
            if (fieldTypes.TryGetValue(field, out type))
            {
                return type;
            }
            throw new NotSupportedException("The attribute field " + field + " is not in Definitions.txt.");
        }

        /// <summary>
        /// Null for an unknown hash value.
        /// </summary>
        protected override DbAttribute internalGetDbAttribute(int hashValue)
        {
            return Find(hashValue);
        }

        /// <summary>
        /// Null for an unknown name.
        /// </summary>
        protected override DbAttribute internalGetDbAttribute(string name)
        {
            HostAttribute att = Find(HostDatabase.Hash(name.ToUpperInvariant()));
            return att != null && att.name == name.ToUpperInvariant() ? att : null;
        }

        protected override DbAttribute[] internalGetAllAttributes()
        {
            return all.ToArray();
        }

        protected override DbAttribute[] internalGetAllUdas()
        {
            return all.Where(a => a.IsUDA).ToArray();
        }

        protected override string internalHashValueToString(int hashvalue)
        {
            return HostDatabase.Unhash(hashvalue);
        }

        /// <summary>
        /// From here on every member throws NotSupportedException in this stub, where the host's
        /// attribute class answers them from its attribute definitions.
        /// </summary>
        protected override DbAttribute internalGetDbAttribute(DbElement definition) { throw new NotSupportedException(); }
        public override DbElement[] GetDefinitionElements() { throw new NotSupportedException(); }
        public override bool NoClaim(DbElementType elementType) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out int def) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out double def) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out bool def) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out string def) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out int[] def) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out double[] def) { throw new NotSupportedException(); }
        public override PdmsMessage GetDefault(DbElementType elementType, out bool[] def) { throw new NotSupportedException(); }
        public override int[] GetAllIntegerDefaults() { throw new NotSupportedException(); }
        public override string[] GetAllStringDefaults() { throw new NotSupportedException(); }
        public override string DescriptionByType(DbElementType elementType) { throw new NotSupportedException(); }
        public override string CategoryByType(DbElementType elementType) { throw new NotSupportedException(); }
        public override bool HiddenByType(DbElementType elementType) { throw new NotSupportedException(); }
        public override bool IsNounAllowed(DbElementType elementType1, DbElementType elementType2) { throw new NotSupportedException(); }
        public override bool IsAllowed(DbElementType elementType, int value) { throw new NotSupportedException(); }
        public override bool IsAllowed(DbElementType elementType, double value) { throw new NotSupportedException(); }
        public override bool IsAllowed(DbElementType elementType, string value) { throw new NotSupportedException(); }
        public override DbAttributeUnit Units { get { throw new NotSupportedException(); } }
        public override string Category { get { throw new NotSupportedException(); } }
        public override bool Hyperlink { get { throw new NotSupportedException(); } }
        public override string[] AllowedValues(DbElementType type) { throw new NotSupportedException(); }
        public override int[] AllowedIntRanges(DbElementType type) { throw new NotSupportedException(); }
        public override double[] AllowedRanges(DbElementType type) { throw new NotSupportedException(); }
        public override bool IsAllowedOptional(DbElementType type) { throw new NotSupportedException(); }
        public override void PassObjectToCPP(int pos, PdmsMessage message) { throw new NotSupportedException(); }
        public override bool hidden { get { throw new NotSupportedException(); } }
        public override bool protect { get { throw new NotSupportedException(); } }
        public override bool isTable { get { throw new NotSupportedException(); } }
    }
}
