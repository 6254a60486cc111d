/*
 * Runs conversation searches, counts and score searches against an ISearch backend, and turns the
 * raw results into ConversationModel or ScoreModel lists. The constructor decides once whether the
 * enterprise uses site-based security. Under that mode each query method requires a non-empty site
 * ID; otherwise it replaces the site ID with Guid.Empty. Each Employee overload forwards the
 * employee's SiteRefId to its Guid? overload. IssueSearch also turns a sort string into backend
 * sorts, prefixes the term with locale and time-zone details, and picks the search type from
 * markers in the term. EncodeSearchTerm stands apart, and none of the query methods here call it.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using Elderix.RenvoVik.Models;
using Nest;
using jaltaRen.Storage.Common.Models;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using ActionType = jaltaRen.Storage.Common.Models.ActionType;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.RenvoVik.Services
{
    public class SearchService : ISearchService
    {
        private readonly ISearch mSearch;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Set only in the constructor; read by all three Guid? query overloads to decide between
        /// rejecting a missing site and searching with Guid.Empty.
        /// </summary>
        private readonly bool mIsMultiTenantMode;

        /// <summary>
        /// Maps lowercased ConversationModel property names to backend fields and is used only to
        /// parse IssueSearch sort strings, so sort names match case-insensitively; for example
        /// "QueueName" becomes the key "queuename", which maps to PropertyName.RoutingLineName.
        /// </summary>
        readonly Dictionary<string, PropertyName> conversationPropertyNameDictionary =
            new Dictionary<string, PropertyName>
            {
                {GetPropertyName<ConversationModel, string>(c => c.ConversationId).ToLower(), PropertyName.Id},
                {
                    GetPropertyName<ConversationModel, MediaType>(c => c.MediaType).ToLower(),
                    PropertyName.MediaType
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.QueueName).ToLower(),
                    PropertyName.RoutingLineName
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.FromAddress).ToLower(),
                    PropertyName.SenderNumber
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.FromName).ToLower(),
                    PropertyName.SenderName
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.Subject).ToLower(),
                    PropertyName.Subject
                },
                {
                    GetPropertyName<ConversationModel, DateTimeOffset?>(c => c.TimeOfferedToSystem).ToLower(),
                    PropertyName.DateTimeOffered
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.QueueReporting).ToLower(),
                    PropertyName.RoutingLineReporting
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.Folder).ToLower(),
                    PropertyName.Folder
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.AgentName).ToLower(),
                    PropertyName.AgentName
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.AgentReporting).ToLower(),
                    PropertyName.AgentReporting
                },
                {
                    GetPropertyName<ConversationModel, ActionType>(c => c.LastAgentAction).ToLower(),
                    PropertyName.LastAgentAction
                },
                {
                    GetPropertyName<ConversationModel, string>(c => c.CaseId).ToLower(),
                    PropertyName.Case
                },
                {
                    GetPropertyName<ConversationModel, FailedRouteReason>(c => c.FailedRouteReason).ToLower(),
                    PropertyName.FailedRouteReason
                }
            };

        public SearchService(ISearch search, IObservableEntityCache entityCache)
        {
            mSearch = search;
            mEntityCache = entityCache;
            // If the enterprise lookup throws, the failure is logged and the service assumes
            // multi-tenant mode, so every search requires a site.
            try
            {
                // get "is multi tenant" setup
                mIsMultiTenantMode = mEntityCache.GetDevice<Enterprise>(null).UseSiteBasedSecurity;
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                mIsMultiTenantMode = true;
            }
        }
        /// <summary>
        /// Encodes Search Term
        /// </summary>
        /// <param name="searchTerm">Search Term</param>
        /// <returns>Encoded Search Term</returns>
        public string EncodeSearchTerm(string searchTerm)
        {
            // A null term also gets past this check, but both helpers return null or empty input
            // unchanged, so null comes back as null; only the empty string skips the passes
            // outright.
            if (searchTerm != string.Empty)
            {
                // Each operator gets its own uppercasing pass, and special characters are encoded
                // only after all three passes have run.
                searchTerm = UpperCaseOperator(searchTerm, Properties.Resources.or);
                searchTerm = UpperCaseOperator(searchTerm, Properties.Resources.and);
                searchTerm = UpperCaseOperator(searchTerm, Properties.Resources.not);
                // For example "a/b?" becomes "a!fwdslash!b!qmark!" and "x+y" becomes "x&#43;y".
                searchTerm = EncodeSpecialCharacters(searchTerm);
            }
            return searchTerm;
        }

        /// <summary>
        /// Searchs the issues.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="searchTerm">The search term.</param>
        /// <param name="language">Language for localizing dates in search results.</param>
        /// <param name="timeSpanOffset">Time offset.</param>
        /// <param name="skip">The skip.</param>
        /// <param name="top">The top.</param>
        /// <param name="sort">The list of properties and their ascending or descending sort.</param>
        /// <param name="orConditions">OR conditions</param>
        /// <returns></returns>
        public List<ConversationModel> IssueSearch(Employee employee, string searchTerm, string language,
            TimeSpan timeSpanOffset, int skip, int top, string sort = "",
            List<KeyValuePair<string, string>> orConditions = null)
        {
            // Dereferences employee without a check, so a null employee throws
            // NullReferenceException before any validation.
            return IssueSearch(employee.SiteRefId, searchTerm, language, timeSpanOffset, skip, top, sort, orConditions);
        }

        /// <summary>
        /// Searchs the issues.
        /// </summary>
        /// <param name="siteId">The employee site id.</param>
        /// <param name="searchTerm">The search term.</param>
        /// <param name="language">Language for localizing dates in search results.</param>
        /// <param name="timeSpanOffset">Time offset.</param>
        /// <param name="skip">The skip.</param>
        /// <param name="top">The top.</param>
        /// <param name="sort">The list of properties and their ascending or descending sort.</param>
        /// <param name="orConditions">OR conditions</param>
        /// <returns></returns>
        public List<ConversationModel> IssueSearch(Guid? siteId, string searchTerm, string language,
            TimeSpan timeSpanOffset, int skip, int top, string sort = "",
            List<KeyValuePair<string, string>> orConditions = null)
        {
            // validate required parameters
            if (mIsMultiTenantMode)
            {
                // In multi-tenant mode a null or Guid.Empty site is rejected before any backend
                // call; in single-tenant mode any supplied site is discarded.
                if (siteId == null || siteId == Guid.Empty)
                    throw new BadRequestException("Site ID must be specified");
            }
            else
                siteId = Guid.Empty;

            var sortList = new List<ISort>();
            if (!string.IsNullOrWhiteSpace(sort))
            {
                // Sort entries are comma separated and each has the form "name" or "name
                // direction"; "QueueName asc,Subject" gives RoutingLineName ascending, then
                // Subject descending, in that order.
                var sortParameters = sort.Split(',');
                foreach (var sortValue in sortParameters)
                {
                    var sortInfo = sortValue.Split(' ');
                    // Names that are not in the dictionary are skipped silently rather than
                    // rejected, so an unknown sort field just drops out of the sort list.
                    if (!sortInfo.Any() || !conversationPropertyNameDictionary.ContainsKey(sortInfo[0].ToLower()))
                        continue;

                    var sortOrder = SortOrder.Descending;
                    // Any direction token that contains "asc" in any case counts as ascending; a
                    // missing token or any other text stays descending.
                    if (sortInfo.Length > 1 && sortInfo[1].ToLower().Contains("asc"))
                        sortOrder = SortOrder.Ascending;

                    // The backend field name is the PropertyName enum member name, produced by
                    // ToString.
                    sortList.Add(new FieldSort
                    {
                        Field = conversationPropertyNameDictionary[sortInfo[0].ToLower()].ToString(),
                        Order = sortOrder
                    });
                }
            }

            // The time zone chosen is the first system zone whose base (non-daylight) offset
            // equals timeSpanOffset; if none matches, the server's local zone is used.
            var searchResults = new List<ConversationModel>();
            // we have to retrieve timeZone info based on time offset in order to handle relative dates/times used in search
            var timeZoneInfo = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(t => t.BaseUtcOffset == timeSpanOffset)
                ?? TimeZoneInfo.Local;

            // add locale and search modifiers for specialized date/time handling
            searchTerm = $"DateDetails:{language}|{timeZoneInfo.Id}|{timeSpanOffset.TotalMinutes};{searchTerm}";
            // The logged term already carries the prefix, e.g. language "en-US" with an offset of
            // -5 hours gives "DateDetails:en-US|<zone id>|-300;" followed by the caller's term.
            Logger.Log(this, Level.Verbose, "Sending search with search term: {0}, skip: {1}, top: {2}, orConditions: {3}", searchTerm, skip, top,
                orConditions == null
                    ? string.Empty
                    : string.Join(" OR ", orConditions.Select(kvp => $@"{kvp.Key}={kvp.Value}")));
            // The marker check is case-sensitive and runs on the prefixed term; any one of the
            // four markers switches the query to SearchType.Cases, and otherwise it uses
            // SearchType.Media.
            var searchType = searchTerm.Contains("#LIKES>") || searchTerm.Contains("#REUSES>") || searchTerm.Contains("#CONTAINSWARNING") || searchTerm.Contains("#DISLIKED") ? SearchType.Cases : SearchType.Media;
            // After validation siteId is never null, so GetValueOrDefault passes either the
            // validated site or Guid.Empty.
            var results = mSearch.SearchQuery(searchTerm, siteId.GetValueOrDefault(), skip, top, searchType, false, 0, sortList, orConditions);
            // Call variables are loaded once per search and shared by every result conversion
            // rather than fetched per result.
            var callVariables = mEntityCache.GetDevices<CallVariable>().ToList();
            foreach (var result in results)
            {
                // Results whose Subject equals the MoreItemsString sentinel are left out, so the
                // returned list can be shorter than top.
                if (result.Subject == SearchResultModel.MoreItemsString)
                    continue;
                var model = result.ToModel(callVariables);
                searchResults.Add(model);
            }

            return searchResults;
        }

        /// <summary>
        /// Gets the issue count.
        /// </summary>
        public long IssueCount(Employee employee, string searchTerm, List<KeyValuePair<string, string>> orConditions)
        {
            // As with IssueSearch, a null employee throws before the site check.
            return IssueCount(employee.SiteRefId, searchTerm, orConditions);
        }

        /// <summary>
        /// Gets the issue count.
        /// </summary>
        public long IssueCount(Guid? siteId, string searchTerm, List<KeyValuePair<string, string>> orConditions)
        {
            // validate required parameters
            if (mIsMultiTenantMode)
            {
                // The site rule here is the same as in IssueSearch and IssueScoreSearch.
                if (siteId == null || siteId == Guid.Empty)
                    throw new BadRequestException("Site ID must be specified");
            }
            else
                siteId = Guid.Empty;

            Logger.Log(this, Level.Verbose, "Counting with search term: {0}", searchTerm);
            // Unlike IssueSearch, the term is sent without the DateDetails prefix, and the type is
            // always SearchType.Media whatever markers the term contains.
            return mSearch.Count(searchTerm, siteId.GetValueOrDefault(), SearchType.Media, false, 0, orConditions);
        }

        // In order to have full text search but avoid treating an operator
        // as part of a search flag, the operator must be all uppercase. 
        // This logic finds each instance of such an operator and capitalizes it.
        // Any instance of the operator as part of a search qualifier is left alone.
        //
        // This process leaves operators surrounded by quotes alone.
        private string UpperCaseOperator(string searchTerm, string searchOperator)
        {
            // On any exception, including a regex parse error from the operator text, the error is
            // logged and the term is returned unchanged.
            try
            {
                if (!string.IsNullOrEmpty(searchTerm) && !string.IsNullOrEmpty(searchOperator))
                {
                    // The lookbehind requires that everything before the match consists of
                    // unquoted characters or complete quoted strings, with backslash escapes
                    // allowed, so only operators outside quotes match; the operator must have a
                    // single space on each side and matches in any case. If the operator were
                    // "or", then `cats or dogs` becomes `cats OR dogs` while `"cats or dogs"` is
                    // untouched.
                    searchTerm =
                        System.Text.RegularExpressions.Regex.Replace(searchTerm,
                                                                     string.Format(
                                                                         "(?<=^([^\"\r\n]|\"([^\"\\\\\r\n]|\\\\.)*\")*)((?i) {0} (?i))",
                                                                         searchOperator),
                                                                     string.Format(" {0} ", searchOperator.ToUpper()));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return searchTerm;
        }

        /// <summary>
        /// Applies its replacements in a fixed order and logs and returns the input unchanged on
        /// failure; null or empty input is returned as is.
        /// </summary>
        private string EncodeSpecialCharacters(string searchPhrase)
        {
            try
            {
                if (!string.IsNullOrEmpty(searchPhrase))
                {
                    searchPhrase = searchPhrase.Replace("/", "!fwdslash!")
                        .Replace("<", "&lt;")
                        .Replace("+", "&#43;")
                        .Replace("?", "!qmark!");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return searchPhrase;
        }

        /// <summary>
        /// Returns name of a property from an expression
        /// </summary>
        /// <typeparam name="TModel">Model type</typeparam>
        /// <typeparam name="TProperty">Type of the parameter returned by lamda expression</typeparam>
        /// <param name="property">Property expression</param>
        /// <returns>Name of a property</returns>
        public static string GetPropertyName<TModel, TProperty>(System.Linq.Expressions.Expression<Func<TModel, TProperty>> property)
        {
            // The cast requires the lambda body to be a plain member access; a body wrapped in a
            // conversion, such as a value-type property boxed to object, throws
            // InvalidCastException, which is why each dictionary entry passes the property's exact
            // type.
            var expBody = (System.Linq.Expressions.MemberExpression)property.Body;

            return expBody.Member.Name;
        }

        /// <summary>
        /// Searchs the issues.
        /// </summary>
        public List<ScoreModel> IssueScoreSearch(Employee employee, string searchTerm, string caseIdToExclude, int skip,
            int top, List<KeyValuePair<string, string>> orConditions = null)
        {
            // Forwards the employee's SiteRefId, so a null employee throws NullReferenceException.
            return IssueScoreSearch(employee.SiteRefId, searchTerm, caseIdToExclude, skip, top, orConditions);
        }

        /// <summary>
        /// Searchs the issues.
        /// </summary>
        public List<ScoreModel> IssueScoreSearch(Guid? siteId, string searchTerm, string caseIdToExclude, int skip,
            int top, List<KeyValuePair<string, string>> orConditions = null)
        {
            // validate required parameters
            if (mIsMultiTenantMode)
            {
                if (siteId == null || siteId == Guid.Empty)
                    throw new BadRequestException("Site ID must be specified");
            }
            else
                siteId = Guid.Empty;

            // Stop terms and employee names are trimmed and lowercased invariantly, so the backend
            // receives normalized lists.
            var stopterms = mEntityCache.GetDevices<ScoringStopTerm>().Select(sst => sst.Name.Trim().ToLowerInvariant()).ToList();
            var employeeFirstNames = mEntityCache.GetDevices<Employee>().Select(e => e.FirstName.Trim().ToLowerInvariant()).ToList();
            // Employees without a nickname are filtered out here; first names are read for every
            // employee.
            var employeeNicknames = mEntityCache.GetDevices<Employee>().Where(e => e.NickName!= null).Select(e => e.NickName.Trim().ToLowerInvariant()).ToList();
            // Spotlight terms are the distinct union of first names and nicknames; first names
            // "ann" and "bo" with nickname "ann" give ["ann", "bo"].
            var employeeSpotlightTerms =
                employeeFirstNames
                    .Concat(employeeNicknames)
                    .Distinct()
                    .ToList();

            Logger.Log(this, Level.Verbose, "Sending score search with search term: {0}, skip: {1}, top: {2}",
                searchTerm, skip, top);
            // caseIdToExclude and the stop and spotlight lists go straight to the backend; this
            // method does no filtering of its own beyond the sentinel check below.
            var results = mSearch.ScoreQuery(searchTerm, caseIdToExclude, stopterms, employeeSpotlightTerms,
                siteId.GetValueOrDefault(), skip, top, 0, orConditions);
            var searchResults = new List<ScoreModel>();
            foreach (var result in results)
            {
                // The ScoreModel sentinel is dropped the same way as in IssueSearch, so fewer than
                // top items may be returned.
                if (result.Subject == ScoreModel.MoreItemsString)
                    continue;
                searchResults.Add(result.ToModel());
            }

            return searchResults;
        }
    }
}
