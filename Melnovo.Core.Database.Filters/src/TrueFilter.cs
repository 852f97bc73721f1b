using System;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// A filter that allows all elements to pass.
    /// </summary>
    public class TrueFilter : BaseFilter
	{

		/// <summary>
		/// Overrides the default method to return true.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>Always returns true.</returns>
		public override bool Valid( Melnovo.Core.Database.DbElement ele )
		{
			return true;
		}

		/// <summary>
		/// Always returns true.
		/// </summary>
		/// <param name="element">Element to test.</param>
		/// <returns>Always returns true.</returns>
		public override bool ScanBelow( Melnovo.Core.Database.DbElement element )
		{
			return true;
		}

		/// <summary>
		/// Creates a new instance of this filter.
		/// </summary>
		/// <returns>Always returns a clone.</returns>
		public override object Clone()
		{
			return new TrueFilter();
		}

		/// <summary>
		/// Overrides the default method to see if the filters are equal.
		/// </summary>
		/// <param name="o">The filter to compare.</param>
		public override bool Equals( object o )
		{
			// Any two TrueFilters are equal, and a null argument throws. The constant hash is
			// consistent with this equality.
			return ( o.GetType() == typeof( TrueFilter ) );
		}

		/// <summary>
		/// Overrides the default method to return this filters HashCode.
		/// </summary>
		public override int GetHashCode()
		{
			return 1;
		}
	}
}
