/*
 * Builds query text for contact searches by overriding the Parse hook of the shared base builder.
 * An empty property sends the value through word splitting. A property the contact parser knows is
 * built by that parser. Any other property is treated as a custom collection field whose name
 * carries a "custom." prefix.
 */
using System;
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder
{
    #region CONTACT QUERY BUILDER

    internal class ContactQueryBuilder
        : ElasticsearchQueryBuilderBase<ContactQueryParser, ContactPropertyName, ContactSearchString, ContactPropertyTerm>
    {
        #region METHODS

        protected override string Parse(string property, TermValue value)
        {
            if (property == string.Empty)
            {
                // Word splitting works on a copy, so value itself is left as it was.
                var newValue = value.Copy();
                return SplitKeyValueOrWords(newValue);
            }

            var correspondingProperties = mQueryParser.GetCorrespondingPropertyNames(property);

            if (correspondingProperties.Any())
            {
                return mQueryParser.SplitKeyValue(correspondingProperties, value);
            }

            // An unknown property becomes a custom field. For example, "region" is sent as
            // "custom.region", while "custom.region" is passed unchanged so the prefix is never
            // doubled.
            return mCollectionQueryParser.SplitKeyValue(
                new[]
                {
                    property.StartsWith("custom.") ? property : $"custom.{property}"
                },
                value);
        }

        #endregion METHODS
    }

    #endregion CONTACT QUERY BUILDER
}
