/*
 * Resolves contact search terms to ContactPropertyName values. The alias table maps the localized
 * date word to DateCreated and "modified" to DateModified. Date and email properties never get a
 * trailing wildcard, and no contact property is treated as an address name or a number.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal class ContactQueryParser : NonCollectionQueryParserBase<ContactPropertyName>
    {
        /// <summary>
        /// ToDictionary builds a new dictionary with the default, case-sensitive comparer and
        /// lowercased keys. As a result, the ignore-case comparer given above does not carry over
        /// to the final table.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<ContactPropertyName>> mAliases = new Dictionary<string, IEnumerable<ContactPropertyName>>(System.StringComparer.InvariantCultureIgnoreCase)
        {
            {
                Properties.Resources.date,
                new[]
                {
                    ContactPropertyName.DateCreated
                }
            },
            {
                "modified",
                new[]
                {
                    ContactPropertyName.DateModified
                }
            }
        }.ToDictionary(kvp => kvp.Key.ToLower(), kvp => kvp.Value);

        #region Overrides NonCollectionQueryParserBase<ContactPropertyName>

        protected override Dictionary<string, IEnumerable<ContactPropertyName>> Aliases => mAliases;

        /// <summary>
        /// Even when the value asks for a wildcard, date and email properties are searched without
        /// one.
        /// </summary>
        protected override bool ShouldValueEndWithWildcard(ContactPropertyName propertyName, QueryString.QueryTerm.TermValue value)
        {
            return value.ShouldEndWithWildcard()
                   && !IsDateTimeProperty(propertyName)
                   && !IsEmailAddressProperty(propertyName);
        }

        protected override bool IsDateTimeProperty(ContactPropertyName propertyName)
        {
            return propertyName == ContactPropertyName.DateCreated
                || propertyName == ContactPropertyName.DateModified;
        }

        protected override bool IsEmailAddressProperty(ContactPropertyName propertyName)
        {
            return propertyName == ContactPropertyName.Email;
        }

        protected override bool IsEmailAddressNameProperty(ContactPropertyName propertyName)
        {
            // Contacts have no separate address-name property, so name-specific handling never
            // applies.
            return false;
        }

        protected override bool IsNumericProperty(ContactPropertyName propertyName)
        {
            return false;
        }

        #endregion
    }
}
