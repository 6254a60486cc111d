/*
 * Builds query text for reply template searches by overriding the Parse hook of the shared base
 * builder. An empty property sends a copy of the value through word splitting. A property the
 * reply template parser knows is built by that parser. Any other property falls back to the
 * collection parser, which resolves names from the property and the value together.
 */
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder
{
    #region REPLY TEMPLATE QUERY BUILDER

    internal class ReplyTemplateQueryBuilder
        : ElasticsearchQueryBuilderBase<ReplyTemplateQueryParser, ReplyTemplatePropertyName, ReplyTemplateSearchString, ReplyTemplatePropertyTerm>
    {
        #region METHODS

        protected override string Parse(
            string property,
            TermValue value)
        {
            if (property == string.Empty)
            {
                // The copy keeps the caller's value untouched by the word-splitting steps.
                var newValue = value.Copy();
                return SplitKeyValueOrWords(newValue);
            }

            var replyTemplateProperties = mQueryParser.GetCorrespondingPropertyNames(property);

            if (!replyTemplateProperties.Any())
            {
                // With no reply template match, the names come from the collection parser, which
                // looks at the property together with the value.
                return mCollectionQueryParser.SplitKeyValue(mCollectionQueryParser.GetCorrespondingPropertyNames(property, value), value);
            }

            return mQueryParser.SplitKeyValue(replyTemplateProperties, value);
        }

        #endregion METHODS
    }

    #endregion REPLY TEMPLATE QUERY BUILDER
}
