using Melnovo.Core.Utilities.Interrupt;
using System;

namespace Melnovo.Core.Database.Filters
{

	/// <summary>
	/// A filter that tests owners of an element.
	/// The filter checks if any of the owners of an element passes the supplied filter.
	/// For example, if a BelowFilter is supplied with a filter admitting only
	/// zones then elements that are positioned below zones will be admitted.
	/// </summary>
	public class BelowFilter : BaseFilter
	{
		private BaseFilter mFilter;

		/// <summary>
		/// Creates a BelowFilter from another filter.
		/// </summary>
		/// <param name="filter">The filter to test against.</param>
		public BelowFilter( BaseFilter filter )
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
		/// Two BelowFilters are considered equal if the filters they contain are equal.
		/// </summary>
		/// <param name="o">The filter to test against</param>
		/// <returns>true if the filters are identical or if the underlying filters are the same.</returns>
		public override bool Equals( object o )
		{
			if( o.GetType() != typeof( BelowFilter ) )
			{
				return false;
			}
			else
			{
				BelowFilter f = (BelowFilter)o;
				// Equality, the hash code and the clone all delegate to the inner filter, so a
				// null inner filter throws in each of them.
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
			return new BelowFilter( (BaseFilter)mFilter.Clone() );
		}

		/// <summary>
		/// Checks that one of the owners, but not the element itself, passes the underlying filter.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>True if one of the owners passes the underlying filter.</returns>
		public override bool Valid( DbElement ele )
		{

			// Starts at the owner, so the element itself is never tested, and stops when Owner
			// returns a null element. Each step checks for an interrupt.
			for( DbElement here = ele.Owner; !here.IsNull; here = here.Owner )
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
		/// Scans this branch of the heirarchy. Checks that one of the descendants, but not the element itself, passes the underlying filter 
		/// </summary>
		/// <param name="ele">The root of the scan.</param>
		/// <returns>True if one of the descendant of the test element passes the underlying filter.</returns>
		public override bool ScanBelow( DbElement ele )
		{
			if( mFilter.Valid( ele ) )
			{
				return true;
			}
			else if( mFilter.ScanBelow( ele ) )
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
			return Res.GetString( "ID_FILT_BelowFilter", mFilter );
		}
	}
}
