/*
 * Tests one cell value against one filter criterion. LIKE becomes an anchored regular expression,
 * and every other operator maps the result of CsvHelpers.CompareValues to a boolean.
 */
using System;
using System.Text.RegularExpressions;

namespace SalesforceOps
{
	internal class RowFilter
	{
		public static string EqualOperator = "=";
		public static string NotEqualOperator = "<>";
		public static string GreaterOperator = ">";
		public static string LessOperator = "<";
		public static string GreaterOrEqualOperator = ">=";
		public static string LessOrEqualOperator = "<=";
		public static string LikeOperator = "LIKE";
		public static string PercentWildcard = "%";
		public static string SingleCharWildcard = "?";
		private static string RegexStart = "^";
		private static string RegexEnd = "$";
		private static string AnyCharsPattern = "(.|\n)*";
		private static string OptionalCharPattern = "(.|\n)?";
		private int operatorCode;
		private string operatorName = EqualOperator;
		private string criteria = "";
		internal RowFilter()
		{
		}
		public int GetOperatorCode()
		{
			int code = operatorCode;
			return code;
		}
		public bool Matches(string value, NodeDictionary cache)
		{
			bool result;
			if (LikeOperator.Equals(this.operatorName))
			{
				if (value == null)
					value = "";
				// '%' stands for any run of characters and '?' for at most one, with newlines
				// included; any other regex metacharacter in the criteria keeps its regex meaning,
				// so '.' matches any character.
				string pattern = CsvHelpers.ReplaceText(this.criteria, PercentWildcard, AnyCharsPattern);
				pattern = CsvHelpers.ReplaceText(pattern, SingleCharWildcard, OptionalCharPattern);
				// With Multiline, ^ and $ also match at line breaks, so a pattern can match a
				// single line of a multi-line value.
				Regex regex = new Regex(RegexStart + pattern + RegexEnd, RegexOptions.Multiline);
				result = regex.Match(value).Success;
			}
			else
			{
				// The criteria is the left operand, so the operators are read from the value's
				// side: with criteria "10" and value "12", the comparison is -1, so ">" and ">="
				// match.
				int comparison = CsvHelpers.CompareValues(this.criteria, value, cache);
				if (EqualOperator.Equals(this.operatorName))
					result = comparison == 0;
				else if (NotEqualOperator.Equals(this.operatorName))
					result = comparison != 0;
				else if (GreaterOperator.Equals(this.operatorName))
					result = comparison < 0;
				else if (LessOperator.Equals(this.operatorName))
					result = comparison > 0;
				else if (GreaterOrEqualOperator.Equals(this.operatorName))
					result = comparison <= 0;
				else if (LessOrEqualOperator.Equals(this.operatorName))
					result = comparison >= 0;
				else
					throw new ConfigurationException("Invalid operator " + this.operatorName);
			}
			return result;
		}
	}
}
