using System;
using System.Text;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString
{
	/// <summary>
	/// Represents a delimited search parameters to a catch object and its respective parsing implementations.
	/// </summary>
	internal class ReplyTemplateSearchString : SearchStringBase<ReplyTemplateSearchString>
	{
		/// <summary>
		/// Gets an additional filter to query with an elastic search for this query type.
		/// </summary>
		/// <returns></returns>
		public override string GetWhereRestrictions()
		{
			var whereRestrictions = new StringBuilder();

			SetRestrictionsForTagWithValue("#CUSTOMERTEXT=", "customertext.raw", whereRestrictions);

			return whereRestrictions.ToString();
		}

		private void SetRestrictionsForTagWithValue(string tag, string field, StringBuilder whereRestrictions)
		{
			if (mString.Contains(tag))
			{
				int beginIndex = mString.IndexOf(tag);
				// The tag value ends at the next term separator or at the end of the string. Only
				// the first occurrence of the tag is used.
				var endIndex = mString.IndexOf(";", beginIndex);
				if (endIndex == -1)
				{
					endIndex = mString.Length;
				}

				var valueBeginIndex = beginIndex + tag.Length;
				var value = mString.Substring(valueBeginIndex, endIndex - valueBeginIndex);

				if (!string.IsNullOrWhiteSpace(value))
				{
					// Quoted exact match on the raw field. Backslashes and quotes in the value are
					// escaped.
					var escapedValue = value.Replace("\\", "\\\\").Replace("\"", "\\\"");
					string valueRestriction = $"{field}:\"{escapedValue}\"";
					whereRestrictions.Append(valueRestriction);
				}
			}
		}
	}
}
