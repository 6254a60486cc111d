using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;

using Csla.Core;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
	/// <summary>
	/// A helper class for creating filter expressions from WhereInfo collections, either as DataSet
	/// filter expressions or as SQL where clauses.
	/// </summary>
	public static class DataProviderUtil
	{
		/// <summary>
		/// Create a CSLA filter expression from a WhereInfo collection.
		/// </summary>
		/// <param name="aWhereInfos">THe WhereInfo collection.</param>
		/// <param name="aExpressionType">The expression type (DataSet or Sql). DataSet is the default.</param>
		/// <returns></returns>
		public static string CreateFilterExpressionFrom(IEnumerable<WhereInfo> aWhereInfos, ExpressionType aExpressionType)
		{
			StringBuilder filterExpressionBuilder = new StringBuilder();

			foreach (WhereInfo whereInfo in aWhereInfos)
			{
				// if this isn't the first operator in the expression, we need to append the combination operator
				// to the filter expression.
				if (filterExpressionBuilder.Length != 0 && filterExpressionBuilder.LastCharacter() != '(' && whereInfo.ComparisonOperator != CriteriaOperator.EndGroup
					&& (whereInfo.ComparisonOperator == CriteriaOperator.BeginGroup || whereInfo.Parameters.Any()))
				{
					filterExpressionBuilder.AppendOperator(whereInfo.CombinationOperator);
				}

				// handle group expression operators
				if (whereInfo.ComparisonOperator == CriteriaOperator.BeginGroup)
				{
					filterExpressionBuilder.Append("(");
				}
				else if (whereInfo.ComparisonOperator == CriteriaOperator.EndGroup)
				{
					filterExpressionBuilder.Append(")");
				}
				else
				{
					// convert parameters collection to a list so we can track whether we're on the first or
					// last parameter.
					// As we iterate through the parameter list, output an appropriately formatted filter
					// expression for each.
					List<object> parameterList = whereInfo.Parameters.ToList();
					// A criterion with no parameters writes nothing, not even its "(". No
					// combination operator is written before it either.
					for (int parameterIndex = 0; parameterIndex < parameterList.Count; parameterIndex++)
					{
						// if we're on the first parameter, open a group.
						if (parameterIndex == 0)
						{
							// Every criterion's parameters are wrapped in their own parentheses.
							// This keeps a multi-value OR from mixing with the outer combination
							// operators.
							filterExpressionBuilder.Append("(");
						}

						// for every parameter except the first parameter and not In or NotIn operators, 
						// append a filter expression combination operator between each parameter.
						if (parameterIndex != 0 && (whereInfo.ComparisonOperator != CriteriaOperator.In && whereInfo.ComparisonOperator != CriteriaOperator.NotIn))
						{
							// The criterion's own combination operator also joins its parameters.
							// Equals with "a" and "b" under OR gives ([F] = 'a' OR [F] = 'b').
							filterExpressionBuilder.AppendOperator(whereInfo.CombinationOperator);
						}

						// output the formatted expression
						filterExpressionBuilder.FormatOperator(whereInfo, parameterList, parameterIndex, aExpressionType);

						// if this is the last parameter, close the expression group.
						if (parameterIndex == parameterList.Count - 1)
						{
							// The closing parenthesis ends with a line break. The next criterion
							// therefore starts on a new line, after its combination operator.
							filterExpressionBuilder.AppendLine(")");
						}
					}
				}
			}

			// if we're generating a SQL expression, and there is a filter condition specified, we need to
			// prepend "WHERE" to the filter expression.
			if (aExpressionType == ExpressionType.Sql && filterExpressionBuilder.Length > 0)
			{
				// "WHERE " is only inserted for a non-empty SQL expression. An empty criteria list
				// gives an empty string for either type, so no bare WHERE is produced.
				filterExpressionBuilder.Insert(0, "WHERE ");
			}

			return filterExpressionBuilder.ToString();
		}

		/// <summary>
		/// Append the combination operator to the expression.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder.</param>
		/// <param name="aOperator">The operator to append.</param>
		private static void AppendOperator(this StringBuilder aBuilder, CombinationOperator aOperator)
		{
			// The operator's keyword is written between spaces; the enum's other names for And and
			// Or write the same keyword.
			aBuilder.AppendFormat(" {0} ", aOperator == CombinationOperator.Or || aOperator == CombinationOperator.OrElse ? "Or" : "And");
		}

		/// <summary>
		/// Append the WhereInfo object to the StringBuilder as a formatted comparison operator.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder.</param>
		/// <param name="aWhereInfo">The WhereInfo object containing the comparison operator.</param>
		/// <param name="aParameters">The list of parameters in the WhereInfo object.</param>
		/// <param name="aParameterIndex">The index of the paramter to use in the comparison operator</param>
		/// <param name="aExpressionType">The expression type (DataSet or Sql).</param>
		private static void FormatOperator(this StringBuilder aBuilder, WhereInfo aWhereInfo, IList<object> aParameters, int aParameterIndex, ExpressionType aExpressionType)
		{
			IPropertyInfo propertyInfo = aWhereInfo.PropertyInfo;
			string propertyName = propertyInfo.FieldName;

			// The value is converted for the database first and then formatted. A DateTime becomes
			// a formatted string here, before any escaping or quoting.
			object value = PropertyConverter.GetInstance().ToDb(propertyInfo, aParameters[aParameterIndex]).ConvertTo();

			switch (aWhereInfo.ComparisonOperator)
			{
				case CriteriaOperator.Equals:
					aBuilder.AppendSimpleParam(propertyName, "=", value);
					break;
				case CriteriaOperator.NotEquals:
					aBuilder.AppendSimpleParam(propertyName, "<>", value);
					break;
				case CriteriaOperator.Contains:
					// Escaping comes before the % wildcards are added, so the added % stay live
					// while any % already in the value matches only itself.
					aBuilder.AppendSimpleParam(propertyName, "LIKE", EscapeWildcards(value, aExpressionType), "%", "%");
					break;
				case CriteriaOperator.StartsWith:
					// Only a trailing % is added, which gives a prefix match.
					aBuilder.AppendSimpleParam(propertyName, "LIKE", EscapeWildcards(value, aExpressionType), "%");
					break;
				case CriteriaOperator.Like:
					// The value is a pattern: its own wildcards stay live (a lone "%" matches
					// every row), and % on both sides makes it a substring match.
					aBuilder.AppendSimpleParam(propertyName, "LIKE", value, "%", "%");
					break;
				case CriteriaOperator.ILike:
					// a pattern matched without regard to case: DataSet expressions (CaseSensitive false) and the
					// database's collation compare so, as for Like
					aBuilder.AppendSimpleParam(propertyName, "LIKE", value, "%", "%");
					break;
				case CriteriaOperator.EqualIgnoreCase:
					// equality without regard to case, which the DataSet expression and the collation give "="
					aBuilder.AppendSimpleParam(propertyName, "=", value);
					break;
				case CriteriaOperator.In:
					aBuilder.AppendInParam(propertyName, value, aParameters, aParameterIndex, false, aExpressionType);
					break;
				case CriteriaOperator.NotIn:
					aBuilder.AppendInParam(propertyName, value, aParameters, aParameterIndex, true, aExpressionType);
					break;
				case CriteriaOperator.IsNull:
					aBuilder.AppendIsNull(propertyName, value, true);
					break;
				case CriteriaOperator.IsNotNull:
					aBuilder.AppendIsNull(propertyName, value, false);
					break;
				case CriteriaOperator.GreaterThan:
					aBuilder.AppendSimpleParam(propertyName, ">", value);
					break;
				case CriteriaOperator.LessThan:
					aBuilder.AppendSimpleParam(propertyName, "<", value);
					break;
				case CriteriaOperator.GreaterThanOrEqual:
					aBuilder.AppendSimpleParam(propertyName, ">=", value);
					break;
				case CriteriaOperator.LessThanOrEqual:
					aBuilder.AppendSimpleParam(propertyName, "<=", value);
					break;
				default:
					// BeginGroup and EndGroup never reach this switch, because the caller handles
					// them. Any other value not listed here throws.
					throw new ArgumentException("Unrecognized ComparisonOperator:  " + aWhereInfo.ComparisonOperator);
			}

		}

		/// <summary>
		/// Wildcard characters per filter expression type.
		/// </summary>
		private static readonly IDictionary<ExpressionType, char[]> mWildcardCharMap = new Dictionary<ExpressionType, char[]>
		                                                                               	{
		                                                                               		{ExpressionType.DataSet, new[] {'%', '*'}},
		                                                                               		{ExpressionType.Sql, new[] {'%', '_'}},
		                                                                               	};

		/// <summary>
		/// There are certain characters that must be escaped in a DataSet expression. 
		/// </summary>
		/// <param name="aFieldValue">The unescaped string.</param>
		/// <param name="aExpressionType"> </param>
		/// <returns></returns>
		private static string EscapeWildcards(object aFieldValue, ExpressionType aExpressionType)
		{
			// This throws if the value is null, so Contains and StartsWith need a non-null
			// parameter.
			StringBuilder builder = new StringBuilder(aFieldValue.ToString());
			foreach (char escapedChar in mWildcardCharMap[aExpressionType])
			{
				// Each wildcard is wrapped in brackets, which makes it a literal character. For
				// example, "50%" becomes "50[%]".
				builder.Replace(escapedChar.ToString(), string.Format("[{0}]", escapedChar));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Doubles any single quotes so the value can be placed inside a quoted literal.
		/// </summary>
		/// <param name="aValue">The value to escape.</param>
		/// <returns>The escaped value, or null if the value is null.</returns>
		private static string EscapeQuotes(object aValue)
		{
			return aValue == null ? null : aValue.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Converts from a parameter type to a database type. Types must be converted because the filter expression language
		/// doesn't recognize all data types.
		/// </summary>
		/// <param name="aValue">The parameter type to convert.</param>
		/// <returns>The converted database value.</returns>
		private static object ConvertTo(this object aValue)
		{
			object convertedValue = aValue;
			if (aValue is DateTime)
			{
				// DateTime.MinValue is outside the range SqlDateTime accepts. It is raised to
				// SqlDateTime.MinValue before formatting.
				if ((DateTime)aValue == DateTime.MinValue)
				{
					// Fix same "out of bounds" problem as in WhereInfo.DateTime because the DataTable/DataView filter expression evaluator
					// doesn't understand C# DateTime.MinValue)
					aValue = (DateTime)SqlDateTime.MinValue;
				}
				// Dates always use the configured SQL format string, whether the expression is for
				// a DataSet or for SQL.
				convertedValue = Convert.ToDateTime(aValue).ToString(Settings.Default.SQLDateTimeFormatString);
			}
			return convertedValue;
		}

		/// <summary>
		/// Format the value to be used in a NULL comparison.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder</param>
		/// <param name="aFieldName">The name of the field in the dataset on which to perform the check.</param>
		/// <param name="aFieldValue">The value to check.</param>
		/// <param name="aIsNull">If true, the comparison is =.  If false, the comparison is &lt;&gt;.</param>
		private static void AppendIsNull(this StringBuilder aBuilder, string aFieldName, object aFieldValue, bool aIsNull)
		{
			// Both sides of the comparison use the same quoted value. A null field is replaced by
			// that value, so IsNull with 'x' is true for NULL or for 'x', and IsNotNull excludes
			// both.
			aBuilder.AppendFormat("ISNULL({0}, '{2}') {1} '{2}'", aFieldName, aIsNull ? "=" : "<>", EscapeQuotes(aFieldValue));
		}

		/// <summary>
		/// Format the value to be used in a simple comparison.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder</param>
		/// <param name="aFieldName">The name of the field in the dataset on which to perform the check.</param>
		/// <param name="aOperator">The comparison operator</param>
		/// <param name="aFieldValue">The value to check.</param>
		private static void AppendSimpleParam(this StringBuilder aBuilder, string aFieldName, string aOperator, object aFieldValue)
		{
			aBuilder.AppendSimpleParam(aFieldName, aOperator, aFieldValue, string.Empty);
		}

		/// <summary>
		/// Format the value to be used in a simple comparison.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder</param>
		/// <param name="aFieldName">The name of the field in the dataset on which to perform the check.</param>
		/// <param name="aOperator">The comparison operator</param>
		/// <param name="aFieldValue">The value to check.</param>
		/// <param name="aValuePostFix" >POstfix to be appended '*' for wildcard. </param>
		private static void AppendSimpleParam(this StringBuilder aBuilder, string aFieldName, string aOperator, object aFieldValue, string aValuePostFix)
		{
			aBuilder.AppendSimpleParam(aFieldName,aOperator,aFieldValue,string.Empty,aValuePostFix);
		}

		/// <summary>
		/// Format the value to be used in a simple comparison.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder</param>
		/// <param name="aFieldName">The name of the field in the dataset on which to perform the check.</param>
		/// <param name="aOperator">The comparison operator</param>
		/// <param name="aFieldValue">The value to check.</param>
		/// <param name="aValuePrefix">Prefix to be appended '*' for wildcard</param>
		/// <param name="aValuePostFix">POstfix to be appended '*' for wildcard. </param>
		private static void AppendSimpleParam(this StringBuilder aBuilder, string aFieldName, string aOperator, object aFieldValue, string aValuePrefix, string aValuePostFix)
		{
			// The field name is bracketed and the value is always quoted, even for numbers. The
			// prefix and postfix sit inside the quotes, so Contains "ab" gives [F] LIKE '%ab%'.
			aBuilder.AppendFormat("[{0}] {1} '{3}{2}{4}'", aFieldName, aOperator, EscapeQuotes(aFieldValue),aValuePrefix,aValuePostFix);
		}

		/// <summary>
		/// Format the value to be used as an IN or NOT IN comparison.
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder</param>
		/// <param name="aFieldName">The name of the field in the dataset on which to perform the check.</param>
		/// <param name="aFieldValue">The value to check.</param>
		/// <param name="aParameters">The Where in parameter collection.</param>
		/// <param name="aParameterIndex">The index in the parameter collection that contains the parameter to format.</param>
		/// <param name="aIsNot">If true, this is a NOT IN comparison.</param>
		/// <param name="aExpressionType">The expression type (DataSet or Sql).</param>
		private static void AppendInParam(this StringBuilder aBuilder, string aFieldName, object aFieldValue, ICollection<object> aParameters, int aParameterIndex, bool aIsNot, ExpressionType aExpressionType)
		{
			// output the in expression at the beginning of the parameter list
			if (aParameterIndex == 0)
			{
				// The Convert wrapper is only added for Guid values in a DataSet expression, so
				// the inner test for Guid always picks 'System.Guid'. For SQL, or for any other
				// value, the field is written as a plain bracketed name.
				string modifiedFieldName = aFieldValue is Guid && aExpressionType == ExpressionType.DataSet ? string.Format("Convert([{0}], {1})", aFieldName, aFieldValue is Guid ? "'System.Guid'" : "'System.String'") : string.Format("[{0}]", aFieldName);
				aBuilder.AppendFormat("{1}({0} IN (", modifiedFieldName, aIsNot ? "NOT" : string.Empty);
			}

			// format the value for the current parameter in the in expression
			aBuilder.Append(aFieldValue is Guid && aExpressionType == ExpressionType.DataSet ? string.Format("Convert('{0}', {1})", aFieldValue,  "'System.Guid'") : string.Format("'{0}'", EscapeQuotes(aFieldValue)));

			// if this isn't the last parameter, we need to delimit the values with a comma.  otherwise, we close
			// the grouping expression started before the first parameter.
			aBuilder.Append(aParameterIndex != aParameters.Count - 1 ? ", " : "))");
		}

		/// <summary>
		/// Get the last character in the StringBuilder
		/// </summary>
		/// <param name="aBuilder">The target StringBuilder.</param>
		/// <returns>The last character in the buffer.</returns>
		private static char LastCharacter(this StringBuilder aBuilder)
		{
			// This throws on an empty builder. The caller only calls it after checking that Length
			// is not zero.
			return aBuilder[aBuilder.Length - 1];
		}
	}
}
