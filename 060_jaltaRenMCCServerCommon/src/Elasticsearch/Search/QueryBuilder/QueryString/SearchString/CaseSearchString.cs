using System.Text;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString
{
	/// <summary>
	/// Represents a delimited search parameters to a catch object and its respective parsing implementations.
	/// </summary>
	internal class CaseSearchString : SearchStringBase<CaseSearchString>
	{
		/// <summary>
		/// Gets an additional filter to query with an elastic search for this query type.
		/// </summary>
		/// <returns></returns>
		public override string GetWhereRestrictions()
		{
			var whereRestrictions = new StringBuilder();

			SetRestrictionsForTagWithValue("#LIKES>", "likes", whereRestrictions);
			SetRestrictionsForTagWithValue("#REUSES>", "reuses", whereRestrictions);

			if (mString.Contains("#CONTAINSWARNING"))
			{
				// Each clause starts with a space, so clauses can be concatenated into one filter.
				whereRestrictions.Append(" _exists_:lastwarningreason");
			}

			if (mString.Contains("#DISLIKED"))
			{
				whereRestrictions.Append(" suggestable:0");
			}

			return whereRestrictions.ToString();
		}

		private void SetRestrictionsForTagWithValue(string tag, string field, StringBuilder whereRestrictions)
		{
			if (mString.Contains(tag))
			{
				int beginIndex = mString.IndexOf(tag);
				// The value runs up to the next semicolon, so "#LIKES>5;x" gives " likes:>5".
				var endIndex = mString.IndexOf(";", beginIndex);
				if (endIndex == -1)
				{
					endIndex = mString.Length;
				}

				var valueBeginIndex = beginIndex + tag.Length;
				var value = mString.Substring(valueBeginIndex, endIndex - valueBeginIndex);

				if (!string.IsNullOrWhiteSpace(value))
				{
					whereRestrictions.Append(" ");
					whereRestrictions.Append(field);
					whereRestrictions.Append(":>");
					whereRestrictions.Append(value);
				}
			}
		}
	}
}
