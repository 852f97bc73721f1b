using Melnovo.Core.Utilities.Messaging;
using System;
using System.Linq;

namespace Melnovo.Core.Database.Filters
{
	public abstract class BaseAttributeFilter
	{
		/// <summary>
		/// The first branch that matches returns, so branch order decides the result; for example
		/// an INTEGER attribute with InList gets a list filter before the numeric branch is
		/// reached.
		/// </summary>
		public static BaseFilter GetAttributeFilter( DbAttribute dbAtt, FilterOperator filterOperator, object attValue )
		{
			if( dbAtt == null )
			{
				// A null attribute is not rejected; the attribute got for number 0 is used
				// instead.
				dbAtt = DbAttribute.GetDbAttribute( 0 );
			}

			if( dbAtt.IsExpression() )
				return null;

			string attValueString = string.Empty;

			if( attValue != null )
			{
				// Non-string values are used through ToString, so an int 5 becomes "5", which the
				// numeric branches can still parse.
				attValueString = attValue.ToString();
			}

			// The lower-cased value, so "UNSET" and "Unset" both match below.
			string lowerAttValueString = attValueString.ToLower();

			// A null value also lands here as an empty string. Operators other than Equals and
			// DoesNotEqual fall through, and most later branches then return null.
			if( "unset".Equals( lowerAttValueString ) || string.IsNullOrEmpty( attValueString ) )
			{
				if( filterOperator == FilterOperator.Equals )
				{
					return new Filters.AttributeUnsetFilter( dbAtt );
				}
				else if( filterOperator == FilterOperator.DoesNotEqual )
				{
					return new Filters.AttributeUnsetFilter( dbAtt, true );
				}
			}

			// InList and InRange are tested before any name or type check, so InList works for an
			// attribute of any type.
			if( filterOperator == FilterOperator.InList )
			{
				var stringValues = splitList( attValueString );
				// An empty value gives an empty array from splitList, so either check rejects an
				// empty list.
				if( attValueString == "" || stringValues.Length < 1 )
				{
					return null;
				}
				else
					return new Filters.AttributeListFilter( dbAtt, stringValues );
			}
			else if( filterOperator == FilterOperator.InRange )
			{
				// For example "10 20" on an INTEGER attribute gives an AttributeIntRangeFilter
				// from 10 to 20; the code does not check that the lower bound is below the upper.
				if( dbAtt.Type != DbAttributeType.INTEGER && dbAtt.Type != DbAttributeType.DOUBLE )
				{
					return null;
				}
				else
				{
					var values = splitList( attValueString );
					// Exactly two space separated values are required, for example "10 20"; "10"
					// or "10 20 30" give null. splitList drops empty pieces, so repeated spaces
					// do not count toward the length.
					if( attValueString == "" | values.Length != 2 )
					{
						return null;
					}
					else
					{
						DbDouble lowerValue = null;
						DbDouble upperValue = null;
						PdmsMessage message = null;

						// Each bound is parsed separately, the parse message is dropped, and a
						// failure on either bound gives null.
						if( GetInternalNumericValue( values[0], dbAtt, out lowerValue, out message ) == false )
						{
							return null;
						}
						else if( GetInternalNumericValue( values[1], dbAtt, out upperValue, out message ) == false )
						{
							return null;
						}
						else
						{
							if( dbAtt.Type == DbAttributeType.INTEGER )
							{
								return new AttributeIntRangeFilter( dbAtt, (int)lowerValue.Value, (int)upperValue.Value );
							}
							else
							{
								return new AttributeDbDoubleRangeFilter( dbAtt, lowerValue, upperValue );
							}
						}
					}
				}
			}
			else if( dbAtt.Name == DbAttributeInstance.LASTM.Name )
			{
				if( filterOperator != FilterOperator.Equals &&
					filterOperator != FilterOperator.DoesNotEqual &&
					filterOperator != FilterOperator.LessThan &&
					filterOperator != FilterOperator.LessThanOrEqualTo &&
					filterOperator != FilterOperator.GreaterThan &&
					filterOperator != FilterOperator.GreaterThanOrEqualTo )
				{
					return null;
				}
				else
				{
					DateTime time;

					// The value is cast with as string rather than taken from attValueString, so a
					// non-string object gives null here, TryParse fails and null is returned.
					if( DateTime.TryParse( attValue as string, out time ) == false )
					{
						return null;
					}
					else
						return new Filters.AttributeDateTimeFilter( dbAtt, filterOperator, time );
				}
			}
			else if( dbAtt.Type == DbAttributeType.DATETIME )
			{
				if( filterOperator != FilterOperator.Equals &&
					filterOperator != FilterOperator.DoesNotEqual &&
					filterOperator != FilterOperator.LessThan &&
					filterOperator != FilterOperator.LessThanOrEqualTo &&
					filterOperator != FilterOperator.GreaterThan &&
					filterOperator != FilterOperator.GreaterThanOrEqualTo )
				{
					return null;
				}
				else
				{
					DateTime time;

					if( DateTime.TryParse( attValue as string, out time ) == false )
					{
						return null;
					}
					else
					{
						// Text with no zone or offset parses as Unspecified and is treated here as
						// local time.
						if( time.Kind == DateTimeKind.Unspecified )
						{
							time = DateTime.SpecifyKind( time, DateTimeKind.Local );
						}

						return new Filters.AttributeDateTimeFilter( dbAtt, filterOperator, time );
					}
				}
			}
			else if( dbAtt.IsArray == false && ( dbAtt.Type == DbAttributeType.INTEGER || dbAtt.Type == DbAttributeType.DOUBLE ) )
			{
				if( filterOperator != FilterOperator.Equals &&
					filterOperator != FilterOperator.DoesNotEqual &&
					filterOperator != FilterOperator.LessThan &&
					filterOperator != FilterOperator.LessThanOrEqualTo &&
					filterOperator != FilterOperator.GreaterThan &&
					filterOperator != FilterOperator.GreaterThanOrEqualTo )
				{
					return null;
				}
				else
				{
					DbDouble numberValue = null;
					PdmsMessage message = null;
					// The string form of the value is parsed, so non-string objects are accepted.
					if( GetInternalNumericValue( attValueString, dbAtt, out numberValue, out message ) == false )
					{
						return null;
					}
					else
					{
						if( dbAtt.Type == DbAttributeType.INTEGER )
						{
							return new Filters.AttributeIntFilter( dbAtt, filterOperator, (int)numberValue.Value );
						}
						else
						{
							return new Filters.AttributeDbDoubleFilter( dbAtt, filterOperator, numberValue );
						}
					}
				}
			}
			else if( dbAtt.Type == DbAttributeType.ELEMENT )
			{
				if( filterOperator == FilterOperator.Equals ||
					filterOperator == FilterOperator.DoesNotEqual )
				{
					DbElement elementValue = null;
					PdmsMessage message = null;
					// The value is read as an expression and evaluated to an element, not matched
					// as a name string.
					if( getInternalElementValue( attValueString, out elementValue, out message ) == false )
					{
						return null;
					}
					else
					{
						return new Filters.AttributeRefFilter( dbAtt, filterOperator, elementValue );
					}
				}
			}
			// This is a plain if, reached only when no earlier branch returned.
			if( dbAtt.Type == DbAttributeType.BOOLEAN )
			{
				if( filterOperator != FilterOperator.Equals &&
					filterOperator != FilterOperator.DoesNotEqual )
				{
					return null;
				}
				else
				{
					bool boolValue;
					PdmsMessage message;
					// The value is parsed and evaluated as an expression, so any expression that
					// evaluates to a bool is accepted, not just literal words.
					if( getInternalBoolValue( attValueString, out boolValue, out message ) == false )
					{
						return null;
					}
					else
					{
						// DoesNotEqual selects the other value: "FLAG != true" selects FLAG false.
						if( boolValue == ( filterOperator == FilterOperator.Equals ) )
						{
							return new Filters.AttributeTrueFilter( dbAtt );
						}
						else
						{
							return new Filters.AttributeFalseFilter( dbAtt );
						}
					}
				}
			}
			else if( string.IsNullOrEmpty( attValueString ) )
			{
				return null;
			}
			else if( filterOperator == FilterOperator.Equals ||
					filterOperator == FilterOperator.DoesNotEqual ||
					filterOperator == FilterOperator.StartsWith ||
					filterOperator == FilterOperator.EndsWith )
			{
				return new Filters.AttributeStringFilter( dbAtt, filterOperator, attValueString );
			}
			else if( filterOperator == FilterOperator.Contains )
			{
				// For example "PIPE" becomes "*PIPE*", so the like filter matches the text
				// anywhere in the value.
				attValueString = "*" + attValueString + "*";
				return new Filters.AttributeLikeFilter( dbAtt, attValueString );
			}

			// Reached for string-typed cases with an unsupported operator, such as LessThan.
			return null;
		}

		/// <summary>
		/// Splits on single spaces and trims each piece. Empty pieces are dropped, for example
		/// "a  b" gives ["a", "b"].
		/// </summary>
		private static string[] splitList( string strList )
		{
			// Only the space character separates items, so tabs stay inside a piece.
			var list = strList.Split( new char[] { ' ' } );
			var strArray = new string[list.Length];
			int i = 0;
			foreach( var s in list )
			{
				if( s.Length != 0 )
				{
					strArray[ i ] = s.Trim();
					i++;
				}
			}
			// Take(i) keeps only the filled slots and drops the trailing null entries of the
			// array.
			return strArray.Take( i ).ToArray();
		}

		private static bool GetInternalNumericValue( string attValue, DbAttribute att, out DbDouble value, out PdmsMessage message )
		{
			bool retVal = false;
			message = null;
			value = null;

			try
			{
				DbDoubleDimension dim = att.Dimension;
				// Attributes with the BORE standard dimension are parsed with CreateBore, and all
				// other attributes with Create.
				if( dim != null && dim.Unset == false && dim.StandardDimension == DbDimension.BORE )
				{
					value = DbDouble.CreateBore( attValue );
					retVal = true;
				}
				else
				{
					value = DbDouble.Create( attValue );
					retVal = true;
				}
			}
			catch( Melnovo.Core.Utilities.Messaging.PdmsException e )
			{
				if( e.Error != null )
				{
					message = e.Error;
				}
			}

			return retVal;
		}

		private static bool getInternalStringValue( string attValue, out string value, out PdmsMessage message )
		{
			message = null;
			value = null;

			DbExpression jExpr;
			if( DbExpression.Parse( attValue, out jExpr, out message ) == false )
			{
				return false;
			}
			else
			{
				DbElement worldElement = DbElement.GetElement( "/*" );
				try
				{
					value = worldElement.EvaluateString( jExpr );
				}
				catch
				{
					message = worldElement.GetError();
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Same parse-then-evaluate steps as getInternalStringValue, giving an element.
		/// </summary>
		private static bool getInternalElementValue( string attValue, out DbElement value, out PdmsMessage message )
		{
			message = null;
			value = null;

			DbExpression jExpr;
			if( DbExpression.Parse( attValue, out jExpr, out message ) == false )
			{
				return false;
			}
			else
			{
				DbElement worldElement = DbElement.GetElement( "/*" );
				try
				{
					value = worldElement.EvaluateElement( jExpr );
				}
				catch
				{
					message = worldElement.GetError();
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Same steps again, giving a bool; value stays false on failure.
		/// </summary>
		private static bool getInternalBoolValue( string attValue, out bool value, out PdmsMessage message )
		{
			message = null;
			value = false;

			DbExpression jExpr;
			if( DbExpression.Parse( attValue, out jExpr, out message ) == false )
			{
				return false;
			}
			else
			{
				DbElement worldElement = DbElement.GetElement( "/*" );
				try
				{
					value = worldElement.EvaluateBool( jExpr );
				}
				catch
				{
					message = worldElement.GetError();
					return false;
				}
				return true;
			}
		}
	}
}
