using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString
{
	/// <summary>
	/// Represents a delimited search parameters to a catch object and its respective parsing implementations.
	/// </summary>
	/// <typeparam name="TSearchString" />
	internal abstract class SearchStringBase<TSearchString> : SearchTermBase<TSearchString>
		where TSearchString : SearchStringBase<TSearchString>, new()
	{
		public IEnumerable<SearchTerm> Terms => mString.Split(TermSplitChar).Select(s => (SearchTerm)s);

		/// <summary>
		/// Gets an additional filter to query with an elastic search for this query type.
		/// </summary>
		/// <returns></returns>
		public abstract string GetWhereRestrictions();
	}
}
