/*
 * Maps popularity search terms onto PopularityPropertyName values for the shared non-collection
 * parser, adding three aliases and classifying properties as date, numeric or boolean. That
 * classification decides whether a value may end with a wildcard: date, numeric and boolean fields
 * never get one.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal class PopularityQueryParser : NonCollectionQueryParserBase<PopularityPropertyName>
    {
        /// <summary>
        /// Keys compare case-insensitively; 'employee' searches both the id and the name, and
        /// 'suggestion' both InteractionId and CaseId, so one term can hit either field.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<PopularityPropertyName>> mAliases = new Dictionary<string, IEnumerable<PopularityPropertyName>>(StringComparer.InvariantCultureIgnoreCase) 
        {
            { "date", new[] { PopularityPropertyName.DateModified } },
            { "employee", new[] { PopularityPropertyName.EmployeeId, PopularityPropertyName.EmployeeName } },
            { "suggestion", new[] { PopularityPropertyName.InteractionId, PopularityPropertyName.CaseId } },
        };

        protected override Dictionary<string, IEnumerable<PopularityPropertyName>> Aliases => mAliases;

        #region Methods - Value Type Determination

        /// <summary>
        /// Determines whether the value should end with an Elasticsearch wildcard.
        /// </summary>
        /// <param name="propertyName">The value's corresponding property name which can be used to determine its type.</param>
        /// <param name="value">The value.</param>
        protected override bool ShouldValueEndWithWildcard(PopularityPropertyName propertyName, QueryTerm.TermValue value)
        {
            // Example: for Reuses the numeric check is true, so the result is false whatever the
            // value says; for a text property it equals value.ShouldEndWithWildcard().
            return value.ShouldEndWithWildcard() && 
                   !IsDateTimeProperty(propertyName) &&
                   !IsNumericProperty(propertyName) &&
                   !IsBooleanProperty(propertyName);
        }

        /// <summary>
        /// These four properties count as dates, and each of them also blocks the trailing
        /// wildcard.
        /// </summary>
        protected override bool IsDateTimeProperty(PopularityPropertyName propertyName)
        {
            return propertyName == PopularityPropertyName.DateCreated ||
                   propertyName == PopularityPropertyName.DateModified ||
                   propertyName == PopularityPropertyName.DateLiked ||
                   propertyName == PopularityPropertyName.DateLastReused;
        }

        /// <summary>
        /// Popularity records have no email fields, so both email checks are false for every
        /// property.
        /// </summary>
        protected override bool IsEmailAddressProperty(PopularityPropertyName propertyName)
        {
            return false;
        }

        protected override bool IsEmailAddressNameProperty(PopularityPropertyName propertyName)
        {
            return false;
        }

        protected override bool IsNumericProperty(PopularityPropertyName propertyName)
        {
            return propertyName == PopularityPropertyName.Reuses;
        }

        /// <summary>
        /// Liked is the only boolean; this private check is used just for the wildcard decision.
        /// </summary>
        private bool IsBooleanProperty(PopularityPropertyName propertyName)
        {
            return propertyName == PopularityPropertyName.Liked;
        }

        #endregion
    }
}
