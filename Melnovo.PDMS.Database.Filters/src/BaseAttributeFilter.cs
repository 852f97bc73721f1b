using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Messaging;
using System;
using System.Collections.Generic;

namespace Melnovo.Core.Database.Filters
{
    #region BaseAttributeFilter

    /// <summary>
    /// Abstract base class for attribute-related filters that provides constructor functionality.
    /// </summary>
    public abstract class BaseAttributeFilter
    {
        #region Constructors

        /// <summary>
        /// Creates a new Base attribute filter.
        /// </summary>
        public BaseAttributeFilter() { }

        #endregion

        #region Static Methods

        /// <summary>
        /// Provides the appropriate attribute filter for the given attribute, filter operator and comparison value.
        /// </summary>
        /// <param name="dbAtt">The attribute to compare</param>
        /// <param name="filterOperator">The filter operator to use when comparing the attribute's value to the given value</param>
        /// <param name="attValue">The value to compare to</param>
        /// <returns>The derived attribute filter type which can filter elements accordingly and appropriately</returns>
        public static BaseFilter GetAttributeFilter(DbAttribute dbAtt, 
                                                          FilterOperator filterOperator, 
                                                          object attValue)
        {
            // Set up the local copy of the comparison attribute.
            if (dbAtt == null) dbAtt = DbAttribute.GetDbAttribute(0);

            // Set up the local copy of the comparison value string.
            string strAttValue = string.Empty;
            // A null value becomes the empty string here, so a missing value takes the unset
            // branch just below rather than failing on ToString.
            if (attValue != null) strAttValue = attValue.ToString();

            // Test if the filter's value is unset and 
            // that the filter operator isn't for lists or ranges,
            // and return the appropriate unset filter if necessary.
            string unsetTest = strAttValue.ToLower();
            // The "unset" test ignores case, so "UNSET" and "Unset" are matched as well. Only
            // Equals and DoesNotEqual give an unset filter; any other operator with an empty or
            // "unset" value falls through to the branches below.
            if ("unset".Equals(unsetTest) || String.IsNullOrEmpty(strAttValue))
            {
                if (filterOperator == FilterOperator.Equals)
                {
                    return new AttributeUnsetFilter(dbAtt);
                }
                else if (filterOperator == FilterOperator.DoesNotEqual)
                {
                    // The second argument inverts the unset test, so DoesNotEqual matches elements
                    // whose attribute is set.
                    return new AttributeUnsetFilter(dbAtt, true);
                }
            }

            // Test the filter operator types and derive the appropriate attribute filter accordingly.
            if (filterOperator == FilterOperator.InList)
            {
                //////////////////
                // List Filters //
                //////////////////
                // Check to see if the comparison value was empty. This'll
                // occur if it wasn't (validly) entered by the UI within a
                // QueryObject query.
                string[] splitStrAttValue = splitList(strAttValue);
                // splitList drops empty entries, so a value made only of spaces also gives a
                // zero-length array and no filter.
                if ((strAttValue == "") || (splitStrAttValue.Length < 1))
                {
                    return null;
                }
                else
                {
                    // Convert the items in the list to their numeric representations if required.
                    if ((dbAtt.Type == DbAttributeType.INTEGER) || (dbAtt.Type == DbAttributeType.DOUBLE))
                    {
                        for (int i = 0; i < splitStrAttValue.Length; i++)
                        {
                            // This overload swallows every failure and returns the empty string,
                            // so the empty result checked next is the only sign of a bad entry.
                            string doubleValue = getInternalNumericValue(dbAtt, splitStrAttValue[i].ToString());
                            if (doubleValue == "")
                            {
                                // One unparseable entry rejects the whole list rather than
                                // dropping just that entry.
                                return null;
                            }

                            // Entries are replaced in place with their evaluated text, so the list
                            // filter compares against the internal numeric form and not the typed
                            // form.
                            splitStrAttValue[i] = doubleValue;
                        }
                    }

                    return new AttributeListFilter(dbAtt, splitStrAttValue);
                }
            }
            else if (filterOperator == FilterOperator.InRange)
            {
                //////////////////
                // Range Filter //
                //////////////////
                if ((dbAtt.Type != DbAttributeType.INTEGER) && (dbAtt.Type != DbAttributeType.DOUBLE))
                {
                    // Ranges are only built for numeric attributes; every other type gets no
                    // filter.
                    return null;
                }
                string[] split = splitList(strAttValue);
                // Exactly two space-separated entries are needed, lower then upper, e.g. "10 20";
                // "10" or "10 20 30" give no filter.
                if ((strAttValue == "") || (split.Length != 2))
                {
                    return null;
                }
                else if (dbAtt.Type == DbAttributeType.INTEGER)
                {
                    // Convert to integers.
                    double lowerValue, upperValue;
                    PdmsMessage pMessage;
                    if (!getInternalNumericValue(split[0], dbAtt.Units, out lowerValue, out pMessage))
                    {
                        return null;
                    }
                    if (!getInternalNumericValue(split[1], dbAtt.Units, out upperValue, out pMessage))
                    {
                        return null;
                    }
                    // The cast truncates toward zero, so "1.9 5.7" becomes the integer range 1 to
                    // 5.
                    return new AttributeIntRangeFilter(dbAtt, (int)lowerValue, (int)upperValue);
                }
                else
                {
                    // Doubles.
                    double lowerValue, upperValue;
                    PdmsMessage pMessage;
                    if (!getInternalNumericValue(split[0], dbAtt.Units, out lowerValue, out pMessage))
                    {
                        return null;
                    }
                    if (!getInternalNumericValue(split[1], dbAtt.Units, out upperValue, out pMessage))
                    {
                        return null;
                    }
                    return new AttributeDoubleRangeFilter(dbAtt, lowerValue, upperValue);
                }
            }
            else if (!dbAtt.IsArray &&
                     ((dbAtt.Type == DbAttributeType.INTEGER) || (dbAtt.Type == DbAttributeType.DOUBLE)))
            {
                ///////////////////////
                // Numeric Filtering //
                ///////////////////////
                switch (filterOperator)
                {
                    // Only the comparison operators are accepted for single numeric values; list
                    // and range operators were handled above, and text operators such as Contains
                    // give no filter.
                    case FilterOperator.Equals:
                    case FilterOperator.DoesNotEqual:
                    case FilterOperator.LessThanOrEqualTo:
                    case FilterOperator.LessThan:
                    case FilterOperator.GreaterThanOrEqualTo:
                    case FilterOperator.GreaterThan:
                        break;

                    default:
                        return null;
                }

                double doubleValue;
                PdmsMessage pMessage;
                // The text form in strAttValue is used, so any value type can be given.
                if (!getInternalNumericValue(strAttValue, dbAtt.Units, out doubleValue, out pMessage))
                {
                    return null;
                }

                if (dbAtt.Type == DbAttributeType.INTEGER)
                {
                    // Filter entered was a double and attribute was an integer,
                    // so we cast the filter to an integer.
                    int intValue = (int)doubleValue;
                    return new AttributeIntFilter(dbAtt, filterOperator, intValue);
                }
                else
                {
                    return new AttributeDoubleFilter(dbAtt, filterOperator, doubleValue);
                }
            }
            else
            {
                ///////////////////////////////////////
                // Filtering of element attributes.  //
                //                                   //
                // n.b. Only Equals operators give a //
                // reference filter; other operators //
                // fall through to string filtering. //
                ///////////////////////////////////////
                if (dbAtt.Type == DbAttributeType.ELEMENT)
                {
                    // Only Equals and DoesNotEqual give a reference filter; other operators on an
                    // element attribute fall through to the string filtering below.
                    if (filterOperator == FilterOperator.Equals || filterOperator == FilterOperator.DoesNotEqual)
                    {
                        DbElement attElem;
                        PdmsMessage elemMessage;

                        if (!getInternalElementValue(strAttValue, out attElem, out elemMessage))
                        {
                            return null;
                        }
                        return new AttributeRefFilter(dbAtt, filterOperator, attElem);
                    }
                }

                if (dbAtt.Type == DbAttributeType.BOOL)
                {
                    ////////////////////////////
                    // Filtering of Booleans  //
                    ////////////////////////////
                    if (filterOperator != FilterOperator.Equals && filterOperator != FilterOperator.DoesNotEqual)
                    {
                        // Booleans support only Equals and DoesNotEqual; any ordering operator
                        // gives no filter.
                        return null;
                    }
                    else
                    {
                        // Do equals test.
                        bool boolValue;
                        PdmsMessage message;
                        if (!getInternalBoolValue(strAttValue, out boolValue, out message))
                        {
                            return null;
                        }
                        if (filterOperator == FilterOperator.DoesNotEqual)
                        {
                            boolValue = !boolValue;
                        }
                        if (boolValue)
                        {
                            // DoesNotEqual was applied by inverting the boolean value above.
                            return new AttributeTrueFilter(dbAtt);
                        }
                        else
                        {
                            return new AttributeFalseFilter(dbAtt);
                        }
                    }
                }
                else
                {
                    ////////////////////////////////////
                    // Filtering of strings/char-arrs //
                    ////////////////////////////////////
                    if (String.IsNullOrEmpty(strAttValue))
                    {
                        // No sensible value entered, do not proceed.
                        return null;
                    }

                    // A null return from this method means no filter could be built, and callers
                    // must handle it.
                    switch (filterOperator)
                    {
                        case FilterOperator.Equals:
                        case FilterOperator.DoesNotEqual:
                        case FilterOperator.StartsWith:
                        case FilterOperator.EndsWith:
                            // Return a string filter for those.
                            return new AttributeStringFilter(dbAtt, filterOperator, strAttValue);
                        case FilterOperator.Contains:
                            // To provide 'contains' functionality there we return a LikeFilter with wildcards as appropriate.
                            strAttValue = "*" + strAttValue + "*";
                            return new AttributeLikeFilter(dbAtt, strAttValue);
                        default:
                            return null;
                    }
                }
            }
        }

        /// <summary>
        /// Parses a string into its spaced-based list entries. In (near)-parity to 
        /// the GUI's QueryObject.SplitSubstring. Empty entries are removed.
        /// </summary>
        /// <param name="strList">The string holding list entries</param>
        /// <returns>An array of trimmed, non-empty, list entries without any surrounding spaces</returns>
        private static string[] splitList(string strList)
        {
            // Only single spaces split the string, so tabs stay inside entries, and runs of spaces
            // give empty parts, which are dropped below.
            string[] parsed = strList.Split(' ');
            // The array is sized for the worst case and cut down afterwards to the count of
            // non-empty parts.
            string[] stringParts = new String[parsed.Length];
            int numberOfParts = 0;
            foreach (string str in parsed)
            {
                if (str.Length > 0)
                {
                    // Trim only strips whitespace other than spaces, such as tabs, because spaces
                    // were already used to split the string.
                    stringParts[numberOfParts] = str.Trim();
                    numberOfParts++;
                }
            }

            Array.Resize(ref stringParts, numberOfParts);
            return stringParts;
        }

        /// <summary>
        /// Gets the internal numeric value provided the attribute and object to evaluate.
        /// </summary>
        /// <param name="dbAtt">The database attribute.</param>
        /// <param name="attValue">The attribute value.</param>
        /// <returns>The evaluated attribute value</returns>
        private static string getInternalNumericValue(DbAttribute dbAtt, object attValue)
        {
            string returnValue = string.Empty;

            // Trap but ignore exceptions and return empty string,
            // it is the caller's responsibility to take action according
            // to an empty result.
            try
            {
                // A null attValue throws here and is caught below, so the result is the empty
                // string.
                DbExpression parsedExpression = DbExpression.Parse(attValue.ToString());
                // The value is evaluated only when the parsed stack has more than one entry;
                // otherwise the empty string comes back.
                if ((parsedExpression != null) && (parsedExpression.GetStack().Length > 1))
                {
                    // The world element gives the context in which the expression is evaluated.
                    DbElement wldElement = DbElement.GetElement("/*");
                    DbAttributeUnit dbUnits = dbAtt.Units;
                    double value = wldElement.EvaluateDouble(parsedExpression, dbUnits);

                    if (dbAtt.Type == DbAttributeType.DOUBLE)
                    {
                        returnValue = value.ToString();
                    }
                    else if (dbAtt.Type == DbAttributeType.INTEGER)
                    {
                        // Convert.ToInt32 on a string rejects fractional text such as "2.5", and
                        // that exception is caught below, so an integer list entry must evaluate
                        // to a whole number.
                        int convertedInt = Convert.ToInt32(value.ToString());
                        returnValue = convertedInt.ToString();
                    }
                }
            }
            catch
            { }
            return returnValue;
        }

        /// <summary>
        /// Gets the internal numeric value provided the string to parse and the database attribute's appropriate units.
        /// </summary>
        /// <param name="attValue">The value string to parse.</param>
        /// <param name="dbUnits">The database units.</param>
        /// <param name="value">The parsed value.</param>
        /// <param name="message">An output PdmsMessage detailing any error(s) returned.</param>
        private static bool getInternalNumericValue(string attValue, DbAttributeUnit dbUnits, out double value, out PdmsMessage message)
        {
            message = null;
            value = 0;
            DbExpression expr;
            // A parse failure returns false with the parser's message; value stays 0.
            if (!DbExpression.Parse(attValue, out expr, out message))
                return false;

            DbElement wldElement = DbElement.GetElement("/*");

            try
            {
                value = wldElement.EvaluateDouble(expr, dbUnits);
            }
            catch
            {
                // Evaluation errors are read back from the world element that did the evaluation.
                message = wldElement.GetError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the internal string value of the string to parse.
        /// </summary>
        /// <param name="attValue">The value string to parse.</param>
        /// <param name="value">The parsed value.</param>
        /// <param name="message">An output PdmsMessage detailing any error(s) returned.</param>
        private static bool getInternalStringValue(string attValue, out string value, out PdmsMessage message)
        {
            message = null;
            value = null;
            DbExpression expr;
            if (!DbExpression.Parse(attValue, out expr, out message))
                return false;

            DbElement wldElement = DbElement.GetElement("/*");

            try
            {
                value = wldElement.EvaluateString(expr);
            }
            catch
            {
                message = wldElement.GetError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the internal element value of the string to parse.
        /// </summary>
        /// <param name="attValue">The value string to parse.</param>
        /// <param name="value">The parsed value.</param>
        /// <param name="message">An output PdmsMessage detailing any error(s) returned.</param>
        private static bool getInternalElementValue(string attValue, out DbElement value, out PdmsMessage message)
        {
            message = null;
            value = null;
            DbExpression expr;
            if (!DbExpression.Parse(attValue, out expr, out message))
                return false;

            DbElement wldElement = DbElement.GetElement("/*");

            try
            {
                value = wldElement.EvaluateElement(expr);
            }
            catch
            {
                message = wldElement.GetError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the internal bool value of the string to parse.
        /// </summary>
        /// <param name="attValue">The value string to parse.</param>
        /// <param name="value">The parsed value.</param>
        /// <param name="message">An output PdmsMessage detailing any error(s) returned.</param>
        private static bool getInternalBoolValue(string attValue, out bool value, out PdmsMessage message)
        {
            message = null;
            value = false;
            DbExpression expr;
            if (!DbExpression.Parse(attValue, out expr, out message))
                return false;

            DbElement wldElement = DbElement.GetElement("/*");

            try
            {
                value = wldElement.EvaluateBool(expr);
            }
            catch
            {
                message = wldElement.GetError();
                return false;
            }

            return true;
        }

        #endregion
    }

    #endregion
}
