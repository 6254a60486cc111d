/*
 * Resolves message search terms to PropertyName values. The first constructor fills a static alias
 * table shared by all instances. Resolution tries the aliases first, then an enum name, and then a
 * localized resource string whose key is itself an alias. The predicate overrides classify
 * properties as dates, numbers, booleans, email addresses or address names. Those classes decide,
 * among other things, which values get a trailing wildcard.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal class MessageQueryParser : NonCollectionQueryParserBase<PropertyName>
    {
        /// <summary>
        /// Shared by every instance and filled only inside the constructor's lock. Keys are stored
        /// lowercased.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<PropertyName>> mAliases = new Dictionary<string, IEnumerable<PropertyName>>(System.StringComparer.InvariantCultureIgnoreCase);

        private static readonly object mAliasesLock = new object();

        public MessageQueryParser()
        {
            // Only an empty dictionary triggers filling. The lock makes other constructors wait
            // until the first one has filled it completely.
            lock (mAliasesLock)
            {
                if (!mAliases.Any())
                    AddAliases();
            }
        }

        #region Overrides of NonCollectionQueryParserBase<PropertyName>

        protected override Dictionary<string, IEnumerable<PropertyName>> Aliases => mAliases;

        public override IEnumerable<PropertyName> GetCorrespondingPropertyNames(string property)
        {
            // Aliases take priority over enum names. For example, "owner" yields
            // HandlingEmployeeId even though an enum member with a similar name might exist.
            var aliasPropertyNames = TranslateAliasToPropertyNames(property);
            if (aliasPropertyNames.Any())
                return aliasPropertyNames;

            // The parse ignores case. Enum.TryParse also accepts numeric text, so "3" resolves to
            // whichever member has that value.
            if (System.Enum.TryParse(property, true, out PropertyName propertyName))
                return new[] { propertyName };

            var resultList = new List<PropertyName>();
            // The culture name is the text before the first '|' in DateDetails, or the whole
            // string if there is no '|'.
            var cultureInfo = new CultureInfo(SearchQueryBuilder.DateDetails.Split(new[] { '|' })[0]);

            // try to match with other resources not in the default
            var resource = Properties.Resources.ResourceManager.GetResourceSet(cultureInfo, true, true);
            // The resource set for that culture is searched for a string value equal to the
            // property, ignoring case. That entry's key is then looked up as an alias. Only the
            // first match is used, because of the break.
            foreach (DictionaryEntry entry in resource.Cast<DictionaryEntry>().Where(entry => entry.Value is string && System.String.Equals((string)entry.Value, property, System.StringComparison.OrdinalIgnoreCase)))
            {
                aliasPropertyNames = TranslateAliasToPropertyNames(entry.Key as string);
                resultList.AddRange(aliasPropertyNames);
                break;
            }

            // The list is empty when no alias, enum name or resource string matched.
            return resultList;
        }

        protected override bool ShouldValueEndWithWildcard(PropertyName propertyName, QueryTerm.TermValue value)
        {
            // Dates, counters and flags are matched exactly, so they never get a trailing
            // wildcard.
            return value.ShouldEndWithWildcard()
                && !IsDateTimeProperty(propertyName)
                && !IsNumericProperty(propertyName)
                && !IsBooleanProperty(propertyName);
        }

        private bool IsBooleanProperty(PropertyName propertyName)
        {
            return propertyName == PropertyName.IsMigrated
                || propertyName == PropertyName.Suggestable;
        }

        protected override bool IsDateTimeProperty(PropertyName propertyName)
        {
            return propertyName == PropertyName.DateCreated
                || propertyName == PropertyName.DateModified
                || propertyName == PropertyName.DateReceived
                || propertyName == PropertyName.LastAgentActionDate;
        }

        protected override bool IsEmailAddressProperty(PropertyName propertyName)
        {
            switch (propertyName)
            {
                case PropertyName.From:
                case PropertyName.To:
                case PropertyName.CcAddresses:
                case PropertyName.BccAddresses:
                    return true;
            }

            return false;
        }

        protected override bool IsEmailAddressNameProperty(PropertyName propertyName)
        {
            switch (propertyName)
            {
                case PropertyName.FromName:
                case PropertyName.ToNames:
                case PropertyName.CcNames:
                case PropertyName.BccNames:
                    return true;
            }

            return false;
        }

        protected override bool IsNumericProperty(PropertyName propertyName)
        {
            switch (propertyName)
            {
                case PropertyName.SendAttempts:
                case PropertyName.RingAttempts:
                case PropertyName.Likes:
                case PropertyName.Reuses:
                    return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Runs once, from the constructor under the lock. If two aliases lowercase to the same
        /// key, the first one added stays and the later one is only logged.
        /// </summary>
        private void AddAliases()
        {
            AddAlias("folder", PropertyName.Folder);

            AddAlias("owner", PropertyName.HandlingEmployeeId);
            AddAlias("modified", PropertyName.DateModified);
            AddAlias(Properties.Resources.nickname, PropertyName.FromName);
            AddAlias(Properties.Resources.failed, PropertyName.FailedRouteReason);
            AddAlias(Properties.Resources.failures, PropertyName.FailedRouteReason);

            AddAlias(Properties.Resources.date, PropertyName.DateReceived);
            AddAlias(Properties.Resources.Subject, PropertyName.Subject);
            AddAlias(Properties.Resources.Body, PropertyName.BodyText);
            // A single alias can expand to several properties, and the search then covers both the
            // name field and the reporting field.
            AddAlias(Properties.Resources.agent, new[] { PropertyName.LastEmployeeName, PropertyName.LastAgentReporting });
            AddAlias(Properties.Resources.queue, new[] { PropertyName.LastQueueName, PropertyName.LastQueueReporting });

            AddAlias(Properties.Resources.from, new[] { PropertyName.From, PropertyName.FromName });
            AddAlias(Properties.Resources.to, new[] { PropertyName.To, PropertyName.ToNames });
            AddAlias(Properties.Resources.cc, new[] { PropertyName.CcAddresses, PropertyName.CcNames });
            AddAlias(Properties.Resources.bcc, new[] { PropertyName.BccAddresses, PropertyName.BccNames });
        }

        private void AddAlias(string alias, PropertyName propertyName)
        {
            AddAlias(alias, new[] { propertyName });
        }

        private void AddAlias(string alias, IEnumerable<PropertyName> propertyNames)
        {
            try
            {
                // Keys are lowercased with the current culture. A duplicate key makes Add throw,
                // and the catch logs it so that the remaining aliases are still added.
                mAliases.Add(alias.ToLower(), propertyNames);
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, ex);
                Logger.Log(this, Level.WARN, $"'{alias}' alias could not be inserted...");
            }
        }
    }
}
