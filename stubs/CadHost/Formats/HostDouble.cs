// Stand-in for the CAD host's database doubles (DbDouble): a number read from text. Attributes of
// the stand-in have no dimension, so a number is in the database's own units.
using System;
using System.Globalization;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// A number with its units.
    /// </summary>
    public class HostDouble : DbDouble
    {
        // Message number of module 2 (database) for text that is not a number.
        internal const int NotANumber = 213;

        private readonly double value;

        private HostDouble(double value)
        {
            this.value = value;
        }

        internal static void Register()
        {
            m_internalDbDouble = new HostDouble(0);
        }

        public override double Value
        {
            get { return value; }
        }

        /// <summary>
        /// The number in the text, e.g. "5" or "-2.5e3"; other text gives an error in module 2.
        /// </summary>
        protected override DbDouble internalCreate(string val)
        {
            double number;
            if (!double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw HostMessage.Error(2, NotANumber, "'" + val + "' is not a number");
            }
            return new HostDouble(number);
        }

        /// <summary>
        /// In this stub, only Value and parsing plain text work. Units, formats, arithmetic,
        /// comparison, Equals and GetHashCode all throw NotSupportedException, where the host's
        /// DbDouble carries them out.
        /// </summary>
        public override DbDoubleUnits Units { get { throw new NotSupportedException(); } }
        public override DbDoubleDimension Dimension { get { throw new NotSupportedException(); } }
        public override double DatabaseValue { get { throw new NotSupportedException(); } }
        public override DbFormat Format { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        protected override DbDouble internalCreate() { throw new NotSupportedException(); }
        protected override DbDouble internalCreate(double val) { throw new NotSupportedException(); }
        protected override DbDouble internalCreate(string val, DbFormat format) { throw new NotSupportedException(); }
        protected override DbDouble internalCreate(string val, DbDoubleUnits units) { throw new NotSupportedException(); }
        protected override DbDouble internalCreate(double val, DbFormat format) { throw new NotSupportedException(); }
        protected override DbDouble internalCreate(double val, DbDoubleUnits units) { throw new NotSupportedException(); }
        protected override DbDouble internalCreateBore(double val) { throw new NotSupportedException(); }
        protected override DbDouble internalCreateBore(string val) { throw new NotSupportedException(); }
        protected override DbDouble internalCreateBore(string val, DbFormat format) { throw new NotSupportedException(); }
        protected override DbDouble internalCreate(DbDouble other) { throw new NotSupportedException(); }
        public override DbDouble Clone() { throw new NotSupportedException(); }
        public override string ToString() { throw new NotSupportedException(); }
        public override string ToString(DbFormat format) { throw new NotSupportedException(); }
        public override DbDouble ConvertUnits(DbDoubleUnits units) { throw new NotSupportedException(); }
        public override int CompareTo(object obj) { throw new NotSupportedException(); }
        public override bool Equals(object obj) { throw new NotSupportedException(); }
        public override int GetHashCode() { throw new NotSupportedException(); }
        public override DbDouble Add(DbDouble a2) { throw new NotSupportedException(); }
        public override DbDouble Subtract(DbDouble a2) { throw new NotSupportedException(); }
        public override DbDouble Multiply(DbDouble a2) { throw new NotSupportedException(); }
        public override DbDouble Divide(DbDouble a2) { throw new NotSupportedException(); }
        public override bool GreaterThan(DbDouble a2) { throw new NotSupportedException(); }
        public override bool GreaterThanOrEqualTo(DbDouble a2) { throw new NotSupportedException(); }
        public override bool LessThan(DbDouble a2) { throw new NotSupportedException(); }
        public override bool LessThanOrEqualTo(DbDouble a2) { throw new NotSupportedException(); }
    }
}
