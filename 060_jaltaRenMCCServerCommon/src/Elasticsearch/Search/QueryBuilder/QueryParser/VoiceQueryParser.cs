/*
 * Maps voice search terms onto VoicePropertyName values for the shared non-collection parser,
 * classifying date, numeric, email address and email name properties. The alias table is static
 * and starts empty; the first constructor call fills it from a resource string, and later
 * constructions see a non-empty table and skip the fill. AddAlias logs and carries on instead of
 * throwing when an entry cannot be inserted.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal class VoiceQueryParser : NonCollectionQueryParserBase<VoicePropertyName>
    {
        #region Constructor

        public VoiceQueryParser()
        {
            // The check and the add are locked, so only one thread building a parser fills the table.
            lock (mAliases)
            {
                if (mAliases.Any()) return;

                AddAliases();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shared by all instances and case-insensitive, so the lowercasing in AddAlias does not
        /// change which lookups match.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<VoicePropertyName>> mAliases = new Dictionary<string, IEnumerable<VoicePropertyName>>(StringComparer.InvariantCultureIgnoreCase);

        protected override Dictionary<string, IEnumerable<VoicePropertyName>> Aliases => mAliases;

        #endregion

        #region Methods - Support
        /// <summary>
        /// Determines whether the value should end with an Elasticsearch wildcard.
        /// </summary>
        /// <param name="propertyName">The value's corresponding property name which can be used to determine its type.</param>
        /// <param name="value">The value.</param>
        protected override bool ShouldValueEndWithWildcard(VoicePropertyName propertyName, QueryTerm.TermValue value)
        {
            // Date and numeric properties never get a trailing wildcard; the email checks play no
            // part in this decision.
            return value.ShouldEndWithWildcard() && 
                   !IsDateTimeProperty(propertyName) &&
                   !IsNumericProperty(propertyName);
        }

        protected override bool IsDateTimeProperty(VoicePropertyName propertyName)
        {
            return propertyName == VoicePropertyName.DateCreated ||
                   propertyName == VoicePropertyName.DateModified ||
                   propertyName == VoicePropertyName.DateReceived ||
                   propertyName == VoicePropertyName.LastAgentActionDate;
        }

        protected override bool IsEmailAddressProperty(VoicePropertyName propertyName)
        {
            return propertyName == VoicePropertyName.From ||
                   propertyName == VoicePropertyName.To;
        }

        protected override bool IsEmailAddressNameProperty(VoicePropertyName propertyName)
        {
            return propertyName == VoicePropertyName.FromName ||
                   propertyName == VoicePropertyName.ToNames;
        }

        protected override bool IsNumericProperty(VoicePropertyName propertyName)
        {
            return propertyName == VoicePropertyName.RingAttempts;
        }

        #endregion

        #region Methods - Aliases
        private void AddAliases()
        {
            // The alias text is read from the resources, and unlike the other parsers' 'date'
            // alias it maps to DateReceived.
            AddAlias(Properties.Resources.date, VoicePropertyName.DateReceived);
        }

        private void AddAlias(string alias, VoicePropertyName propertyName)
        {
            // Wraps one property in a one-element array so both overloads share the same insert
            // and error handling.
            AddAlias(alias, new [] { propertyName });
        }

        private void AddAlias(string alias, IEnumerable<VoicePropertyName> propertyNames)
        {
            try
            {
                // Dictionary.Add throws on a duplicate key and ToLower throws on a null alias;
                // either is caught below and logged with a warning, and the table keeps its
                // earlier entries.
                mAliases.Add(alias.ToLower(), propertyNames);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                Logger.Log(this, Level.Warn, $"'{alias}' alias could not be inserted...");
            }
        }
        #endregion
    }
}
