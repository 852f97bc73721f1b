/*
 * Reads numeric reference properties of an element through RPRO, qualified by property name.
 * Exists checks a name against the PRLS list, the indexer reads without that check, and TryGet
 * combines the two and returns 0 for anything absent.
 */
using System;
using System.Linq;
using System.Text;
using Dravarix.PmlStd.Elements;
using DbService = Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    using System.Text.RegularExpressions;


    #endregion

    internal class ReferenceProperties : IReferenceProperties
    {
        private readonly DbService.DbElement Element;

        public ReferenceProperties(DbService.DbElement element)
        {
            Element = element;
        }

        public bool Exists(string name)
        {
            // An empty name, or one with any character other than ASCII letters, is treated as
            // absent without reading PRLS.
            if (!IsValidName(name))
                return false;

            var properties = Element.GetAsStringArray(Melnovo.Core.Database.DbAttributeInstance.PRLS);
            // The match ignores case, so "dept" matches a listed "DEPT".
            return properties.Any(property => name.Equals(property, StringComparison.OrdinalIgnoreCase));
        }

        public double this[string name]
        {
            get
            {
                // A null or empty name gives ArgumentNullException and any other bad name gives
                // ArgumentException, both before any database read.
                if (string.IsNullOrEmpty(name))
                    throw new ArgumentNullException("name");

                if (!IsValidName(name))
                    throw new ArgumentException("Invalid property name: " + name);

                var qualifier = new DbService.DbQualifier();
                qualifier.Add(name);

                return Element.GetDouble(Melnovo.Core.Database.DbAttributeInstance.RPRO, qualifier);
            }
        }

        public double TryGet(string name, bool suppressWarnings = false)
        {
            // Only listed names reach the indexer, so a missing property writes a warning line to
            // standard output and returns 0 instead of throwing.
            if (Exists(name))
                return this[name];

            if (!suppressWarnings)
                Console.WriteLine("Missing RPRO on {0}: {1}",
                    Element.GetString(Melnovo.Core.Database.DbAttributeInstance.NAME),
                    name);

            return 0;
        }

        private static bool IsValidName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            // Example: "WIDT" passes, while "WIDT1" and "W_T" fail.
            return Regex.IsMatch(name, @"^[a-zA-Z]+$");
        }
    }
}
