// Stand-in for the CAD host's collection parser (DbCollection): it reads collection
// specifications such as "ALL PIPE BRAN WITH TEMP GT 100 FOR /SITE1": ALL, element types, an
// optional WITH (or WHERE) expression and an optional FOR (or FROM) element. It checks a
// specification and keeps its text; collecting the elements is the host's.
using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A checked collection specification.
    /// </summary>
    public class HostCollection : DbCollection
    {
        private static readonly string[] keywords = { "WITH", "WHERE", "FOR", "FROM" };

        private readonly string text;

        private HostCollection(string text)
        {
            this.text = text;
        }

        internal static void Register()
        {
            internalCollection = new HostCollection("");
        }

        /// <summary>
        /// Fails with a message that names the first fault: module 2 for the specification, the
        /// element's own message for an unknown FOR element.
        /// </summary>
        protected override bool internalParse(string name, out DbCollection collection, out PdmsMessage error)
        {
            error = Check(name);
            collection = error == null ? new HostCollection(name.Trim()) : null;
            return error == null;
        }

        private static PdmsMessage Check(string name)
        {
            var parser = new HostExpression.Parser(name);
            string fault = null;
            if (!parser.Accept("ALL"))
            {
                fault = "A collection starts with ALL";
            }
            while (fault == null && parser.Peek != null && Array.IndexOf(keywords, parser.Peek.ToUpperInvariant()) < 0)
            {
                string type = parser.Next();
                fault = DbElementType.GetElementType(type).IsValid ? null : "Unknown element type " + type;
            }
            if (fault == null && (parser.Accept("WITH") || parser.Accept("WHERE")) && !parser.Or())
            {
                fault = parser.Error;
            }
            if (fault == null && (parser.Accept("FOR") || parser.Accept("FROM")))
            {
                DbElement root;
                PdmsMessage error;
                return DbElement.Parse(parser.Rest, out root, out error) ? null : error;
            }
            if (fault == null && !parser.AtEnd)
            {
                fault = "Unexpected " + parser.Rest;
            }
            return fault == null ? null : new HostMessage(2, HostDatabase.BadExpression, fault + " in " + name);
        }

        public override bool Equals(object obj)
        {
            var other = obj as HostCollection;
            return other != null && other.text == text;
        }

        public override int GetHashCode()
        {
            return text.GetHashCode();
        }

        public override string ToString()
        {
            return text;
        }

        public override DbCollection Clone() { throw new NotSupportedException(); }
        public override int[] GetStack() { throw new NotSupportedException(); }
        public override DbElement[] Evaluate() { throw new NotSupportedException(); }
        public override bool ContainsElement(DbElement ele) { throw new NotSupportedException(); }
        protected override DbCollection internalCreateCollection(int[] listNet) { throw new NotSupportedException(); }
    }
}
