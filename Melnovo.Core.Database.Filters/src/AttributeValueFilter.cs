/*
 * Builds an attribute comparison filter and forwards all evaluation to it. One constructor maps a
 * TestOperator onto a FilterOperator and hands the value to
 * BaseAttributeFilter.GetAttributeFilter; the other parses text of the form attribute, operator,
 * value. Valid, ScanBelow, AlternativeEnumerator, ToString, Equals and GetHashCode all delegate to
 * the inner filter, and Clone wraps a clone of it.
 */
namespace Melnovo.Core.Database.Filters
{
    using Melnovo.Core.Database;
    using System;
    using System.Collections;

    public class AttributeValueFilter : BaseFilter
    {
        private BaseFilter m_actualFilter;

        public AttributeValueFilter(DbAttribute att, TestOperator testOp, object testVal)
        {
            // A TestOperator that matches none of the checks below keeps Equals.
            FilterOperator op = FilterOperator.Equals;
            if (testOp == Filters.TestOperator.Equals)
                op = FilterOperator.Equals;
            if (testOp == Filters.TestOperator.NotEquals)
                op = FilterOperator.DoesNotEqual;
            if (testOp == Filters.TestOperator.GreaterOrEquals)
                op = FilterOperator.GreaterThanOrEqualTo;
            if (testOp == Filters.TestOperator.GreaterThan)
                op = FilterOperator.GreaterThan;
            if (testOp == Filters.TestOperator.LessOrEquals)
                op = FilterOperator.LessThanOrEqualTo;
            if (testOp == Filters.TestOperator.LessThan)
                op = FilterOperator.LessThan;
            m_actualFilter = BaseAttributeFilter.GetAttributeFilter(att, op, testVal);
        }

		public AttributeValueFilter(string attValueFilter)
		{/* <attribute name> <operator> <test-value>
			where <operator> is one of =, !=, >, >=, < or <= */

			int pos = attValueFilter.IndexOf(" ");
			// Input with no space makes IndexOf return -1, and Substring then throws
			// ArgumentOutOfRangeException.
			string attrVal = attValueFilter.Substring(pos);
			string attrName = attValueFilter.Substring(0, pos);
			// The attribute name is everything before the first space, e.g. "A >= 100" gives "A",
			// and attrVal keeps the leading space, giving " >= 100".
			DbAttribute attribute = DbAttribute.GetDbAttribute(attrName);
			// Index 0 of attrVal is that space, so the operator starts at index 1 and its possible
			// second character sits at index 2; an attrVal shorter than three characters makes
			// Substring throw.
			string operation = attrVal.Substring(1, 1);
			string secondOperatorChar = attrVal.Substring(2, 1);

			if (operation == "=")
			{
				// For example, " = 5" gives the value "5" from index 3.
				m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.Equals, attrVal.Substring(3));
			}
			else if (operation == "!")
			{
				// The second character is not checked here: " != 5" gives "5" from index 4.
				m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.DoesNotEqual, attrVal.Substring(4));
			}
			else if (operation == ">")
			{
				// When the character after ">" or "<" is neither "=" nor a space, the value starts
				// directly at index 2.
				if (secondOperatorChar == "=")
				{
					// " >= 100" skips the space, the two operator characters and the next space,
					// giving "100" from index 4.
					m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.GreaterThanOrEqualTo, attrVal.Substring(4));
				}
				else if (secondOperatorChar == " ")
				{
					m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.GreaterThan, attrVal.Substring(3));
				}
				else
				{
					// For " >5", the value "5" begins at index 2.
					m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.GreaterThan, attrVal.Substring(2));
				}
			}
			else if (operation == "<")
			{
				if (secondOperatorChar == "=")
				{
					m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.LessThanOrEqualTo, attrVal.Substring(4));
				}
				else if (secondOperatorChar == " ")
				{
					m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.LessThan, attrVal.Substring(3));
				}
				else
				{
					m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.LessThan, attrVal.Substring(2));
				}
			}
			else //Filter value invalid
			{
				// An unrecognized operator character yields an Equals test against an empty
				// string.
				m_actualFilter = BaseAttributeFilter.GetAttributeFilter(attribute, FilterOperator.Equals, "");
			}
		}

        public override bool Equals(object o)
        {
            // Passes o unchanged to the inner filter's Equals, without unwrapping another
            // AttributeValueFilter.
            return m_actualFilter.Equals(o);
        }

        public override int GetHashCode()
        {
            return m_actualFilter.GetHashCode();
        }

        private AttributeValueFilter(BaseFilter filt)
        {
            m_actualFilter = filt;
        }

        public override object Clone()
        {
            return new AttributeValueFilter((BaseFilter) m_actualFilter.Clone());
        }

        public override bool Valid(DbElement ele)
        {
            return m_actualFilter.Valid(ele);
        }

		public override string ToString()
		{
			return m_actualFilter.ToString();
		}

        public override bool ScanBelow(DbElement ele)
        {
            return m_actualFilter.ScanBelow(ele);
        }

        public override IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            return m_actualFilter.AlternativeEnumerator(db, out priority);
        }
    }
}
