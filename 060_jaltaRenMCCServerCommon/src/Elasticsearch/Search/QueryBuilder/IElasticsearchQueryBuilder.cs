/*
 * Internal contract for turning a user search string into query text. MakeQuery builds the whole
 * query, the two generic split methods handle one parsed search term of a SearchTermBase type, and
 * MakeOrQuery maps OR conditions to a new list of key-value pairs.
 */
using System.Collections.Generic;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder
{
    internal interface IElasticsearchQueryBuilder
    {
        string DateDetails { get; }

        string MakeQuery(string searchString);

        /// <summary>
        /// The constraint lets the builder create the term type with new() and requires it to
        /// derive from SearchTermBase of itself.
        /// </summary>
        string SplitKeyValueOrWords<T>(T searchTerm)
            where T : SearchTermBase<T>, new();

        string SplitKeyValue<T>(T searchTerm)
            where T : SearchTermBase<T>, new();

        List<KeyValuePair<string, string>> MakeOrQuery(List<KeyValuePair<string, string>> orConditions);

    }
}
