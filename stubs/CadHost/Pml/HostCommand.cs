// Stand-in for the CAD host's PML command line. It runs, for real, the PML statements that the
// library sends: global variables (!!name = value, !!name.delete()), numbers with units (kept in
// mm), + and / on them, REAL.string(FORMAT), object REAL('text', FORMAT) and write. Anything else
// fails as a syntax error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Melnovo.Core.Utilities.CommandLine;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A PML command.
    /// </summary>
    public class HostCommand : Command
    {
        /// <summary>
        /// The module number of the PML interpreter's messages.
        /// </summary>
        internal const int Module = 46;

        /// <summary>
        /// The millimetres in each unit that a number or a FORMAT may name.
        /// </summary>
        private static readonly Dictionary<string, double> Units = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
        {
            { "MM", 1 }, { "CM", 10 }, { "M", 1000 }, { "INCH", 25.4 }, { "FEET", 304.8 }
        };

        private string commandString;
        private PdmsMessage error;
        private int pos;

        private HostCommand(string commandString)
        {
            this.commandString = commandString;
        }

        /// <summary>
        /// Makes this the command line behind Command, with the PML objects behind PMLNetAny.
        /// </summary>
        internal static void Register()
        {
            internalCommand = new HostCommand("");
            HostPmlObjects.Register();
        }

        protected override Command internalCreateCommand(string commandString)
        {
            return new HostCommand(commandString);
        }

        // The stand-in has no forms to refresh and no back-end lookups to rebuild.
        protected override void internalUpdate()
        {
        }

        protected override void internalFormRefresh()
        {
        }

        protected override void internalUpdateOn(bool on)
        {
        }

        public override string CommandString
        {
            get { return commandString; }
            set { commandString = value; }
        }

        public override PdmsMessage Error
        {
            get { return error; }
        }

        /// <summary>
        /// Runs the statement; when it fails, Error holds the message and nothing is changed.
        /// </summary>
        public override bool RunInPdms()
        {
            error = null;
            try
            {
                Execute();
                return true;
            }
            catch (PdmsException e)
            {
                error = e.Error;
                return false;
            }
        }

        public override double GetPMLVariableReal(string name)
        {
            return As<PmlReal>(Global(name), "real").Value;
        }

        public override string GetPMLVariableString(string name)
        {
            return As<string>(Global(name), "string");
        }

        public override bool GetPMLVariableBoolean(string name)
        {
            return As<bool>(Global(name), "boolean");
        }

        /// <summary>
        /// These members throw NotSupportedException in this stub, while the host's command carries
        /// them out.
        /// </summary>
        public override bool Run() { throw new NotSupportedException(); }
        public override void Queue() { throw new NotSupportedException(); }
        public override bool RunInCurrentScope() { throw new NotSupportedException(); }
        public override bool RunInCurrentScopeInPdms() { throw new NotSupportedException(); }
        public override string Result { get { throw new NotSupportedException(); } }

        private void Execute()
        {
            pos = 0;
            if (Word("write"))
            {
                string text = As<string>(Expression(), "string");
                End();
                Console.WriteLine(text);
                return;
            }
            string name = GlobalName();
            if (Symbol("."))
            {
                if (!Word("delete"))
                {
                    throw Syntax();
                }
                Expect("(");
                Expect(")");
                End();
                Global(name);
                HostPmlObjects.Globals.Remove(name);
                return;
            }
            Expect("=");
            object value = Expression();
            End();
            HostPmlObjects.Globals[name] = value;
        }

        private object Expression()
        {
            object value = Term();
            while (Symbol("+"))
            {
                PmlReal a = As<PmlReal>(value, "real"), b = As<PmlReal>(Term(), "real");
                if (a.Length != b.Length)
                {
                    throw HostMessage.Error(Module, 3, "A number and a distance cannot be added");
                }
                value = new PmlReal(a.Value + b.Value, a.Length);
            }
            return value;
        }

        private object Term()
        {
            object value = Primary();
            while (Symbol("/"))
            {
                PmlReal a = As<PmlReal>(value, "real"), b = As<PmlReal>(Primary(), "real");
                value = new PmlReal(a.Value / b.Value, a.Length - b.Length);
            }
            return value;
        }

        private object Primary()
        {
            object value;
            if (Symbol("("))
            {
                value = Expression();
                Expect(")");
            }
            else if (Symbol("'"))
            {
                value = StringLiteral();
            }
            else if (Peek() == '!')
            {
                value = Global(GlobalName());
            }
            else if (Word("object"))
            {
                if (!Word("real"))
                {
                    throw Syntax();
                }
                Expect("(");
                string text = As<string>(Expression(), "string");
                Expect(",");
                PmlObject format = As<PmlObject>(Expression(), "FORMAT");
                Expect(")");
                value = ParseDistance(text, format);
            }
            else if (Word("true"))
            {
                value = true;
            }
            else if (Word("false"))
            {
                value = false;
            }
            else
            {
                value = Number();
            }
            while (Symbol("."))
            {
                if (!Word("string"))
                {
                    throw Syntax();
                }
                Expect("(");
                value = Format(As<PmlReal>(value, "real"), As<PmlObject>(Expression(), "FORMAT"));
                Expect(")");
            }
            return value;
        }

        /// <summary>
        /// A number, and with a unit directly after it a distance in mm, e.g. 12.5mm.
        /// </summary>
        private PmlReal Number()
        {
            SkipSpaces();
            int start = pos;
            while (pos < commandString.Length && (char.IsDigit(commandString[pos]) || commandString[pos] == '.' || (pos == start && commandString[pos] == '-')))
            {
                pos++;
            }
            double number;
            if (!double.TryParse(commandString.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw Syntax();
            }
            string unit = Name();
            return unit.Length == 0 ? new PmlReal(number, 0) : new PmlReal(number * UnitSize(unit), 1);
        }

        /// <summary>
        /// The rest of a '...' literal: $' stands for ' and $$ for $.
        /// </summary>
        private string StringLiteral()
        {
            var text = new StringBuilder();
            while (pos < commandString.Length)
            {
                char c = commandString[pos++];
                if (c == '$' && pos < commandString.Length && (commandString[pos] == '$' || commandString[pos] == '\''))
                {
                    c = commandString[pos++];
                }
                else if (c == '\'')
                {
                    return text.ToString();
                }
                text.Append(c);
            }
            throw Syntax();
        }

        /// <summary>
        /// A distance written in the units of the format, or in the units named after the number.
        /// </summary>
        private static PmlReal ParseDistance(string text, PmlObject format)
        {
            Match match = Regex.Match(text.Trim(), @"^(-?[0-9]*\.?[0-9]+)\s*([A-Za-z]*)$");
            if (!match.Success)
            {
                throw HostMessage.Error(Module, 4, "'" + text + "' is not a distance");
            }
            string unit = match.Groups[2].Value.Length > 0 ? match.Groups[2].Value : FormatUnits(format);
            return new PmlReal(double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) * UnitSize(unit), 1);
        }

        /// <summary>
        /// The real as the format writes it: in its UNITS with DP decimals, a distance followed by its unit.
        /// </summary>
        private static string Format(PmlReal value, PmlObject format)
        {
            object dp;
            format.Members.TryGetValue("DP", out dp);
            string units = FormatUnits(format);
            double number = value.Length == 1 ? value.Value / UnitSize(units) : value.Value;
            string text = number.ToString("F" + (dp is PmlReal ? (int)((PmlReal)dp).Value : 0), CultureInfo.InvariantCulture);
            return value.Length == 1 ? text + units.ToLowerInvariant() : text;
        }

        private static string FormatUnits(PmlObject format)
        {
            object units;
            return format.Members.TryGetValue("UNITS", out units) ? (string)units : "MM";
        }

        private static double UnitSize(string unit)
        {
            double size;
            if (!Units.TryGetValue(unit, out size))
            {
                throw HostMessage.Error(Module, 3, "Unknown unit " + unit);
            }
            return size;
        }

        private static object Global(string name)
        {
            object value;
            if (!HostPmlObjects.Globals.TryGetValue(name, out value))
            {
                throw HostMessage.Error(Module, 2, "Variable !!" + name + " does not exist");
            }
            return value;
        }

        private static T As<T>(object value, string kind)
        {
            if (!(value is T))
            {
                throw HostMessage.Error(Module, 3, "A " + kind + " is needed here");
            }
            return (T)value;
        }

        private string GlobalName()
        {
            Expect("!!");
            string name = Name();
            if (name.Length == 0)
            {
                throw Syntax();
            }
            return name;
        }

        private string Name()
        {
            int start = pos;
            while (pos < commandString.Length && char.IsLetterOrDigit(commandString[pos]))
            {
                pos++;
            }
            return commandString.Substring(start, pos - start);
        }

        private bool Word(string word)
        {
            SkipSpaces();
            int start = pos;
            if (string.Equals(Name(), word, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            pos = start;
            return false;
        }

        private bool Symbol(string symbol)
        {
            SkipSpaces();
            if (string.CompareOrdinal(commandString, pos, symbol, 0, symbol.Length) != 0)
            {
                return false;
            }
            pos += symbol.Length;
            return true;
        }

        private void Expect(string symbol)
        {
            if (!Symbol(symbol))
            {
                throw Syntax();
            }
        }

        private char Peek()
        {
            SkipSpaces();
            return pos < commandString.Length ? commandString[pos] : '\0';
        }

        private void End()
        {
            if (Peek() != '\0')
            {
                throw Syntax();
            }
        }

        private void SkipSpaces()
        {
            while (pos < commandString.Length && char.IsWhiteSpace(commandString[pos]))
            {
                pos++;
            }
        }

        private PdmsException Syntax()
        {
            return HostMessage.Error(Module, 1, "Syntax error at " + (pos + 1) + " in " + commandString);
        }
    }
}
