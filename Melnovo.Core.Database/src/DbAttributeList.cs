namespace Melnovo.Core.Database
{
	using System;
	using System.Collections;

	/// <summary>
	/// Ordered collection of attribute definitions. The four Include_ flags act as a filter in
	/// every AddAll and RemoveAll call, but Add(att) and Add(list) ignore them and add as given,
	/// duplicates included.
	/// </summary>
	public class DbAttributeList: IEnumerable
	{
		/////////////////////////////////////////////////////////////////////////////////////
		// private members

		private ArrayList list_ = new ArrayList();
		private bool include_udas_ = true;
		private bool include_system_ = true;
		private bool include_synonyms_ = false;
		private bool include_invisible_ = false;

		/// <summary>
		/// Synonym and visibility checks reject first. Only an attribute that passes both is then
		/// judged by whether it is a UDA or a system attribute.
		/// </summary>
		private Boolean is_a_candidate_(DbAttribute att)
		{
			if (!include_synonyms_)
				if (att.IsSynonym)
					return false;

			if (!include_invisible_)
				if (att.GetBool(DbAttributeField.VISI) == false)
					return false;

			if (att.IsUDA)
				return include_udas_;
			else
				return include_system_;
		}

		/////////////////////////////////////////////////////////////////////////////////////
		// public members

		// Property to control inclusion of UDAs in other calls
		public bool Include_UDAs
		{
			get { return include_udas_; }
			set { include_udas_ = value; }
		}

		// Property to control inclusion of System attributes in other calls
		public bool Include_System
		{
			get { return include_system_; }
			set { include_system_ = value; }
		}

		// Property to control inclusion of Synonyms in other calls
		public bool Include_Synonyms
		{
			get { return include_synonyms_; }
			set { include_synonyms_ = value; }
		}

		// Property to control inclusion of Invisible attributes in other calls
		public bool Include_Invisible
		{
			get { return include_invisible_; }
			set { include_invisible_ = value; }
		}

		// Add an element to the list
		public void Add(DbAttribute att)
		{
			list_.Add(att);
		}

		// Add all elements of another list to the list
		public void Add(DbAttributeList addlist)
		{
			foreach (DbAttribute att in addlist) 
				list_.Add(att);
		}

		// Add all attributes in the Db that match the inclusion settings to the list
		public void AddAll()
		{
			// Candidates come from every attribute the database defines, not from the current
			// contents of this list.
			DbAttribute[] all_attributes = DbAttribute.GetAllAttributes();

			foreach (DbAttribute att in all_attributes)
			{
				if (is_a_candidate_(att))
					list_.Add(att);
			}
		}

		// Add all in the Db that have a field (logical) matching a value
		public void AddAll(DbAttributeField field, bool boolvalue)
		{
			AddAll(field, boolvalue, true);
		}
		// Add all in the Db that have a field (logical) matching a value, either match (true) or mismatch (false)
		public void AddAll(DbAttributeField field, bool boolvalue, bool match)
		{
			// A fresh list keeps its default flags (UDAs and system on, synonyms and invisible
			// off). The domain is therefore pre-filtered by those defaults before this list's own
			// flags apply.
			DbAttributeList domain = new DbAttributeList();
			domain.AddAll();
			AddAll(domain, field, boolvalue, match);
		}

		// Add all in a domain that have a field (logical field) matching a value
		public void AddAll(DbAttributeList domain, DbAttributeField field, bool boolvalue)
		{
			AddAll(domain, field, boolvalue, true);
		}
		// Add all in a domain that have a field (logical field) matching a value, either match (true) or mismatch (false)
		public void AddAll(DbAttributeList domain, DbAttributeField field, bool boolvalue, bool match)
		{
			// A field that is not LOGICAL adds nothing, silently.
			if (DbAttribute.AttributeFieldType(field) == DbFieldType.LOGICAL)
				foreach (DbAttribute att in domain)
				{
					if (is_a_candidate_(att))
					{
						bool evaluated;

						// An attribute whose field cannot be read counts as a mismatch, so with
						// match == false it is added.
						try
						{
							evaluated = att.GetBool(field) == boolvalue;
						}
						catch
						{
							evaluated = false;
						}

						if (evaluated == match)
							list_.Add(att);
					}
				}
		}

		// Add all in the Db that have a field (integer, integer-array) matching a value
		public void AddAll(DbAttributeField field, int intvalue)
		{
			AddAll(field, intvalue, true);
		}
		// Add all in the Db that have a field (integer, integer-array) matching a value, either match (true) or mismatch (false)
		public void AddAll(DbAttributeField field, int intvalue, bool match)
		{
			DbAttributeList domain = new DbAttributeList();
			domain.AddAll();
			AddAll(domain, field, intvalue, match);
		}

		// Add all in a domain that have a field (integer, integer-array) matching a value
		public void AddAll(DbAttributeList domain, DbAttributeField field, int intvalue)
		{
			AddAll(domain, field, intvalue, true);
		}
		// Add all in a domain that have a field (integer, integer-array) matching a value, either match (true) or mismatch (false)
		public void AddAll(DbAttributeList domain, DbAttributeField field, int intvalue, bool match)
		{
			bool integerarray = (DbAttribute.AttributeFieldType(field) == DbFieldType.INTEGERARRAY);

			if ((DbAttribute.AttributeFieldType(field) == DbFieldType.INTEGER) || integerarray)
				foreach (DbAttribute att in domain)
				{
					// When the attribute is not a candidate, it is skipped whatever match is, as in
					// the logical and string overloads.
					bool evaluated = false;
					bool candidate = false;

					try
					{
						candidate = is_a_candidate_(att);
						if (candidate)
						{
							if (integerarray)
							{
								// For an integer-array field, one matching element is enough. For
								// example, searching for 3 in {1,3,5} evaluates to true.
								int[] intvalues = att.GetIntegerArray(field);
								foreach (int i in intvalues)
									if (i == intvalue)
									{
										evaluated = true;
										break;
									}
							}
							else
							{
								if (att.GetInteger(field) == intvalue)
									evaluated = true;
							}
						}
					}
					catch
					{
					}
					
					if (candidate && evaluated == match)
						list_.Add(att);
				}
		}

		// Add all in the Db that have a field (integer, string, array of integer, array of string, real or array of real) matching a value
		public void AddAll(DbAttributeField field, string strvalue)
		{
			AddAll(field, strvalue, true);
		}
		// Add all in the Db that have a field (integer, string, array of integer, array of string, real or array of real) matching a value, either match (true) or mismatch (false)
		public void AddAll(DbAttributeField field, string strvalue, bool match)
		{
			DbAttributeList domain = new DbAttributeList();
			domain.AddAll();
			AddAll(domain, field, strvalue, match);
		}

		// Add all in a domain that have a field (integer, string, array of integer, array of string, real or array of real) matching a value
		public void AddAll(DbAttributeList domain, DbAttributeField field, string strvalue)
		{
			AddAll(domain, field, strvalue, true);
		}
		// Add all in a domain that have a field (integer, string, array of integer, array of string, real or array of real) matching a value, either match (true) or mismatch (false)
		public void AddAll(DbAttributeList domain, DbAttributeField field, string strvalue, bool match)
		{
			foreach (DbAttribute att in domain)
			{
				if (is_a_candidate_(att))
				{
					bool evaluated;

					try
					{
						// Comparison is by exact string equality of the field's string form, so it
						// is case- and format-sensitive.
						evaluated = att.GetAsString(field) == strvalue;
					}
					catch
					{
						evaluated = false;
					}

					if (evaluated == match)
						list_.Add(att);
				}
			}
		}

		// Remove an element from the list, if it exists
		public void Remove(DbAttribute att)
		{
			// Loops because Add allows duplicates, and ArrayList.Remove deletes only the first
			// occurrence.
			while (list_.Contains(att))
				list_.Remove(att);
		}

		// Remove a set of elements from the list, if they exist
		public void Remove(DbAttributeList remlist)
		{
			foreach (DbAttribute att in remlist)
				this.Remove(att);
		}

		// Remove all elements from the list, optionally obeying settings
		public void RemoveAll()
		{
			// With both UDA and system inclusion on, everything is cleared, even synonyms and
			// invisible items the flags would otherwise skip.
			if (include_udas_ && include_system_)
				list_.Clear();
			else
			{
				int count = list_.Count;
				int i = 0;

				// The index advances only when nothing is removed, because RemoveAt shifts later
				// items down into slot i.
				while (i < count)
				{
					DbAttribute att = (DbAttribute) list_[i];

					if (is_a_candidate_(att))
					{
						list_.RemoveAt(i);
						count--;
					}
					else
						i++;
				}
			}
		}

		// Remove all elements in list that have a field (logical) matching a value
		public void RemoveAll(DbAttributeField field, bool boolvalue)
		{
			if (DbAttribute.AttributeFieldType(field) == DbFieldType.LOGICAL)
			{
				int count = list_.Count;
				int i = 0;

				while (i < count)
				{
					DbAttribute att = (DbAttribute) list_[i];

					try
					{
						if (is_a_candidate_(att) && (att.GetBool(field) == boolvalue))
						{
							list_.RemoveAt(i);
							count--;
						}
						else
							i++;
					}
					catch
					{
						i++;
					}
				}
			}
		}

		// Remove all elements in list that have a field (integer, integer-array) matching a value
		public void RemoveAll(DbAttributeField field, int intvalue)
		{
			bool integerarray = (DbAttribute.AttributeFieldType(field) == DbFieldType.INTEGERARRAY);

			if ((DbAttribute.AttributeFieldType(field) == DbFieldType.INTEGER) || integerarray)
			{
				int count = list_.Count;
				int i=0;

				while (i < count)
				{
					try
					{
						DbAttribute att = (DbAttribute) list_[i];

						if (is_a_candidate_(att))
						{
							if (integerarray)
							{
								int[] intvalues = att.GetIntegerArray(field);
								foreach (int j in intvalues)
									if (j == intvalue)
									{
										list_.RemoveAt(i);
										// Stepping i back offsets the unconditional i++ below, so
										// the item shifted into slot i is examined next.
										i--;
										count--;
										break;
									}
							}
							else
								if (att.GetInteger(field) == intvalue)
								{
									list_.RemoveAt(i);
									i--;
									count--;
								}
						}
					}
					catch
					{
					}
							
					i++;
				}
			}
		}

		// Remove all elements in list that have a field (integer, string, array of integer, array of string, real or array of real) matching a value
		public void RemoveAll(DbAttributeField field, string strvalue)
		{
			// No field-type check here: any field readable via GetAsString may be used.
			int count = list_.Count;
			int i=0;

			while (i < count)
			{
				DbAttribute att = (DbAttribute) list_[i];

				try
				{
					if (is_a_candidate_(att) && (att.GetAsString(field) == strvalue))
					{
						list_.RemoveAt(i);
						count--;
					}
					else
						i++;
				}
				catch
				{
					i++;
				}
			}
		}

		// Return the number of items in the list
		public Int32 Count()
		{
			return list_.Count;
		}

		// Sort list alphabetically on field
		public void SortList(DbAttributeField field)
		{
			// Ascending by default. ArrayList.Sort is not stable, so equal keys may come out in
			// any order.
			DbAttributeComparer sorter = new DbAttributeComparer(field, false);
			list_.Sort(sorter);
		}

		// Sort list alphabetically on field, with reverse option
		public void SortList(DbAttributeField field, bool reversed)
		{
			DbAttributeComparer sorter = new DbAttributeComparer(field, reversed);
			list_.Sort(sorter);
		}

		// Sort list alphabetically on field, and then on a secondary field in a similar way
		public void SortList(DbAttributeField field, DbAttributeField second_field)
		{
			DbAttributeComparer sorter = new DbAttributeComparer(field, false);
			sorter.AddSubKey(second_field, false);
			list_.Sort(sorter);
		}

		// Sort list alphabetically on field, and then on a secondary field in a similar way, both with reverse options
		public void SortList(DbAttributeField field, bool reversed, DbAttributeField second_field, bool second_reversed)
		{
			DbAttributeComparer sorter = new DbAttributeComparer(field, reversed);
			sorter.AddSubKey(second_field, second_reversed);
			list_.Sort(sorter);
		}

		// Sort list according to the prescription given by the comparer
		public void SortList(DbAttributeComparer sorter)
		{
			list_.Sort(sorter);
		}

		// Return the maximum width of an AttributeField for sorted output use
		public Int32 MaximumFieldWidth(DbAttributeField field)
		{
			// Measures the raw string length, for padding columns to line up. It is 0 for an empty
			// list.
			Int32 maximum_width = 0;

			foreach (DbAttribute att in list_)
			{
				string fieldvalue = "";

				fieldvalue = att.GetAsString(field);
				if (fieldvalue.Length > maximum_width)
					maximum_width = fieldvalue.Length;
			}
			return maximum_width;
		}

		// Return the maximum width of an AttributeField (formatted) for sorted output use
		public Int32 MaximumFieldWidth(DbAttributeField field, DbFieldFormat format)
		{
			Int32 maximum_width = 0;

			foreach (DbAttribute att in list_)
			{
				string fieldvalue = "";

				fieldvalue = format.Format(att, field);
				if (fieldvalue.Length > maximum_width)
					maximum_width = fieldvalue.Length;
			}
			return maximum_width;
		}

		// Return the maximum width of a specialist AttributeField for sorted output use
		public Int32 MaximumFieldWidth(DbAttributeSpecialField field)
		{
			Int32 maximum_width = 0;

			foreach (DbAttribute att in list_)
			{
				string fieldvalue = "";

				fieldvalue = att.GetAsString(field);
				if (fieldvalue.Length > maximum_width)
					maximum_width = fieldvalue.Length;
			}
			return maximum_width;
		}

		// Return IEnumerator interface so that this collection can be used with foreach {}
		public IEnumerator GetEnumerator()
		{
			// The enumerator reads the live ArrayList. Changing the list mid-foreach gives no
			// error and can skip or repeat items.
			return new DbAttributeListEnum(list_);
		}
	}

	// Enumerator class that implements IEnumerator interface
	public class DbAttributeListEnum: IEnumerator
	{
		/// <summary>
		/// Starts before the first item, as IEnumerator requires. The first MoveNext moves it to 0.
		/// </summary>
		private int position = -1;

		public ArrayList list_ = new ArrayList();

		public DbAttributeListEnum(ArrayList mylist)
		{
			list_ = mylist;
		}

		// Declare the MoveNext method required by IEnumerator:
		public bool MoveNext()
		{
			position++;
			return (position < list_.Count);
		}

		// Declare the Reset method required by IEnumerator:
		public void Reset()
		{
			position = -1;
		}

		// Declare the Current property required by IEnumerator:
		public object Current
		{
			get
			{
				try
				{
					return list_[position];
				}
				catch (IndexOutOfRangeException)
				{
					throw new InvalidOperationException();
				}
			}
		}
	}
}
