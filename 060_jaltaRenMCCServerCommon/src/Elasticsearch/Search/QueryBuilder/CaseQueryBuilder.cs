/*
 * Builds query text for case searches by overriding the Parse hook of the shared base builder. A
 * property the case parser knows is built by that parser. Otherwise the collection parser picks
 * the names from both the property and its value. There is no separate branch for an empty
 * property here, unlike the contact, popularity and reply template builders.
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
    #region CASE QUERY BUILDER

    internal class CaseQueryBuilder
        : ElasticsearchQueryBuilderBase<CaseQueryParser, CasePropertyName, CaseSearchString, CasePropertyTerm>
    {
        #region METHODS

        protected override string Parse(string property, TermValue value)
        {
            var caseProperties = mQueryParser.GetCorrespondingPropertyNames(property);

            if (!caseProperties.Any())
            {
                // When the case parser knows no matching names, the collection parser resolves
                // names from the property and the value together and builds the part from them.
                return mCollectionQueryParser.SplitKeyValue(mCollectionQueryParser.GetCorrespondingPropertyNames(property, value), value);
            }

            return mQueryParser.SplitKeyValue(caseProperties, value);
        }

        #endregion METHODS
    }

    #endregion CASE QUERY BUILDER
}
