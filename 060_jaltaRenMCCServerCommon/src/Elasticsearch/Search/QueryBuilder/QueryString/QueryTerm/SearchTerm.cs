/*
 * Wraps one term of a search string and strips or inspects markers in it before it becomes a
 * query. RemoveTags and RemoveIncludeExcludeDrafts rewrite the wrapped string in place. The
 * keyword methods detect _exists_: or _missing_: and hand the field to the query parser for its
 * pattern.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;

using System;
using System.Text.RegularExpressions;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm
{
	/// <summary>
	/// Represents a term that represents a space delimited search value.
	/// </summary>
	internal class SearchTerm : SearchTermBase<SearchTerm>
	{
		private const string mNoValueKeyword = "_missing_";

		private const string mHasValueKeyword = "_exists_";

		public string GetDateDetails()
		{
			try
			{
				// Returns the text between the first and second colon, so "a:b:c" gives "b". With
				// no colon, index 1 is out of range and the catch returns empty.
				return mString.Split(KeyValueSplitChar)[1];
			}
			catch
			{
				return string.Empty;
			}
		}

		public string GetHasValuePattern(IQueryParser queryParser)
		{
			return GetKeywordPattern(queryParser, mHasValueKeyword);
		}

		public string GetNoValuePattern(IQueryParser queryParser)
		{
			return GetKeywordPattern(queryParser, mNoValueKeyword);
		}

		/// <summary>
		/// Searches for "DateDetails".
		/// </summary>
		/// <returns></returns>
		public bool HasDateDetails()
		{
			return mString.Contains("DateDetails");
		}

		public bool HasNoValueKeyword()
		{
			return mString.Contains($"{mNoValueKeyword}{KeyValueSplitChar}");
		}

		public bool HasValueKeyword()
		{
			return mString.Contains($"{mHasValueKeyword}{KeyValueSplitChar}");
		}
		public void RemoveIncludeExcludeDrafts()
		{
			mString = mString.Replace("***INCLUDE_DRAFTS***", string.Empty).Replace("***INACTIVE_DRAFTS***", string.Empty);
		}

		public void RemoveTags()
		{
			// Tags that carry a value cut the string at the tag, so any text after the tag is
			// dropped too. The other two tags are removed in place.
			RemoveLikesGreaterThanTag();
			RemoveReusesGreaterThanTag();
			RemoveContainsWarningTag();
			RemoveDislikedTag();
			RemoveCustomerTextEqualsTag();
		}

		private void RemoveLikesGreaterThanTag()
		{
			RemoveTagWithValue("#LIKES>");
		}

		private void RemoveReusesGreaterThanTag()
		{
			RemoveTagWithValue("#REUSES>");
		}

		private void RemoveTagWithValue(string tag)
		{
			if (mString.Contains(tag))
			{
				mString = mString.Substring(0, mString.IndexOf(tag));
			}
		}

		private void RemoveContainsWarningTag()
		{
			mString = mString.Replace("#CONTAINSWARNING", string.Empty);
		}

		private void RemoveDislikedTag()
		{
			mString = mString.Replace("#DISLIKED", string.Empty);
		}

		private void RemoveCustomerTextEqualsTag()
		{
			RemoveTagWithValue("#CUSTOMERTEXT=");
		}


		private string GetKeywordPattern(IQueryParser queryParser, string keyword)
		{
			// Finds the first word before a colon (group 2) and one character plus word characters
			// after it (group 3). For example, "_exists_:title" gives "_exists_" and "title",
			// since \w includes underscores. The keyword comparison is case-sensitive even though
			// the regex ignores case.
			string pattern =
				@"(.*?)(\w+)\s*" + KeyValueSplitChar + @"\s*(.\w+)";
			Match match = Regex.Match(mString, pattern, RegexOptions.IgnoreCase);

			if (!match.Success)
			{
				return string.Empty;
			}

			string value = match.Groups[3].Value;

			return match.Groups[2].Value == keyword
				? queryParser.GetKeywordPattern(keyword, value)
				: string.Empty;
		}
	}
}
