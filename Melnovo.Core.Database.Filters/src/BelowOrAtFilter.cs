using Melnovo.Core.Utilities.Interrupt;
using System;

namespace Melnovo.Core.Database.Filters
{

	/// <summary>
	/// A filter that tests the element and it's owners.
	/// The filter checks if the element or one of its owners passes the supplied filter.
	/// For example, if a BelowOrAtFilter is supplied with a filter admitting only
	/// zones then elements that are in, or positioned below, zones will be admitted.
	/// </summary>
	public class BelowOrAtFilter : BaseFilter
	{
		private BaseFilter mFilter;

		/// <summary>
		/// Creates a BelowOrAtFilter from another filter.
		/// </summary>
		/// <param name="filter">The filter to test against.</param>

		public BelowOrAtFilter( BaseFilter filter )
		{
			mFilter = filter;
		}

		/// <summary>
		/// Gets and sets the filter to test against.
		/// </summary>
		public BaseFilter Filter
		{
			get { return mFilter; }
			set { mFilter = value; }
		}

		/// <summary>
		/// Two BelowOrAtFilters are considered equal if the filters they contain are equal.
		/// </summary>
		/// <param name="o">The filter to test against</param>
		/// <returns>true if the filters are identical or if the underlying filters are the same.</returns>

		public override bool Equals( object o )
		{
			if( o.GetType() != typeof( BelowOrAtFilter ) )
			{
				return false;
			}
			else
			{
				BelowOrAtFilter f = (BelowOrAtFilter)o;
				return mFilter.Equals( f.mFilter );
			}
		}

		/// <summary>
		/// Gets the hash code for this instance.
		/// </summary>
		/// <returns>The hash code.</returns>

		public override int GetHashCode()
		{
			return mFilter.GetHashCode();
		}

		/// <summary>
		/// Clones an instance. 
		/// </summary>
		/// <returns>A clone.</returns>
		public override object Clone()
		{
			return new BelowOrAtFilter( (BaseFilter)mFilter.Clone() );
		}

		/// <summary>
		/// Checks that the element or one of the owners passes the underlying filter.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>True if the element or one of the owners passes the underlying filter.</returns>
		public override bool Valid( DbElement ele )
		{

			// Starts at the element itself. This is the only difference from BelowFilter.Valid.
			for( DbElement here = ele; !here.IsNull; here = here.Owner )
			{
				if( InterruptRequested )
					throw new InterruptException();

				if( mFilter.Valid( here ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Scans this branch of the heirarchy. Checks that the underlying filter may pass below the element, or that the element or one of its owners passes it.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>True if the element or one of the owners passes the underlying filter.</returns>
		public override bool ScanBelow( DbElement ele )
		{
			if( mFilter.ScanBelow( ele ) )
			{
				return true;
			}
			else if( Valid( ele ) )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Supply a String representation of this filter
		/// </summary>
		/// <returns>A description of the filter.</returns>
		public override string ToString()
		{
			return Res.GetString( "ID_FILT_BelowOrAtFilter", mFilter );
		}
	}
}
