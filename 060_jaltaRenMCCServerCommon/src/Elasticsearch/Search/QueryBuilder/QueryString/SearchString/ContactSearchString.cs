using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString
{
	/// <summary>
	/// Represents a delimited search parameters to a catch object and its respective parsing implementations.
	/// </summary>
	internal class ContactSearchString : SearchStringBase<ContactSearchString>
	{
		/// <summary>
		/// Gets an additional filter to query with an elastic search for this query type.
		/// </summary>
		/// <returns></returns>
		public override string GetWhereRestrictions()
		{
			// No extra filter for contact searches.
			return string.Empty;
		}
	}
}
