using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;
using Melnovo.Core3D.Graphics;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// A very nice example is the SCTN:BORE and this works well because BORE has a finite set of values. 
    /// If you have the same filter for a UDA with lots of values you may not be able to identify the correct element.
    /// This filter performs an equality test on an attribute against a list of values though the filter may not be 
    /// the most efficient to perform this (depending on the attribute type). 
    /// Currently there is no protection against the destruction of values when the filter is constructed.
    /// </summary>
    public class AttributeListFilter : BaseFilter
    {
        /// <summary>
        /// Member data
        /// </summary>
        private DbAttribute m_att;
        private string[] m_listValues;

        /// <summary>
        /// Construct a filter with the provided attribute and list of possible values this attribute may take.
        /// </summary>
        public AttributeListFilter(DbAttribute att, string[] listValues)
        {
            m_att = att;
            m_listValues = listValues;
        }

        /// <summary>
        /// Provide value comparison to determine of two AttributeListFilter instances are equivalent or not.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(AttributeListFilter))
            {
                return false;
            }

            AttributeListFilter filter = (AttributeListFilter)o;

            // The value lists are compared by reference, so equal contents in different arrays are
            // not equal.
            return ((m_att == filter.m_att) &&
                (m_listValues == filter.m_listValues));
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
        /// This method provides the mechanism for duplicating object pointers to a filter.
        /// </summary>
        public override object Clone()
        {
            // The clone shares the same values array as this filter.
            return new AttributeListFilter(m_att, m_listValues);
        }

        /// <summary>
        /// This method indexes the element ele for the attribute for each item in the list of interest we now support all 
        /// attributes in the area of equality filters.BOOLean values, such as SPRE etc,are managed by creating a new BOOLean valued element.
        /// </summary>
        public override bool Valid(DbElement ele)
        {
            try
            {
                System.Collections.IEnumerator enumerator = m_listValues.GetEnumerator();
                enumerator.Reset();

                while (enumerator.MoveNext())
                {
                    bool exists = false;

                    int res = CompareAttributeValues(ele, m_att, enumerator.Current, ref exists);
                    // When the attribute cannot be read, the element is rejected at once.
                    if (!exists)
                    {
                        return false;
                    }
                    else if (res == 0)
                        return true;
                }
                return false;
            }
            catch(PdmsException)
            {
                return false;
            }
        }

        /// <summary>
        /// This method will always return True.
        /// </summary>
        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }

        /// <summary>
        /// This internal method has been extracted so it can be used by other filters.
        /// </summary>
        public static int CompareAttributeValues(DbElement ele, DbAttribute testAtt, object testVal, ref bool bExist)
        {
            // A null attribute is reported as missing, which makes Valid reject the element.
            if (testAtt == null)
            {
                bExist = false;
                return 0;
            }

            // Get the attribute and value to test.
            string entry;
            try
            {
                // This read only proves that the attribute exists; the typed branches below read
                // it again.
                entry = ele.GetAsString(testAtt);
                bExist = true;
            }
            catch
            {
                bExist = false;
                return 0;
            }

            try
            {
                switch (testAtt.Type)
                {
                    case DbAttributeType.BOOL:
                        {
                            bool real = false;
                            if (ele.GetValidBool(testAtt, ref real))
                            {
                                bool test = Convert.ToBoolean(testVal);
                                // The stored boolean is compared with the test value, which is
                                // converted with Convert.ToBoolean.
                                return real.CompareTo(test);
                            }
                            else
                            {
                                bExist = false;
                                return 0;
                            }
                        }
                    case DbAttributeType.REAL:
                        try
                        {
                            DbExpression eqExp = DbExpression.Parse(testAtt.ToString());
                            double val = ele.EvaluateDouble(eqExp, DbAttributeUnit.ANY);
                            double test = Convert.ToDouble(testVal);

                            // Perform the unit calculation
                            Units units = Units.CreateUnits();
                            // The comparison uses the value after units.GetValue, not the raw
                            // evaluated double.
                            double v = units.GetValue(val.ToString());

                            int res = v.CompareTo(test);
                            return res;
                        }
                        catch
                        {
                            bExist = false;
                            return 0;
                        }

                    case DbAttributeType.INTEGER:
                        try
                        {
                            DbExpression eqExp = DbExpression.Parse(testAtt.ToString());
                            double v1 = ele.EvaluateDouble(eqExp, DbAttributeUnit.ANY);
                            int test = Convert.ToInt32(testVal);

                            // Perform the unit calculation
                            Units units = Units.CreateUnits();
                            double v = units.GetValue(v1.ToString());

                            // The comparison uses the raw value rounded by Convert.ToInt32, so the
                            // unit-converted value v is not used.
                            int val = Convert.ToInt32(v1);
                            int res = val.CompareTo(test);
                            return res;
                        }
                        catch
                        {
                            bExist = false;
                            return 0;
                        }

                    case DbAttributeType.ELEMENT:
                        {
                            string real = "";
                            if (ele.GetValidAsString(testAtt, ref real))
                            {
                                // Leading '/' characters are dropped from both sides so that
                                // "/PIPE1" and "PIPE1" compare equal.
                                while (real[0] == '/')
                                    real = real.Substring(1);

                                string test = testVal.ToString();
                                while (test[0] == '/')
                                    test = test.Substring(1);

                                return real.CompareTo(test);
                            }
                            else
                            {
                                bExist = false;
                                return 0;
                            }
                        }
                    default:
                        {
                            string real = "";
                            if (ele.GetValidAsString(testAtt, ref real))
                            {
                                string test = testVal.ToString();
                                // An ordinal-style string comparison is used here, so case
                                // matters.
                                return real.CompareTo(test);
                            }
                            else
                            {
                                bExist = false;
                                return 0;
                            }
                        }
                }
            }
            catch (System.Exception e)
            {
                bExist = false;
                return 0;
            }
        }
    }
}
