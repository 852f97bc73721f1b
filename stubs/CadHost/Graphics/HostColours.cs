// Stand-in for the CAD host's colour table and its distance units. The table numbers a few named
// colours from 1 up and takes their RGB values from System.Drawing; distances are in millimetres.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Melnovo.Core3D.Graphics;

namespace CadHost
{
    /// <summary>
    /// The host's colour table.
    /// </summary>
    public class HostColours : Colours
    {
        private static readonly string[] names = { "black", "white", "red", "orange", "yellow", "green", "cyan", "blue", "magenta", "brown", "gray", "pink", "gold", "navy" };

        internal static void Register()
        {
            coloursInstance = new HostColours();
        }

        protected override Colour[] InternalColourTable()
        {
            return names.Select((name, i) => (Colour)new HostColour(i + 1, name)).ToArray();
        }
    }

    /// <summary>
    /// One entry of the colour table.
    /// </summary>
    public class HostColour : Colour
    {
        private readonly int index;
        private readonly string name;
        private readonly Color color;

        internal HostColour(int index, string name)
        {
            this.index = index;
            this.name = name;
            color = Color.FromName(name);
        }

        public override int Index { get { return index; } }
        public override int Red { get { return color.R; } }
        public override int Green { get { return color.G; } }
        public override int Blue { get { return color.B; } }
        public override string Name { get { return name; } }
    }

    /// <summary>
    /// The host's distance units: values are millimetres; text may end in mm, m, in or ft.
    /// </summary>
    public class HostUnits : Units
    {
        private static readonly string[] units = { "mm", "m", "in", "ft" };
        private static readonly double[] factors = { 1, 1000, 25.4, 304.8 };

        internal static void Register()
        {
            internalUnits = new HostUnits();
        }

        protected override Units internalCreateUnits()
        {
            return new HostUnits();
        }

        public override string Format(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture) + "mm";
        }

        /// <summary>
        /// The value in millimetres of a number followed by an optional unit.
        /// </summary>
        public override double GetValue(string input)
        {
            string text = input.Trim().ToLowerInvariant();
            int unit = Array.FindIndex(units, u => text.EndsWith(u));
            if (unit >= 0)
            {
                text = text.Substring(0, text.Length - units[unit].Length);
            }
            return double.Parse(text, CultureInfo.InvariantCulture) * (unit >= 0 ? factors[unit] : 1);
        }
    }
}
