using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
	/// <summary>
	/// Holds a parsed filter as an ordered list of terms, plus a case-insensitive lookup by field
	/// name.
	/// </summary>
	public class FilterExpression
	{
		// the list of filter terms in the (already validated) order they were supplied by the expression
		public List<FilterTerm> OrderedFilterTerms
		{
			get { return m_orderedFilterTerms; }
			set { m_orderedFilterTerms = value; }
		}

		// used to quickly retrieve based on the field name filter term (capitalization insensitive)
		private Dictionary<string, List<FilterTerm>> m_filterTermsLookup = new Dictionary<string, List<FilterTerm>>();

		// the list of filter terms in the (already validated) order they were supplied by the expression
		private List<FilterTerm> m_orderedFilterTerms = new List<FilterTerm>();

		public FilterExpression()
		{
		}

		// parses the string and returns false if invalid and creates a FilterExpression if valid
		public static bool TryParse(string s, out FilterExpression result)
		{
			bool isSuccess = false;

			// allocate this up front regardless if the parsing succeeds or not
			result = new FilterExpression();

			try
			{
				// Each match is one term: [field] operator "value", followed by an optional & or |
				// that joins it to the next term. Backslash escapes ] and " inside the field and
				// value. Only =, contains, <>, < and > are accepted here, so StartsWith and
				// EndsWith terms come only from terms built in code. Example: [Name] = "Bob" &
				// [Age] > "3" yields two terms.
				Regex regex = new Regex(
					@"(?<!\\)(?:\\\\)*\[(?<field>(?:(?:\\.|[^\\\[])*))\]\s*(?<comparisonOperator>=|contains|<>|<|>)\s*(?<!\\)(?:\\\\)*""(?<value>(?:(?:\\.|[^\\""])*))""\s*(?<logicalOperator>[|&]){0,1}");

				Match match = regex.Match(s);
				while (match.Success)
				{
					// Success means at least one term matched. Text the regex cannot read is
					// skipped rather than rejected, and a string with no terms returns false with
					// a null result.
					isSuccess = true;

					FilterTerm filterTerm = new FilterTerm(
						match.Groups["field"].Value, match.Groups["comparisonOperator"].Value, match.Groups["value"].Value, match.Groups["logicalOperator"].Value);
					result.AddFilterTerm(filterTerm);

					// advance to the next match
					match = match.NextMatch();
				}
			}
			catch (ArgumentException ex)
			{
				Logger.Log(Level.Error, "Error in FilterExpression TryParse Regex {0}", ex.ToString());
				isSuccess = false;
			}

			if (!isSuccess)
				result = null;

			return isSuccess;
		}

		public void AddFilterTerm(FilterTerm aFilterTerm)
		{
			List<FilterTerm> terms = null;
			// Keys are lower-cased, so "Name" and "NAME" share one list.
			if (m_filterTermsLookup.TryGetValue(aFilterTerm.Field.ToLower(), out terms))
			{
				terms.Add(aFilterTerm);
			}
			else
			{
				terms = new List<FilterTerm>();
				terms.Add(aFilterTerm);

				m_filterTermsLookup.Add(aFilterTerm.Field.ToLower(), terms);
			}

			m_orderedFilterTerms.Add(aFilterTerm);
		}

		// evaluates this filter expression with the given target object
		public bool Evaluate(object target)
		{
			// With no terms the expression evaluates to true.
			bool isMatched = true;

			//  for operator evaluation, we're assuming that we are going from left to right so that we have already evaluated the left expression
			//  and just need to modify that (which end up being precedented by parenthesis to ensure ordering)
			//  therefore we need to carry over the operator
			FilterTermLogicalOperator currentLogicalOperator = FilterTermLogicalOperator.None;

			for (int i = 0; i < m_orderedFilterTerms.Count; i++)
			{
				FilterTerm filterTerm = m_orderedFilterTerms[i];

				bool isTermMatched = filterTerm.Evaluate(target);

				switch (currentLogicalOperator)
				{
					// Evaluation runs strictly left to right with no precedence: A | B & C is
					// computed as (A | B) & C. A term that carries no operator leaves the running
					// result unchanged for the term after it.
					case FilterTermLogicalOperator.None:
						// if it's the first term, seed it with isMatched
						if (i == 0)
							isMatched = isTermMatched;
						break;

					case FilterTermLogicalOperator.And:
						isMatched &= isTermMatched;
						break;

					case FilterTermLogicalOperator.Or:
						isMatched |= isTermMatched;
						break;
				}

				// for the next filter term, we want to operator to orient around it
				currentLogicalOperator = filterTerm.LogicalOperator;
			}

			return isMatched;
		}

		// if the same field in the filter term list is used more than once, they are grouped together.
		public List<KeyValuePair<string, List<FilterTerm>>> GetOrderedTermsGroupedByField()
		{
			List<KeyValuePair<string, List<FilterTerm>>> orderedGroupedFilterTerms = new List<KeyValuePair<string, List<FilterTerm>>>();
			foreach (FilterTerm term in m_orderedFilterTerms)
			{
				// The first spelling of a field seen decides the group key, and groups keep the
				// order in which each field first appeared.
				if (!orderedGroupedFilterTerms.Exists(t => term.Field.Equals(t.Key, StringComparison.OrdinalIgnoreCase)))
					orderedGroupedFilterTerms.Add(new KeyValuePair<string, List<FilterTerm>>(term.Field, m_filterTermsLookup[term.Field.ToLower()]));
			}

			return orderedGroupedFilterTerms;
		}
	}

	public class FilterTerm
	{
		public string Field { get; set; }

		public string Value { get; set; }

		public FilterTermComparisonOperator ComparisonOperator { get; set; }

		public FilterTermLogicalOperator LogicalOperator { get; set; }

		public FilterTerm()
		{
		}

		// setup file filter term with string values
		public FilterTerm(string field, string compareOperator, string value, string logicalOperator)
		{
			Field = field;

			FilterTermComparisonOperator parsedCompareOperator = FilterTermComparisonOperator.None;
			tryParseCompareOperator(compareOperator, out parsedCompareOperator);
			ComparisonOperator = parsedCompareOperator;

			Value = value;

			FilterTermLogicalOperator parsedLogicalOperator = FilterTermLogicalOperator.None;
			tryParseOperator(logicalOperator, out parsedLogicalOperator);
			LogicalOperator = parsedLogicalOperator;
		}

		/// <summary>
		/// An empty or unrecognised operator leaves None, which is also the value for the last term
		/// in an expression.
		/// </summary>
		private bool tryParseOperator(string s, out FilterTermLogicalOperator result)
		{
			bool isSuccess = true;
			result = FilterTermLogicalOperator.None;

			string trimmedOperator = s.Trim();
			if (trimmedOperator.Equals("&", StringComparison.OrdinalIgnoreCase))
				result = FilterTermLogicalOperator.And;
			else if (trimmedOperator.Equals("|", StringComparison.OrdinalIgnoreCase))
				result = FilterTermLogicalOperator.Or;
			else
				isSuccess = false;

			return isSuccess;
		}

		private bool tryParseCompareOperator(string s, out FilterTermComparisonOperator result)
		{
			bool isSuccess = true;
			result = FilterTermComparisonOperator.None;

			string trimmedOperator = s.Trim();
			if (trimmedOperator.Equals("=", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.Equals;
			else if (trimmedOperator.Equals("<>", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.NotEqual;
			else if (trimmedOperator.Equals("<", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.LessThan;
			else if (trimmedOperator.Equals(">", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.GreaterThan;
			else if (trimmedOperator.Equals("contains", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.Contains;
			else if (trimmedOperator.Equals("startsWith", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.StartsWith;
			else if (trimmedOperator.Equals("endsWith", StringComparison.OrdinalIgnoreCase))
				result = FilterTermComparisonOperator.EndsWith;
			else
				isSuccess = false;

			return isSuccess;
		}

		public bool Evaluate(object target)
		{
			bool isMatch = false;
			PropertyInfo targetProperty = null;
			// A "forcefire" field always matches and skips the property lookup altogether.
			if (Field.Equals("forcefire", StringComparison.InvariantCultureIgnoreCase))
			{
				isMatch = true;
			}
			else
			{
				try
				{
					// The lookup is case-sensitive and covers public instance properties only. An
					// unknown field leaves the term unmatched.
					targetProperty = target.GetType().GetProperty(Field);
				}
				catch (ArgumentNullException)
				{
					Logger.Log(Level.Info, new Token(typeof(FilterTerm)), "Field is null for the Filter term");
				}
			}
			if (targetProperty != null)
			{
				object targetPropertyValue = targetProperty.GetValue(target, null);
				object comparisonValue = null;
				{
					// Guid has no conversion through Convert.ChangeType, so it is parsed directly.
					// All other types are converted from the string value into the property's
					// type, so the comparison is made on typed values. A value that cannot be
					// converted leaves the term unmatched.
					try
					{
						if (targetProperty.PropertyType == typeof(Guid))
							comparisonValue = new Guid(Value);
						else
							comparisonValue = Convert.ChangeType(Value, targetProperty.PropertyType);
					}
					catch (FormatException)
					{
						comparisonValue = null;
					}
					catch (InvalidCastException)
					{
						comparisonValue = null;
					}
					catch (OverflowException)
					{
						comparisonValue = null;
					}
				}

				// A null property value never matches, not even for NotEqual.
				if (targetPropertyValue != null && comparisonValue != null)
				{
					switch (ComparisonOperator)
					{
						case FilterTermComparisonOperator.Equals:
							isMatch = comparisonValue.Equals(targetPropertyValue);
							break;

						case FilterTermComparisonOperator.NotEqual:
							isMatch = !comparisonValue.Equals(targetPropertyValue);
							break;

						case FilterTermComparisonOperator.LessThan:
							// The property value is the left operand: "<" matches when the
							// property value is less than the filter value.
							if (targetPropertyValue is IComparable && comparisonValue is IComparable)
								isMatch = ((IComparable)targetPropertyValue).CompareTo(comparisonValue) < 0;
							break;

						case FilterTermComparisonOperator.GreaterThan:
							if (targetPropertyValue is IComparable && comparisonValue is IComparable)
								isMatch = ((IComparable)targetPropertyValue).CompareTo(comparisonValue) > 0;
							break;

						case FilterTermComparisonOperator.Contains:
							// Contains, StartsWith and EndsWith compare the ToString forms and are
							// case-sensitive.
							isMatch = targetPropertyValue.ToString().Contains(comparisonValue.ToString());
							break;

						case FilterTermComparisonOperator.StartsWith:
							isMatch = targetPropertyValue.ToString().StartsWith(comparisonValue.ToString());
							break;

						case FilterTermComparisonOperator.EndsWith:
							isMatch = targetPropertyValue.ToString().EndsWith(comparisonValue.ToString());
							break;
					}
				}
			}

			return isMatch;
		}
	}
}
