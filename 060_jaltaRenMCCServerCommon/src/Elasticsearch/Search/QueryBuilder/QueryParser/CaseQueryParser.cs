/*
 * Turns case search terms into Elasticsearch query text by mapping typed field names and aliases
 * onto CasePropertyName values and telling the shared base parser what kind of value each property
 * holds. The date, numeric and boolean checks decide how a value is handled and whether it gets a
 * trailing wildcard. DateStateModified alone gets extra handling: a relative span such as '3d'
 * becomes a '<' date before the base parser sees it, and any value that does not fit goes to the
 * base unchanged.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    internal class CaseQueryParser : NonCollectionQueryParserBase<CasePropertyName>
    {
        /// <summary>
        /// Example: '2d' matches with amount 2 and timeframe 'd', the amount becomes -2, time is
        /// now minus two days, and the base receives '&lt;' plus that formatted date in place of
        /// '2d'.
        /// </summary>
        public override string ParsePropertyValue(CasePropertyName propertyName, QueryTerm.TermValue value, bool mustNotBePresent)
        {
            if (propertyName != CasePropertyName.DateStateModified)
            {
                return base.ParsePropertyValue(propertyName, value, mustNotBePresent);
            }
            // Logs at debug level and hands the untouched value to the base parser; every rejected
            // value on the DateStateModified path goes through here.
            Func<string> CallBase = () =>
            {
                Logger.Log(this, Level.Debug, "Value '{0}' is invalid for querying case field '{1}'", value, propertyName);
            return base.ParsePropertyValue(propertyName, value, mustNotBePresent);
            };
            
            // Only a whole number followed by one unit letter, in any case, is accepted;
            // whitespace may follow the number and the unit but not lead, so ' 3d' or '1.5w' go to
            // the base.
            Match match = Regex.Match(value, @"^(\d+)\s*(h|d|w|m|y)\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return CallBase();
            }
            int amount;
            string timeframe;
            // A digit run too large for an int makes int.Parse throw, and the catch sends the
            // value to the base parser.
            try
            {
                amount = int.Parse(match.Groups[1].Value);
                timeframe = match.Groups[2].Value.ToLower();
            }
            catch
            {
                return CallBase();
            }
            // Negated so each Add call below moves back from now; '0h' gives the current time.
            amount *= -1;

            DateTime time;
            try
            {
                switch (timeframe)
                {
                    case "h":
                        time = DateTime.Now.AddHours(amount);
                        break;
                    case "d":
                        time = DateTime.Now.AddDays(amount);
                        break;
                    case "w":
                        // A count over about 306 million would overflow an int, so the product is a double.
                        time = DateTime.Now.AddDays(amount * 7.0);
                        break;
                    case "m":
                        // "m" means months, not minutes. A span reaching before year 1 throws from the
                        // Add call and goes to the base parser.
                        time = DateTime.Now.AddMonths(amount);
                        break;
                    case "y":
                        time = DateTime.Now.AddYears(amount);
                        break;
                    default:
                        return CallBase();
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return CallBase();
            }

            // The computed moment replaces the original text, formatted by
            // ToElasticsearchDateFormat after a '<' prefix.
            return base.ParsePropertyValue(propertyName, (QueryTerm.TermValue)$"<{time.ToElasticsearchDateFormat()}", mustNotBePresent);
        }

        /// <summary>
        /// Keys compare case-insensitively; 'queue' and 'agent' each expand to two properties, and
        /// 'timeinstategreaterthan' maps to DateStateModified, the one property sent through the
        /// relative-span path above.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<CasePropertyName>> mAliases =
            new Dictionary<string, IEnumerable<CasePropertyName>>(StringComparer.InvariantCultureIgnoreCase) 
            {
                { "date", new[] { CasePropertyName.DateModified } },
                { "queue", new[] { CasePropertyName.LastQueueName, CasePropertyName.LastQueueReporting } },
                { "agent", new[] { CasePropertyName.LastAgentName, CasePropertyName.LastAgentReporting } },
                { "media", new[] { CasePropertyName.LastMediaType } },
                { "timeinstategreaterthan", new[] { CasePropertyName.DateStateModified } },
            };

        protected override Dictionary<string, IEnumerable<CasePropertyName>> Aliases => mAliases;

        /// <summary>
        /// Only date-time and boolean properties suppress the wildcard here; every other property
        /// follows the value's own ShouldEndWithWildcard result.
        /// </summary>
        protected override bool ShouldValueEndWithWildcard(CasePropertyName propertyName, QueryTerm.TermValue value)
        {
            return value.ShouldEndWithWildcard() && 
                   !IsDateTimeProperty(propertyName) &&
                   !IsBooleanProperty(propertyName);
        }

        protected override bool IsDateTimeProperty(CasePropertyName propertyName)
        {
            return propertyName == CasePropertyName.DateCreated ||
                   propertyName == CasePropertyName.DateModified ||
                   propertyName == CasePropertyName.DateClosed ||
                   propertyName == CasePropertyName.DateStateModified ||
                   propertyName == CasePropertyName.NotificationDateTime;
        }

        /// <summary>
        /// Case properties hold no email addresses or names, so both email checks return false for
        /// every property.
        /// </summary>
        protected override bool IsEmailAddressProperty(CasePropertyName propertyName)
        {
            return false;
        }

        protected override bool IsEmailAddressNameProperty(CasePropertyName propertyName)
        {
            return false;
        }

        protected override bool IsNumericProperty(CasePropertyName propertyName)
        {
            return propertyName == CasePropertyName.Likes ||
                   propertyName == CasePropertyName.Reuses;
        }

        /// <summary>
        /// WasReopened and Suggestable are the boolean properties; this private check only feeds
        /// ShouldValueEndWithWildcard.
        /// </summary>
        private bool IsBooleanProperty(CasePropertyName propertyName)
        {
            return propertyName == CasePropertyName.WasReopened ||
                   propertyName == CasePropertyName.Suggestable;
        }
    }
}
