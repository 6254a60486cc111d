/*
 * Internal parser contract. The non-generic part returns a keyword pattern for a keyword and
 * property and receives the query builder through a set-only property. The generic part maps a
 * property name to index property names of an IConvertible type and splits a term value across
 * those names.
 */
using System;
using System.Collections.Generic;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal interface IQueryParser
    {
        string GetKeywordPattern(string keyword, string property);

        IElasticsearchQueryBuilder SearchQueryBuilder { set; }
    }

    internal interface IQueryParser<TPropertyName> : IQueryParser where TPropertyName : IConvertible
    {
        /// <summary>
        /// Returns an enumerable, so one property name can map to several index property names.
        /// </summary>
        IEnumerable<TPropertyName> GetCorrespondingPropertyNames(string property);

        string SplitKeyValue(
            IEnumerable<TPropertyName> propertyNames,
            TermValue value);
    }
}
