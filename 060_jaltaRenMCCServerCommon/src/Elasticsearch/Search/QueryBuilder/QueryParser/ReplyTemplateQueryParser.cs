/*
 * Maps reply template search terms onto ReplyTemplatePropertyName values for the shared
 * non-collection parser. Only a 'date' alias is defined, pointing at DateModified, and only
 * DateCreated and DateModified are classed as special, being dates; no property is treated as
 * email, numeric or boolean.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal class ReplyTemplateQueryParser : NonCollectionQueryParserBase<ReplyTemplatePropertyName>
    {
        /// <summary>
        /// Case-insensitive key lookup, so 'Date' and 'DATE' also resolve to DateModified.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<ReplyTemplatePropertyName>> mAliases = new Dictionary<string, IEnumerable<ReplyTemplatePropertyName>>(StringComparer.InvariantCultureIgnoreCase)
        {
            { "date", new[] { ReplyTemplatePropertyName.DateModified } }
        };

        protected override Dictionary<string, IEnumerable<ReplyTemplatePropertyName>> Aliases => mAliases;

        #region Methods - Value Type Determination

        /// <summary>
        /// Determines whether the value should end with an Elasticsearch wildcard.
        /// </summary>
        /// <param name="propertyName">The value's corresponding property name which can be used to determine its type.</param>
        /// <param name="value">The value.</param>
        protected override bool ShouldValueEndWithWildcard(ReplyTemplatePropertyName propertyName, QueryTerm.TermValue value)
        {
            // Since IsNumericProperty is always false, in practice only the two date properties
            // block a trailing wildcard.
            return value.ShouldEndWithWildcard() &&
                   !IsDateTimeProperty(propertyName) &&
                   !IsNumericProperty(propertyName);
        }
        
        protected override bool IsDateTimeProperty(ReplyTemplatePropertyName propertyName)
        {
            return propertyName == ReplyTemplatePropertyName.DateCreated ||
                   propertyName == ReplyTemplatePropertyName.DateModified;
        }

        /// <summary>
        /// Reply templates have no email address or name fields, so both checks return false for
        /// any property.
        /// </summary>
        protected override bool IsEmailAddressProperty(ReplyTemplatePropertyName propertyName)
        {
            return false;
        }

        protected override bool IsEmailAddressNameProperty(ReplyTemplatePropertyName propertyName)
        {
            return false;
        }

        /// <summary>
        /// No reply template property is numeric; marking one here would also stop its values from
        /// getting a wildcard.
        /// </summary>
        protected override bool IsNumericProperty(ReplyTemplatePropertyName propertyName)
        {
            return false;
        }

        #endregion
    }
}
