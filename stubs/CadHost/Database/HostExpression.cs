// Stand-in for the CAD host's expression parser (DbExpression): it reads expressions of an
// element's attributes, such as "NAME", "XLEN * 2" or "TEMP GT 100 AND NOT LOCK": numbers, quoted
// text, TRUE and FALSE, attribute names, brackets, + - * /, comparisons (EQ NE GT GE LT LE and
// = != <> > >= < <=), AND, OR and NOT, and element names (/NAME, /*). It checks an expression and
// keeps its text, and evaluates it against an element by reading the element's attributes.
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
        private static PdmsMessage lastError;

        private readonly string text;
        private PdmsMessage error;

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

        /// <summary>
        /// As the other Parse, but a fault is thrown.
        /// </summary>
        protected override DbExpression internalParse(string name)
        {
            DbExpression exp;
            PdmsMessage fault;
            if (!internalParse(name, out exp, out fault))
            {
                throw PdmsException.CreateException(fault);
            }
            return exp;
        }

        /// <summary>
        /// The fault of this expression's last evaluation.
        /// </summary>
        public override PdmsMessage GetError()
        {
            return error;
        }

        /// <summary>
        /// The fault of the last evaluation of any expression.
        /// </summary>
        internal static PdmsMessage LastError
        {
            get { return lastError; }
        }

        /// <summary>
        /// The value of the expression for the element; a fault, such as an attribute that the
        /// element lacks or a value of another kind than T, is kept and thrown.
        /// </summary>
        internal static T Evaluate<T>(DbExpression expression, DbElement element)
        {
            var exp = (HostExpression)expression;
            try
            {
                var parser = new Parser(exp.text, element);
                parser.Or();
                return Parser.As<T>(parser.Value);
            }
            catch (PdmsException e)
            {
                exp.error = lastError = e.Error;
                throw;
            }
        }

        public override DbExpression Clone() { throw new NotSupportedException(); }
        public override int[] GetStack() { throw new NotSupportedException(); }
        public override DbExpressionType Type { get { throw new NotSupportedException(); } }
        protected override DbExpression internalCreateExpression(int[] listNet) { throw new NotSupportedException(); }

        /// <summary>
        /// Reads the words and symbols of a text one by one, and expressions from them.
        /// </summary>
        internal class Parser
        {
            private static readonly Regex token = new Regex(@"\G\s*(\d+(\.\d*)?|\.\d+|'[^']*'|[A-Za-z][A-Za-z0-9]*|>=|<=|<>|!=|[-+*/()=<>])");
            private static readonly string[] comparisons = { "EQ", "NE", "GT", "GE", "LT", "LE", "=", "!=", "<>", ">", ">=", "<", "<=" };
            private static readonly Dictionary<string, string> symbols = new Dictionary<string, string> { { "=", "EQ" }, { "!=", "NE" }, { "<>", "NE" }, { ">", "GT" }, { ">=", "GE" }, { "<", "LT" }, { "<=", "LE" } };

            private readonly string text;
            private readonly List<Group> tokens = new List<Group>();
            private readonly int unread;
            private int pos;
            private readonly DbElement element;
            private readonly Stack<object> values = new Stack<object>();

            /// <summary>
            /// A parser that checks the text, and with an element also works out its value.
            /// </summary>
            internal Parser(string text, DbElement element = null)
            {
                this.text = text;
                this.element = element;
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
            /// The value worked out, once an expression has been read with an element.
            /// </summary>
            internal object Value
            {
                get { return values.Peek(); }
            }

            /// <summary>
            /// Keeps the value of an operand when working out values.
            /// </summary>
            private bool Push(Func<object> value)
            {
                if (element != null)
                {
                    values.Push(value());
                }
                return true;
            }

            /// <summary>
            /// Applies an operator to the values of its operands when working out values.
            /// </summary>
            private bool Apply(string op)
            {
                if (element == null)
                {
                    return true;
                }
                object right = values.Pop();
                if (op == "NOT" || op == "NEG")
                {
                    values.Push(op == "NOT" ? (object)!As<bool>(right) : -As<double>(right));
                    return true;
                }
                object left = values.Pop();
                string name;
                op = symbols.TryGetValue(op, out name) ? name : op;
                switch (op)
                {
                    case "AND": values.Push(As<bool>(left) && As<bool>(right)); break;
                    case "OR": values.Push(As<bool>(left) || As<bool>(right)); break;
                    case "+": values.Push(As<double>(left) + As<double>(right)); break;
                    case "-": values.Push(As<double>(left) - As<double>(right)); break;
                    case "*": values.Push(As<double>(left) * As<double>(right)); break;
                    case "/": values.Push(As<double>(left) / As<double>(right)); break;
                    case "EQ": values.Push(Equals(left, right)); break;
                    case "NE": values.Push(!Equals(left, right)); break;
                    case "GT": values.Push(Compare(left, right) > 0); break;
                    case "GE": values.Push(Compare(left, right) >= 0); break;
                    case "LT": values.Push(Compare(left, right) < 0); break;
                    default: values.Push(Compare(left, right) <= 0); break;
                }
                return true;
            }

            private static int Compare(object left, object right)
            {
                return left is string ? string.CompareOrdinal((string)left, As<string>(right)) : As<double>(left).CompareTo(As<double>(right));
            }

            /// <summary>
            /// The value as a T; a value of another kind is a fault.
            /// </summary>
            internal static T As<T>(object value)
            {
                if (value is T)
                {
                    return (T)value;
                }
                throw HostDatabase.Error(HostDatabase.BadExpression, "The value " + value + " is not a " + typeof(T).Name);
            }

            /// <summary>
            /// The value of an attribute of the element: numbers as doubles, logicals, elements,
            /// and anything else as text.
            /// </summary>
            private static object Read(DbElement ele, DbAttribute att)
            {
                switch (att.Type)
                {
                    case DbAttributeType.INTEGER: return (double)ele.GetInteger(att);
                    case DbAttributeType.DOUBLE: return ele.GetDouble(att);
                    case DbAttributeType.BOOL: return ele.GetBool(att);
                    case DbAttributeType.ELEMENT: return ele.GetElement(att);
                    default: return ele.GetAsString(att);
                }
            }

            /// <summary>
            /// The element of a name; no such element is a fault.
            /// </summary>
            private static object Named(string name)
            {
                DbElement named = DbElement.GetElement(name);
                if (named.IsNull)
                {
                    throw HostDatabase.Error(HostDatabase.NotFound, "No element " + name);
                }
                return named;
            }

            /// <summary>
            /// Reads a whole expression.
            /// </summary>
            internal bool Or()
            {
                bool valid = And();
                while (valid && Accept("OR"))
                {
                    valid = And() && Apply("OR");
                }
                return valid;
            }

            private bool And()
            {
                bool valid = Not();
                while (valid && Accept("AND"))
                {
                    valid = Not() && Apply("AND");
                }
                return valid;
            }

            private bool Not()
            {
                return Accept("NOT") ? Not() && Apply("NOT") : Comparison();
            }

            private bool Comparison()
            {
                if (!Sum())
                {
                    return false;
                }
                string op = comparisons.FirstOrDefault(Accept);
                return op == null || Sum() && Apply(op);
            }

            private bool Sum()
            {
                bool valid = Product();
                string op;
                while (valid && (op = Accept("+") ? "+" : Accept("-") ? "-" : null) != null)
                {
                    valid = Product() && Apply(op);
                }
                return valid;
            }

            private bool Product()
            {
                bool valid = Operand();
                string op;
                while (valid && (op = Accept("*") ? "*" : Accept("/") ? "/" : null) != null)
                {
                    valid = Operand() && Apply(op);
                }
                return valid;
            }

            /// <summary>
            /// A number, text, TRUE, FALSE, element name or attribute, a negated operand or an
            /// expression in brackets.
            /// </summary>
            private bool Operand()
            {
                if (Accept("-"))
                {
                    return Operand() && Apply("NEG");
                }
                if (Peek == "/")
                {
                    // A name runs from the '/' to the next space or bracket, e.g. /ZONE-A or /*.
                    int start = tokens[pos].Index;
                    int end = text.IndexOfAny(new[] { ' ', '(', ')' }, start);
                    end = end < 0 ? text.Length : end;
                    while (pos < tokens.Count && tokens[pos].Index < end)
                    {
                        pos++;
                    }
                    string name = text.Substring(start, end - start);
                    return Push(() => Named(name));
                }
                if (Accept("("))
                {
                    return Or() && (Accept(")") || Fail("Missing ) before " + (Peek ?? "the end")));
                }
                if (Peek == null)
                {
                    return Fail("Missing operand at the end");
                }
                string raw = Next();
                string word = raw.ToUpperInvariant();
                if (char.IsDigit(word[0]) || word[0] == '.')
                {
                    return Push(() => double.Parse(raw, System.Globalization.CultureInfo.InvariantCulture));
                }
                if (word[0] == '\'' || word == "TRUE" || word == "FALSE")
                {
                    return Push(() => word[0] == '\'' ? (object)raw.Trim('\'') : word == "TRUE");
                }
                DbAttribute att = char.IsLetter(word[0]) ? DbAttribute.GetDbAttribute(word) : null;
                return att != null ? Push(() => Read(element, att)) : Fail((char.IsLetter(word[0]) ? "Unknown attribute " : "Unexpected ") + word);
            }
        }
    }
}
