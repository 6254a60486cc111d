/*
 * Query builder for voice records, using the voice parser, property names, search string and
 * property term types. It adds no members, so the base Parse sends properties the voice parser
 * does not know to word splitting.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder
{
    #region VOICE QUERY BUILDER

    internal class VoiceQueryBuilder
        : ElasticsearchQueryBuilderBase<VoiceQueryParser, VoicePropertyName, VoiceSearchString, VoicePropertyTerm>
    {
    }

    #endregion VOICE QUERY BUILDER
}
