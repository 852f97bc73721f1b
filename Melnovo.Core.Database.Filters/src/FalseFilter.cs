using System;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// A filter that is always false.
	/// </summary>
	public class FalseFilter : BaseFilter
	{

		/// <summary>
		/// Overrides the default method to return false.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>Always returns false.</returns>
		public override bool Valid( Melnovo.Core.Database.DbElement ele )
		{
			return false;
		}

		/// <summary>
		/// Overrides the default method to return false.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>Always returns false.</returns>
		public override bool ScanBelow( Melnovo.Core.Database.DbElement ele )
		{
			return false;
		}

		/// <summary>
		/// Creates a new instance of this filter.
		/// </summary>
		/// <returns>Always returns a clone.</returns>
		public override object Clone()
		{
			return new FalseFilter();
		}

		/// <summary>
		/// Overrides the default method to compare two filters together.
		/// </summary>
		/// <param name="o">The filter to compare against.</param>
		public override bool Equals( object o )
		{
			// Any two FalseFilters are equal, and a null argument throws. The constant hash code 0
			// is consistent with this equality.
			return ( o.GetType() == typeof( FalseFilter ) );
		}

		/// <summary>
		/// Overrides the default method to return the HashCode for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}
	}
}
