/*
 * Translates query-string property names for collection documents into Elasticsearch field paths,
 * returned as plain strings. A case-insensitive alias table expands "from", "agents", "queues" and
 * "medias" into several field paths each. For "from", the value being searched then narrows the
 * result: an all-digit value goes to the phone fields, and anything else goes to the email and
 * name fields. The predicate overrides tell the base class which of these paths hold email
 * addresses, address names or numbers. None of them is ever treated as a date.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Models;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    // ReSharper disable once InconsistentNaming
    internal class CollectionPropertyQueryParser : QueryParserBase<string>
    {
        private static readonly string ContactsNameFieldName = "contacts.name";
        private static readonly string ContactsEmailFieldName = "contacts.email";
        private static readonly string ContactsPhoneFieldName = "contacts.phone";
        private static readonly string ContactsMobileFieldName = "contacts.mobilephone";
        private static readonly string DirectoryNameFieldName = "directory.name";
        private static readonly string DirectoryEmailFieldName = "directory.email";
        private static readonly string DirectoryPhoneFieldName = "directory.phone";
        private static readonly string DirectoryMobileFieldName = "directory.mobilephone";
        /// <summary>
        /// The comparer makes alias lookup ignore case, so "FROM" and "from" reach the same eight
        /// contact and directory fields.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<string>> mAliases = new Dictionary<string, IEnumerable<string>>(System.StringComparer.InvariantCultureIgnoreCase)
        {
            {
                "from",
                new[]
                {
                    ContactsNameFieldName,
                    ContactsEmailFieldName,
                    ContactsPhoneFieldName,
                    ContactsMobileFieldName,
                    DirectoryNameFieldName,
                    DirectoryEmailFieldName,
                    DirectoryPhoneFieldName,
                    DirectoryMobileFieldName
                }
            },
            {
                "agents",
                new[]
                {
                    NestedAgentPropertyName.Agents_Reporting.ToLowerCaseString(),
                    NestedAgentPropertyName.Agents_Name.ToLowerCaseString()
                }
            },
            {
                "queues",
                new[]
                {
                    NestedQueuePropertyName.Queues_Reporting.ToLowerCaseString(),
                    NestedQueuePropertyName.Queues_Name.ToLowerCaseString()
                }
            },
            {
                "medias",
                new[]
                {
                    NestedMediaTypePropertyName.MediaTypes_MediaType.ToLowerCaseString()
                }
            }
        };

        /// <summary>
        /// This must keep the same text as the "from" alias key, because the narrowing below
        /// compares the property against it.
        /// </summary>
        private const string FromAdvancedSearchFieldName = "from";
        
        protected override Dictionary<string, IEnumerable<string>> Aliases => mAliases;

        #region Overrides of QueryParserBase<string>

        /// <summary>
        /// The single property is wrapped in a one-element array, so the base SplitKeyValue handles
        /// it the same way as a multi-field list.
        /// </summary>
        protected override string Parse(string property, QueryTerm.TermValue value)
        {
            return SplitKeyValue(new[] {property}, value);
        }

        /// <summary>
        /// The value must not be null, because string.Copy throws on null.
        /// </summary>
        public IEnumerable<string> GetCorrespondingPropertyNames(string property, string value)
        {
            // This resolves the fields with the one-argument overload, before the value is looked
            // at.
            var resolvedFields = GetCorrespondingPropertyNames(property);

            // Narrowing happens only when the alias resolved to something and the property is
            // "from", ignoring case. Every other property keeps the plain alias result.
            if (resolvedFields.Any() && string.Equals(property, FromAdvancedSearchFieldName, System.StringComparison.InvariantCultureIgnoreCase))
            {
                var sendValue = string.Copy(value);

                // At most one leading '-' is removed, then at most one '+'. For example, "-+4512"
                // becomes "4512" and counts as a phone number. However, "+-4512" leaves "-4512",
                // whose '-' is not a digit, so it is routed to the name and email fields.
                if (sendValue.StartsWith("-"))
                    sendValue = sendValue.Substring(1);
                if (sendValue.StartsWith("+"))
                    sendValue = sendValue.Substring(1);

                // Any character outside '0' to '9', such as a space or a bracket, selects the name
                // and email fields. An empty value has no such character, so it selects the phone
                // fields.
                if (sendValue.Any(@char => (@char < '0' || @char > '9')))
                {
                    return new[]
                    {
                        ContactsEmailFieldName,
                        ContactsNameFieldName,
                        DirectoryEmailFieldName,
                        DirectoryNameFieldName
                    };
                }

                return new[]
                {
                    ContactsPhoneFieldName,
                    ContactsMobileFieldName,
                    DirectoryPhoneFieldName,
                    DirectoryMobileFieldName
                };
            }

            // This is the alias result unchanged, possibly empty, for anything other than a
            // resolved "from".
            return resolvedFields;
        }

        protected override bool ShouldValueEndWithWildcard(string propertyName, QueryTerm.TermValue value)
        {
            // A trailing wildcard needs both a non-empty field path and a value that asks for one.
            // A field is never excluded because of its type here.
            return !string.IsNullOrEmpty(propertyName) && value.ShouldEndWithWildcard();
        }

        protected override bool IsDateTimeProperty(string propertyName)
        {
            return false;
        }

        protected override bool IsEmailAddressProperty(string propertyName)
        {
            // The comparison ignores case, so "Contacts.Email" also counts as an email field.
            return string.Equals(propertyName, ContactsEmailFieldName, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(propertyName, DirectoryEmailFieldName, System.StringComparison.OrdinalIgnoreCase);
        }

        protected override bool IsEmailAddressNameProperty(string propertyName)
        {
            return string.Equals(propertyName, ContactsNameFieldName, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(propertyName, DirectoryNameFieldName, System.StringComparison.OrdinalIgnoreCase);
        }

        protected override bool IsNumericProperty(string propertyName)
        {
            // This is an exact, case-sensitive match against a path that none of the aliases above
            // produce.
            return propertyName == "attachments.size";
        }
        #endregion
    }
}
