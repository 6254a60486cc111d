/*
 * Builds query text for popularity searches by overriding the Parse hook of the shared base
 * builder. An empty property sends a copy of the value through word splitting. A property the
 * popularity parser knows is built by that parser. Any other property falls back to the collection
 * parser, which resolves names from the property and the value together.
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
    #region POPULARITY QUERY BUILDER

    internal class PopularityQueryBuilder
        : ElasticsearchQueryBuilderBase<PopularityQueryParser, PopularityPropertyName, PopularitySearchString, PopularityPropertyTerm>
    {
        #region METHODS

        protected override string Parse(
            string property,
            TermValue value)
        {
            if (property == string.Empty)
            {
                // Word splitting runs on a copy, so the value passed in stays unchanged.
                var newValue = value.Copy();
                return SplitKeyValueOrWords(newValue);
            }

            var popularityProperties = mQueryParser.GetCorrespondingPropertyNames(property);

            if (!popularityProperties.Any())
            {
                // When there is no popularity property match, the collection parser picks the
                // names from both the property and the value.
                return mCollectionQueryParser.SplitKeyValue(mCollectionQueryParser.GetCorrespondingPropertyNames(property, value), value);
            }

            return mQueryParser.SplitKeyValue(popularityProperties, value);
        }

        #endregion METHODS
    }

    #endregion POPULARITY QUERY BUILDER
}
