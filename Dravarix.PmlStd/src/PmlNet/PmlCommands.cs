using Dravarix.PmlStd.Exceptions;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

using Melnovo.Core.PMLNet;
using Melnovo.Core.Utilities.CommandLine;

namespace Dravarix.PmlStd.PmlNet
{
    /// <summary>
    /// Run arbitrary PML commands
    /// </summary>
    public static class PmlCommands
    {
        /// <summary>
        /// Executes a command in the PDMS application
        /// </summary>
        /// <param name="command">The command to be run</param>
        /// <exception cref="Melnovo.Core.PMLNet.PMLNetException">If the command fails</exception>
        public static void Run(string command)
        {
            // Throws PMLNetException with the host's module and message numbers when the command
            // reports failure.
            Command cmd = Command.CreateCommand(command);

            if (!cmd.RunInPdms())
            {
                throw new PMLNetException(cmd.Error.ModuleNumber, cmd.Error.MessageNumber, string.Format("PML code \"{0}\" failed with message ({1}, {2}): {3}", cmd.CommandString, cmd.Error.ModuleNumber, cmd.Error.MessageNumber, cmd.Error.MessageText()));
            }
        }

        [Obsolete("No longer used. You should use unique variable names (unique across recursive invocations, e.g. UUIDs) and try to support reentrant code.")]
        public const string TemporaryStringVariable = "!!dravarixTemporaryString";

        /// <summary>
        /// Obtains the value of a global PML string variable.
        /// Must include the <c>!!</c> prefix.
        /// </summary>
        public static string GetGlobalVariableString(string name)
        {
            // Only letters and digits after the prefix are accepted, so the name cannot bring
            // extra PML syntax into the lookup.
            if (!System.Text.RegularExpressions.Regex.IsMatch(name, @"^!![a-zA-Z0-9]+$"))
            {
                throw new ArgumentException("Not a global PML variable: " + name);
            }

            Command cmd = Command.CreateCommand("");
            // The prefix is removed and the name upper-cased before the lookup, e.g. "!!myVar" is
            // read as "MYVAR".
            return cmd.GetPMLVariableString(name.Substring(2).ToUpperInvariant());
        }

        [Obsolete("No longer used. You should use unique variable names (unique across recursive invocations, e.g. UUIDs) and try to support reentrant code.")]
        public const string TemporaryRealVariable = "!!dravarixTemporaryReal";

        /// <summary>
        /// Obtains the value of a global PML real variable.
        /// Must include the <c>!!</c> prefix.
        /// </summary>
        public static double GetGlobalVariableReal(string name)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(name, @"^!![a-zA-Z0-9]+$"))
            {
                throw new ArgumentException("Not a global PML variable: " + name);
            }

            Command cmd = Command.CreateCommand("");
            return cmd.GetPMLVariableReal(name.Substring(2).ToUpperInvariant());
        }

        [Obsolete("No longer used. You should use unique variable names (unique across recursive invocations, e.g. UUIDs) and try to support reentrant code.")]
        public const string TemporaryBooleanVariable = "!!dravarixTemporaryBoolean";

        /// <summary>
        /// Obtains the value of a global PML boolean variable.
        /// Must include the <c>!!</c> prefix.
        /// </summary>
        public static bool GetGlobalVariableBoolean(string name)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(name, @"^!![a-zA-Z0-9]+$"))
            {
                throw new ArgumentException("Not a global PML variable: " + name);
            }

            Command cmd = Command.CreateCommand("");
            return cmd.GetPMLVariableBoolean(name.Substring(2).ToUpperInvariant());
        }

        /// <summary>
        /// Escapes a string literal such that it is safe to be passed to PML as a literal string.
        /// </summary>
        /// <param name="str">The string to escape and enquote.</param>
        /// <returns>The PML-escaped and enquoted string.</returns>
        public static string EnquoteString(string str)
        {
            // Escape special characters with $ before escaping '
            // Otherwise we would accidentally escape inserted '
            str = str.Replace("$", "$$");
            // Prefixing the quote with $ lets it sit inside the single-quoted literal, e.g. it's becomes
            // 'it$'s'.
            str = str.Replace("'", "$'");

            return '\'' + str + '\'';
        }

        /// <summary>
        /// Converts a Real, such as a distance, to its PML string representation.
        /// </summary>
        /// <param name="real">This number will be formatted.</param>
        /// <returns>A string representing the number (without any distance unit).</returns>
        public static string ToPmlFormat(this double real)
        {
            // Invariant culture keeps the decimal point a dot whatever the user's locale. Up to 11
            // decimals are kept without trailing zeros, e.g. 2.5 gives "2.5".
            return real.ToString("0.###########", CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Formats a distance as PDMS would, such that you can recognize the distances in PDMS, e.g.
        /// for creating labels.
        /// </summary>
        public static string FormatAsDistance(double distance)
        {
            // A fresh GUID per call keeps the variable names distinct, so nested or reentrant
            // calls do not overwrite each other's globals.
            string randomName = Guid.NewGuid().ToString("N");
            string valueVariable = "!!dravarixDistanceValue" + randomName;
            string textVariable = "!!dravarixDistanceText" + randomName;

            // The value is given in millimetres and then rendered in the host's current
            // !!distanceFmt.
            Run($"{valueVariable} = {distance.ToPmlFormat()}mm");
            Run($"{textVariable} = {valueVariable}.string(!!distanceFmt)");
            // If any Run here throws, the deletes below are skipped and the globals remain.
            string formattedDistance = GetGlobalVariableString(textVariable);

            // Release references (otherwise memory would leak)
            Run($"{valueVariable}.delete()");
            Run($"{textVariable}.delete()");

            return formattedDistance;
        }

        /// <summary>
        /// Parses a distance that was entered by the user in PDMS.
        /// </summary>
        public static bool TryParseDistance(string distanceString, out double distanceValue)
        {
            string randomName = Guid.NewGuid().ToString("N");
            string valueVariable = "!!dravarixDistanceValue" + randomName;

            // The variable is created before the try so that the delete in the finally always has
            // something to remove.
            Run($"{valueVariable} = 0");

            try
            {
                // Convert to double in order to convert an integer result to a double
                Run($"{valueVariable} = (object Real({EnquoteString(distanceString)}, !!distanceFmt) + 0mm) / 1mm");

                distanceValue = GetGlobalVariableReal(valueVariable);

                return true;
            }
            catch (PMLNetException)
            {
                // NaN means the input did not parse; callers must check the return value.
                distanceValue = double.NaN;

                return false;
            }
            finally
            {
                // Release reference (otherwise memory would leak)
                Run($"{valueVariable}.delete()");
            }
        }

        /// <summary>
        /// Checks whether dimensions in PDMS are currently defined in metric units (<c>true</c>) or
        /// not (<c>false</c>).
        /// </summary>
        public static bool DistancesAreMetric()
        {
            double distanceValue;
            // Parsing "1" in the current units gives that unit's size in mm, e.g. 1000 for metres
            // or 25.4 for inches.
            if (!TryParseDistance("1", out distanceValue))
            {
                // Huh?
                return true; // Unknown, but let's assume metric
            }

            // E.g. 0 for mm, 3 for m, so an integral logarithm tells us that metric units are de-facto units
            double scale = Math.Log10(distanceValue);

            // Sanity check (note that Log10(0.001) might be -3.000000000006, yikes)
            return Math.Abs(scale - Math.Round(scale)) < 0.01;
        }

        /// <summary>
        /// Prints the specified text to the command line. Works just like PDMS' WRITE statement.
        /// </summary>
        public static void WriteLine(string text)
        {
            // PML has no way to ahem escape newlines in string literals ...
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                Run($"write {EnquoteString(line)}");
            }
        }

        /// <summary>
        /// Prints a formatted string to the command line. Works just like PDMS' WRITE statement.
        /// </summary>
        public static void WriteLine(string format, params object[] args)
        {
            // Throws FormatException if the format does not match args.
            WriteLine(string.Format(format, args));
        }

        public static void FormRefresh()
        {
            Command.FormRefresh();
        }
    }
}
