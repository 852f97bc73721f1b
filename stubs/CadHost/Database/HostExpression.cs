// Stand-in for the CAD host's expression parser (DbExpression): it reads expressions of an
// element's attributes, such as "NAME", "XLEN * 2" or "TEMP GT 100 AND NOT LOCK": numbers, quoted
// text, TRUE and FALSE, attribute names, brackets, + - * /, comparisons (EQ NE GT GE LT LE and
// = != <> > >= < <=), AND, OR and NOT. It checks an expression and keeps its text; evaluating it
// against elements is the host's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A checked expression.
    /// </summary>
    public class HostExpression : DbExpression
    {
        private readonly string text;

        private HostExpression(string text)
        {
            this.text = text;
        }

        internal static void Register()
        {
            internalExpression = new HostExpression("");
        }

        /// <summary>
        /// Fails with a message in module 2 that names the first fault.
        /// </summary>
        protected override bool internalParse(string name, out DbExpression exp, out PdmsMessage error)
        {
            var parser = new Parser(name);
            bool valid = parser.Or() && (parser.AtEnd || parser.Fail("Unexpected " + parser.Rest));
            exp = valid ? new HostExpression(name.Trim()) : null;
            error = valid ? null : new HostMessage(2, HostDatabase.BadExpression, parser.Error + " in " + name);
            return valid;
        }

        public override bool Equals(object obj)
        {
            var other = obj as HostExpression;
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

        public override DbExpression Clone() { throw new NotSupportedException(); }
        public override int[] GetStack() { throw new NotSupportedException(); }
        public override DbExpressionType Type { get { throw new NotSupportedException(); } }
        protected override DbExpression internalCreateExpression(int[] listNet) { throw new NotSupportedException(); }
        protected override DbExpression internalParse(string name) { throw new NotSupportedException(); }
        public override PdmsMessage GetError() { throw new NotSupportedException(); }

        /// <summary>
        /// Reads the words and symbols of a text one by one, and expressions from them.
        /// </summary>
        internal class Parser
        {
            private static readonly Regex token = new Regex(@"\G\s*(\d+(\.\d*)?|\.\d+|'[^']*'|[A-Za-z][A-Za-z0-9]*|>=|<=|<>|!=|[-+*/()=<>])");
            private static readonly string[] comparisons = { "EQ", "NE", "GT", "GE", "LT", "LE", "=", "!=", "<>", ">", ">=", "<", "<=" };

            private readonly string text;
            private readonly List<Group> tokens = new List<Group>();
            private readonly int unread;
            private int pos;

            internal Parser(string text)
            {
                this.text = text;
                Match m;
                for (m = token.Match(text); m.Success; m = m.NextMatch())
                {
                    tokens.Add(m.Groups[1]);
                    unread = m.Index + m.Length;
                }
            }

            /// <summary>
            /// What went wrong, once a read has failed.
            /// </summary>
            internal string Error { get; private set; }

            /// <summary>
            /// The next word or symbol, null at the end.
            /// </summary>
            internal string Peek
            {
                get { return pos < tokens.Count ? tokens[pos].Value : null; }
            }

            internal bool AtEnd
            {
                get { return Rest.Length == 0; }
            }

            /// <summary>
            /// The text not read yet.
            /// </summary>
            internal string Rest
            {
                get { return text.Substring(pos < tokens.Count ? tokens[pos].Index : unread).Trim(); }
            }

            internal string Next()
            {
                return tokens[pos++].Value;
            }

            /// <summary>
            /// Reads the next word or symbol if it is the given one, in any case.
            /// </summary>
            internal bool Accept(string word)
            {
                bool found = string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase);
                pos += found ? 1 : 0;
                return found;
            }

            internal bool Fail(string error)
            {
                Error = error;
                return false;
            }

            /// <summary>
            /// Reads a whole expression.
            /// </summary>
            internal bool Or()
            {
                bool valid = And();
                while (valid && Accept("OR"))
                {
                    valid = And();
                }
                return valid;
            }

            private bool And()
            {
                bool valid = Not();
                while (valid && Accept("AND"))
                {
                    valid = Not();
                }
                return valid;
            }

            private bool Not()
            {
                return Accept("NOT") ? Not() : Comparison();
            }

            private bool Comparison()
            {
                return Sum() && (!comparisons.Any(Accept) || Sum());
            }

            private bool Sum()
            {
                bool valid = Product();
                while (valid && (Accept("+") || Accept("-")))
                {
                    valid = Product();
                }
                return valid;
            }

            private bool Product()
            {
                bool valid = Operand();
                while (valid && (Accept("*") || Accept("/")))
                {
                    valid = Operand();
                }
                return valid;
            }

            /// <summary>
            /// A number, text, TRUE, FALSE or attribute, a negated operand or an expression in
            /// brackets.
            /// </summary>
            private bool Operand()
            {
                if (Accept("-"))
                {
                    return Operand();
                }
                if (Accept("("))
                {
                    return Or() && (Accept(")") || Fail("Missing ) before " + (Peek ?? "the end")));
                }
                if (Peek == null)
                {
                    return Fail("Missing operand at the end");
                }
                string word = Next().ToUpperInvariant();
                if (char.IsDigit(word[0]) || word[0] == '.' || word[0] == '\'' || word == "TRUE" || word == "FALSE")
                {
                    return true;
                }
                return char.IsLetter(word[0]) ? DbAttribute.GetDbAttribute(word) != null || Fail("Unknown attribute " + word) : Fail("Unexpected " + word);
            }
        }
    }
}
