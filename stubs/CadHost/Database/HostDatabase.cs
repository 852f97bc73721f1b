// Stand-in for the CAD host's element database: it reads the definitions of the element types
// and attributes from Definitions.txt, registers the implementations behind the database API,
// fills the named handles and opens one in-memory MDB.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// Start-up of the database, its definitions and its messages.
    /// </summary>
    internal static class HostDatabase
    {
        // Message numbers of module 2 (database). Dravarix.PmlStd tests 201, an attribute that the element's
        // type does not have; the others are this stand-in's own.
        internal const int InvalidAttribute = 201;
        internal const int WrongKind = 202;
        internal const int NotCreatable = 203;
        internal const int InvalidElement = 204;
        internal const int BadName = 205;
        internal const int NotFound = 206;
        internal const int NotDeletable = 207;
        internal const int ReadOnly = 208;
        internal const int BadExpression = 209;

        /// <summary>
        /// Registers the database's implementations and opens its MDB.
        /// </summary>
        internal static void Register()
        {
            HostElementType.Register();
            HostAttribute.Register();
            HostElement.Register();
            HostPseudoAttribute.Register();
            HostExpression.Register();
            HostCollection.Register();
            Load();
            foreach (FieldInfo f in typeof(DbElementTypeInstance).GetFields())
            {
                f.SetValue(null, DbElementType.GetElementType(f.Name));
            }
            foreach (FieldInfo f in typeof(DbAttributeInstance).GetFields())
            {
                f.SetValue(null, DbAttribute.GetDbAttribute(f.Name) ?? new HostAttribute(f.Name));
            }
            MDB.CurrentMDB = new HostMdb(DbType.DESIGN, DbType.Communications);
            Project.CurrentProject = new HostProject();
            Spatial.Instance = new HostSpatial();
            HostPseudoAttribute.Add(DbAttributeInstance.BACKRE, null, (ele, att, q) => HostMdb.Instance.ReferencesTo(ele, q.attributeQualifiers));
            HostPseudoAttribute.Add(DbAttributeInstance.LASTM, null, (ele, att, q) => ((HostElement)ele).LastModified);
            HostPseudoAttribute.Add(DbAttributeInstance.MEMB, null, (ele, att, q) => ele.Members());
        }

        /// <summary>
        /// A database error to throw.
        /// </summary>
        internal static PdmsException Error(int number, string text)
        {
            return HostMessage.Error(2, number, text);
        }

        /// <summary>
        /// The host's hash of a name: 531441 plus each letter's place in the alphabet times 27 to
        /// the power of its position, the first letter at position 0. Names longer than 6 letters
        /// wrap around; the tables of names turn them back.
        /// </summary>
        internal static int Hash(string name)
        {
            unchecked
            {
                int hash = 531441;
                int power = 1;
                foreach (char c in name)
                {
                    hash += (c - '@') * power;
                    power *= 27;
                }
                return hash;
            }
        }

        /// <summary>
        /// The name of a hash value: a known type or attribute, else the letters of the hash.
        /// </summary>
        internal static string Unhash(int hash)
        {
            DbElementType type = HostElementType.Find(hash);
            if (type != null)
            {
                return type.Name;
            }
            DbAttribute att = HostAttribute.Find(hash);
            if (att != null)
            {
                return att.Name;
            }
            string name = "";
            for (long rest = (long)hash - 531441; rest > 0; rest /= 27)
            {
                name += (char)('@' + rest % 27);
            }
            return name.Length > 0 ? name : hash.ToString();
        }

        /// <summary>
        /// Reads Definitions.txt (its format is described at its top).
        /// </summary>
        private static void Load()
        {
            var lines = new List<string[]>();
            using (var reader = new StreamReader(typeof(HostDatabase).Assembly.GetManifestResourceStream("CadHost.Database.Definitions.txt")))
            {
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    if (line.Trim().Length > 0 && !line.StartsWith("#"))
                    {
                        lines.Add(line.Split('|').Select(field => field.Trim()).ToArray());
                    }
                }
            }
            var groups = lines.Where(l => l[0] == "GROUP").ToDictionary(l => l[1], l => l[2]);
            foreach (string[] l in lines)
            {
                if (l[0] == "NOUNFIELD")
                {
                    HostElementType.AddField((DbNounField)Enum.Parse(typeof(DbNounField), l[1]), (DbFieldType)Enum.Parse(typeof(DbFieldType), l[2]), l[3]);
                }
                else if (l[0] == "ATTFIELD")
                {
                    HostAttribute.AddField((DbAttributeField)Enum.Parse(typeof(DbAttributeField), l[1]), (DbFieldType)Enum.Parse(typeof(DbFieldType), l[2]), l[3]);
                }
                else if (l[0] == "ATT")
                {
                    new HostAttribute(l[1], l[2], int.Parse(l[3]), Words(l[4]), l[5]);
                }
                else if (l[0] == "TYPE")
                {
                    new HostElementType(l[1], l[2], Words(l[3]).Select(t => (int)Enum.Parse(typeof(DbType), t)).ToArray(), Words(l[4]), l[5]);
                }
            }
            foreach (string[] l in lines.Where(l => l[0] == "TYPE"))
            {
                HostElementType type = HostElementType.Find(Hash(l[1]));
                type.Link(Words(l[6]).Select(FindType).ToList(), Expand(l[7], groups).Select(a => HostAttribute.Find(Hash(a)) ?? Fail<HostAttribute>("attribute", a)).ToList());
                foreach (string[] field in (l.Length > 8 ? Words(l[8]) : new string[0]).Select(f => f.Split('=')))
                {
                    type.SetField((DbNounField)Enum.Parse(typeof(DbNounField), field[0]), field[1]);
                }
            }
        }

        private static HostElementType FindType(string name)
        {
            return HostElementType.Find(Hash(name)) ?? Fail<HostElementType>("type", name);
        }

        private static IEnumerable<string> Expand(string names, Dictionary<string, string> groups)
        {
            return Words(names).SelectMany(n => n.StartsWith("@") ? Expand(groups[n.Substring(1)], groups) : new[] { n });
        }

        internal static string[] Words(string text)
        {
            return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The value of a field written in Definitions.txt.
        /// </summary>
        internal static object FieldValue(DbFieldType type, string text)
        {
            switch (type)
            {
                case DbFieldType.LOGICAL: return bool.Parse(text);
                case DbFieldType.INTEGER: return int.Parse(text);
                default: return text;
            }
        }

        private static T Fail<T>(string what, string name)
        {
            throw new InvalidDataException("Definitions.txt names an unknown " + what + " " + name + ".");
        }
    }
}
