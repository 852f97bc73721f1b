/*
 * Turns the values of an attribute field, special field or noun field into one string. Each Format
 * overload fetches the values as a string array and hands them to FormatValues. FormatValues sends
 * each value through FormatValue, which applies the replacement pairs, then an exact-match
 * mapping, or else the default action. When there are several values, it drops empty ones and, by
 * default, duplicates, can sort what remains, and joins it with ArraySeparator. A non-empty result
 * is wrapped in the prefix and suffix.
 */
namespace Melnovo.Core.Database
{
	using System;
	using System.Collections;

	public class DbFieldFormat
	{
		/////////////////////////////////////////////////////////////////////////////////////
		// private members

		// User-specified strings inserted at the front and rear of every non-empty formatted
		// value of an attribute or noun field
		private string prepend_string_;
		private string append_string_;

		/////////////////////////////////////////////////////////////////////////////////////
		// public members

		public DbFieldFormatDefaultAction DefaultAction
		{
			get { return default_action_; }
			set { default_action_ = value; }
		}

		public string DefaultString
		{
			get { return default_string_; }
			set { default_string_ = value; }
		}

		public string UndefinedString
		{
			get { return undefined_string_; }
			set { undefined_string_ = value; }
		}

		public string ArraySeparator
		{
			get { return array_separator_; }
			set { array_separator_ = value; }
		}

		public string ItemSeparator
		{
			get { return item_separator_; }
			set { item_separator_ = value; }
		}

		/// <summary>
		/// Used only by the noun special-field overload, which passes it with ItemSeparator to
		/// GetAsStringArray.
		/// </summary>
		public Int32 DbRestriction
		{
			get { return db_restriction_; }
			set { db_restriction_ = value; }
		}

		public string NonEmptyPrefix
		{
			get { return prepend_string_; }
			set { prepend_string_ = value; }
		}

		public string NonEmptySuffix
		{
			get { return append_string_; }
			set { append_string_ = value; }
		}

		public bool RemoveDuplicates
		{
			get { return remove_duplicates_; }
			set { remove_duplicates_ = value; }
		}

		public bool SortValues
		{
			get { return sort_values_; }
			set { sort_values_ = value; }
		}

		/// <summary>
		/// Assigning through the indexer replaces any earlier mapping for the same input. Lookup
		/// uses the value after replacements.
		/// </summary>
		public void AddMapping(string invalue, string svalue)
		{
			map_[invalue] = svalue;
		}

		/// <summary>
		/// Replacements run in the order added, each on the previous result. Adding "A"→"B" and
		/// then "B"→"C" turns "A" into "C".
		/// </summary>
		public void AddReplace(string invalue, string rvalue)
		{
			replace_.Add(invalue);
			replace_by_.Add(rvalue);
		}

		/////////////////////////////////////////////////////////////////////////////////////
		// internal methods

		private string FormatValue(string instr)
		{
			string converted = instr;

			for (int i = 0; i < replace_.Count; i++)
				converted = converted.Replace((string) replace_[i], (string) replace_by_[i]);

			// An unmapped value becomes DefaultString under FIXED_STRING; under any other action
			// the replaced value is kept.
			if (map_.ContainsKey(converted))
				converted = (string) map_[converted];
			else
			{
				if (default_action_ == DbFieldFormatDefaultAction.FIXED_STRING)
					converted = default_string_;

			}

			return converted;
		}

		private string FormatValues(string[] instr)
		{
			string value = "";
			
			// An empty array yields UndefinedString, which still gets the prefix and suffix if it
			// is non-empty. A single value is kept even when it formats to "".
			if (instr.Length == 0)
				value = undefined_string_;
			else if (instr.Length == 1)
				value = FormatValue(instr[0]);
			else
			{
				ArrayList used_strings = new ArrayList();
					
				foreach (string s in instr)
				{
					string to_use = FormatValue(s);

					// Empty results are dropped only when there are several values.
					bool use_this = (to_use.Length != 0);

					// Duplicates are compared after formatting, so two inputs that map to the same
					// output count as one. For example, ["x","y","x"] gives "x, y".
					if (remove_duplicates_)
						foreach (string t in used_strings)
							if (to_use.Equals(t))
							{
								use_this = false;
								break;
							}

					if (use_this)
						used_strings.Add(to_use);
				}

				// Sorting orders the formatted strings, not the raw values.
				if (sort_values_)
					used_strings.Sort();

				for (int v=0; v < used_strings.Count; v++)
				{
					value += used_strings[v];
					// The separator goes only between values, never after the last one.
					if (v < used_strings.Count-1)
						value += array_separator_;
				}
			}

			// With prefix "(" and suffix ")", ["a","b"] gives "(a, b)", while an all-empty result
			// stays "".
			if (value != "")
				value = prepend_string_ + value + append_string_;

			return value;
		}

		public string Format(DbAttribute att, DbAttributeField field)
		{
			return FormatValues(att.GetAsStringArray(field));
		}

		public string Format(DbAttribute att, DbAttributeSpecialField field)
		{
			return FormatValues(att.GetAsStringArray(field));
		}

		public string Format(DbElementType noun, DbNounField field)
		{
			return FormatValues(noun.GetAsStringArray(field));
		}

		public string Format(DbElementType noun, DbNounSpecialField field)
		{
			return FormatValues(noun.GetAsStringArray(field, db_restriction_, item_separator_));
		}

		/////////////////////////////////////////////////////////////////////////////////////
		// data members

		private SortedList map_ = new SortedList();

		private ArrayList replace_ = new ArrayList();
		private ArrayList replace_by_ = new ArrayList();

		private DbFieldFormatDefaultAction default_action_ = DbFieldFormatDefaultAction.GET_AS_STRING;
		private string default_string_ = "";

		private string undefined_string_ = "";
		private string array_separator_ = ", ";
		private string item_separator_ = ": ";

		private Int32 db_restriction_ = 0;
		private bool remove_duplicates_ = true;
		private bool sort_values_ = false;
	}
}
