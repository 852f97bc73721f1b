//
// for sorting lists of nouns by given fields
//
using System.Collections;
using System.Globalization;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database
{
	// For sorting lists of nouns by given field(s)
	public class DbElementTypeComparer : IComparer
	{
		/// <summary>
		/// fields_ and reverse_ are parallel lists: entry i is a sort key and whether its order is
		/// flipped. Index 0 is the primary key.
		/// </summary>
		private ArrayList fields_    = new System.Collections.ArrayList();
		private ArrayList reverse_ = new System.Collections.ArrayList();


		public DbElementTypeComparer(DbNounField field, bool reversed)
		{
			fields_.Add(field);
			reverse_.Add(reversed);
		}
		public DbElementTypeComparer(DbNounField field)
		{
			fields_.Add(field);
			reverse_.Add(false);
		}
		
		public void AddSubKey(DbNounField field, bool reversed)
		{
			fields_.Add(field);
			reverse_.Add(reversed);
		}
		
		public void AddSubKey(DbNounField field)
		{
			AddSubKey(field, false);
		}
		
		/// <summary>
		/// Compares the keys in priority order as text under en-GB culture, case-sensitive, and
		/// returns the first non-zero result. If either object is not a DbElementType they compare
		/// equal.
		/// </summary>
		int System.Collections.IComparer.Compare( object x, object y )
		{
		    //only DbElementType can be used with this comparer
		    if (!(x is DbElementType)) return 0;
		    if (!(y is DbElementType)) return 0;
		    
			int n = fields_.Count;

			// Loop through the prioritized sorting keys specified.
			for ( int i = 0; i != n; i++ )
			{
				DbNounField field = ( DbNounField )fields_[i];
				bool reversed = ( bool )reverse_[i];
				
				DbFieldType fieldtype = DbElementType.NounFieldType(field);
				
				// The culture string specifies how to compare strings.
				CultureInfo cultureInfo = new CultureInfo( "en-GB" );
					
				int result = 0;

				// Keys are compared as formatted strings, so numeric fields sort as text, e.g.
				// "10" comes before "9".
				result = string.Compare( ((DbElementType)x).GetAsString(field), ((DbElementType)y).GetAsString(field), false, cultureInfo );
				if ( reversed )
				{
					// Negating the result flips the order for this key only.
					result = - result;
				}
				if ( result != 0 )
				{
					// Return the first non-zero result.
					return result;
				}
			}

			// If we get this far, all the sorting keys specified were zero.
			return 0;
		}
	}
}
