/*
 * Resolves a query property first as an enum name and otherwise through the base class, then
 * builds field-specific query text for resolved names and free-text search for unresolved ones.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using System;
using System.Collections.Generic;
using System.Linq;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal abstract class NonCollectionQueryParserBase<TPropertyName> : QueryParserBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        public override IEnumerable<TPropertyName> GetCorrespondingPropertyNames(string property)
        {
            // Enum.TryParse ignores case here and also accepts numeric text, so 'datemodified' and
            // a string like '2' both resolve without consulting the base.
            if (!Enum.TryParse(property, true, out TPropertyName propertyName))
            {
                return base.GetCorrespondingPropertyNames(property);
            }

            return new[] { propertyName };
        }

        protected override string Parse(string property, QueryTerm.TermValue value)
        {
            // A property that is neither a field name nor an alias is searched as free text,
            // not as a field.
            var propertyNames = GetCorrespondingPropertyNames(property);
            if (propertyNames == null || !propertyNames.Any())
            {
                return SearchQueryBuilder.SplitKeyValueOrWords(value);
            }

            return SplitKeyValue(propertyNames, value);
        }
    }
}
