using System.Collections;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database
{
	// class to hold, maintain and apply formatting rules to database attributes and special fields
	// specialised field formatting arrangements may be specified
	public class DbElementTypeFormat
	{
		/// <summary>
		/// items_, formats_ and widths_ are parallel lists; every AddItem must add to all three to
		/// keep indexes aligned.
		/// </summary>
		private ArrayList items_     = new System.Collections.ArrayList();
		private ArrayList formats_   = new System.Collections.ArrayList();
		private ArrayList widths_ = new System.Collections.ArrayList();
		private int db_restriction_   = 0;
		private string array_separator_ = ", ";
		private string item_separator_ = ": ";

		public int DbRestriction
        {
            get { return db_restriction_; }
            set { db_restriction_=value; }
        }		
		public string DefaultArraySeparator
        {
            get { return array_separator_; }
            set { array_separator_=value; }
        }		
		public string DefaultItemSeparator
        {
            get { return item_separator_; }
            set { item_separator_=value; }
        }		

		//
		// methods to specify particular formatting arrangements
		//
		
		// Adds a simple field with formatting, just need a width
		// field can be a real attribute, system attribute or calculated special field
		public void AddItem(DbNounField field)
		{
			this.AddItem(field, 0);
		}
		public void AddItem(DbNounField field, int width)
		{
			items_.Add(field);
			formats_.Add(null);
			widths_.Add(width);
		}
		
		// Adds a field with specialised formatting which MUST BE a DbFieldFormat object
		// field can be a real attribute, system attribute or calculated special field
		public void AddItem(DbNounField field, DbFieldFormat fieldformat)
		{
			this.AddItem(field, fieldformat, 0);
		}

		public void AddItem(DbNounField field, DbFieldFormat fieldformat, int width)
		{
			items_.Add(field);
			formats_.Add(fieldformat);
			widths_.Add(width);
		}

		public void AddItem(DbNounSpecialField field)
		{
			this.AddItem(field, 0);
		}
		
		public void AddItem(DbNounSpecialField field, int width)
		{
			items_.Add(field);
			formats_.Add(null);
			widths_.Add(width);
		}
		
		public void AddItem(DbNounSpecialField field, DbFieldFormat fieldformat)
		{
			this.AddItem(field, fieldformat, 0);
		}

		public void AddItem(DbNounSpecialField field, DbFieldFormat fieldformat, int width)
		{
			items_.Add(field);
			formats_.Add(fieldformat);
			widths_.Add(width);
		}

		public void AddItem(string mystring)
		{
			this.AddItem(mystring, 0);
		}
		
		// Adds a text string
		public void AddItem(string mystring, int width)
		{
			items_.Add(mystring);
			formats_.Add(null);
			widths_.Add(width);
		}

		// Adds a tab to a fixed output position
		public void AddItem(int tab)
		{
			items_.Add(tab);
			formats_.Add(null);
			widths_.Add(0);
		}

		/// <summary>
		/// Builds one line by appending each item in order. A field uses its own format if set,
		/// otherwise this object's separators and database restriction.
		/// </summary>
		public string Format(DbElementType noun)
		{
			string result = "";

			for (int i=0; i<items_.Count; i++)
			{
				string formatted_item = "";
				
				object item = items_[i];
				
				if (item is DbNounField)
				{
				    if (formats_[i] is DbFieldFormat)
				    {
				        DbFieldFormat format = (DbFieldFormat)formats_[i];
				        formatted_item = format.Format(noun, (DbNounField)item);
				    }
				    else
				    {
				        formatted_item = noun.GetAsString((DbNounField)item, array_separator_);
				    }
				}

				else if (item is DbNounSpecialField)
				{
				    if (formats_[i] is DbFieldFormat)
				    {
				        DbFieldFormat format = (DbFieldFormat)formats_[i];
				        formatted_item = format.Format(noun, (DbNounSpecialField)item);
				    }
				    else
				    {
				        formatted_item = noun.GetAsString((DbNounSpecialField)item, array_separator_, db_restriction_, item_separator_);
				    }
				}

				else if (item is string)
				{
					formatted_item = (string)item;
				}
				else if (item is int)
				{
					// Pads out to the tab column; if the text already reaches or passes it,
					// nothing is added. E.g. at length 7 with tab 12, five spaces are added.
					int tab = (int)item - result.Length;
					if (tab > 0)
					{
						formatted_item = "".PadRight(tab);
					}
				}

				int width = (int)widths_[i];
				// Width 0 means no padding, a negative width right-aligns in -width columns, a
				// positive one left-aligns. Longer text is never cut.
				if (width == 0)
				{
					result = result + formatted_item;
				}
				else if (width < 0)
				{
					result = result + formatted_item.PadLeft(-width);
				}
				else
				{
					result = result + formatted_item.PadRight(width);
				}
			}
		
			return result;
		}
		
	}
}
