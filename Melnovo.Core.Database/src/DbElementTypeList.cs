using System;
using System.Collections;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database
{
	// class to manage ordered lists of nouns
	public class DbElementTypeList: IEnumerable
	{
		private ArrayList    list_ = new System.Collections.ArrayList();
		/// <summary>
		/// With both flags false, synonyms and invisible nouns are filtered out by the AddAll and
		/// RemoveAll variants; the plain Add methods ignore them.
		/// </summary>
		private bool include_synonyms_ = false;   // needed for attribute lists (and (a)ttu)
		private bool include_invisible_ = false;  // needed for attribute lists (and (a)ttu)

	    public bool Include_Synonyms
	    {
	        get {return include_synonyms_;}
	        set {include_synonyms_=value;}
	    }
	    public bool Include_Invisible
	    {
	        get {return include_invisible_;}
	        set {include_invisible_=value;}
	    }

		/// <summary>
		/// A noun qualifies unless it is a synonym while synonyms are excluded, or has VISI false
		/// while invisible nouns are excluded.
		/// </summary>
		private bool is_a_candidate_(DbElementType noun)       // basic criteria for selection of elementtypes
		{
			if (!include_synonyms_)
			{
				if (noun.IsSynonym)
				{
					return false;
				}
			}
			
			if (!include_invisible_)
			{
				bool visible = noun.GetBool(DbNounField.VISI);
				if (!visible)
				{
					return false;
				}
			}
			
			return true;
		}

		//
		// Basic methods for manipulating lists
		//
		
		// Adds a single noun
		public void Add(DbElementType att)
		{
			list_.Add(att);
		}

		// Adds all the nouns in addlist
		public void Add(DbElementTypeList addlist)
		{
			foreach(DbElementType noun in addlist)
			{
				list_.Add(noun);
			}	
		}

		public void AddAll()
		{
			DbElementType[] nouns = DbElementType.GetAllElementTypes();
			foreach (DbElementType anoun in nouns)
			{
				if (this.is_a_candidate_(anoun))
				{
					list_.Add(anoun);
				}
			}
		}
		
		public void AddAll( DbNounField field, bool boolvalue)
		{
			AddAll(field, boolvalue, true);
		}

		/// <summary>
		/// The domain is every noun that passes this list's default filters, since the temporary
		/// list has its own default flags.
		/// </summary>
		public void AddAll( DbNounField field, bool boolvalue, bool match)
		{
			DbElementTypeList tmp = new DbElementTypeList();
			tmp.AddAll();
			
			AddAll(tmp, field, boolvalue, match);
		}
		
		public void AddAll( DbElementTypeList domain, DbNounField field, bool boolvalue)
		{
			AddAll(domain, field, boolvalue, true);
		}

		/// <summary>
		/// Only logical fields are accepted; any other field type adds nothing. With match false,
		/// qualifying nouns whose value differs, or cannot be read, are added instead.
		/// </summary>
		public void AddAll( DbElementTypeList domain, DbNounField field, bool boolvalue, bool match)
		{
			if (DbElementType.NounFieldType(field) != DbFieldType.LOGICAL)
			{
				return;
			}
			
			//match means we are seeking a match, if non-match, setting match to false duplicates the action of RemoveAll
			foreach(DbElementType noun in domain)
			{
				if (this.is_a_candidate_(noun))
				{
					bool found; 
					try                                                        // modified to return false if these cannot be compared (gives necessary 'or' behaviour)
					{
						found = (noun.GetBool(field) == boolvalue);	
					}
					catch
					{
						found = false;
					}
					if (found == match)
					{
						list_.Add(noun);
					}
				}	
			}
		}
		
		public void AddAll( DbNounField field, int intvalue)
		{
			AddAll(field, intvalue, true);
		}

		public void AddAll( DbNounField field, int intvalue, bool match)
		{
			DbElementTypeList tmp = new DbElementTypeList();
			tmp.AddAll();
			
			AddAll(tmp, field, intvalue, match);
		}
		
		public void AddAll( DbElementTypeList domain, DbNounField field, int intvalue)
		{
			AddAll(domain, field, intvalue, true);
		}
		
		/// <summary>
		/// Accepts integer fields, and integer arrays where any element equals intvalue. Entries
		/// already in the list are not checked, so duplicates can be added.
		/// </summary>
		public void AddAll( DbElementTypeList domain, DbNounField field, int intvalue, bool match)
		{
		    bool arrayfield = (DbElementType.NounFieldType(field) == DbFieldType.INTEGERARRAY);
			if (DbElementType.NounFieldType(field) != DbFieldType.INTEGER && !arrayfield)
			{
				return;
			}
			
			//match means we are seeking a match, if non-match, setting match to false duplicates the action of RemoveAll
			foreach(DbElementType noun in domain)
			{
				bool found = false;
				bool candidate = false;
				try                                                        // modified to return false if these cannot be compared (gives necessary 'or' behaviour)
				{
					// The candidate test sits inside the try, so a noun that fails it, or throws,
					// is never added, whatever the value of match.
					candidate = this.is_a_candidate_(noun);
					if (candidate)
					{
						if (arrayfield)
						{
							foreach ( int val in noun.GetIntegerArray(field) )
							{
								if ( val == intvalue )
								{
									found = true;
									break;
								}
							}
						}
						else
						{
							if (noun.GetInteger(field) == intvalue)
							{
								found = true;
							}
						}
					}
				}
				catch{}
				if (candidate && found == match)
				{
					list_.Add(noun);
				}
			}
		}
	
		public void AddAll( DbNounField field, string strvalue)
		{
			AddAll(field, strvalue, true);
		}

		public void AddAll( DbNounField field, string strvalue, bool match)
		{
			DbElementTypeList tmp = new DbElementTypeList();
			tmp.AddAll();
			
			AddAll(tmp, field, strvalue, match);
		}
		
		public void AddAll( DbElementTypeList domain, DbNounField field, string strvalue)
		{
			AddAll(domain, field, strvalue, true);
		}

		/// <summary>
		/// Values are compared through their formatted text, so strvalue must match that text
		/// exactly, e.g. "TRUE" for a logical field.
		/// </summary>
		public void AddAll( DbElementTypeList domain, DbNounField field, string strvalue, bool match)
		{
			foreach(DbElementType noun in domain)
			{
				if (this.is_a_candidate_(noun))
				{
					bool found = false;
					try
					{
						found = (noun.GetAsString(field) == strvalue);	
					}
					catch{}
					if (found == match)
					{
						list_.Add(noun);
					}
				}	
			}
		}
	
		// Removes all occurrences of att
		public void Remove(DbElementType noun)
		{
			// The list may hold duplicates, so removal repeats until none remain.
			while (list_.Contains(noun))
			{
				list_.Remove(noun);
			}
		}

		// Removes all occurrences of each element in remlist
		public void Remove(DbElementTypeList remlist)
		{
			foreach(DbElementType noun in remlist)
			{
				this.Remove(noun);
			}
		}

		// Remove all elements
		public void RemoveAll()
		{
			list_.Clear();
		}

		// Removes all elements with a field set to value boolvalue		
		public void RemoveAll( DbNounField field, bool boolvalue)
		{
			if (DbElementType.NounFieldType(field) != DbFieldType.LOGICAL)
			{
				return;
			}
			
			// The index advances only when nothing is removed, because RemoveAt shifts the next
			// noun into position i; n shrinks with each removal.
			int n = list_.Count;
			int i = 0;
			while(i<n)
			{
				DbElementType noun = (DbElementType)list_[i];
				try
				{
					if ((this.is_a_candidate_(noun)) && (noun.GetBool(field) == boolvalue))
					{
						list_.RemoveAt(i);
						n--;
					}
					else
					{
						i++;
					}
				}
				catch
				{
					i++;
				}
			}
		}
		
		public void RemoveAll( DbNounField field, int intvalue)
		{
		    bool arrayfield = (DbElementType.NounFieldType(field) == DbFieldType.INTEGERARRAY);
			if (DbElementType.NounFieldType(field) != DbFieldType.INTEGER && !arrayfield)
			{
				return;
			}
			

			int n = list_.Count;
			int i = 0;
			while(i<n)
			{
				try
				{
					DbElementType noun = (DbElementType)list_[i];
					if (this.is_a_candidate_(noun))
					{
						if (arrayfield)
						{
							foreach ( int val in noun.GetIntegerArray(field) )
							{
								if ( val == intvalue )
								{
									list_.RemoveAt(i);
									// Stepping i back cancels the i++ below so the noun shifted
									// into position i is tested next.
									i--;
									n--;
									break;
								}
							}
						}
						else
						{
							if (noun.GetInteger(field) == intvalue)
							{
								list_.RemoveAt(i);
								i--;
								n--;
							}
						}
					}
				}
				catch{}
				i++;
			}
		}
		
		public void RemoveAll( DbNounField field, string strvalue)
		{
			int n = list_.Count;
			int i = 0;
			while(i<n)
			{
				try
				{
					DbElementType noun = (DbElementType)list_[i];
					if ((this.is_a_candidate_(noun)) && (noun.GetAsString(field) == strvalue))
					{
						list_.RemoveAt(i);
						n--;
					}
					else
					{
						i++;
					}
				}
				catch{ i++; }
			}
		}

		// Returns the number of elements in the list
		public int Count()
		{
			return list_.Count;
		}

		public void SortList(DbNounField field) 
		{ 
			DbElementTypeComparer custom_sorter = new DbElementTypeComparer(field, false);
			
			list_.Sort(custom_sorter);
		}
		
		public void SortList(DbNounField field, bool reversed)
		{
			DbElementTypeComparer custom_sorter = new DbElementTypeComparer(field, reversed);
			
			list_.Sort(custom_sorter);
		}
		
		public void SortList(DbNounField field, DbNounField second_field)
		{
			DbElementTypeComparer custom_sorter = new DbElementTypeComparer(field, false);
		
			custom_sorter.AddSubKey(second_field, false);
			   
			list_.Sort(custom_sorter);
		}

		public void SortList(DbNounField field, bool reversed, DbNounField second_field, bool second_reversed)
		{
			DbElementTypeComparer custom_sorter = new DbElementTypeComparer(field, reversed);
		
			custom_sorter.AddSubKey(second_field, second_reversed);
			   
			list_.Sort(custom_sorter);
		}
		
		public void SortList(DbElementTypeComparer sorter)
		{
			list_.Sort(sorter);
		}

		/// <summary>
		/// Width of the longest formatted value in the list, 0 when the list is empty.
		/// </summary>
		public int MaximumFieldWidth(DbNounField field)
		{
			int width = 0;
			string val;
			
			foreach (DbElementType noun in list_)
			{
				val = "";
				val = noun.GetAsString(field);

				if (val.Length > width) 
				{
					width = val.Length;
				}				
			}

			return width;
		}
		
		public int MaximumFieldWidth(DbNounField field, DbFieldFormat format)
		{
			int width = 0;
			string val;
			
			foreach (DbElementType noun in list_)
			{
				val = "";
				val = format.Format(noun, field);

				if (val.Length > width) 
				{
					width = val.Length;
				}				
			}

			return width;
		}
		
		public int MaximumFieldWidth(DbNounSpecialField field)
		{
			int width = 0;
			string val;
			
			foreach (DbElementType noun in list_)
			{
				val = "";
				val = noun.GetAsString(field);

				if (val.Length > width) 
				{
					width = val.Length;
				}				
			}

			return width;
		}

		/// <summary>
		/// The enumerator reads the live list, so changing the list while enumerating changes what
		/// is seen.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new DbElementTypeListEnum(list_);
		}
	}

	public class DbElementTypeListEnum: IEnumerator
	{
		public ArrayList list_    = new System.Collections.ArrayList();
		
		//A list ENUMERATOR has an item position, that we are going to maintain.
		int position = -1;

		public DbElementTypeListEnum(System.Collections.ArrayList mylist)
		{
			list_ = mylist;
		}
		
		// Declare the MoveNext method required by IEnumerator:
		// make the enumerator point to the next pairing The position is -1
		// when the enumerator is first created, therefore we increment the 
		// position here, and return true (as long as the position is within
		// bounds of the list which will return a bool result, false when it reaches the end)
		
		public bool MoveNext() 
		{
			position++;
			return (position < list_.Count);
		}
		// Declare the Reset method required by IEnumerator:
		// make the enumerator point to the first pairing
		public void Reset() 
		{
			position = -1;
		}
		
		// Declare the Current property required by IEnumerator:
		public Object Current 
		{
			get 
			{
				// ArrayList reports a bad index with ArgumentOutOfRangeException, so reading
				// Current before MoveNext or after the end is not caught here.
				try 
				{
					// Returns the object retrieved from the given position
					return (list_[position]);
				}
	            catch (IndexOutOfRangeException) 
				{
					throw new InvalidOperationException();
				}
			}
		}
	}
}
