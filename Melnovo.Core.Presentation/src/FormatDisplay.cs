using System;
using System.Reflection;
using Melnovo.Core.Database;
using System.ComponentModel;

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// DbType display information.
    /// </summary>
    public class DbTypeDisplay : IComparable<DbTypeDisplay>
    {
        /// <summary>
        /// Gets or sets the DbType.
        /// </summary>
        public DbType DbType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get
            {
                // Falls back to the enum name when the DbType member carries no Description
                // attribute.
                return this.DbType.GetDescription();
            }
        }

        /// <summary>
        /// Controlled constructor.
        /// </summary>
        /// <param name="dbType">The DbType associated with this instance.</param>
        public DbTypeDisplay(DbType dbType)
        {
            this.DbType = dbType;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DbTypeDisplay()
        {
        }

        /// <summary>
		/// Compare this instance against another.
		/// </summary>
        /// <param name="other">The other instance to compare to.</param>
        /// <returns>An integer indicating the result of comparing the descriptions: 
        /// LessThan zero If this instance is less than the other instance;
        /// Zero If this instance is equal to the other instance;
        /// >Zero If this instance is greater than the other instance</returns>
        public int CompareTo(DbTypeDisplay other)
        {
            // Culture-sensitive comparison of descriptions; a null other throws, and a null DbType
            // on the default-constructed instance depends on GetDescription.
            return string.Compare(this.Description, other.Description);
        }
    }

    /// <summary>
    /// Class to extend enum.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Returns a description for an enum.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns>The description or the enum value.</returns>
        public static string GetDescription(this Enum value)
        {
            // Flag combinations or undefined values have no matching field, so fi is null and
            // GetCustomAttributes throws.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
            // Only the first Description attribute is used.
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
