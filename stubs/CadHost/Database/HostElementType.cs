// Stand-in for the CAD host's element type (noun) definitions, read from Definitions.txt: names,
// hierarchy, attributes and noun fields.
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// An element type. An unknown name gives an invalid type, which equals every other invalid type.
    /// </summary>
    public class HostElementType : DbElementType
    {
        private static readonly List<HostElementType> all = new List<HostElementType>();
        private static readonly Dictionary<int, HostElementType> byHash = new Dictionary<int, HostElementType>();
        private static readonly Dictionary<string, HostElementType> byName = new Dictionary<string, HostElementType>();
        private static readonly Dictionary<DbNounField, DbFieldType> fieldTypes = new Dictionary<DbNounField, DbFieldType>();
        private static readonly Dictionary<DbNounField, object> fieldValues = new Dictionary<DbNounField, object>();

        private readonly string name;
        private readonly string shortName;
        private readonly string description;
        private readonly int hash;
        private readonly bool valid;
        private readonly bool primary;
        private readonly bool pseudo;
        private readonly int[] dbTypes = new int[0];
        private readonly List<HostElementType> owners = new List<HostElementType>();
        private List<HostElementType> members = new List<HostElementType>();
        private List<HostAttribute> attributes = new List<HostAttribute>();
        private readonly Dictionary<DbNounField, object> ownFieldValues = new Dictionary<DbNounField, object>();

        /// <summary>
        /// The invalid type of an unknown name.
        /// </summary>
        internal HostElementType(string name)
        {
            this.name = name;
            shortName = name;
            description = "";
        }

        /// <summary>
        /// A type defined in Definitions.txt; flags are PRIMARY and PSEUDO.
        /// </summary>
        internal HostElementType(string name, string shortName, int[] dbTypes, string[] flags, string description)
        {
            this.name = name;
            this.shortName = shortName;
            this.description = description;
            this.dbTypes = dbTypes;
            hash = HostDatabase.Hash(name);
            valid = true;
            primary = flags.Contains("PRIMARY");
            pseudo = flags.Contains("PSEUDO");
            if (byHash.ContainsKey(hash) || byName.ContainsKey(name) || byName.ContainsKey(shortName))
            {
                throw new InvalidOperationException("Element type " + name + " is defined twice.");
            }
            all.Add(this);
            byHash[hash] = this;
            byName[name] = this;
            byName[shortName] = this;
        }

        internal static void Register()
        {
            internalDbElementType = new HostElementType("");
        }

        internal static void AddField(DbNounField field, DbFieldType type, string value)
        {
            fieldTypes[field] = type;
            fieldValues[field] = HostDatabase.FieldValue(type, value);
        }

        /// <summary>
        /// Gives this type its own value of a noun field, over the value all types answer.
        /// </summary>
        internal void SetField(DbNounField field, string value)
        {
            ownFieldValues[field] = HostDatabase.FieldValue(fieldTypes[field], value);
        }

        internal static HostElementType Find(int hash)
        {
            HostElementType type;
            return byHash.TryGetValue(hash, out type) ? type : null;
        }

        internal void Link(List<HostElementType> memberTypes, List<HostAttribute> systemAttributes)
        {
            members = memberTypes;
            attributes = systemAttributes;
            foreach (HostElementType member in memberTypes)
            {
                member.owners.Add(this);
            }
        }

        /// <summary>
        /// True for an attribute of this type's definition.
        /// </summary>
        public override bool IsAttributeValid(DbAttribute attname)
        {
            return attributes.Any(a => a.Equals(attname));
        }

        public override bool Equals(object type)
        {
            var other = type as HostElementType;
            return other != null && other.hash == hash;
        }

        public override int GetHashCode()
        {
            return hash;
        }

        public override int CompareTo(object obj)
        {
            return string.CompareOrdinal(name, ((DbElementType)obj).Name);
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
            get { return shortName; }
        }

        public override string Description
        {
            get { return description; }
        }

        public override bool IsValid
        {
            get { return valid; }
        }

        public override bool IsPrimary
        {
            get { return primary; }
        }

        /// <summary>
        /// True for a type that holds members.
        /// </summary>
        public override bool IsPrimaryList
        {
            get { return members.Count > 0; }
        }

        /// <summary>
        /// True for a type whose elements the host makes itself; they are never created.
        /// </summary>
        public override bool IsPseudo
        {
            get { return pseudo; }
        }

        public override bool Visible
        {
            get { return GetBool(DbNounField.VISI); }
        }

        // There are no user-defined types: every type is its own base and hard type.
        public override DbElementType HardType
        {
            get { return this; }
        }

        public override DbElementType BaseType
        {
            get { return this; }
        }

        public override DbElementType[] MemberTypes()
        {
            return members.ToArray();
        }

        public override DbElementType[] OwnerTypes()
        {
            return owners.ToArray();
        }

        /// <summary>
        /// Every type that can stand above this one, nearest first.
        /// </summary>
        public override DbElementType[] AscendantTypes()
        {
            return Closure(t => t.owners);
        }

        /// <summary>
        /// Every type that can stand below this one, nearest first.
        /// </summary>
        public override DbElementType[] DescendantTypes()
        {
            return Closure(t => t.members);
        }

        private DbElementType[] Closure(Func<HostElementType, List<HostElementType>> next)
        {
            var found = new List<HostElementType>();
            for (int i = -1; i < found.Count; i++)
            {
                foreach (HostElementType t in next(i < 0 ? this : found[i]))
                {
                    if (!found.Contains(t))
                    {
                        found.Add(t);
                    }
                }
            }
            return found.ToArray();
        }

        public override DbAttribute[] SystemAttributes()
        {
            return attributes.ToArray();
        }

        public override int[] DatabaseTypes()
        {
            return (int[])dbTypes.Clone();
        }

        public override bool GetBool(DbNounField field)
        {
            return (bool)Field(field);
        }

        public override int GetInteger(DbNounField field)
        {
            return (int)Field(field);
        }

        public override int[] GetIntegerArray(DbNounField field)
        {
            return (int[])((int[])Field(field)).Clone();
        }

        public override string GetString(DbNounField field)
        {
            return (string)Field(field);
        }

        private object Field(DbNounField field)
        {
            if (field == DbNounField.NAME)
            {
                return name;
            }
            if (field == DbNounField.DBTP)
            {
                return dbTypes;
            }
            object value;
            if (ownFieldValues.TryGetValue(field, out value) || fieldValues.TryGetValue(field, out value))
            {
                return value;
            }
            throw new NotSupportedException("The noun field " + field + " is not in Definitions.txt.");
        }

        protected override DbFieldType internalNounFieldType(DbNounField field)
        {
            if (field == DbNounField.NAME)
            {
                return DbFieldType.TEXT;
            }
            if (field == DbNounField.DBTP)
            {
                return DbFieldType.INTEGERARRAY;
            }
            DbFieldType type;
            if (fieldTypes.TryGetValue(field, out type))
            {
                return type;
            }
            throw new NotSupportedException("The noun field " + field + " is not in Definitions.txt.");
        }

        protected override DbElementType internalGetElementType(int hash)
        {
            return Find(hash) ?? new HostElementType(hash.ToString());
        }

        /// <summary>
        /// Finds a type by its name or short name, in any case.
        /// </summary>
        protected override DbElementType internalGetElementType(string name)
        {
            HostElementType type;
            return byName.TryGetValue(name.ToUpperInvariant(), out type) ? type : new HostElementType(name);
        }

        protected override DbElementType[] internalGetAllElementTypes()
        {
            return all.ToArray();
        }

        /// <summary>
        /// The types that differ from their base type; Definitions.txt defines none.
        /// </summary>
        protected override DbElementType[] internalGetAllUdets()
        {
            return all.Where(t => t.IsUDET()).ToArray();
        }

        public override DbElementType[] DerivedTypes() { throw new NotSupportedException(); }
        public override DbElementType[] GetElementTypeArray(DbNounField field) { throw new NotSupportedException(); }
        public override DbElementType[] BoundTypes() { throw new NotSupportedException(); }
        public override int BoundTypeMaxCardinality(DbElementType type) { throw new NotSupportedException(); }
        public override DbElementType[] ReferenceTypes(DbAttribute attname) { throw new NotSupportedException(); }
        public override DbElement GetDefinitionElement() { throw new NotSupportedException(); }
        public override bool IsWorld { get { throw new NotSupportedException(); } }
        public override bool ValidConnections { get { throw new NotSupportedException(); } }
        protected override DbElementType internalGetElementType(DbElement definition) { throw new NotSupportedException(); }
        public override void PassObjectToCPP(int pos, PdmsMessage message) { throw new NotSupportedException(); }
        public override DbAttribute[] getUDAs() { throw new NotSupportedException(); }
    }
}
