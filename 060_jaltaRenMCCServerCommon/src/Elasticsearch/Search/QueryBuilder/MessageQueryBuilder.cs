/*
 * Query builder for messages, using the message parser, property names, search string and property
 * term types. It adds nothing of its own, so Parse keeps the base behaviour of treating unknown
 * properties as free words.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder
{
    #region MESSAGE QUERY BUILDER

    internal class MessageQueryBuilder
        : ElasticsearchQueryBuilderBase<MessageQueryParser, PropertyName, MessageSearchString, MessagePropertyTerm>
    {
    }

    #endregion MESSAGE QUERY BUILDER
}
