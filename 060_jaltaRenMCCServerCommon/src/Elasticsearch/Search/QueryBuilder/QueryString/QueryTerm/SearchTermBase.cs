using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm
{
	/// <summary>
	/// Represents a search item that specifies a searchable property within and
	/// consisting of permitted search characters.
	/// </summary>
	/// <typeparam name="TSearchTerm" />
	internal abstract class SearchTermBase<TSearchTerm> : ImplicitStringBase<TSearchTerm>
		where TSearchTerm : SearchTermBase<TSearchTerm>, new()
	{
		/// <summary>
		/// Separates a property name from its value.
		/// </summary>
		protected const char KeyValueSplitChar = ':';

		/// <summary>
		/// Used to split search strings into terms and represents the OR operator for the query.
		/// </summary>
		protected const char TermSplitChar = ';';

		/// <summary>
		/// Removes forbidden leading and trailing characters and strings.
		/// </summary>
		public void Clean()
		{
			// Works only with non empty string.
			if (!string.IsNullOrEmpty(mString))
			{
				// Trim forbidden leading and trailing characters.
				RemoveForbiddenLeadingAndTrailingChars();

				// Trim forbidden leading and trailing strings.
				RemoveForbiddenLeadingAndTrailingStrings();
			}
		}

		/// <summary>
		/// Removes double-quote characters that may appear at the beginning and end of search values.
		/// </summary>
		public void TrimQuotes()
		{
			// Strips every leading and trailing double quote, not just one pair, so a value such
			// as ""a"" becomes a.
			mString = mString.TrimStart('"').TrimEnd('"');
		}

		/// <summary>
		/// Removes the NOT portion from a term, such as NOT, NOT, -, etc.
		/// </summary>
		public void RemoveNotTerm()
		{
			// The caller must first check IsNotTerm; otherwise the first character is dropped
			// whatever it is. The keyword form drops four characters, so "NOT foo" becomes "foo".
			mString = IsNotKeywordTerm()
				? mString.Substring("not ".Length)
				: mString.Substring(1);
		}

		/// <summary>
		/// Does quoted exist in this instance's underlying string.
		/// </summary>
		/// <returns></returns>
		public bool IsQuoted()
		{
			return mString.StartsWith("\"") && mString.EndsWith("\"");
		}

		/// <summary>
		/// Does this instance's underlying string return true for the IsNotKeywordTerm method or the IsNotCharacterTerm method.
		/// </summary>
		/// <returns></returns>
		public bool IsNotTerm()
		{
			return IsNotKeywordTerm() || IsNotCharacterTerm();
		}

		/// <summary>
		/// Determines if the instance's string (when converted to lower characters)
		/// starts with a not, minus sign (-).
		/// </summary>
		public bool IsNotCharacterTerm()
		{
			// ToLower has no effect on a minus sign. Only the first character is tested.
			return mString.ToLower().StartsWith("-");
		}

		/// <summary>
		/// Does this instance's underlying string contain a property name and value, using the ":" character as a delimiter
		/// </summary>
		/// <returns></returns>
		public bool ContainsPropertyValuePair()
		{
			return MatchPropertyValuePattern().Success;
		}

		/// <summary>
		/// Determines whether the instance contains OR term, for example, "SOMESTRING OR SOMEOTHERSTRING".
		/// </summary>
			/// <returns></returns>
		public bool ContainsOrTerm()
		{
			// Matching is case-insensitive but needs a space on each side, so "color" or a
			// trailing " or" does not count.
			return mString.ToLower().Contains(" or ");
		}

		/// <summary>
		/// Determines whether the instance is property value term.
		/// </summary>
		/// <returns></returns>
		public bool IsPropertyValueTerm()
		{
			// True for any colon, even one inside a quoted value or a time;
			// ContainsPropertyValuePair applies the stricter pattern.
			return mString.Contains(KeyValueSplitChar);
		}

		/// <summary>
		/// Determines whether the instance is boolean term.
		/// </summary>
		/// <returns></returns>
		public bool IsBooleanTerm()
		{
			// Case-sensitive, so only upper-case operators count as boolean terms here.
			return mString.Equals("AND") || mString.Equals("OR") || mString.Equals("NOT");
		}

		/// <summary>
		/// Determines whether the instance should end with _wildcard.
		/// </summary>
		/// <returns></returns>
		public bool ShouldEndWithWildcard()
		{
			// A value with none of these characters can take a trailing wildcard; any reserved
			// character means the value is passed on as typed.
			char[] containsElasticSearchReservedChar = @"+-=><!(){}[]^~*?:\/""".ToCharArray();
			char[] containsElasticSearchReservedTerm = @"&@".ToCharArray();

			// A single leading plus is ignored, so "+abc" still qualifies for a wildcard.
			string mStringToBeChecked = string.Copy(mString);
			if (mStringToBeChecked.StartsWith("+"))
			{
				mStringToBeChecked = mStringToBeChecked.Substring(1);
			}

			return mStringToBeChecked.IndexOfAny(containsElasticSearchReservedChar) == -1 && mStringToBeChecked.IndexOfAny(containsElasticSearchReservedTerm) == -1;
		}

		/// <summary>
		/// Gets the elastic search reserved character escaped string.
		/// </summary>
		/// <returns></returns>
		public TSearchTerm GetElasticSearchReservedCharEscapedString(bool isEmailAddressPropertyValue = false)
		{
			const string escapeChar = @"\";
			// The minus sign is escaped only for non-email values, so a hyphen inside an email
			// address stays literal. For example, a-b becomes a\-b.
			var charsToAppendEscapeChar = new List<char>(@"+=><!(){}[]^~*?:\/""");
			if (!isEmailAddressPropertyValue)
			{
				charsToAppendEscapeChar.Add('-');
			}

			string mStringToBeChecked = string.Copy(mString);
			// A leading plus is dropped instead of escaped, so "+a:b" becomes "a\:b".
			if (mStringToBeChecked.StartsWith("+"))
			{
				mStringToBeChecked = mStringToBeChecked.Substring(1);
			}

			var whereReservedCharsDetected = new StringBuilder();
			foreach (var c in mStringToBeChecked.ToCharArray())
			{
				if (charsToAppendEscapeChar.Contains(c))
				{
					whereReservedCharsDetected.Append(escapeChar);
				}
				whereReservedCharsDetected.Append(c);
			}

			return (TSearchTerm)whereReservedCharsDetected.ToString();
		}

		/// <summary>
		/// Splits the by OR term.
		/// </summary>
		/// <returns></returns>
		public TSearchTerm[] SplitByOrTerm()
		{
			// Splits on only one casing of " or ". A string that mixes "OR" and "or" is split on
			// the casing FindProperOrDelimiter finds first.
			return mString.Split(new[] { FindProperOrDelimiter() }, StringSplitOptions.None).Select(s => (TSearchTerm)s).ToArray();
		}

		/// <summary>
		/// Splits the by character.
		/// </summary>
		/// <param name="splitChar">The split character.</param>
		/// <returns></returns>
		public TSearchTerm[] SplitByChar(char splitChar)
		{
			// Empty pieces are dropped, so repeated separators do not produce empty terms.
			return mString.Split(splitChar).Where(s => !string.IsNullOrEmpty(s))
				.Select(s => new TSearchTerm { mString = s }).ToArray();
		}

		/// <summary>
		/// Splits the by space.
		/// </summary>
		/// <returns></returns>
		public TSearchTerm[] SplitBySpace()
		{
			return SplitByChar(' ');
		}

		/// <summary>
		/// Converts the underlying string into PropertyTerm-TermValue pairs.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Tuple<TProperty, TermValue>> BuildPropertyValuePairs<TProperty>()
			where TProperty : PropertyTermBase<TProperty>, new()
		{
			var termPairs = BuildPropertyValuePairsInternal<TProperty>();
			return termPairs.Select(t => new Tuple<TProperty, TermValue>(t.Item1, (TermValue)t.Item2.mString));
		}

		/// <summary>
		/// Converts the underlying string into PropertyTerm-SearchTerm pairs.
		/// </summary>
			/// <returns></returns>
		private IEnumerable<Tuple<TProperty, TSearchTerm>> BuildPropertyValuePairsInternal<TProperty>(TProperty property = default(TProperty))
			where TProperty : PropertyTermBase<TProperty>, new()
		{
			bool success;
			var match = MatchPropertyValuePattern(property, out success);
			if (!success)
			{
				// With no property/value match, the whole string is returned as a single value
				// paired with the property passed in (null at the top level).
				return new[] {new Tuple<TProperty, TSearchTerm>(match.Item2, match.Item3)};
			}

			var list = new List<Tuple<TProperty, TSearchTerm>>();
			if (!string.IsNullOrEmpty(match.Item1) && !match.Item1.IsCollectionPropertyAntecedent())
			{
				// Text before the property name becomes a value of the enclosing property, or of
				// the empty property at the top level. A collection prefix such as "notes." is not
				// emitted, because it is prepended to the property.
				list.Add(new Tuple<TProperty, TSearchTerm>(property ?? (TProperty)string.Empty, match.Item1));
			}
			list.AddRange(match.Item3.BuildPropertyValuePairsInternal(match.Item2));
			return list;
		}

		private Tuple<TSearchTerm, TProperty, TSearchTerm> MatchPropertyValuePattern<TProperty>(TProperty property, out bool success) where TProperty : PropertyTermBase<TProperty>, new()
		{
			success = true;
			var match = MatchPropertyValuePattern();
			const string pattern = @"\dT\d";
			// A digit, then T, then a digit looks like a timestamp, so it is not treated as a
			// property name. A colon inside a date-time therefore does not split the term.
			if (match.Success && !(new Regex(pattern, RegexOptions.None).Match(match.Groups[2].Value).Success))
			{
				var propValue = (TSearchTerm)match.Groups[1].Value.TrimEnd(' ');
				property = (TProperty)match.Groups[2].Value;
				var value = match.Groups[3].Value;
				if (string.IsNullOrEmpty(value))
				{
					// An empty value after the colon means "any value", so "name:" searches
					// name:*.
					value = "*";
				}

				if (propValue.IsCollectionPropertyAntecedent())
				{
					// Should be used on Score property to make it score per collection property of record.
					property.Prepend(propValue);
				}
				else if (property.IsCollectionProperty())
				{
					// A comparison on a collection property compares its element count (the size
					// sub-property); any other value searches all sub-properties.
					if (value.StartsWith(">") || value.StartsWith("<"))
					{
						property.AppendSubProperty("size");
					}
					else
					{
						property.AppendAllSubPropertiesWildcard();
					}
				}

				// A trailing "-" or "NOT" before the property name negates the pair, so "x NOT
				// name:y" moves the negation onto the property.
				if (propValue.EndsWithNotCharacter()) // Make it a notcharacter term value if it was.
				{
					property.PrependNotCharacter();

					propValue.TrimEndingNotCharacter();
				}

				return new Tuple<TSearchTerm, TProperty, TSearchTerm>(propValue, property, (TSearchTerm)value);
			}

			success = false;
			// On failure, the property is returned unchanged and the whole instance becomes the
			// value, which ends the recursion.
			return new Tuple<TSearchTerm, TProperty, TSearchTerm>((TSearchTerm)string.Empty, property, (TSearchTerm)this);
		}

		/// <summary>
		/// Does this instance's string contain a property name and value pair delimited by the KeyValueSplitChar
		/// </summary>
		/// <returns></returns>
		private Match MatchPropertyValuePattern()
		{
			if (!mString.Contains(KeyValueSplitChar))
			{
				return Match.Empty;
			}

			// Lazy group 1 takes any prefix. Group 2 is the property name, which may start with
			// digits but needs a letter or underscore and may contain dots. Group 3 is the value:
			// everything after the colon, including any later pairs.
			var propertyValueWithStartingWhiteSpacePattern = @"(.*?)([\d]*[\p{L}_][\p{L}_.\d]*)\s*" + KeyValueSplitChar +
															 @"\s*(.*)";
			var match = Regex.Match(mString, propertyValueWithStartingWhiteSpacePattern, RegexOptions.IgnoreCase);
			return match;
		}

		private bool EndsWithNotCharacter()
		{
			return mString.EndsWith("-") || mString.EndsWith(" NOT", StringComparison.OrdinalIgnoreCase);
		}

		private bool IsCollectionPropertyAntecedent()
		{
			var mStringInLowerCase = mString.ToLower();
			// "variables." appears twice and is compared case-insensitively. Any other prefix is
			// treated as ordinary text.
			return mStringInLowerCase == "attachments." ||
				   mStringInLowerCase == "custom." ||
				   mStringInLowerCase == "variables." ||
				   mStringInLowerCase == "variables." ||
				   mStringInLowerCase == "notes." ||
				   mStringInLowerCase == "usernotes." ||
				   mStringInLowerCase == "contacts." ||
				   mStringInLowerCase == "mediatypes." ||
				   mStringInLowerCase == "queues." ||
				   mStringInLowerCase == "agents.";
		}

		private void TrimEndingNotCharacter()
		{
			// Removes any trailing minus signs and then one trailing " NOT" in any case.
			mString = Util.TrimEnd(mString.TrimEnd('-'), " NOT", StringComparison.OrdinalIgnoreCase).Trim();
		}

		internal void TrimEndingOr()
		{
			mString = Util.TrimEnd(mString, " OR", StringComparison.OrdinalIgnoreCase);
		}
		internal void TrimEndingAnd()
		{
			mString = Util.TrimEnd(mString, " AND", StringComparison.OrdinalIgnoreCase);
		}

		internal void TrimEndingSpaces()
		{
			mString = mString.TrimEnd();
		}


		/// <summary>
		/// Removes colons and forbidden semicolons at the beginning and end of the term.
		/// </summary>
		private void RemoveForbiddenLeadingAndTrailingChars()
		{
			var forbiddenLeadingAndTrailingChars = new[] { KeyValueSplitChar, TermSplitChar };
			// Trimming runs before and after, so spaces around a leading or trailing colon or
			// semicolon are also removed.
			mString = mString.Trim().Trim(forbiddenLeadingAndTrailingChars).Trim();
		}

		/// <summary>
		/// Removes the and and or chars at the beginning and end of the term.
		/// </summary>
		private void RemoveForbiddenLeadingAndTrailingStrings()
		{
			// Removes whitespace or : with forbidden leading string.

			if (mString.ToLower().StartsWith("and "))
			{
				// The leading checks run only once each, so "and and x" keeps its second "and ".
				mString = mString.Substring(4);
			}
			if (mString.ToLower().EndsWith(" and"))
			{
				mString = mString.Remove(mString.Length - 4);
			}
			if (mString.ToLower().EndsWith(":and"))
			{
				// Removes only "and", keeping the colon, so "name:and" becomes "name:".
				mString = mString.Remove(mString.Length - 3);
			}

			if (mString.ToLower().StartsWith("or "))
			{
				mString = mString.Substring(3);
			}
			if (mString.ToLower().EndsWith(" or"))
			{
				mString = mString.Remove(mString.Length - 3);
			}
			if (mString.ToLower().EndsWith(":or"))
			{
				// Keeps the colon, so "name:or" becomes "name:".
				mString = mString.Remove(mString.Length - 2);
			}

			if (mString.ToLower().EndsWith(" not"))
			{
				mString = mString.Remove(mString.Length - 4);
			}
		}

		private bool IsNotKeywordTerm()
		{
			// Needs a trailing space, so a word such as "nothing" is not read as a negation.
			return mString.ToLower().StartsWith("not ");
		}

		/// <summary>
		/// Finds the proper or delimiter.
		/// </summary>
		/// <returns></returns>
		private string FindProperOrDelimiter()
		{
			// The first casing found wins. "oR" is the fallback, even when no OR is present at
			// all.
			if (mString.Contains(" or "))
			{
				return " or ";
			}
			if (mString.Contains(" OR "))
			{
				return " OR ";
			}
			if (mString.Contains(" Or "))
			{
				return " Or ";
			}
			return " oR ";
		}
	}
}
