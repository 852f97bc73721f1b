using System;
using System.Collections.Generic;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Provides a String pattern matching test of any attribute.
    /// </summary>
    public class AttributeLikeFilter : BaseFilter
    {
        /// <summary>
        /// Member data
        /// </summary>
        private DbAttribute m_att;
        private String m_likeString;
        private char m_multiMatchChar;
        private char m_singleMatchChar;

        /// <summary>
        /// Constructor which initialises an AttributeLikeFilter with a named DbAttribute and a like string with the multi and single match chars set to the defaults.
        /// </summary>
        public AttributeLikeFilter(DbAttribute att, string likeString)
        {
            m_att = att;
            m_likeString = likeString;
            // The defaults are '*' for any run of characters and '?' for exactly one.
            m_multiMatchChar = '*';
            m_singleMatchChar = '?';
        }

        /// <summary>
        /// Provide value comparison to determine of two AttributeLikeFilter instances are equivalent or not.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeLikeFilter))
            {
                return false;
            }

            AttributeLikeFilter filter = (AttributeLikeFilter)o;

            return ((m_att == filter.m_att) &&
                (m_likeString == filter.m_likeString) &&
                (m_multiMatchChar == filter.m_multiMatchChar) &&
                (m_singleMatchChar == filter.m_singleMatchChar));
        }

        /// <summary>
        /// Provides a specific hash so this class can be used in a set.
        /// </summary>
        public override int GetHashCode()
        {
            if (m_att != null)
            {
                return m_att.GetHashCode();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Provide access to the attribute this class is using.
        /// </summary>
        public DbAttribute Attribute
        {
            get
            {
                return m_att;
            }
            set
            {
                m_att = value;
            }
        }

        /// <summary>
        /// This method provides the mechanism for duplicating object pointers to a filter.
        /// </summary>
        public override object Clone()
        {
            // The match characters are reset to the defaults; every instance uses '*' and '?'.
            return new AttributeLikeFilter(m_att, m_likeString);
        }

        /// <summary>
        /// This method gets the attribute from the element (if the attribute is possible on the element and it can be resolved) and checks it against the like pattern.
        /// </summary>
        public override bool Valid(DbElement ele)
        {
            string str = null;

            // A string attribute is read directly, while any other type is read in its text form
            // before matching.
            if (m_att.Type == DbAttributeType.STRING)
            {
                if (!ele.GetValidString(m_att, ref str))
                        return false;       
            }
            else
                if (!ele.GetValidAsString(m_att, ref str))
                return false;

            return IsMatch(m_likeString, str);
        }

        /// <summary>
        /// This method will always return True.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }

        /// <summary>
        /// This recursive method is a semi-classic comparison routine for text strings containing wild card chars.
        /// </summary>
        private bool IsMatch(string likeString, string testString)
        {
            int index1, index2, length2, offset1, offset2;

            // An empty pattern matches only an empty value.
            if ((likeString.Length == 0) && (testString.Length == 0))
                return true;

            index1 = likeString.IndexOf(m_multiMatchChar);
            if (index1 < 0)
            {
                return IsInnerMatch(likeString, testString);
            }
            if (index1 > 0)
            {
                // we have a mulitmatch char not in the first place.
                // Firstly check leading chars and terminate if these are not matched.
                length2 = index1;
                // The length is clamped so Substring cannot overrun a value shorter than the
                // literal prefix.
                if (length2 > testString.Length)
                    // limit matching algorithm to size of test string. 
                    length2 = testString.Length;

                if (!IsInnerMatch(likeString.Substring(0, index1), testString.Substring(0, length2)))
                    return false;

                // Now check rest of test string.
                return IsMatch(likeString.Substring(index1), testString.Substring(index1));
            }

            //ok the first character is a multimatch char
            index2 = likeString.IndexOf(m_multiMatchChar, 1);
            // which we now ignore. and find the next one use it to possible limit the upsets
            if (index2 < 0)
            {
                // This is the only multimatch char in the string.
                if (likeString.Length == 1)
                    return true;
                // The test string is too short for the rest of the pattern.
                if (testString.Length < likeString.Length - 1)
                    return false;
                // With a single leading '*', the rest of the pattern must match the tail. For
                // example, "*AB" against "XXAB" tests "AB" against "AB".
                return IsInnerMatch(likeString.Substring(1), testString.Substring(testString.Length - likeString.Length + 1));
            }

            // This is a tricky one. We are in the situation of an inner match after a multimatch char. To do this
            // we need to keep shifting the like pattern back along one char for each try.

            // Lets define a matching length in the likestring of:
            length2 = index2 - 1;

            // The literal segment between two '*' characters is tried at each offset, and the
            // first offset that matches is committed to.
            for (offset1 = 0; offset1 <= (testString.Length - length2); offset1++)
            {
                if (IsInnerMatch(likeString.Substring(1, length2), testString.Substring(offset1, length2)))
                {
                    return IsMatch(likeString.Substring(index2), testString.Substring(offset1 + length2));
                }
            }
            return false;
        }


        private bool IsInnerMatch(string likeString, string testString)
        {
            int index;

            if ((likeString.Length == 0) && (testString.Length == 0))
                return true;

            index = likeString.IndexOf(m_singleMatchChar);
            if (index < 0)
            {
                return likeString == testString;
            }

            // The pattern and value must be the same length here, since '?' stands for exactly one
            // character.
            if (likeString.Length > testString.Length)
            {
                // This is no match because the mask string is longer than the test string.
                return false;
            }
            if (index == 0)
            {   // This one doesn't test anything.
                return IsInnerMatch(likeString.Substring(1), testString.Substring(1));
            }

            if (likeString.Substring(0, index) != testString.Substring(0, index))
                return false;

            return IsInnerMatch(likeString.Substring(index + 1), testString.Substring(index + 1));
        }

        public override System.Collections.IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            priority = 0;

            if (m_att.isTable && m_att.Type == DbAttributeType.STRING)
            {
                // An empty pattern gets no table lookup and falls back.
                if (m_likeString == "")
                    return null;

                // Priority 200 outranks type tables at 100, so an AndFilter prefers the name
                // table.
                priority = 200;
                int index1 = m_likeString.IndexOf(m_multiMatchChar);
                int index2 = m_likeString.IndexOf(m_singleMatchChar);

                NameTable tbl;
                if (index1 < 0 && index2 < 0)
                {
                    // With no wildcards, the lookup runs from the exact value to itself.
                    tbl = NameTable.GetNameTable(db, m_att, m_likeString, m_likeString);
                }
                else
                {
                    // A leading wildcard has no prefix to look up, so the method falls back.
                    if (index1 == 0 || index2 == 0)
                    {
                        return null;
                    }

                    // The prefix ends at whichever wildcard comes first. For example, "AB?C*"
                    // gives the prefix "AB".
                    if ((index2 < index1 && index2 > 0) || index1 < 0)
                        index1 = index2;

                    string s = m_likeString.Substring(0, index1);
                    tbl = NameTable.GetNameTable(db, m_att, s);
                }
                return tbl.GetEnumerator();
            }
            else
                return null;
        }
    }
}
