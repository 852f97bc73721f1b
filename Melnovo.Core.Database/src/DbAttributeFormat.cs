/*
 * Builds one line of text for a DbAttribute from an ordered sequence of items: fields or special
 * fields read from the attribute, literal strings, and tab columns. Each AddItem overload appends
 * to all three parallel lists at once, so they keep equal length and Format can read them by one
 * index. Format walks the items in order and turns each into text. It pads that text to the item's
 * width and appends it to the output, so a tab position is measured against everything emitted
 * before it.
 */
namespace Melnovo.Core.Database
{
	using System;
	using System.Collections;

	public class DbAttributeFormat
	{
		/////////////////////////////////////////////////////////////////////////////////////
		// private members

		// The three lists are parallel lists holding the item (string = output, int = tab position,
		// DbAttributeField or DbAttributeSpecialField = stored contents), an optional DbFieldFormat
		// with a Format() method, and int (= spacing): if +ve pad the output string to the right, if -ve pad it left

		private ArrayList items_ = new ArrayList();
		private ArrayList formats_ = new ArrayList();
		private ArrayList widths_ = new ArrayList();

		/////////////////////////////////////////////////////////////////////////////////////
		// public members

		public void AddItem(DbAttributeField field)
		{
			// A width of 0 means Format appends the value without any padding.
			this.AddItem(field, 0);
		}

		public void AddItem(DbAttributeField field, Int32 width)
		{
			items_.Add(field);
			formats_.Add(null);
			widths_.Add(width);
		}

		public void AddItem(DbAttributeField field, DbFieldFormat fieldformat)
		{
			this.AddItem(field, fieldformat, 0);
		}

		public void AddItem(DbAttributeField field, DbFieldFormat fieldformat, Int32 width)
		{
			items_.Add(field);
			formats_.Add(fieldformat);
			widths_.Add(width);
		}

		public void AddItem(DbAttributeSpecialField field)
		{
			this.AddItem(field, 0);
		}

		public void AddItem(DbAttributeSpecialField field, Int32 width)
		{
			items_.Add(field);
			formats_.Add(null);
			widths_.Add(width);
		}

		public void AddItem(DbAttributeSpecialField field, DbFieldFormat fieldformat)
		{
			this.AddItem(field, fieldformat, 0);
		}

		public void AddItem(DbAttributeSpecialField field, DbFieldFormat fieldformat, Int32 width)
		{
			items_.Add(field);
			formats_.Add(fieldformat);
			widths_.Add(width);
		}

		public void AddItem(string mystring)
		{
			this.AddItem(mystring, 0);
		}

		public void AddItem(string mystring, Int32 width)
		{
			items_.Add(mystring);
			formats_.Add(null);
			widths_.Add(width);
		}

		/// <summary>
		/// A tab gets width 0, so only the spaces computed from its column are added.
		/// </summary>
		public void AddItem(int tab)
		{
			items_.Add(tab);
			formats_.Add(null);
			widths_.Add(0);
		}

		public string Format(DbAttribute att)
		{
			string output = "";

			for (int i = 0;
				i < items_.Count;
				i++)
			{
				string itemvalue = "";
				object item = items_[i];
				
				// Field items use their DbFieldFormat when one was given; a null format entry
				// falls back to the attribute's plain string value.
				if (item is DbAttributeField)
				{
					if (formats_[i] is DbFieldFormat)
					{
						DbFieldFormat myformat = (DbFieldFormat) formats_[i];
						itemvalue = myformat.Format(att, (DbAttributeField) item);
					}
					else
						itemvalue = att.GetAsString((DbAttributeField) item);
				}
				else if (item is DbAttributeSpecialField)
				{
					if (formats_[i] is DbFieldFormat)
					{
						DbFieldFormat myformat = (DbFieldFormat) formats_[i];
						itemvalue = myformat.Format(att, (DbAttributeSpecialField) item);
					}
					else
						itemvalue = att.GetAsString((DbAttributeSpecialField) item);
				}
				else if (item is string)
					itemvalue = (string) item;
				else if (item is int)
				{
					// Fills with spaces up to the absolute column given by the tab. For example,
					// output "ABC" with tab 10 gives 7 spaces. When the output already reaches or
					// passes the column, nothing is added.
					int spaces = (int) item - output.Length;

					if (spaces > 0)
						itemvalue = "".PadRight(spaces);
				}
				
				// Padding never truncates: a value longer than the width is appended whole. A
				// width of -5 turns "42" into "   42", and a width of 5 turns it into "42   ".
				int width = (int) widths_[i];

				if (width == 0)
					output += itemvalue;
				else if (width < 0)
					output += itemvalue.PadLeft(-width);
				else
					output += itemvalue.PadRight(width);
			}

			return output;
		}
	}
}
