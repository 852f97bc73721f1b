namespace Melnovo.Core.Database
{
	using System;

	/// <summary>
	/// Turns a whole attribute list into text, with an optional heading each time a chosen field's
	/// value changes, and a break text inserted every BreakCount items.
	/// </summary>
	public class DbAttributeListFormat
	{
		/////////////////////////////////////////////////////////////////////////////////////
		// private/internal members

		// The following contain the output formatting options

		// Format for output of each attribute
		private DbAttributeFormat att_format_;
		// Store split field
		private DbAttributeField split_field_;
		/// <summary>
		/// Kept separately because setting SplitField is the only thing that turns splitting on.
		/// There is no way to turn it off again.
		/// </summary>
		private bool split_field_set_ = false;

		// Text to add at the beginning of the list
		private string text_at_start_ = "";
		// Text to add before each attribute
		private string text_before_attribute_ = "";
		// Text to add after each attribute
		private string text_after_attribute_ = "\n";
		// Text to add before each split field change if in use
		private string text_before_split_field_name_ = "";
		// Include name when split fields change if in use
		private bool include_split_field_name_ = false;
		// Text to add after each split field change if in use
		private string text_after_split_field_name_ = "";
		// Insert a text break this many attributes apart, zero means unused
		private Int32 break_count_ = 0;
		// The text to be inserted at a break in the list
		private string break_text_ = "";
		// Text to add at the end of the list
		private string text_at_end_ = "";

		/////////////////////////////////////////////////////////////////////////////////////
		// public members

		/* Construction

		DbAttributeListFormat(DbAttributeFormat attformat)
		DbAttributeListFormat(DbAttributeFormat attformat, string text_after_attribute)
		
		   Constructor. text_after_attribute is the character or string placed after the formatted
		   output of each attribute, default is a newline character

		   Attributes: DbAttributeFormat att_format_ -> Format for output of each attribute

		 **/
		public DbAttributeListFormat(DbAttributeFormat attformat)
		{
			att_format_ = attformat;
		}
		public DbAttributeListFormat(DbAttributeFormat attformat, string text_after_attribute)
		{
			att_format_ = attformat;
			text_after_attribute_ = text_after_attribute;
		}

		// Property for attribute format
		public DbAttributeFormat AttributeFormat
		{
			get { return att_format_; }
			set { att_format_ = value; }
		}

		// Property for split field, if unset all attributes are categorized as one
		public DbAttributeField SplitField
		{
			get { return split_field_; }
			set { split_field_ = value; split_field_set_ = true; }
		}

		// Property for text at the beginning of the list
		public string TextAtStart
		{
			get { return text_at_start_; }
			set { text_at_start_ = value; }
		}

		// Property for text before each attribute
		public string TextBeforeAttribute
		{
			get { return text_before_attribute_; }
			set { text_before_attribute_ = value; }
		}

		// Property for text after each attribute
		public string TextAfterAttribute
		{
			get { return text_after_attribute_; }
			set { text_after_attribute_ = value; }
		}

		// Property for text before each split field change, if used
		public string TextBeforeSplitFieldName
		{
			get { return text_before_split_field_name_; }
			set { text_before_split_field_name_ = value; }
		}

		// Property for text after each split field change, if used
		public string TextAfterSplitFieldName
		{
			get { return text_after_split_field_name_; }
			set { text_after_split_field_name_ = value; }
		}

		// Property for inclusion of split field name on new split field occurence
		public bool IncludeSplitFieldName
		{
			get { return include_split_field_name_; }
			set { include_split_field_name_ = value; }
		}

		// Property for inserting a break in the list every this many attributes, zero for none
		public Int32 BreakCount
		{
			get { return break_count_; }
			set { break_count_ = value; }
		}

		// Property for text to insert at a break in the list
		public string BreakText
		{
			get { return break_text_; }
			set { break_text_ = value; }
		}

		// Property for text at the end of the list
		public string TextAtEnd
		{
			get { return text_at_end_; }
			set { text_at_end_ = value; }
		}

		/* Execution

		string Format(DbAttributeList mylist)
		
		   Formats the list
		 **/
		public string Format(DbAttributeList mylist)
		{
			// Initialize the list output with stuff from the data members
			string listoutput = "";

			listoutput += text_at_start_;

			// Track the current value of the split field, if any
			string split_value = "";
			Int32 break_counter = 0;
			bool first_attribute = true;
			
			// Loop over all attributes in the list

			foreach (DbAttribute att in mylist)
			{
				// First check for a change in the value of the split field, if in use, and add text appropriately

				if (split_field_set_)
				{
					// Only consecutive runs are detected. The list should be sorted on the split
					// field first, or the same value will produce repeated headings.
					string new_split_value = att.GetAsString(split_field_);

					// The first attribute always gets a heading, even if its value equals the
					// initial empty string.
					if (first_attribute || (new_split_value != split_value))
					{
						listoutput += text_before_split_field_name_;
						if (include_split_field_name_)
							listoutput += new_split_value;
						listoutput += text_after_split_field_name_;

						split_value = new_split_value;
						// Each group restarts break counting, so breaks are counted within a
						// group.
						break_counter = 0;
					}
				}

				// Fill whatever break text is needed

				if ((break_count_ != 0)
				 && (break_counter == break_count_))
				{
					listoutput += break_text_;
					break_counter = 0;
				}

				// Add text before and after the attribute, and add in format

				listoutput += text_before_attribute_;
				listoutput += att_format_.Format(att);
				listoutput += text_after_attribute_;
				
				// Increment break counter

				break_counter++;
				first_attribute = false;
			}

			// Finally add the string to be included at the end

			listoutput += text_at_end_;

			return listoutput;
		}
	}
}
