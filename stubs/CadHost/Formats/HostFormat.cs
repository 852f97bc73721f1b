// Stand-in for the CAD host's units, dimensions and number formats: the length units that PML
// names (MM, CM, M, INCH, FEET), the dimensions L (distance) and BORE, the formats kept for a
// dimension or for a dimension in given units, and the current units of each dimension. A unit
// or dimension is known by its number, which is its PML ENUM and its hash code.
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A unit of length.
    /// </summary>
    public class HostDoubleUnits : DbDoubleUnits
    {
        private static readonly HostDoubleUnits[] All =
        {
            new HostDoubleUnits(1, "millimetres", "MM"), new HostDoubleUnits(2, "centimetres", "CM"),
            new HostDoubleUnits(3, "metres", "M"), new HostDoubleUnits(4, "inches", "INCH"), new HostDoubleUnits(5, "feet", "FEET")
        };

        private readonly int number;
        private readonly string name;
        private readonly string shortName;

        private HostDoubleUnits(int number, string name, string shortName)
        {
            this.number = number;
            this.name = name;
            this.shortName = shortName;
        }

        internal static void Register()
        {
            m_internalDbDoubleUnits = All[0];
        }

        /// <summary>
        /// The units of that name or short name, in any case.
        /// </summary>
        protected override DbDoubleUnits internalGetUnits(string expression)
        {
            return All.FirstOrDefault(u => string.Equals(u.name, expression, StringComparison.OrdinalIgnoreCase) || string.Equals(u.shortName, expression, StringComparison.OrdinalIgnoreCase))
                ?? throw HostMessage.Error(2, HostFormat.UnknownUnits, "Unknown units " + expression);
        }

        protected override DbDoubleUnits internalGetUnits(int hash)
        {
            return All.FirstOrDefault(u => u.number == hash) ?? throw HostMessage.Error(2, HostFormat.UnknownUnits, "Unknown units number " + hash);
        }

        protected override int internalGetHashCode()
        {
            return number;
        }

        public override string ToString()
        {
            return shortName;
        }

        public override bool Equals(object obj)
        {
            return obj is HostDoubleUnits && ((HostDoubleUnits)obj).number == number;
        }

        // The stand-in keeps no standard units (StandardUnits), so a unit is written by its own
        // short name.
        public override bool IsStandard
        {
            get { return false; }
        }

        public override int CompareTo(object obj) { throw new NotSupportedException(); }
        public override void PassObjectToCPP(int pos, PdmsMessage message) { throw new NotSupportedException(); }
        public override DbDoubleUnits Clone() { throw new NotSupportedException(); }
        public override DbUnits StandardUnits { get { throw new NotSupportedException(); } }
        public override string Description { get { throw new NotSupportedException(); } }
        public override DbDoubleDimension Dimension { get { throw new NotSupportedException(); } }
        public override double Factor { get { throw new NotSupportedException(); } }
        public override string Name { get { throw new NotSupportedException(); } }
        public override string ShortName { get { throw new NotSupportedException(); } }
        public override bool Set { get { throw new NotSupportedException(); } }
        public override bool Unset { get { throw new NotSupportedException(); } }
        protected override DbDoubleUnits internalGetUnits(DbUnits units) { throw new NotSupportedException(); }
        protected override DbDoubleUnits internalGetUnits(DbDoubleUnits other) { throw new NotSupportedException(); }
        protected override DbDoubleUnits[] internalGetAllUnits() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A dimension, known by its qualifier.
    /// </summary>
    public class HostDoubleDimension : DbDoubleDimension
    {
        private static readonly HostDoubleDimension[] All = { new HostDoubleDimension(1, "L"), new HostDoubleDimension(2, "BORE") };

        private readonly int number;
        private readonly string qualifier;

        private HostDoubleDimension(int number, string qualifier)
        {
            this.number = number;
            this.qualifier = qualifier;
        }

        internal static void Register()
        {
            m_internalDbDoubleDimension = All[0];
        }

        protected override DbDoubleDimension internalGetDimension(string expression)
        {
            return All.FirstOrDefault(d => string.Equals(d.qualifier, expression, StringComparison.OrdinalIgnoreCase))
                ?? throw HostMessage.Error(2, HostFormat.UnknownDimension, "Unknown dimension " + expression);
        }

        protected override DbDoubleDimension internalGetDimension(int hash)
        {
            return All.FirstOrDefault(d => d.number == hash) ?? throw HostMessage.Error(2, HostFormat.UnknownDimension, "Unknown dimension number " + hash);
        }

        protected override int internalGetHashCode()
        {
            return number;
        }

        public override string ToString()
        {
            return qualifier;
        }

        public override bool Equals(object obj)
        {
            return obj is HostDoubleDimension && ((HostDoubleDimension)obj).number == number;
        }

        public override int CompareTo(object obj) { throw new NotSupportedException(); }
        public override void PassObjectToCPP(int pos, PdmsMessage message) { throw new NotSupportedException(); }
        public override DbDoubleDimension Clone() { throw new NotSupportedException(); }
        public override DbDoubleUnits CurrentUnits { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override DbDoubleUnits DatabaseUnits { get { throw new NotSupportedException(); } }
        public override DbDoubleUnits[] Units { get { throw new NotSupportedException(); } }
        public override string Qualifier { get { throw new NotSupportedException(); } }
        public override DbDimension StandardDimension { get { throw new NotSupportedException(); } }
        public override string Description { get { throw new NotSupportedException(); } }
        public override double Factor { get { throw new NotSupportedException(); } }
        public override bool IsStandard { get { throw new NotSupportedException(); } }
        public override string Name { get { throw new NotSupportedException(); } }
        public override bool Set { get { throw new NotSupportedException(); } }
        public override bool Unset { get { throw new NotSupportedException(); } }
        public override bool Numeric() { throw new NotSupportedException(); }
        protected override DbDoubleDimension internalGetDimension(DbDimension dimension) { throw new NotSupportedException(); }
        protected override DbDoubleDimension internalGetDimension(DbDoubleDimension other) { throw new NotSupportedException(); }
        protected override DbDoubleDimension[] internalAllDimensions() { throw new NotSupportedException(); }
        protected override bool internalDefaultUnits() { throw new NotSupportedException(); }
        protected override bool internalSuspend() { throw new NotSupportedException(); }
        protected override bool internalUnsuspend() { throw new NotSupportedException(); }
        protected override int internalSuspendLevel { get { throw new NotSupportedException(); } }
        protected override bool internalReinstate() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A number format, and the host's tables of formats and current units.
    /// </summary>
    public class HostFormat : DbFormat
    {
        // Message numbers of module 2 (database) for a name or number that no unit or dimension has.
        internal const int UnknownUnits = 211;
        internal const int UnknownDimension = 212;

        private static readonly Dictionary<DbDoubleDimension, DbFormat> dimensionFormats = new Dictionary<DbDoubleDimension, DbFormat>();
        private static readonly Dictionary<Tuple<DbDoubleDimension, DbDoubleUnits>, DbFormat> unitFormats = new Dictionary<Tuple<DbDoubleDimension, DbDoubleUnits>, DbFormat>();
        private static readonly Dictionary<DbDoubleDimension, DbDoubleUnits> currentUnits = new Dictionary<DbDoubleDimension, DbDoubleUnits>();

        /// <summary>
        /// Makes these the units, dimensions and formats behind the database API.
        /// </summary>
        internal static void Register()
        {
            HostDoubleUnits.Register();
            HostDoubleDimension.Register();
            m_internalDbFormat = new HostFormat();
        }

        public override string ComponentSeparator { get; set; } = "";
        public override int Denominator { get; set; }
        public override DbDoubleDimension Dimension { get; set; }
        public override int DecimalPoints { get; set; }
        public override bool ENU { get; set; }
        public override bool Fraction { get; set; }
        public override string FeetLabel { get; set; } = "";
        public override string InchSeparator { get; set; } = "";
        public override string Label { get; set; } = "";
        public override string OriginExpression { get; set; } = "";
        public override bool PadFractions { get; set; }
        public override DbDoubleUnits Units { get; set; }
        public override bool Zeros { get; set; }
        public override bool TrailZeros { get; set; }
        public override DbFormat NextFormat { get; set; }

        /// <summary>
        /// Same value: every setting equal, the next format included.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as HostFormat;
            return other != null && Settings().SequenceEqual(other.Settings());
        }

        private object[] Settings()
        {
            return new object[] { ComponentSeparator, Denominator, Dimension, DecimalPoints, ENU, Fraction, FeetLabel, InchSeparator, Label, OriginExpression, PadFractions, Units, Zeros, TrailZeros, NextFormat };
        }

        /// <summary>
        /// The default settings: a distance in millimetres without decimals.
        /// </summary>
        protected override DbFormat internalCreate()
        {
            return new HostFormat { Dimension = DbDoubleDimension.GetDimension("L"), Units = DbDoubleUnits.GetUnits("MM") };
        }

        // A dimension, or a dimension in given units, has a format only once one is added: else null.
        protected override DbFormat internalGetFormat(DbDoubleDimension dimension, DbDoubleUnits units)
        {
            DbFormat format;
            return unitFormats.TryGetValue(Tuple.Create(dimension, units), out format) ? format : null;
        }

        protected override DbFormat internalGetFormat(DbDoubleDimension dimension)
        {
            DbFormat format;
            return dimensionFormats.TryGetValue(dimension, out format) ? format : null;
        }

        protected override void internalAddFormat(DbDoubleDimension dimension, DbDoubleUnits units, DbFormat format)
        {
            unitFormats[Tuple.Create(dimension, units)] = format;
        }

        protected override void internalAddFormat(DbDoubleDimension dimension, DbFormat format)
        {
            dimensionFormats[dimension] = format;
        }

        protected override void internalRemoveFormat(DbDoubleDimension dimension, DbDoubleUnits units)
        {
            unitFormats.Remove(Tuple.Create(dimension, units));
        }

        protected override void internalRemoveFormat(DbDoubleDimension dimension)
        {
            dimensionFormats.Remove(dimension);
        }

        // A dimension has current units only once they are added: else null.
        protected override DbDoubleUnits internalGetCurrentUnits(DbDoubleDimension dimension)
        {
            DbDoubleUnits units;
            return currentUnits.TryGetValue(dimension, out units) ? units : null;
        }

        protected override void internalAddCurrentUnits(DbDoubleDimension dimension, DbDoubleUnits units)
        {
            currentUnits[dimension] = units;
        }

        protected override void internalRemoveCurrentUnits(DbDoubleDimension dimension)
        {
            currentUnits.Remove(dimension);
        }

        public override DbFormat Clone() { throw new NotSupportedException(); }
        public override string ToString() { throw new NotSupportedException(); }
        protected override DbFormat internalCreate(DbFormat other) { throw new NotSupportedException(); }
        protected override DbFormat internalGetFormat(string formatName) { throw new NotSupportedException(); }
    }
}
