// Stand-in for the CAD host's PML interpreter objects: its global variables (reals with their
// dimension, strings, booleans, and objects such as the FORMAT in !!distanceFmt) and the objects
// that .NET code reaches through PMLNetAny by token.
using System;
using System.Collections.Generic;
using Melnovo.Core.PMLNet;

namespace CadHost
{
    /// <summary>
    /// A PML real: its value, in mm for a distance, and its power of length (0 for a number, 1 for a distance).
    /// </summary>
    public class PmlReal
    {
        public readonly double Value;
        public readonly int Length;

        public PmlReal(double value, int length)
        {
            Value = value;
            Length = length;
        }
    }

    /// <summary>
    /// A PML object: its type and its members, named in any case.
    /// </summary>
    public class PmlObject
    {
        public readonly string Type;
        public readonly Dictionary<string, object> Members = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public PmlObject(string type)
        {
            Type = type.ToUpperInvariant();
        }
    }

    /// <summary>
    /// The PML objects behind PMLNetAny.
    /// </summary>
    public class HostPmlObjects : PMLNetObjectProvider
    {
        /// <summary>
        /// The global variables, by name without "!!" and in any case.
        /// </summary>
        internal static readonly Dictionary<string, object> Globals = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        private int next;

        /// <summary>
        /// Makes this the provider behind PMLNetAny and sets !!distanceFmt to millimetres with one decimal.
        /// </summary>
        internal static void Register()
        {
            internalPMLNetObjectProvider = new HostPmlObjects();
            var format = new PmlObject("FORMAT");
            format.Members["DIMENSION"] = "L";
            format.Members["UNITS"] = "MM";
            format.Members["DP"] = new PmlReal(1, 0);
            Globals["DISTANCEFMT"] = format;
        }

        /// <summary>
        /// A method without arguments reads the object's member of that name, e.g. ENUM of a UNIT.
        /// A failing call with saveLastError reports its error.
        /// </summary>
        protected override bool internalInvokeMethod(int token, string methodName, object[] args, int nargs, ref object result, bool saveLastError)
        {
            object val = null;
            if (nargs == 0 && internalGetMember(token, methodName, ref val))
            {
                result = val;
                return true;
            }
            if (saveLastError)
            {
                new HostMessage(HostCommand.Module, 1, "Unknown method " + internalType(token) + "." + methodName + "()").OutputError();
            }
            return false;
        }

        protected override void internalDelete(int token)
        {
            objects.Remove(token);
        }

        protected override string internalType(int token)
        {
            object value = objects[token];
            return value is PmlObject ? ((PmlObject)value).Type : value is PmlReal ? "REAL" : value is bool ? "BOOLEAN" : "STRING";
        }

        protected override bool internalGetMember(int token, string name, ref object val)
        {
            var value = objects[token] as PmlObject;
            object member;
            if (value == null || !value.Members.TryGetValue(name, out member))
            {
                return false;
            }
            val = member is PmlReal ? ((PmlReal)member).Value : member;
            return true;
        }

        protected override void internalSetMember(int token, string name, object val)
        {
            var value = objects[token] as PmlObject;
            if (value == null)
            {
                throw HostMessage.Error(HostCommand.Module, 3, "A " + internalType(token) + " has no members");
            }
            value.Members[name] = val is double ? new PmlReal((double)val, 0) : val;
        }

        protected override int internalNewTemporary(string type, object[] args, int nargs)
        {
            return Add(new PmlObject(type));
        }

        protected override int internalGetGlobalVariable(string name)
        {
            object value;
            return Globals.TryGetValue(name.TrimStart('!'), out value) ? Add(value) : -1;
        }

        private int Add(object value)
        {
            objects[next] = value;
            return next++;
        }
    }
}
