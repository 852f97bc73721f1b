//    CLASS CompoundFilter

using Melnovo.Core.Utilities.CommandLine;
using Melnovo.Core.Utilities.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// A filter comprising three attributes: show, skip and hide.
	/// Show accepts all elements or just those that match its filtering criteria.
	/// Show elements will be visible in the DBE window to the appropriate level of the element hierarchy.
	/// Skip accepts all or none. If suuplied with a filter it will not test any of the elements that match that filter.
	/// They will not be visible. Skipped elements are ignored when you apply DBE shortcut commands manually or via a macro, for example ALL CE.
	/// Hide accepts all or none. Again, if supplied with a filter it will not test any of the elements that match that filter.
	/// They will not be visible. Hidden elements are included when you apply DBE shortcut commands manually or via a macro, for example ALL CE.
	/// All elements must pass the show filter, and must not pass either the skip or hide filters.
	/// </summary>
	public class CompoundFilter : BaseFilter
	{
		#region "Members"

		/// <summary>
		/// The show, skip and hide lists are each OR-combined, so a single match in a list counts.
		/// </summary>
		private OrFilter m_show;
		private OrFilter m_skip;
		private OrFilter m_hide;
		/// <summary>
		/// True while no show filter is set. In that state every element not hidden or skipped
		/// passes.
		/// </summary>
		private bool m_All;

		#endregion

		#region "Constructors"

		/// <summary>
		/// Constructs an instance of a CompoundFilter
		/// </summary>
		public CompoundFilter()
		{
			this.m_show = new OrFilter();
			this.m_hide = new OrFilter();
			this.m_skip = new OrFilter();
			this.m_All = true;
		}
		#endregion

		#region "Object Methods"


		/// <summary>
		///  Clones the current filter
		/// </summary>
		/// <returns>The cloned filter</returns>
		public override object Clone()
		{
			CompoundFilter c = new CompoundFilter();
			c.m_show = (OrFilter)this.m_show.Clone();
			c.m_skip = (OrFilter)this.m_skip.Clone();
			c.m_hide = (OrFilter)this.m_hide.Clone();
			c.m_All = this.m_All;
			return c;
		}
		#endregion

		#region "Attribute Methods and Properties"

		/// <summary>
		/// Determines if a database element on which to match is valid
		/// </summary>
		/// <param name="ele">Database element received</param>
		/// <returns>True if element is valid</returns>
		public override bool Valid( DbElement ele )
		{
			// Hide is checked before skip and show, so a hidden element is rejected whatever the
			// show filters say.
			if( this.m_hide.Valid( ele ) )
			{
				return false;
			}
			else if( this.m_skip.Valid( ele ) )
			{
				return false;
			}
			else if( this.m_All )
			{
				return true;
			}
			else
			{
				return this.m_show.Valid( ele );
			}
		}

		/// <summary>
		/// Determines if a database element on which to match is valid
		/// </summary>
		/// <param name="ele">Database element received</param>
		/// <param name="falseMessage">A message delievered to the caller why the element was not valid</param>
		/// <returns>True if element is valid</returns>
		public override bool Valid( DbElement ele, out string falseMessage )
		{
			falseMessage = string.Empty;

			if( this.m_hide.Valid( ele ) )
			{
				// The hide list is tested again filter by filter only to name the first one that
				// matched in the message.
				foreach( BaseFilter f in this.m_hide.filters )
				{
					if( f.Valid( ele ) )
					{
						falseMessage = Res.GetString( "ID_FILT_OrHideFilterValid", ele, f );
						break;
					}
				}
				return false;
			}
			else if( this.m_skip.Valid( ele ) )
			{
				foreach( BaseFilter f in this.m_skip.filters )
				{
					if( f.Valid( ele ) )
					{
						falseMessage = Res.GetString( "ID_FILT_OrSkipFilterValid", ele, f );
						break;
					}
				}
				return false;
			}
			else if( this.m_All )
			{
				return true;
			}
			else
			{
				return this.m_show.Valid( ele, out falseMessage );
			}
		}

		/// <summary>
		/// Scans the subtree until either an element passes the filter or no more elements are found
		/// </summary>
		/// <param name="ele">The element to test</param>
		/// <returns>True if an element is found that matches the filter. Otherwise false</returns>
		public override bool ScanBelow( Melnovo.Core.Database.DbElement ele )
		{
			// Skip is not consulted here, so elements below a skipped element are still scanned.
			// Hide stops the scan.
			if( this.m_hide.Valid( ele ) )
			{
				return false;
			}
			else if( this.m_All )
			{
				return true;
			}
			else
			{
				return this.m_show.ScanBelow( ele );
			}

		}

		/// <summary>
		/// Adds an OR filter to the show option for this filter
		/// </summary>
		/// <param name="filt">The filter to be added</param>
		public void AddShow( BaseFilter filt )
		{
			this.m_show.Add( filt );
			// Adding any show filter ends the accept-all state.
			this.m_All = false;
		}

		/// <summary>
		///  Removes the requested filter from the show list
		/// </summary>
		/// <param name="filt">The filter to be removed</param>
		public void RemoveShow( BaseFilter filt )
		{
			this.m_show.Remove( filt );
			// The accept-all state comes back only when the last show filter is removed.
			this.m_All = ( this.m_show.filters.Length == 0 );
		}

		/// <summary>
		/// All of the show filters
		/// </summary>
		public BaseFilter[] Shows
		{
			get
			{
				return this.m_show.filters;
			}
		}

		/// <summary>
		/// Adds an OR filter to the skip option for this filter
		/// </summary>
		/// <param name="filt">The filter to be added</param>
		public void AddSkip( Melnovo.Core.Database.Filters.BaseFilter filt )
		{
			this.m_skip.Add( filt );
		}

		/// <summary>
		/// Tests the skip filters.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>If true then the element is skipped.</returns>
		public bool TestSkip( DbElement ele )
		{
			return this.m_skip.Valid( ele );
		}

		/// <summary>
		///  Removes the requested filter from the skip list
		/// </summary>
		/// <param name="filt">The filter to be removed</param>
		public void RemoveSkip( Melnovo.Core.Database.Filters.BaseFilter filt )
		{
			this.m_skip.Remove( filt );
		}

		/// <summary>
		/// All of the skip filters
		/// </summary>
		public BaseFilter[] Skips
		{
			get
			{
				return this.m_skip.filters;
			}
		}

		/// <summary>
		/// Adds an OR filter to the hide option for this filter
		/// </summary>
		/// <param name="filt">The filter to be added</param>
		public void AddHide( Melnovo.Core.Database.Filters.BaseFilter filt )
		{
			// Removing before adding keeps a filter from appearing twice in the hide list.
			this.m_hide.Remove( filt );
			this.m_hide.Add( filt );
		}

		/// <summary>
		///  Removes the requested filter from the hide list
		/// </summary>
		/// <param name="filt">The filter to be removed</param>
		public void RemoveHide( Melnovo.Core.Database.Filters.BaseFilter filt )
		{
			this.m_hide.Remove( filt );
		}

		/// <summary>
		/// All of the hide filters
		/// </summary>
		public BaseFilter[] Hides
		{
			get
			{
				return this.m_hide.filters;
			}
		}

		#region some of the helper functions

		/// <summary>
		/// Checks for equality by comparing the show, skip and hide filters.
		/// </summary>
		/// <param name="o">Filter to evaluate</param>
		/// <returns>If equal return true</returns>
		public override bool Equals( object o )
		{
			if( o.GetType() != typeof( CompoundFilter ) )
			{
				return false;
			}
			else
			{
				CompoundFilter cf = (CompoundFilter)o;
				// These compare the OrFilter references with != unless OrFilter overloads that
				// operator, so two separate filters with equal contents count as unequal. The
				// m_All flag is not compared.
				if( this.m_show != cf.m_show )
					return false;
				if( this.m_skip != cf.m_skip )
					return false;
				if( this.m_hide != cf.m_hide )
					return false;
				return true;
			}
		}


		/// <summary>
		/// Combines the hash codes of the show, skip and hide filters.
		/// </summary>		
		public override int GetHashCode()
		{
			// XOR means swapping, for example, the skip and hide contents gives the same hash.
			return ( this.m_show.GetHashCode() ^ this.m_skip.GetHashCode() ^ this.m_hide.GetHashCode() );
		}

		/// <summary>
		/// Supply a String representation of this filter
		/// </summary>
		/// <returns>A description of the filter.</returns>
		public override string ToString()
		{
			return ( Res.GetString( "ID_FILT_CompoundFilter", this.m_show.ToString(),
				this.m_hide.ToString(), this.m_skip.ToString() ) );
		}

		#endregion

		#endregion
	}
}
