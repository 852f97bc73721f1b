using Melnovo.Core.Utilities.Interrupt;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// A filter that tests the element and its owners.
	/// The filter checks if the element, or one of its owners, is an instance of
	/// one of supplied types. For example, if a BelowOrAtType is supplied
	/// with a list containing only the ZoneType then elements that are in,
	/// or positioned below, Zones will be admitted.
	/// </summary>
	public class BelowOrAtType : BaseFilter
	{
		#region "Members"

		/// <summary>
		/// The types being searched for.
		/// </summary>
		private TypeFilter mTypeFilter;
		/// <summary>
		/// The searched types and every type that may appear beneath them. Walking up stops at an
		/// owner outside this set.
		/// </summary>
		private TypeFilter mDescendants;

		#endregion

		#region "Constructors"
		/// <summary>
		/// Allows the creation of a filter keyed on a single type.
		/// </summary>
		/// <param name="type">The element type to test against.</param>
		public BelowOrAtType( DbElementType type )
		{
			mTypeFilter = new TypeFilter( type );
			mDescendants = new TypeFilter();
			AddDescendants( type );
		}
		/// <summary>
		/// Creates a BelowOrAtTypeFilter out of a list of DbElementTypes
		/// </summary>
		/// <param name="types">A list of types to check against.</param>
		public BelowOrAtType( DbElementType[] types )
		{
			mTypeFilter = new TypeFilter( types );
			mDescendants = new TypeFilter();
			AddDescendants( types );
		}
		/// <summary>
		/// Creates a BelowOrAtTypeFilter without any types.
		/// </summary>
		public BelowOrAtType()
		{
			mTypeFilter = new TypeFilter();
			mDescendants = new TypeFilter();
		}
		#endregion
		/// <summary>
		/// Puts a type onto the list of types which will be checked.
		/// </summary>
		/// <param name="type">The type to add.</param>
		public void Add( DbElementType type )
		{
			//allowed types are any of these types, or their descendants
			mTypeFilter.Add( type );
			AddDescendants( type );
		}

		/// <summary>
		/// Puts a type onto the list of types which will be checked.
		/// </summary>
		/// <param name="types">An array of types to add.</param>
		public void Add( DbElementType[] types )
		{
			foreach( DbElementType type in types )
			{
				Add( type );
			}
		}

		/// <summary>
		/// Removes a type from the filter's list of type to check.
		/// </summary>
		/// <param name="type">The type to remove.</param>
		public void Remove( DbElementType type )
		{
			mTypeFilter.Remove( type );
			RecalculateDescendants();
		}

		/// <summary>
		/// The array of types which are checked against.
		/// </summary>
		public DbElementType[] types
		{
			get
			{
				return ( mTypeFilter.types );
			}
		}
		/// <summary>
		/// Two equal if they contain the same types.
		/// </summary>
		/// <param name="o">The filter to test against</param>
		/// <returns>True if the types are the same</returns>
		public override bool Equals( object o )
		{
			if( o.GetType() != typeof( BelowOrAtType ) )
			{
				return false;
			}
			else
			{
				BelowOrAtType f = (BelowOrAtType)o;
				return ( mTypeFilter.Equals( f.mTypeFilter ) );
			}
		}
		/// <summary>
		/// Calculates the HashCode.
		/// </summary>
		/// <returns>The hash code</returns>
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
			// The parameterless constructor is reused and its empty filters are then replaced by
			// clones, so both sets stay in step with the original.
			BelowOrAtType c = new BelowOrAtType();
			c.mDescendants = (TypeFilter)mDescendants.Clone();
			c.mTypeFilter = (TypeFilter)mTypeFilter.Clone();
			return c;
		}

		/// <summary>
		/// Implements the BaseFilter.Valid function for BelowOrAtType.
		/// Refer to the BaseFilter documentation.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>True if the element or one of its owners is an 
		/// instance of one of the types.</returns>
		public override bool Valid( DbElement ele )
		{
			for( DbElement here = ele; !here.IsNull; here = here.Owner )
			{
				// Abort if not a valid owner
				if( !mDescendants.Valid( here ) )
				{
					return false;
				}

				if( mTypeFilter.Valid( here ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Implements the BaseFilter.ScanBelow function for BelowOrAtType
		/// Refer to the documentation for BaseFilter.
		/// </summary>
		/// <param name="ele">The element to test.</param>
		/// <returns>True if the element is the target type or an instance
		/// of one of the target type's descendants.</returns>
		public override bool ScanBelow( DbElement ele )
		{
			// Scanning continues if a target type may occur below the element, or if the element
			// is already inside a target.
			if( mTypeFilter.ScanBelow( ele ) )
				return true;

			return Valid( ele );
		}

		private void AddDescendants( DbElementType type )
		{
			this.mDescendants.Add( type );
			DbElementType[] desc = type.DescendantTypes();

			this.mDescendants.Add( desc );
		}

		private void AddDescendants( DbElementType[] types )
		{
			foreach( DbElementType type in types )
			{
				AddDescendants( type );
			}
		}

		/// <summary>
		/// Rebuilds the descendant set from scratch after a removal, because types shared with the
		/// remaining targets must not be dropped.
		/// </summary>
		private void RecalculateDescendants()
		{
			this.mDescendants = new TypeFilter();
			DbElementType[] types = this.mTypeFilter.types;
			foreach( DbElementType type in types )
			{
				AddDescendants( type );
			}
		}

		public override string ToString()
		{
			string list = string.Empty;

			// Type names are joined with single spaces, for example "ZONE SITE".
			foreach( DbElementType mType in types )
			{
				list += mType.Name + " ";
			}
			list = list.TrimEnd();

			return Res.GetString( "ID_FILT_BelowOrAtType", list );
		}
	}
}
