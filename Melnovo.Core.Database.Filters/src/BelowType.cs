using Melnovo.Core.Utilities.Interrupt;
using Melnovo.Core.Utilities.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// A filter that tests the owners of an element.
	/// The filter checks if one of an element's owners
	/// is an instance of the supplied type. For example, if a
	/// BelowType is supplied with a list containing only
	/// the ZoneType then elements that are positioned below Zones will be
	/// admitted.
	/// </summary>
	public class BelowType : BaseFilter
	{
		#region "Members"

		private TypeFilter mTypeFilter;
		/// <summary>
		/// Unlike BelowOrAtType, this holds only the descendant types and not the targets
		/// themselves.
		/// </summary>
		private TypeFilter mDescendants;

		#endregion

		#region "Constructors"
		/// <summary>
		/// Allows the creation of a BelowType filter keyed on a single type.
		/// </summary>
		/// <param name="type">The type that is tested against.</param>
		public BelowType( DbElementType type )
		{
			mTypeFilter = new TypeFilter( type );
			mDescendants = new TypeFilter();
			AddDescendants( type );
		}
		/// <summary>
		/// Creates a BelowTypeFilter out of a list of DbElementTypes.
		/// </summary>
		/// <param name="types">The array of DbElementTypes to check against.</param>
		public BelowType( DbElementType[] types )
		{
			mTypeFilter = new TypeFilter( types );
			mDescendants = new TypeFilter();
			AddDescendants( types );
		}
		/// <summary>
		/// Creates a BelowTypeFilter without any types.
		/// </summary>
		public BelowType()
		{
			mTypeFilter = new TypeFilter();
			mDescendants = new TypeFilter();
		}
		/// <summary>
		/// Adds a type to this filter.
		/// </summary>
		/// <param name="type">The element type to add.</param>
		public void Add( DbElementType type )
		{
			//allowed types are any of these types, or their descendants
			mTypeFilter.Add( type );
			AddDescendants( type );
		}

		/// <summary>
		/// Adds an array of types to this filter.
		/// </summary>
		/// <param name="types">The array of element types to add.</param>
		public void Add( DbElementType[] types )
		{
			foreach( DbElementType type in types )
			{
				Add( type );
			}
		}

		/// <summary>
		/// Removes a type from this Filter.
		/// </summary>
		/// <param name="type">The element type to remove.</param>
		public void Remove( DbElementType type )
		{
			mTypeFilter.Remove( type );
			RecalculateDescendants();
		}

		/// <summary>
		/// Gets the array of element types to test against.
		/// </summary>
		public DbElementType[] types
		{
			get { return ( mTypeFilter.types ); }
		}

		#endregion

		#region "Object Methods"

		/// <summary>
		/// Two BelowTypeFilters are considered equal if they contain the same types.
		/// </summary>
		/// <param name="o">The filter to test against.</param>
		/// <returns>True if the filters contain the same types.</returns>
		public override bool Equals( object o )
		{
			if( o.GetType() != typeof( BelowType ) )
			{
				return false;
			}
			else
			{
				BelowType f = (BelowType)o;
				return mTypeFilter.Equals( f.mTypeFilter );
			}
		}
		/// <summary>
		/// Implements a hashcode for the filter.
		/// </summary>
		/// <returns>A hash code</returns>
		public override int GetHashCode()
		{
			return mTypeFilter.GetHashCode();
		}
		/// <summary>
		/// Clones the filter.
		/// </summary>
		/// <returns>The clone</returns>
		public override object Clone()
		{
			BelowType c = new BelowType();
			c.mDescendants = (TypeFilter)mDescendants.Clone();
			c.mTypeFilter = (TypeFilter)mTypeFilter.Clone();
			return c;
		}
		#endregion

		#region "Attribute Methods and Properties"
		/// <summary>
		/// Checks whether one of the owners of the element, but not the element itself, is an instance of one of the types.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>True if one of the owners is an instance of one of the types.</returns>
		public override bool Valid( DbElement ele )
		{
			using( TraceEntry.Enter( "BelowType::Valid", TraceNumber.Database ) )
			{
				// The element itself is skipped. The type match is tested before the descendant
				// check, so an owner of a target type is accepted even though its own type is not
				// in the descendant set.
				for( DbElement here = ele.Owner; !here.IsNull; here = here.Owner )
				{
					if( InterruptRequested )
						throw new InterruptException();

					if( mTypeFilter.Valid( here ) )
					{
						return true;
					}
					// Abort if not a valid owner
					if( !mDescendants.Valid( here ) )
					{
						return false;
					}
				}
				return false;
			}
		}



		/// <summary>
		/// Scans this branch of the heirarchy. Checks that one of the descendants, but not the element itself, is an instance
		/// of the target type.
		/// </summary>
		/// <param name="ele">Element to test.</param>
		/// <returns>False it the target type is not found.</returns>
		public override bool ScanBelow( DbElement ele )
		{
			using( TraceEntry.Enter( "BelowType::ScanBelow", TraceNumber.Database ) )
			{
				if( mTypeFilter.Valid( ele ) )
				{
					return true;
				}

				if( mTypeFilter.ScanBelow( ele ) )
				{
					return true;
				}

				// If neither test succeeds, scanning continues only when some owner already has a
				// target type.
				return Valid( ele );
			}
		}

		private void AddDescendants( DbElementType type )
		{
			DbElementType[] desc = type.DescendantTypes();
			mDescendants.Add( desc );
		}

		private void AddDescendants( DbElementType[] types )
		{
			foreach( DbElementType type in types )
			{
				AddDescendants( type );
			}
		}

		private void RecalculateDescendants()
		{
			mDescendants = new TypeFilter();
			DbElementType[] types = mTypeFilter.types;
			foreach( DbElementType type in types )
			{
				AddDescendants( type );
			}
		}


		/// <summary>
		/// Supplies a 'printed' version of this filter
		/// </summary>
		/// <returns>A description of the filter.</returns>
		public override string ToString()
		{
			string list = string.Empty;

			foreach( DbElementType mType in types )
			{
				list += mType.Name + " ";
			}
			list = list.TrimEnd();

			return Res.GetString( "ID_FILT_BelowType", list );
		}
		#endregion
	}
}
