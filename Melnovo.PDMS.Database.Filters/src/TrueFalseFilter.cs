using System;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    #region TrueFilter

    /// <summary>
    /// A filter that will always be true.
    /// </summary>
    public class TrueFilter : BaseFilter
    {
        #region BaseFilter Methods

        /// <summary>
        /// Determine if an element always satisfies this filter - always true.
        /// </summary>
        /// <param name="ele">Element to be tested. Ignored.</param>
        /// <returns>True</returns>
        public override bool Valid (DbElement ele)
        {
            return true;
        }

        /// <summary>
        /// Determine if elements below an element may satisfy this filter - always true.
        /// </summary>
        /// <param name="element">Element to be tested.</param>
        /// <returns>True</returns>
        public override bool ScanBelow (DbElement element)
        {
            return true;
        }

        #region Abstract Methods from object

        /// <summary>
        /// Make a copy of this filter.
        /// <b>All Derived filters need to override this method</b>.
        /// </summary>
        public override Object Clone()
        {
            return new TrueFilter();
        }

        /// <summary>
        /// Compare object for equality with this one.
        /// </summary>
        public override bool Equals(Object o)
        {
            // Any TrueFilter equals any other, since the filter holds no state. A null argument
            // throws here instead of returning false.
            return o.GetType() == typeof(TrueFilter);
        }

        /// <summary>
        /// Get the hash code for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is a constant because all instances are equal.
            return 1;
        }
        #endregion

        #endregion
    }

    #endregion
    #region FalseFilter

    /// <summary>
    /// A filter that will never be true.
    /// </summary>
    public class FalseFilter : BaseFilter
    {
        #region BaseFilter Methods

        /// <summary>
        /// Determine if an element always satisfies this filter - always false.
        /// </summary>
        /// <param name="ele">Element to be tested. Ignored.</param>
        /// <returns>False</returns>
        public override bool Valid (DbElement ele)
        {
            return false;
        }

        /// <summary>
        /// Determine if elements below an element may satisfy this filter - always false
        /// as this filter will <b>never</b> be valid.
        /// </summary>
        /// <param name="ele">Element to be tested. Ignored.</param>
        /// <returns>False</returns>
        public override bool ScanBelow (DbElement ele)
        {
            return false;
        }

        #region Abstract Methods from object

        /// <summary>
        /// Make a copy of this filter.
        /// <b>All Derived filters need to override this method</b>.
        /// </summary>
        public override Object Clone()
        {
            return new FalseFilter();
        }

        /// <summary>
        /// Compare this filter with another object for equality.
        /// </summary>
        public override bool Equals(Object o)
        {
            return o.GetType() == typeof(FalseFilter);
        }

        /// <summary>
        /// Get the hash code for this class.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is a constant, distinct from TrueFilter's 1, because all instances are
            // equal.
            return 0;
        }
        #endregion

        #endregion
    }

    #endregion
}
