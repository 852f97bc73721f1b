using System.Text;
using Melnovo.Core.Database;
using System.Collections;
using Melnovo.Core.Database.Filters;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters
{
	/// <summary>
	/// Defines t logical operations to be performed on sets of tests
	/// </summary>
	public enum BooleanOperator
	{
		///<summary>
		/// This will return a logical comparison NOT ( tesA AND tesB AND tesC )
		///</summary>
		NOT_AND,
		///<summary>
		/// This will return a logical comparison NOT ( tesA OR tesB OR tesC )
		///</summary>
		NOT_OR,
		///<summary>
		/// This will return a logical comparison tesA AND tesB AND tesC
		///</summary>
		AND,
		///<summary>
		/// This will return a logical comparison tesA OR tesB OR tesC
		///</summary>
		OR
	} 

    // A compound filter is a set of zero or more filters embedded in a filter,
    // which uses OR or AND logic to combine evaluation of each fiter

	/// <summary>
	/// Used to combine a set of tests together to form a compound filter.
	/// The AddTest method is used to add a filter to the compound filter.
	/// </summary>
	public class AttributeCompoundFilter : BaseFilter
	{
		private System.Collections.ArrayList	m_AttributeTesters;
		private BooleanOperator					m_Op;
	
		/// <summary>
		/// Constructor, an initial filter must be passed to the filter on creation.
		/// </summary>
		/// <param name="test">The initial test to put in the filter</param>
		/// <param name="op">The type of operation to perform</param>
		public AttributeCompoundFilter(BaseFilter test, BooleanOperator op)
		{
			m_AttributeTesters = new System.Collections.ArrayList();
			// The constructor always stores one test, so the list is never empty, and GetHashCode
			// and ToString can read index 0 without a check.
			m_AttributeTesters.Add(test);
			m_Op = op;
		}

		/// <summary>
		/// Adds a further test to the filter
		/// </summary>
		/// <param name="test"> the test to add </param>
		public void AddTest(BaseFilter test)
		{
			// Tests are evaluated and printed in the order they are added. Order matters for Valid
			// because evaluation stops at the first deciding test.
			m_AttributeTesters.Add(test);
		}

		/// <summary>
		/// Overload operator to compare two AttributeCompoundFilter classes
		/// </summary>
		/// <param name="o">Raw object.</param>
		public override bool Equals(object o)
		{
			if(o == null || o.GetType() != typeof(AttributeCompoundFilter))
				return false;

			AttributeCompoundFilter a = (AttributeCompoundFilter)o;

			return (m_AttributeTesters == a.m_AttributeTesters && m_Op == a.m_Op);
		}
		/// <summary>
		/// Overload GetHashCode method to return the hashcode of the first test
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash depends only on the first test. That test always exists because the
			// constructor adds it.
			return (m_AttributeTesters[0]).GetHashCode();
		}

		/// <summary>
		/// clone the filter
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			return 0;
		}
		/// <summary>
		/// Performs the filter test and returns true if the filter 
		/// is considered valid (with respect to a filter if present).
		/// </summary>
		/// <param name="ele">Element to test</param>
		/// <returns>true if valid</returns>
		public override bool Valid(DbElement ele)
		{
			try
			{

				// Each branch returns at the first test that decides the result, so later tests
				// are not evaluated. An operator value outside the four named ones falls through
				// to false.
				if(m_Op == BooleanOperator.OR)			// Any one result will return true
				{
					for(int i=0; i<m_AttributeTesters.Count; i++)
					{
						BaseFilter test = (BaseFilter)m_AttributeTesters[i];
						if(test.Valid(ele))
							return true;
					}
					return false;
				}
				else if(m_Op == BooleanOperator.AND)	// All results must return true
				{
					for(int i=0; i<m_AttributeTesters.Count; i++)
					{
						BaseFilter test = (BaseFilter)m_AttributeTesters[i];
						if(!test.Valid(ele))
							return false;
					}
					return true;
				}
				else if(m_Op == BooleanOperator.NOT_OR)	// Any one result will return false
				{
					// NOT_OR passes only when no test passes. One passing test is enough to reject
					// the element.
					for(int i=0; i<m_AttributeTesters.Count; i++)
					{
						BaseFilter test = (BaseFilter)m_AttributeTesters[i];
						if(test.Valid(ele))
							return false;
					}
					return true;
				}
				else if(m_Op == BooleanOperator.NOT_AND)	// Any one failing result will return true
				{
					// NOT_AND passes as soon as one test fails. It rejects the element only when
					// every test passes.
					for(int i=0; i<m_AttributeTesters.Count; i++)
					{
						BaseFilter test = (BaseFilter)m_AttributeTesters[i];
						if(!test.Valid(ele))
							return true;
					}
					return false;
				}
				return false;
			}
			catch(Melnovo.Core.Utilities.Messaging.PdmsException)
			{
				//This Valid method is intended to be used in query loops to improve performance.
				//It should not Throw exceptions if there are issues with the filter (validation 
				//should be performed on construction of the filter object).  If there are 
				//issues either stop evaluation gracefully and return partial results or return no results at all.
				
				return false;
			}
		}

		/// <summary>
		/// Provide a representation of the part of the query discribed by this filter as a string
		/// </summary>
		/// <returns>a string representation of the filter</returns>
		public override string ToString()
		{
			StringBuilder reply = new StringBuilder();

			// Load the first test outside of loop
			BaseFilter test = (BaseFilter)m_AttributeTesters[0];
			// The first test is written before the loop so that each later test can be prefixed by
			// its connector. For A OR B the text is "( ( A ) OR ( B )  )", and NOT_OR gives "NOT (
			// ( A ) OR ( B )  )".
			if(m_Op == BooleanOperator.NOT_AND || m_Op == BooleanOperator.NOT_OR)	// Negated combination
				reply. Append( "NOT ( ( " + test.ToString() + " ) " );
			else
				reply. Append( "( ( " + test.ToString() + " ) " );

			for(int i=1; i<m_AttributeTesters.Count; i++)
			{
				test = (BaseFilter)m_AttributeTesters[i];
				// NOT_OR joins its tests with OR and NOT_AND joins them with AND. The NOT written
				// before the first test applies to the whole group.
				if(m_Op == BooleanOperator.OR || m_Op == BooleanOperator.NOT_OR)	// Tests combined with OR
					reply. Append( "OR ( " + test.ToString() + " ) " );
				else
					reply. Append( "AND ( " + test.ToString() + " ) " );
			}
			reply. Append(" )");
			return reply. ToString();
		}

		/// <summary>
		/// Test to see if we should navigate children under the element.  Will always return true.
		/// </summary>
		/// <param name="ele">Element to test</param>
		/// <returns>Always returns true</returns>
		public override bool ScanBelow(DbElement ele)
		{
			// Children are always scanned, whatever the tests are, so elements below one that
			// fails Valid can still be reached.
			return true;
		}
	}
}
