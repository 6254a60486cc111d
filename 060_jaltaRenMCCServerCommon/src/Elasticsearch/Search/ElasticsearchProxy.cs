/*
 * Wraps an Elasticsearch client behind the ISearch interface: it turns caller search strings into
 * index queries and maps the returned records into typed result items for messages, voice calls,
 * cases, contacts, popularity details and reply templates. Most public searches follow the same
 * steps: restore the caller's escaped tokens, clamp skip and take, build a query and an optional
 * OR-condition list through the builder chosen by search type, log the request under a numbered
 * tag, and ask SearchClient for take + 1 hits. A matching Create*Results helper then keeps at most
 * take items and appends a sentinel item holding SearchResultsItem.MoreItemsString when the extra
 * hit came back. Score searches first reduce free text to a deduplicated keyword list, and case
 * reuse combines a case search with a message-and-voice count. Every call depends on SearchClient;
 * with a lazy client, SearchClient is assigned only once that client reports it has connected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using ActionType = jaltaRen.Storage.Common.Models.ActionType;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search
{
    /// <summary>
    /// Holds one SearchClient and one instance of each query builder, reused by every call. The two
    /// counters are used only for log tags, and each is advanced under its own lock, so concurrent
    /// calls get distinct numbers.
    /// </summary>
    public class ElasticsearchProxy : ISearch
    {
        #region Private Members
        /// <summary>
        /// Lowest accepted skip. A negative skip is raised to this value rather than rejected.
        /// </summary>
        public const int MinimumSkip = 0;
        /// <summary>
        /// Upper bound for take. A larger request is not clamped to this value but reset to
        /// DefaultTake, so asking for 20000 yields pages of 50; a take of exactly 10000 is accepted
        /// and leads to 10001 hits being requested.
        /// </summary>
        public const int MaximumTake = 10000;
        /// <summary>
        /// Page size used when take is omitted or falls outside 1 to MaximumTake.
        /// </summary>
        public const int DefaultTake = 50;
        /// <summary>
        /// Joins a message query and a voice query into one string for
        /// SearchType.MessagesAndVoiceCalls. Both MakeQuery and FindReusableCase send SearchClient
        /// strings of the form message part, this separator, voice part.
        /// </summary>
        private const string VoiceQuerySeparator = "***VOICE_QUERY***";
        /// <summary>
        /// Last number handed out for search log tags; it changes only inside GetNewSearchNum under
        /// mSearchNumGeneratorLock.
        /// </summary>
        private int mLastGeneratedSearchNum;
        /// <summary>
        /// Counterpart used for Count and Aggregation log tags; it changes only inside
        /// GetNewCountSearchNum under mCountSearchNumLock.
        /// </summary>
        private int mLastCountSearchNum;
        /// <summary>
        /// Returned by Connected(). It becomes true once a SearchClient is assigned or the lazy
        /// client's ClientConnected event fires, and nothing in this class sets it back to false.
        /// </summary>
        private bool mConnected;

        /// <summary>
        /// Each builder turns decoded search terms and OR conditions into query text for one record
        /// type. GetQueryBuilder picks among these and falls back to the message builder.
        /// </summary>
        private readonly MessageQueryBuilder mMessageQueryBuilder = new MessageQueryBuilder();
        private readonly VoiceQueryBuilder mVoiceQueryBuilder = new VoiceQueryBuilder();
        private readonly CaseQueryBuilder mCaseQueryBuilder = new CaseQueryBuilder();
        private readonly ContactQueryBuilder mContactQueryBuilder = new ContactQueryBuilder();
        private readonly PopularityQueryBuilder mPopularityQueryBuilder = new PopularityQueryBuilder();
        private readonly ReplyTemplateQueryBuilder mReplyTemplateQueryBuilder = new ReplyTemplateQueryBuilder();
        /// <summary>
        /// Separate locks, so numbering for searches and numbering for counts never block each
        /// other.
        /// </summary>
        private readonly object mSearchNumGeneratorLock = new object();
        private readonly object mCountSearchNumLock = new object();
        #endregion

        /// <summary>
        /// Uses the lazy client at once when its underlying client already exists. Otherwise
        /// SearchClient stays unassigned and Connected() returns false until ClientConnected fires;
        /// the handler then builds the wrapper from the event sender.
        /// </summary>
        public ElasticsearchProxy(ILazyElasticClient lazyClient)
        {
            if (lazyClient.DralelioElasticClient != null)
            {
                SearchClient = new ElasticsearchClient(lazyClient);
                mConnected = true;
            }
            else
            {
                Logger.Log(this, Level.Info, "Wiring LazyClient ClientConnected event because we haven't finished initializing Elasticsearch yet");
                // The lambda captures this instance, so the lazy client keeps the proxy reachable
                // while subscribed. Each firing with an ILazyElasticClient sender replaces
                // SearchClient with a fresh wrapper.
                lazyClient.ClientConnected += (sender, e) =>
                {
                    mConnected = true;
                    Logger.Log(this, Level.Info, "LazyClient ClientConnected event triggered in ElasticsearchProxy.  Reinitializing search client");
                    // The client is rebuilt only when the sender is an ILazyElasticClient;
                    // mConnected has already been set just above.
                    if (sender is ILazyElasticClient retryClient)
                    {
                        SearchClient = new ElasticsearchClient(retryClient);
                    }
                };
            }
        }

        /// <summary>
        /// Reads the flag without a lock. The flag only ever moves from false to true, in the
        /// constructors and in the ClientConnected handler.
        /// </summary>
        public bool Connected()
        {
            return mConnected;
        }

        /// <summary>
        /// Wraps an already-built client directly, so the proxy counts as connected from
        /// construction.
        /// </summary>
        public ElasticsearchProxy(IDralelioElasticClient client) : this (new ElasticsearchClient(client))
        {
        }

        /// <summary>
        /// Internal parameterless path that builds an ElasticsearchClient with that type's own
        /// default constructor.
        /// </summary>
        internal ElasticsearchProxy() : this (new ElasticsearchClient())
        {
        }

        /// <summary>
        /// Shared target of the two chaining constructors: it stores the given wrapper and marks
        /// the proxy connected.
        /// </summary>
        private ElasticsearchProxy(ElasticsearchClient client)
        {
            try
            {
                SearchClient = client;
                mConnected = true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error(s) creating ElasticsearchProxy object because of the following reason: {0}", ex);
            }
        }

        /// <summary>
        /// Overload without a site key. It forwards Guid.Empty, which the request log leaves out
        /// and which the client receives unchanged.
        /// </summary>
        public IEnumerable<ScoreSearchResultItem> ScoreQuery(string scoreTerms, string caseIdToExclude, List<string> scoringStopTerms, List<string> distinctEmployeeNames, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            return ScoreQuery(scoreTerms, caseIdToExclude, scoringStopTerms, distinctEmployeeNames, Guid.Empty, skip, take, timeout, orConditions);
        }

        /// <summary>
        /// Finds records whose text scores as similar to the given text. The text, or a message's
        /// own text when given as messageId:&lt;id&gt;, loses its phrase stop terms and employee
        /// names. It is then reduced to at most 100 distinct words of three or more characters and
        /// sent to SearchClient.ScoreSearch. When no keyword survives, an empty list comes back
        /// without a query; any other failure is logged and rethrown.
        /// </summary>
        public IEnumerable<ScoreSearchResultItem> ScoreQuery(string scoreTerms, string caseIdToExclude, List<string> scoringStopTerms, List<string> distinctEmployeeNames, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            // A negative skip becomes 0. For example, skip = -5 is logged and replaced by 0 before
            // any query is built.
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            // A take above 10000 or below 1 falls back to 50. The upper case is checked first, so
            // take = 0 and take = 20000 both end up as 50.
            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                // Restores literal characters before the messageId prefix test, so both the prefix
                // check and the id see the restored text. A null scoreTerms throws here, and the
                // catch below logs and rethrows it.
                scoreTerms = DecodeQuery(scoreTerms);

                //Match specific message?
                var excludedFrom = string.Empty;
                // With a messageId: prefix, the text to score comes from that indexed message
                // instead. For example, messageId:abc becomes the lookup query id:abc, fetched
                // with skip 0 and take 1. If nothing is found, or the hit is not an IMsgRecord,
                // scoreTerms stays empty and the method returns an empty list further down.
                if (scoreTerms.StartsWith("messageId:"))
                {
                    var query = "id:" + scoreTerms.Substring("messageId:".Length);
                    scoreTerms = "";
                    // The id query goes to SearchClient without a query builder. orConditions are
                    // passed here as they stand, while the score search further down first runs
                    // them through MakeOrQuery.
                    var indexedMessageId = SearchClient.Search(query, 0, 1, Guid.Empty, SearchType.Messages, false, timeout, null, orConditions);

                    if (indexedMessageId.Any())
                    {
                        var matchedResult = indexedMessageId.ToList()[0];
                        var sourceMessage = matchedResult as IMsgRecord;

                        if (sourceMessage != null)
                        {
                            // Uses the customer text when it is present or when the message is not
                            // an email. Only an email with empty customer text falls back to the
                            // last reply extracted from its plain-text body. The sender's FromName
                            // is kept so IsCustomerName can drop words that begin a part of that
                            // name.
                            scoreTerms = !string.IsNullOrEmpty(sourceMessage.CustomerText) || sourceMessage.Media != nameof(MediaType.Email) ? (sourceMessage.CustomerText ?? string.Empty) : Util.GetLastReplyInEmailPlainTextBody(sourceMessage.BodyText, sourceMessage.LastQueueName, sourceMessage.To);
                            excludedFrom = sourceMessage.FromName;
                        }
                    }                    
                }

                //Remove the stop terms from the query so we only score on unique terms
                if (!string.IsNullOrEmpty(scoreTerms))
                {
                    //Get rid of phrase type stopTerms first: use the whole term with word boundaries
                    foreach (var stopPhrase in scoringStopTerms.Where(sst => sst.Contains(" ")).ToList())
                    {
                        // Stop terms containing a space are removed as whole phrases,
                        // case-insensitively, before single words are split out, because
                        // afterwards their words would only be judged one by one. Regex.Escape
                        // keeps characters such as dots literal, and the word boundaries keep a
                        // phrase from matching inside a longer word.
                        scoreTerms = Regex.Replace(scoreTerms, $@"\b{Regex.Escape(stopPhrase)}\b", string.Empty, RegexOptions.IgnoreCase);
                    }
                    //Will remove any employee names from the search
                    foreach (var employeeName in distinctEmployeeNames)
                    {
                        // Each employee name is deleted the same way, so a name found in the text
                        // never becomes a keyword. The whitespace around a removed phrase or name
                        // stays, which does not matter because words are split out next.
                        scoreTerms = Regex.Replace(scoreTerms, $@"\b{Regex.Escape(employeeName)}\b", string.Empty, RegexOptions.IgnoreCase);
                    }

                    var matchingWords = new StringBuilder();
                    var count = 0;
                    // Keeps each \w+ run that is at least three characters long and whose
                    // lowercase form is not in scoringStopTerms. It must also not be a digit
                    // string treated as a phone number, nor begin a part of the sender's name.
                    // Because the word is lowercased before the lookup, only lowercase stop terms
                    // can match. Example with stop term "the": "The order ORDER id 12345 order"
                    // keeps "order" and "ORDER". "The" is a stop term, "id" is too short, "12345"
                    // counts as a phone number, and the second "order" is an exact duplicate.
                    foreach (var word in Regex.Matches(scoreTerms, @"(\w+)", RegexOptions.IgnoreCase)
                        .Cast<Match>()
                        .Where(word => word.Length >= 3 && !scoringStopTerms.Contains(word.Value.Trim().ToLowerInvariant()) && !IsPhoneNumber(word.Value) && !IsCustomerName(word.Value, excludedFrom))
                        .GroupBy(word => word.Value)
                        .Select(group => group.First()))
                    {
                        // Surviving words are joined with single spaces in the order of their
                        // first occurrence.
                        matchingWords.Append(word.Value);
                        matchingWords.Append(" ");
                        count++;

                        // Caps the keyword list at 100 distinct words; later words are ignored
                        // even if they would pass the filters.
                        if (count == 100)
                        {
                            break;
                        }
                    }
                    // TrimEnd removes the trailing space the loop leaves after the last word.
                    scoreTerms = matchingWords.ToString().TrimEnd();                    
                }

                // Covers both an empty input and input whose every word was filtered out, so
                // ScoreSearch is never called with an empty keyword string.
                if (string.IsNullOrEmpty(scoreTerms))
                {
                    Logger.Log(this, Level.Trace, "Score Search aborted: no keywords found...");
                    return new List<ScoreSearchResultItem>();
                }

                // Score searches always take their OR conditions from the message builder,
                // whatever record types the hits turn out to be.
                var scoreQuery = GetQueryBuilder(SearchType.Messages).MakeOrQuery(orConditions);

                var scoreSearchNum = GetNewSearchNum();
                // The excluded case id is shown only when it differs from the empty string, so a
                // null caseIdToExclude still prints the label with no value after it.
                Logger.Log(this, Level.Info, "[ScoreSearch #{0}] [Skip={1}, Top={2}{3}{4}] Query='{5}'{6}",
                    scoreSearchNum,
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    caseIdToExclude == string.Empty ? string.Empty : ", ExcludedCaseId=" + caseIdToExclude,
                    scoreTerms,
                    scoreQuery == null ? string.Empty : $" Or Conditions='{string.Join(" OR ", scoreQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                // Requests one hit more than take. CreateScoreSearchResults uses that extra hit
                // only to decide whether to append the more-items marker; for take = 50 the client
                // is asked for 51.
                var scoreSearchResults = SearchClient.ScoreSearch(scoreTerms, skip, take + 1, siteKey, caseIdToExclude, timeout, scoreQuery);
                return CreateScoreSearchResults(scoreSearchNum, skip, take, scoreSearchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Treats a trimmed word as a phone number when it is 2 to 15 digits with an optional
        /// leading plus. Words from the \w+ matches in ScoreQuery never contain the plus, and words
        /// shorter than three characters were already filtered out. So in practice any all-digit
        /// word of 3 to 15 digits is dropped, while a 16-digit word is kept. A new Regex is built
        /// on every call.
        /// </summary>
        static bool IsPhoneNumber(string word)
        {
            if (string.IsNullOrEmpty(word))
                return false;

            Regex r = new Regex(@"^\+?[0-9]\d{1,14}$");
            return r.IsMatch(word.Trim());
        }

        /// <summary>
        /// Returns true when the word is a case-insensitive prefix of any space-separated part of
        /// the customer name. This applies only while the
        /// IgnoreWordsStartingWithCustomerFirstOrLastNameWhenScoring setting is on. Example with
        /// the name "Blue Harbor": "harb" and "BLUE" match, but "harbors" does not, because the
        /// name part must start with the word and not the other way round. An empty or
        /// whitespace-only name turns the check off.
        /// </summary>
        static bool IsCustomerName(string word, string customerName)
        {
            if (string.IsNullOrWhiteSpace(customerName) || !Settings.Default.IgnoreWordsStartingWithCustomerFirstOrLastNameWhenScoring)
                return false;

            var fullName = customerName.Split(' ').ToList();

            foreach (var name in fullName)
            {
                if (name.ToLower().StartsWith(word.ToLower()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Overload without a site key; it delegates with Guid.Empty.
        /// </summary>
        public IEnumerable<SearchResultsItem> SearchQuery(string searchTerms, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            return SearchQuery(searchTerms, Guid.Empty, skip, take, searchType, disableExtendedSearch, timeout, sortFields, orConditions);
        }

        /// <summary>
        /// Async overload without a site key; it awaits the site-key version with Guid.Empty.
        /// </summary>
        public async Task<IEnumerable<SearchResultsItem>> SearchQueryAsync(string searchTerms, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            return await SearchQueryAsync(searchTerms, Guid.Empty, skip, take, searchType, disableExtendedSearch, timeout, sortFields, orConditions);
        }

        /// <summary>
        /// General search for any SearchType. It warns for contact, popularity and reply template
        /// searches because every hit here goes through CreateSearchResultItem. That mapper fills
        /// only media, message, voice and conversation fields beyond the id and dates, so those
        /// three record types come back with little more than their id.
        /// </summary>
        public IEnumerable<SearchResultsItem> SearchQuery(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (searchType == SearchType.Contacts)
            {
                Logger.Log(this, Level.Warn, "This query will return limited results. Please consider using SearchContactQuery instead...");
            }
            else if (searchType == SearchType.PopularityDetails)
            {
                Logger.Log(this, Level.Warn, "This query will return limited results. Please consider using SearchPopularityDetailsQuery instead...");
            }
            else if (searchType == SearchType.ReplyTemplates)
            {
                Logger.Log(this, Level.Warn, "This query will return limited results. Please consider using SearchReplyTemplateQuery instead...");
            }

            // Same bounds as the other searches: a negative skip becomes 0, and a take outside 1
            // to 10000 becomes 50.
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                // Restores the escaped tokens; a null searchTerms throws here and is logged and
                // rethrown by the catch below.
                searchTerms = DecodeQuery(searchTerms);

                // MakeQuery handles MessagesAndVoiceCalls by building two sub-queries joined by
                // the separator, and every other type goes through its own builder. The OR list
                // always comes from GetQueryBuilder, which maps MessagesAndVoiceCalls to the
                // message builder.
                var query = MakeQuery(searchTerms, searchType);
                var orQuery = GetQueryBuilder(searchType).MakeOrQuery(orConditions);
                // The number ties this request log line to the result log lines that
                // CreateSearchResults writes under the same tag.
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    searchType.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                // take + 1 serves only to detect whether more hits exist beyond this page;
                // CreateSearchResults trims back to take.
                var searchResults = SearchClient.Search(query, skip, take + 1, siteKey, searchType, disableExtendedSearch, timeout, sortFields, orQuery);

                return CreateSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception in SearchQuery() - {0}", ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Async twin of the site-key SearchQuery, with the same warnings, clamping, query building
        /// and mapping. Only the client call is awaited, and a failure is logged through the
        /// exception overload before being rethrown.
        /// </summary>
        public async Task<IEnumerable<SearchResultsItem>> SearchQueryAsync(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (searchType == SearchType.Contacts)
            {
                Logger.Log(this, Level.Warn, "This query will return limited results. Please consider using SearchContactQuery instead...");
            }
            else if (searchType == SearchType.PopularityDetails)
            {
                Logger.Log(this, Level.Warn, "This query will return limited results. Please consider using SearchPopularityDetailsQuery instead...");
            }
            else if (searchType == SearchType.ReplyTemplates)
            {
                Logger.Log(this, Level.Warn, "This query will return limited results. Please consider using SearchReplyTemplateQuery instead...");
            }

            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = MakeQuery(searchTerms, searchType);
                var orQuery = GetQueryBuilder(searchType).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    searchType.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                // The awaited call returns the same record sequence shape as the synchronous
                // Search, so the same mapper applies.
                var searchResults = await SearchClient.SearchAsync(query, skip, take + 1, siteKey, searchType, disableExtendedSearch, timeout, sortFields, orQuery);

                return CreateSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Looks up a single message by id. GetQueryString restores only the !fwdslash! token, and
        /// there is no skip/take clamping and no OR condition. It asks for one hit and maps it
        /// through the id-stripping CreateSearchResults overload, so no more-items marker is ever
        /// added.
        /// </summary>
        public IEnumerable<SearchResultsItem> SearchMessage(string messageId, bool disableExtendedSearch = false, int timeout = 0)
        {
            try
            {
                var query = GetQueryString(messageId);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip=0, Top=1] Query='{2}'",
                    searchNum,
                    SearchType.Messages.ToString(),
                    query);

                // Exactly one hit is requested, so the returned list holds at most one item.
                var searchResults = SearchClient.Search(query, 0, 1, Guid.Empty, SearchType.Messages, disableExtendedSearch, timeout);

                return CreateSearchResults(searchNum, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async twin of SearchMessage; only the client call differs.
        /// </summary>
        public async Task<IEnumerable<SearchResultsItem>> SearchMessageAsync(string messageId, bool disableExtendedSearch = false, int timeout = 0)
        {
            try
            {
                var query = GetQueryString(messageId);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip=0, Top=1] Query='{2}'",
                    searchNum,
                    SearchType.Messages.ToString(),
                    query);

                var searchResults = await SearchClient.SearchAsync(query, 0, 1, Guid.Empty, SearchType.Messages, disableExtendedSearch, timeout);

                return CreateSearchResults(searchNum, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Contact search that returns ContactSearchResultItem, which keeps the name, phone and
        /// custom fields SearchQuery would drop. appendRawQueryString is joined to the built query
        /// with AND and never passes through the contact builder: a built query q and raw text r
        /// give "q AND r".
        /// </summary>
        public IEnumerable<ContactSearchResultItem> SearchContactQuery(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null, string appendRawQueryString = "")
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                string query = GetQueryBuilder(SearchType.Contacts).MakeQuery(searchTerms);

                // A null or empty raw string appends nothing, leaving the builder's query
                // unchanged.
                if (!string.IsNullOrEmpty(appendRawQueryString))
                {
                    query += $" AND {appendRawQueryString}";
                }

                var orQuery = GetQueryBuilder(SearchType.Contacts).MakeOrQuery(orConditions);

                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.Contacts.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                // Contact searches always pass false for disableExtendedSearch; this method offers
                // no way to change it.
                var searchResults = SearchClient.Search(query, skip, take + 1, siteKey, SearchType.Contacts, false, timeout, sortFields, orQuery);

                return CreateContactSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async twin of SearchContactQuery without the appendRawQueryString parameter, so the
        /// query is exactly what the contact builder returns.
        /// </summary>
        public async Task<IEnumerable<ContactSearchResultItem>> SearchContactQueryAsync(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = GetQueryBuilder(SearchType.Contacts).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.Contacts).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.Contacts.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = await SearchClient.SearchAsync(query, skip, take + 1, siteKey, SearchType.Contacts, false, timeout, sortFields, orQuery);

                return CreateContactSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Popularity details search. Hits are mapped by CreatePopularitySearchResultItem, and the
        /// more-items marker is carried in EmployeeName.
        /// </summary>
        public IEnumerable<PopularitySearchResultItem> SearchPopularityDetailsQuery(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = GetQueryBuilder(SearchType.PopularityDetails).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.PopularityDetails).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.PopularityDetails.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = SearchClient.Search(query, skip, take + 1, siteKey, SearchType.PopularityDetails, false, timeout, sortFields, orQuery);

                return CreatePopularitySearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async twin of SearchPopularityDetailsQuery; it builds the same query and OR list and
        /// awaits the client.
        /// </summary>
        public async Task<IEnumerable<PopularitySearchResultItem>> SearchPopularityDetailsQueryAsync(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = GetQueryBuilder(SearchType.PopularityDetails).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.PopularityDetails).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.PopularityDetails.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = await SearchClient.SearchAsync(query, skip, take + 1, siteKey, SearchType.PopularityDetails, false, timeout, sortFields, orQuery);

                return CreatePopularitySearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Reply template search. Query text starting with #RAW bypasses the reply template
        /// builder, while the OR conditions still go through it.
        /// </summary>
        public IEnumerable<ReplyTemplateSearchResultItem> SearchReplyTemplateQuery(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                // The #RAW marker is cut off by a four-character Substring and the remainder is
                // sent unchanged, so "#RAW tags:x" becomes " tags:x" with its leading space. The
                // prefix test is case-sensitive, so "#raw" goes through the builder.
                var query = searchTerms.StartsWith("#RAW") ? searchTerms.Substring(4) : GetQueryBuilder(SearchType.ReplyTemplates).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.ReplyTemplates).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.ReplyTemplates.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = SearchClient.Search(query, skip, take + 1, siteKey, SearchType.ReplyTemplates, false, timeout, sortFields, orQuery);

                return CreateReplyTemplateSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async twin of SearchReplyTemplateQuery with the same #RAW handling.
        /// </summary>
        public async Task<IEnumerable<ReplyTemplateSearchResultItem>> SearchReplyTemplateQueryAsync(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = searchTerms.StartsWith("#RAW") ? searchTerms.Substring(4) : GetQueryBuilder(SearchType.ReplyTemplates).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.ReplyTemplates).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.ReplyTemplates.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = await SearchClient.SearchAsync(query, skip, take + 1, siteKey, SearchType.ReplyTemplates, false, timeout, sortFields, orQuery);

                return CreateReplyTemplateSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Case search used directly by callers and by FindReusableCase. Unlike the contact,
        /// popularity and reply template searches, it passes disableExtendedSearch through to the
        /// client.
        /// </summary>
        public IEnumerable<CaseSearchResultItem> SearchCases(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = GetQueryBuilder(SearchType.Cases).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.Cases).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.Cases.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = SearchClient.Search(query, skip, take + 1, siteKey, SearchType.Cases, disableExtendedSearch, timeout, sortFields, orQuery);

                return CreateCaseSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async twin of SearchCases; only the client call is awaited.
        /// </summary>
        public async Task<IEnumerable<CaseSearchResultItem>> SearchCasesAsync(string searchTerms, Guid siteKey, int skip = ElasticsearchProxy.MinimumSkip, int take = ElasticsearchProxy.DefaultTake, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            if (skip < ElasticsearchProxy.MinimumSkip)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'skip' ({0}) is out of range (skip >= {1}). Resetting it to {1}.", skip, ElasticsearchProxy.MinimumSkip);
                skip = ElasticsearchProxy.MinimumSkip;
            }

            if (take > ElasticsearchProxy.MaximumTake)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take <= {1}). Resetting it to {2}.", take, ElasticsearchProxy.MaximumTake, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }
            else if (take < 1)
            {
                Logger.Log(this, Level.Warn, "The value of the argument 'take' ({0}) is out of range (1 <= take). Resetting it to {0}.", take, ElasticsearchProxy.DefaultTake);
                take = ElasticsearchProxy.DefaultTake;
            }

            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = GetQueryBuilder(SearchType.Cases).MakeQuery(searchTerms);
                var orQuery = GetQueryBuilder(SearchType.Cases).MakeOrQuery(orConditions);
                var searchNum = GetNewSearchNum();

                Logger.Log(this, Level.Info, "[Search #{0}] [{1}] [Skip={2}, Top={3}{4}] Query='{5}' {6}",
                    searchNum,
                    SearchType.Cases.ToString(),
                    skip,
                    take,
                    siteKey != Guid.Empty ? $", SiteKey={siteKey}" : string.Empty,
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");

                var searchResults = await SearchClient.SearchAsync(query, skip, take + 1, siteKey, SearchType.Cases, disableExtendedSearch, timeout, sortFields, orQuery);

                return CreateCaseSearchResults(searchNum, skip, take, searchResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the id of an open case that matches any of the given contact details and was
        /// modified within the look-back window. The case is returned only while it has fewer
        /// interactions than the configured limit; otherwise, or when nothing matches or anything
        /// fails, the result is an empty string.
        /// </summary>
        public string FindReusableCase(IEnumerable<string> contactDetails, int maxDaysToSearchBackForReusableOpenCase, Guid siteKey)
        {
            // A zero or negative look-back and an empty contact list both return an empty string
            // without querying. This check sits outside the try, so a null contactDetails throws
            // to the caller.
            if (maxDaysToSearchBackForReusableOpenCase <= 0 || !contactDetails.Any())
            {
                return string.Empty;
            }

            // Each detail is escaped for use inside a quoted phrase and tried against both the
            // contacts and directory fields. Details d1 and d2 give contacts:"d1" OR
            // directory:"d1" OR contacts:"d2" OR directory:"d2".
            var contactsAndDirectoryQuery = string.Join(" OR ", contactDetails.Select(EscapePhraseValue).Select(c => $"contacts:\"{c}\" OR directory:\"{c}\""));

            try
            {
                /* Return a single open case that has been updated in the last xx days */
                var result = SearchCases($"{CasePropertyName.DateModified}:>={DateTime.Now.AddDays(-maxDaysToSearchBackForReusableOpenCase).ToElasticsearchDateTimeSearchFormat()};{CasePropertyName.State}:-{CaseState.Closed};{contactsAndDirectoryQuery}", siteKey, 0, 1, true).ToArray();
                if (result.Any())
                {
                    // Builds the MessagesAndVoiceCalls form directly instead of running it through
                    // MakeQuery, with case:<id> on both sides of the separator. For case id 42 the
                    // term is case:42, the separator, then case:42 again.
                    var voiceMediaTermForCount = string.Format("{0}{1}{0}", $"case:{result[0].Id}", VoiceQuerySeparator);
                    // Counts the messages and voice records filed under that case, with extended
                    // search disabled and no timeout or OR conditions.
                    var matchingVoiceRecordCount = SearchClient.Count(voiceMediaTermForCount, siteKey, SearchType.MessagesAndVoiceCalls, false);

                    // Reuse is allowed only while the count is strictly below
                    // MaxInteractionsForReusableCase. At or above the limit, the method logs and
                    // falls through to the empty string at the end.
                    if (matchingVoiceRecordCount < Settings.Default.MaxInteractionsForReusableCase)
                    {
                        return result[0].Id;
                    }

                    Logger.Log(this, Level.Info, "Found too many interactions for case Id {0} ({1}), a new case Id will be issued", result[0].Id, matchingVoiceRecordCount);
                }
                else
                {
                    // The plural suffix is dropped only for a look-back of exactly one day.
                    Logger.Log(this, Level.Trace, "No open case found related to {0} in the last {1} day{2}", contactsAndDirectoryQuery, maxDaysToSearchBackForReusableOpenCase, maxDaysToSearchBackForReusableOpenCase == 1 ? string.Empty : "s");
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so callers see the same empty string as
                // when no case matched.
                Logger.Log(this, Level.Error, "Exception occured while trying to find an open case related to {0} in the last {1} day{2}: {3}", contactsAndDirectoryQuery, maxDaysToSearchBackForReusableOpenCase, maxDaysToSearchBackForReusableOpenCase == 1 ? string.Empty : "s", ex.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Overload without a site key; it delegates with Guid.Empty.
        /// </summary>
        public long Count(string searchTerms, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            return Count(searchTerms, Guid.Empty, searchType, disableExtendedSearch, timeout, orConditions);
        }

        /// <summary>
        /// Counts matches without fetching documents. It restores tokens and builds the query as
        /// SearchQuery does, including the split form for MessagesAndVoiceCalls. There is no skip
        /// or take, and the log tag comes from the count counter instead of the search counter.
        /// </summary>
        public long Count(string searchTerms, Guid siteKey, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = MakeQuery(searchTerms, searchType);
                var orQuery = GetQueryBuilder(searchType).MakeOrQuery(orConditions);
                var countNum = GetNewCountSearchNum();

                Logger.Log(this, Level.Info, "[Count #{0}] [{1}]{2} Count Query='{3}' {4}", 
                    countNum, 
                    searchType.ToString(), 
                    siteKey != Guid.Empty ? $" [SiteKey={siteKey}]": string.Empty, 
                    query,
                    orQuery == null ? string.Empty : $"Or Conditions='{string.Join(" OR ", orQuery.Select(kvp => $"{kvp.Key}={kvp.Value}"))}'");
                // The total is returned unchanged; the two log branches differ only in wording for
                // zero.
                var total = SearchClient.Count(query, siteKey, searchType, disableExtendedSearch, timeout, orQuery);

                if (total == 0)
                {
                    Logger.Log(this, Level.Info, "[Count #{0}] Found 0 results", countNum);
                }
                else
                {
                    Logger.Log(this, Level.Info, "[Count #{0}] Found {1} result(s)", countNum, total);
                }

                return total;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async overload without a site key; it awaits the site-key version with Guid.Empty.
        /// </summary>
        public async Task<long> CountAsync(string searchTerms, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            return await CountAsync(searchTerms, Guid.Empty, searchType, disableExtendedSearch, timeout, orConditions);
        }

        /// <summary>
        /// Same steps as Count. The request log line here leaves out the OR conditions, although
        /// they are still sent to the client.
        /// </summary>
        public async Task<long> CountAsync(string searchTerms, Guid siteKey, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            try
            {
                searchTerms = DecodeQuery(searchTerms);

                var query = MakeQuery(searchTerms, searchType);
                var orQuery = GetQueryBuilder(searchType).MakeOrQuery(orConditions);
                var countNum = GetNewCountSearchNum();

                Logger.Log(this, Level.Info, "[Count #{0}] [{1}]{2} Count Query='{3}'",
                    countNum,
                    searchType.ToString(),
                    siteKey != Guid.Empty ? $" [SiteKey={siteKey}]" : string.Empty,
                    query);

                var total = await SearchClient.CountAsync(query, siteKey, searchType, disableExtendedSearch, timeout, orQuery);

                if (total == 0)
                {
                    Logger.Log(this, Level.Info, "[Count #{0}] Found 0 results", countNum);
                }
                else
                {
                    Logger.Log(this, Level.Info, "[Count #{0}] Found {1} result(s)", countNum, total);
                }

                return total;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Groups matching records by keyField and returns one item per bucket with its document
        /// count. searchTerms defaults to empty and the search type defaults to ReplyTemplates, and
        /// a #RAW prefix bypasses the builder as in the reply template search.
        /// </summary>
        public IEnumerable<AggregationResultItem> Aggregation(string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0)
        {
            try
            {
                // The key field is lowercased with the invariant culture, so "LastQueueName" is
                // sent as "lastqueuename"; a null keyField throws here and is rethrown after
                // logging.
                keyField = keyField.ToLowerInvariant();

                searchTerms = DecodeQuery(searchTerms);

                // Non-raw terms go through MakeQuery, so a MessagesAndVoiceCalls aggregation also
                // gets the joined two-part query.
                var query = searchTerms.StartsWith("#RAW") ? searchTerms.Substring(4) : MakeQuery(searchTerms, searchType);
                // Aggregations share the count counter, so Count and Aggregation tags form one
                // interleaved sequence.
                var aggregationNum = GetNewCountSearchNum();

                // The query part of the log line appears only when the built query is not blank.
                Logger.Log(this, Level.Info, "[Aggregation #{0}] [{1}] Key='{2}'{3}",
                    aggregationNum,
                    searchType.ToString(),
                    keyField,
                    string.IsNullOrWhiteSpace(query) ? string.Empty : string.Format(" Query='{0}'", query));

                var aggregationResults = SearchClient.Aggregation(keyField, query, sortField, searchType, timeout);

                return CreateAggregationResults(aggregationNum, aggregationResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Async twin of Aggregation with the same lowercasing, #RAW handling and numbering.
        /// </summary>
        public async Task<IEnumerable<AggregationResultItem>> AggregationAsync(string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0)
        {
            try
            {
                keyField = keyField.ToLowerInvariant();

                searchTerms = DecodeQuery(searchTerms);

                var query = searchTerms.StartsWith("#RAW") ? searchTerms.Substring(4) : MakeQuery(searchTerms, searchType);
                var aggregationNum = GetNewCountSearchNum();

                Logger.Log(this, Level.Info, "[Aggregation #{0}] [{1}] Key='{2}'{3}",
                    aggregationNum,
                    searchType.ToString(),
                    keyField,
                    string.IsNullOrWhiteSpace(query) ? string.Empty : string.Format(" Query='{0}'", query));

                var aggregationResults = await SearchClient.AggregationAsync(keyField, query, sortField, searchType, timeout);

                return CreateAggregationResults(aggregationNum, aggregationResults);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        #region Private Methods
        /// <summary>
        /// Privately settable so the ClientConnected handler can swap in a new client after
        /// construction. It stays unassigned while a lazy client has not yet connected.
        /// </summary>
        private ElasticsearchClient SearchClient { get; set; }

        /// <summary>
        /// Maps one scored hit to a ScoreSearchResultItem: first the common fields, then
        /// type-specific ones for a message, case or reply template source. It returns null for a
        /// case whose UserNotes list exists but is empty, and CreateScoreSearchResults leaves such
        /// items out.
        /// </summary>
        private static ScoreSearchResultItem CreateScoreSearchResultItem(IHit<IIndexRecord> scoreSearchResult)
        {
            var scoreSearchResultItem = new ScoreSearchResultItem
            {
                Id = scoreSearchResult.Source.Id
            };
            // Fields without a value keep the item's defaults instead of being overwritten.
            if (scoreSearchResult.Source.SiteKey != null)
            {
                scoreSearchResultItem.SiteId = scoreSearchResult.Source.SiteKey.Value;
            }

            if (scoreSearchResult.Source.DateCreated != null)
            {
                scoreSearchResultItem.DateCreatedUtc = scoreSearchResult.Source.DateCreated.Value;
            }

            if (scoreSearchResult.Source.DateModified != null)
            {
                // DateCreated is copied as stored, while DateModified is converted to local time,
                // in line with the DateCreatedUtc and DateModified property names.
                scoreSearchResultItem.DateModified = scoreSearchResult.Source.DateModified.Value.ToLocalTime();
            }

            // Rounded to two decimals, so 3.14159 becomes 3.14. Score must have a value here,
            // because reading Value on an empty nullable throws.
            scoreSearchResultItem.Score = System.Math.Round(scoreSearchResult.Score.Value, 2);

            // Check for MsgRecord
            if (scoreSearchResult.Source is IMsgRecord msgRecord)
            {
                UpdateScoreSearchResultItem(scoreSearchResultItem, msgRecord);
            }
            // Check for CaseRecord
            else if (scoreSearchResult.Source is ICaseRecord caseRecord)
            {
                UpdateScoreSearchResultItem(scoreSearchResultItem, caseRecord);
                // A case whose notes list is present but empty is dropped, while a case with no
                // notes list at all (null) is kept.
                if (caseRecord.UserNotes != null && !caseRecord.UserNotes.Any())
                {
                    return null;
                }
            }
            // Check for ReplyTemplateRecord
            else if (scoreSearchResult.Source is IReplyTemplateRecord replyTemplateRecord)
            {
                UpdateScoreSearchResultItem(scoreSearchResultItem, replyTemplateRecord);
            }

            return scoreSearchResultItem;
        }

        /// <summary>
        /// Copies message fields into the score item. Nullable counters and ids are copied only
        /// when they have a value, so missing ones stay at the item's defaults.
        /// </summary>
        private static void UpdateScoreSearchResultItem(ScoreSearchResultItem scoreSearchResultItem, IMsgRecord msgRecord)
        {
            scoreSearchResultItem.Source = "message";
            scoreSearchResultItem.ResponseId = msgRecord.SentId;
            scoreSearchResultItem.CaseId = msgRecord.Case;
            scoreSearchResultItem.Subject = msgRecord.Subject;

            if (msgRecord.Likes != null)
            {
                scoreSearchResultItem.Likes = msgRecord.Likes.Value;
            }

            if (msgRecord.Reuses != null)
            {
                scoreSearchResultItem.Reuses = msgRecord.Reuses.Value;
            }

            scoreSearchResultItem.LastWarningReason = msgRecord.LastWarningReason;

            if (msgRecord.DateLastWarned != null)
            {
                scoreSearchResultItem.DateLastWarned = msgRecord.DateLastWarned.Value.ToLocalTime();
            }

            scoreSearchResultItem.LastWarnedBy = msgRecord.LastWarnedBy;

            // Media is stored as text and parsed case-insensitively. When it is empty or names no
            // MediaType member, both Media and FromName stay unset. For chat, the raw From value
            // is used instead of FromName.
            if (!string.IsNullOrEmpty(msgRecord.Media) && Enum.TryParse(msgRecord.Media, true, out MediaType media))
            {
                scoreSearchResultItem.Media = media;
                scoreSearchResultItem.FromName = media == MediaType.Chat ? msgRecord.From : msgRecord.FromName;
            }

            if (msgRecord.LastAgentId.HasValue)
            {
                scoreSearchResultItem.LastAgentId = msgRecord.LastAgentId.Value;
            }

            scoreSearchResultItem.LastAgentName = msgRecord.LastEmployeeName;

            if (!string.IsNullOrEmpty(msgRecord.LastAgentReporting))
            {
                scoreSearchResultItem.LastAgentReporting = msgRecord.LastAgentReporting;
            }

            if (msgRecord.LastQueueId != null)
            {
                scoreSearchResultItem.LastQueueId = msgRecord.LastQueueId.Value;
            }

            scoreSearchResultItem.LastQueueName = msgRecord.LastQueueName;

            if (!string.IsNullOrEmpty(msgRecord.LastQueueReporting))
            {
                scoreSearchResultItem.LastQueueReporting = msgRecord.LastQueueReporting;
            }

            if (msgRecord.Contacts != null)
            {
                // Contacts are copied into new NestedContactItem objects, so the result does not
                // share the record's list.
                scoreSearchResultItem.Contacts = msgRecord.Contacts.Select(c => new NestedContactItem(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
            }

            // Both the HTML body and its plain-text form are carried, along with the customer text
            // used for scoring.
            scoreSearchResultItem.Body = msgRecord.Body;
            scoreSearchResultItem.BodyText = msgRecord.BodyText;
            scoreSearchResultItem.CustomerText = msgRecord.CustomerText;
            scoreSearchResultItem.Folder = msgRecord.Folder;
        }

        /// <summary>
        /// Marks the item as coming from a case. CaseId here is the record's own id, whereas for
        /// messages it is the message's case reference.
        /// </summary>
        private static void UpdateScoreSearchResultItem(ScoreSearchResultItem scoreSearchResultItem, ICaseRecord caseRecord)
        {
            scoreSearchResultItem.Source = "case";
            scoreSearchResultItem.CaseId = caseRecord.Id;
            scoreSearchResultItem.Subject = caseRecord.Subject;

            if (caseRecord.Likes != null)
            {
                scoreSearchResultItem.Likes = caseRecord.Likes.Value;
            }

            if (caseRecord.Reuses != null)
            {
                scoreSearchResultItem.Reuses = caseRecord.Reuses.Value;
            }

            scoreSearchResultItem.LastWarningReason = caseRecord.LastWarningReason;

            if (caseRecord.DateLastWarned != null)
            {
                scoreSearchResultItem.DateLastWarned = caseRecord.DateLastWarned.Value.ToLocalTime();
            }

            scoreSearchResultItem.LastWarnedBy = caseRecord.LastWarnedBy;

            // Only the case's last media type is exposed; a value that does not parse leaves Media
            // unset.
            if (!string.IsNullOrEmpty(caseRecord.LastMediaType) && Enum.TryParse(caseRecord.LastMediaType, true, out MediaType media))
            {
                scoreSearchResultItem.Media = media;
            }

            if (caseRecord.LastAgentId.HasValue)
            {
                scoreSearchResultItem.LastAgentId = caseRecord.LastAgentId.Value;
            }

            scoreSearchResultItem.LastAgentName = caseRecord.LastAgentName;

            if (!string.IsNullOrEmpty(caseRecord.LastAgentReporting))
            {
                scoreSearchResultItem.LastAgentReporting = caseRecord.LastAgentReporting;
            }

            if (caseRecord.LastQueueId != null)
            {
                scoreSearchResultItem.LastQueueId = caseRecord.LastQueueId.Value;
            }

            scoreSearchResultItem.LastQueueName = caseRecord.LastQueueName;

            if (!string.IsNullOrEmpty(caseRecord.LastQueueReporting))
            {
                scoreSearchResultItem.LastQueueReporting = caseRecord.LastQueueReporting;
            }

            if (caseRecord.UserNotes != null)
            {
                // User notes are copied and sorted by creation time, oldest first.
                scoreSearchResultItem.UserNotes = caseRecord.UserNotes.Select(n => new NestedUserNoteItem(n.Id, n.CustomerText, n.Text, n.From, n.CreatedOn, n.ModifiedOn)).OrderBy(n => n.CreatedOnUtc).ToList();

                // An empty notes list ends the mapping early, so the contacts below are not
                // filled. The item is then discarded by the matching check in
                // CreateScoreSearchResultItem.
                if (!scoreSearchResultItem.UserNotes.Any())
                {
                    scoreSearchResultItem = null;
                    return;
                }
            }


            if (caseRecord.Contacts != null)
            {
                scoreSearchResultItem.Contacts = caseRecord.Contacts.Select(c => new NestedContactItem(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
            }

            if (caseRecord.Directory != null)
            {
                // Only directory entries of type ADContact are added, with an empty extension,
                // after any regular contacts. For example, two contacts plus one ADContact entry
                // give three items, with the directory one last.
                var scoreSearchResultContacts = caseRecord.Directory.Where(d => d.Type == "ADContact").Select(d => new NestedContactItem(d.Id, d.Name, d.Email, d.Phone, d.MobilePhone, string.Empty)).ToList();

                if (scoreSearchResultContacts.Any())
                {
                    if (caseRecord.Contacts != null)
                    {
                        scoreSearchResultItem.Contacts = scoreSearchResultItem.Contacts.Concat(scoreSearchResultContacts).ToList();
                    }
                    else
                    {
                        scoreSearchResultItem.Contacts = scoreSearchResultContacts;
                    }
                }
            }
        }

        /// <summary>
        /// Reply templates supply their template as Body and their plain text as BodyText, so score
        /// results from all three sources share the same display fields.
        /// </summary>
        private static void UpdateScoreSearchResultItem(ScoreSearchResultItem scoreSearchResultItem, IReplyTemplateRecord replyTemplateRecord)
        {
            scoreSearchResultItem.Source = "replytemplate";
            scoreSearchResultItem.CustomerText = replyTemplateRecord.CustomerText;
            scoreSearchResultItem.Body = replyTemplateRecord.Template;
            scoreSearchResultItem.BodyText = replyTemplateRecord.TemplateText;

            // An unparseable media string leaves Media unset rather than failing the whole item.
            if (!string.IsNullOrEmpty(replyTemplateRecord.Media) && Enum.TryParse(replyTemplateRecord.Media, true, out MediaType media))
            {
                scoreSearchResultItem.Media = media;
            }
        }

        /// <summary>
        /// Builds the generic result item. The four type checks are independent, so a record that
        /// matches more than one section gets all of them in this order, and later sections win for
        /// fields they share, such as Likes or CallRecording.
        /// </summary>
        private SearchResultsItem CreateSearchResultItem(IIndexRecord searchResult)
        {
            var searchResultItem = new SearchResultsItem
            {
                Id = searchResult.Id,
            };

            if (searchResult.DateCreated != null)
            {
                searchResultItem.DateCreatedUtc = searchResult.DateCreated.Value;
            }

            if (searchResult.DateModified != null)
            {
                searchResultItem.DateModified = searchResult.DateModified.Value.ToLocalTime();
            }

            // Media records supply the routing, agent, queue, address and contact fields common to
            // every interaction type.
            if (searchResult is IMediaRecordBase) // check for MediaRecords
            {
                if (searchResult is IMediaRecordBase mediaRecord)
                {
                    searchResultItem.Folder = mediaRecord.Folder;
                    searchResultItem.LastAgentName = mediaRecord.LastEmployeeName;
                    // From and To are built by pairing the semicolon-separated name and address
                    // lists index by index.
                    searchResultItem.From = CombineEmailNamesAndAddresses(mediaRecord.FromName, mediaRecord.From);
                    searchResultItem.To = CombineEmailNamesAndAddresses(mediaRecord.ToNames, mediaRecord.To);
                    searchResultItem.Subject = mediaRecord.Subject;
                    searchResultItem.CaseId = mediaRecord.Case;
                    searchResultItem.Ticket = mediaRecord.Ticket;
                    searchResultItem.Temporary = mediaRecord.Temporary;

                    // HandlingEmployeeId fills both OwnerId here and HandlingEmployeeId further
                    // down.
                    if (mediaRecord.HandlingEmployeeId != null)
                    {
                        searchResultItem.OwnerId = mediaRecord.HandlingEmployeeId.Value;
                    }

                    if (mediaRecord.DateReceived != null)
                    {
                        searchResultItem.DateReceived = mediaRecord.DateReceived.Value.ToLocalTime();
                    }

                    // FailedRouteReason is parsed case-insensitively; an unknown value leaves the
                    // field unset without a warning.
                    if (!string.IsNullOrEmpty(mediaRecord.FailedRouteReason) && Enum.TryParse(mediaRecord.FailedRouteReason, true, out FailedRouteReason frr))
                    {
                        searchResultItem.FailedRouteReason = frr;
                    }

                    if (!string.IsNullOrEmpty(mediaRecord.Media) && Enum.TryParse(mediaRecord.Media, true, out MediaType media))
                    {
                        searchResultItem.Media = media;
                    }

                    if (mediaRecord.LastAgentId != null)
                    {
                        searchResultItem.LastAgentId = mediaRecord.LastAgentId.Value;
                    }

                    if (!string.IsNullOrEmpty(mediaRecord.LastAgentAction))
                    {
                        // Enum.TryParse also accepts numeric strings, so IsDefined filters out
                        // numbers that name no ActionType member. "999" parses but leaves
                        // LastAgentAction unset without a warning, while an unknown name such as
                        // "Foo" fails parsing and logs a warning.
                        if (Enum.TryParse(mediaRecord.LastAgentAction, true, out ActionType lastAgentAction))
                        {
                            if (Enum.IsDefined(typeof(ActionType), lastAgentAction))
                            {
                                searchResultItem.LastAgentAction = lastAgentAction;
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Warn, "Error parsing last agent action: {0}", mediaRecord.LastAgentAction);
                        }
                    }

                    if (mediaRecord.LastAgentActionDate != null)
                    {
                        searchResultItem.LastAgentActionDate = mediaRecord.LastAgentActionDate.Value.ToLocalTime();
                    }

                    if (!string.IsNullOrEmpty(mediaRecord.LastAgentReporting))
                    {
                        searchResultItem.LastAgentReporting = mediaRecord.LastAgentReporting;
                    }

                    if (mediaRecord.LastQueueId != null)
                    {
                        searchResultItem.LastQueueId = mediaRecord.LastQueueId.Value;
                    }

                    searchResultItem.LastQueueName = mediaRecord.LastQueueName;
                    // LastQueueReporting is copied even when empty, whereas LastAgentReporting
                    // above is copied only when non-empty.
                    searchResultItem.LastQueueReporting = mediaRecord.LastQueueReporting;

                    if (mediaRecord.SiteKey != null)
                    {
                        searchResultItem.SiteId = mediaRecord.SiteKey.Value;
                    }

                    if (mediaRecord.HandlingEmployeeId != null)
                    {
                        searchResultItem.HandlingEmployeeId = mediaRecord.HandlingEmployeeId.Value;
                    }

                    if (mediaRecord.Variables != null)
                    {
                        // Variables are converted with ToStringKeyDictionary before being exposed
                        // on the result.
                        searchResultItem.Variables = mediaRecord.Variables.ToStringKeyDictionary();
                    }

                    if (mediaRecord.Contacts != null)
                    {
                        searchResultItem.Contacts = mediaRecord.Contacts.Select(c => new NestedContactItem(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
                    }

                    if (mediaRecord.Directory != null)
                    {
                        // Unlike the score mapping, every directory entry is kept here whatever
                        // its type, and in a separate Directory list instead of being merged into
                        // Contacts.
                        searchResultItem.Directory = mediaRecord.Directory.Select(d => new NestedContactItem(d.Id, d.Name, d.Email, d.Phone, d.MobilePhone, string.Empty)).ToList();
                    }
                }
            }

            // Message-only fields: thread links, carbon-copy lists, send and ring attempts,
            // popularity counters and warning details.
            if (searchResult is MsgRecord msgRecord) // check for MsgRecord
            {
                searchResultItem.DuplicateOf = msgRecord.DuplicateOf;
                searchResultItem.OriginalMessageIdReplyingTo = msgRecord.OriginalMessageIdReplyingTo;
                searchResultItem.OriginalMessageIdForwardingFrom = msgRecord.OriginalMessageIdForwardingFrom;
                searchResultItem.Cc = CombineEmailNamesAndAddresses(msgRecord.CcNames, msgRecord.CcAddresses);
                searchResultItem.Bcc = CombineEmailNamesAndAddresses(msgRecord.BccNames, msgRecord.BccAddresses);

                if (msgRecord.SendAttempts != null)
                {
                    searchResultItem.SendAttempts = msgRecord.SendAttempts.Value;
                }

                if (msgRecord.RingAttempts != null)
                {
                    searchResultItem.RingAttempts = msgRecord.RingAttempts.Value;
                }

                if (msgRecord.SmtpId != null)
                {
                    searchResultItem.SmtpId = msgRecord.SmtpId.Value;
                }

                if (msgRecord.Likes != null)
                {
                    searchResultItem.Likes = msgRecord.Likes.Value;
                }

                if (msgRecord.Reuses != null)
                {
                    searchResultItem.Reuses = msgRecord.Reuses.Value;
                }

                if (msgRecord.Suggestable != null)
                {
                    searchResultItem.Suggestable = msgRecord.Suggestable.Value;
                }

                searchResultItem.LastWarningReason = msgRecord.LastWarningReason;

                if (msgRecord.DateLastWarned != null)
                {
                    searchResultItem.DateLastWarned = msgRecord.DateLastWarned.Value.ToLocalTime();
                }

                searchResultItem.LastWarnedBy = msgRecord.LastWarnedBy;
                searchResultItem.GlobalReplyTemplateId = msgRecord.GlobalReplyTemplateId;
            }

            // Voice records add only the call recording to the media fields.
            if (searchResult is VoiceRecord voiceRecord) // check for VoiceRecord
            {
                searchResultItem.CallRecording = voiceRecord.CallRecording;
            }

            // Conversation records carry the same fields as messages plus the call recording.
            if (searchResult is ConversationRecord conversationRecord) // check for ConversationRecord
            {
                searchResultItem.DuplicateOf = conversationRecord.DuplicateOf;
                searchResultItem.OriginalMessageIdReplyingTo = conversationRecord.OriginalMessageIdReplyingTo;
                searchResultItem.OriginalMessageIdForwardingFrom = conversationRecord.OriginalMessageIdForwardingFrom;
                searchResultItem.Cc = CombineEmailNamesAndAddresses(conversationRecord.CcNames, conversationRecord.CcAddresses);
                searchResultItem.Bcc = CombineEmailNamesAndAddresses(conversationRecord.BccNames, conversationRecord.BccAddresses);

                if (conversationRecord.SendAttempts != null)
                {
                    searchResultItem.SendAttempts = conversationRecord.SendAttempts.Value;
                }

                if (conversationRecord.RingAttempts != null)
                {
                    searchResultItem.RingAttempts = conversationRecord.RingAttempts.Value;
                }

                if (conversationRecord.SmtpId != null)
                {
                    searchResultItem.SmtpId = conversationRecord.SmtpId.Value;
                }

                if (conversationRecord.Likes != null)
                {
                    searchResultItem.Likes = conversationRecord.Likes.Value;
                }

                if (conversationRecord.Reuses != null)
                {
                    searchResultItem.Reuses = conversationRecord.Reuses.Value;
                }

                if (conversationRecord.Suggestable != null)
                {
                    searchResultItem.Suggestable = conversationRecord.Suggestable.Value;
                }

                searchResultItem.LastWarningReason = conversationRecord.LastWarningReason;

                if (conversationRecord.DateLastWarned != null)
                {
                    searchResultItem.DateLastWarned = conversationRecord.DateLastWarned.Value.ToLocalTime();
                }

                searchResultItem.LastWarnedBy = conversationRecord.LastWarnedBy;
                searchResultItem.GlobalReplyTemplateId = conversationRecord.GlobalReplyTemplateId;
                searchResultItem.CallRecording = conversationRecord.CallRecording;
            }

            return searchResultItem;
        }

        /// <summary>
        /// Maps a contact record, including the phone numbers stored in reversed form and any
        /// custom fields. A record that is not a ContactRecord yields only the id, dates and site.
        /// </summary>
        private static ContactSearchResultItem CreateContactSearchResultItem(IIndexRecord searchResult)
        {
            var searchResultItem = new ContactSearchResultItem
            {
                Id = searchResult.Id,
            };

            if (searchResult.DateCreated != null)
            {
                searchResultItem.DateCreatedUtc = searchResult.DateCreated.Value;
            }

            if (searchResult.DateModified != null)
            {
                searchResultItem.DateModified = searchResult.DateModified.Value.ToLocalTime();
            }

            if (searchResult.SiteKey != null)
            {
                searchResultItem.SiteId = searchResult.SiteKey.Value;
            }

            if (searchResult is ContactRecord contactRecord) // check for ContactRecord
            {
                searchResultItem.Name = contactRecord.Name;
                searchResultItem.Email = contactRecord.Email;
                searchResultItem.Phone = contactRecord.Phone;
                searchResultItem.MobilePhone = contactRecord.MobilePhone;
                searchResultItem.ReversePhone = contactRecord.ReversePhone;
                searchResultItem.ReverseMobilePhone = contactRecord.ReverseMobilePhone;
                searchResultItem.Extension = contactRecord.Extension;
                
                if (contactRecord.Custom != null)
                {
                    // Custom fields are converted with ToStringKeyDictionary, as media variables
                    // are.
                    searchResultItem.Custom = contactRecord.Custom.ToStringKeyDictionary();
                }
            }

            return searchResultItem;
        }

        /// <summary>
        /// Maps a popularity record: which employee liked or reused which interaction and case, and
        /// when. DateLiked and DateLastReused are converted to local time.
        /// </summary>
        private static PopularitySearchResultItem CreatePopularitySearchResultItem(IIndexRecord searchResult)
        {
            var searchResultItem = new PopularitySearchResultItem
            {
                Id = searchResult.Id
            };

            if (searchResult.DateCreated != null)
            {
                searchResultItem.DateCreatedUtc = searchResult.DateCreated.Value;
            }

            if (searchResult.DateModified != null)
            {
                searchResultItem.DateModified = searchResult.DateModified.Value.ToLocalTime();
            }

            if (searchResult.SiteKey != null)
            {
                searchResultItem.SiteId = searchResult.SiteKey.Value;
            }

            if (searchResult is PopularityRecord popularityRecord) // check for PopularityRecord
            {
                searchResultItem.EmployeeId = popularityRecord.EmployeeId;
                searchResultItem.EmployeeName = popularityRecord.EmployeeName;
                searchResultItem.InteractionId = popularityRecord.InteractionId;
                searchResultItem.CaseId = popularityRecord.CaseId;

                if (popularityRecord.Liked != null)
                {
                    searchResultItem.Liked = popularityRecord.Liked.Value;
                }

                if (popularityRecord.DateLiked != null)
                {
                    searchResultItem.DateLiked = popularityRecord.DateLiked.Value.ToLocalTime();
                }

                if (popularityRecord.Reuses != null)
                {
                    searchResultItem.Reuses = popularityRecord.Reuses.Value;
                }

                if (popularityRecord.DateLastReused != null)
                {
                    searchResultItem.DateLastReused = popularityRecord.DateLastReused.Value.ToLocalTime();
                }
            }

            return searchResultItem;
        }

        /// <summary>
        /// Maps a reply template record. The common fields are set first, and the template fields
        /// only when the record implements IReplyTemplateRecord.
        /// </summary>
        private static ReplyTemplateSearchResultItem CreateReplyTemplateSearchResultItem(IIndexRecord searchResult)
        {
            var searchResultItem = new ReplyTemplateSearchResultItem
            {
                Id = searchResult.Id
            };

            if (searchResult.DateCreated != null)
            {
                searchResultItem.DateCreatedUtc = searchResult.DateCreated.Value;
            }

            if (searchResult.DateModified != null)
            {
                searchResultItem.DateModified = searchResult.DateModified.Value.ToLocalTime();
            }

            if (searchResult.SiteKey != null)
            {
                searchResultItem.SiteId = searchResult.SiteKey.Value;
            }

            if (searchResult is IReplyTemplateRecord replyTemplateRecord) // check for ReplyTemplateRecord
            {
                UpdateReplyTemplateSearchResultItem(searchResultItem, replyTemplateRecord);
            }

            return searchResultItem;
        }

        /// <summary>
        /// Media is kept as the stored string here, unlike the score mapping, which parses it into
        /// MediaType.
        /// </summary>
        private static void UpdateReplyTemplateSearchResultItem(ReplyTemplateSearchResultItem replyTemplateSearchResultItem, IReplyTemplateRecord replyTemplateRecord)
        {
            replyTemplateSearchResultItem.CustomerText = replyTemplateRecord.CustomerText;
            replyTemplateSearchResultItem.Template = replyTemplateRecord.Template;
            replyTemplateSearchResultItem.TemplateText = replyTemplateRecord.TemplateText;
            replyTemplateSearchResultItem.Media = replyTemplateRecord.Media;
            replyTemplateSearchResultItem.Tags = replyTemplateRecord.Tags;

            if (replyTemplateRecord.Queues != null)
            {
                // Queues are copied into new NestedQueueItem objects so the result does not share
                // the record's list.
                replyTemplateSearchResultItem.Queues = replyTemplateRecord.Queues.Select(q => new NestedQueueItem(q.Id, q.Reporting, q.Name)).ToList();
            }
        }

        /// <summary>
        /// Maps a case record field by field. DateClosed, DateStateModified and
        /// NotificationDateTime are copied as stored, while DateModified and DateLastWarned are
        /// converted to local time.
        /// </summary>
        private static CaseSearchResultItem CreateCaseSearchResultItem(IIndexRecord searchResult)
        {
            var searchResultItem = new CaseSearchResultItem
            {
                Id = searchResult.Id
            };

            if (searchResult.DateCreated != null)
            {
                searchResultItem.DateCreatedUtc = searchResult.DateCreated.Value;
            }

            if (searchResult.DateModified != null)
            {
                searchResultItem.DateModified = searchResult.DateModified.Value.ToLocalTime();
            }

            if (searchResult.SiteKey != null)
            {
                searchResultItem.SiteId = searchResult.SiteKey.Value;
            }

            if (searchResult is CaseRecord caseRecord) // check for CaseRecord
            {
                if (caseRecord.DateClosed != null)
                {
                    searchResultItem.DateClosedUtc = caseRecord.DateClosed.Value;
                }

                // An empty or unparseable state leaves State at its default value.
                if (!string.IsNullOrEmpty(caseRecord.State) && Enum.TryParse(caseRecord.State, true, out CaseState state))
                {
                    searchResultItem.State = state;
                }

                if (caseRecord.WasReopened != null)
                {
                    searchResultItem.WasReopened = caseRecord.WasReopened.Value;
                }

                searchResultItem.Subject = caseRecord.Subject;

                if (!string.IsNullOrEmpty(caseRecord.LastMediaType) && Enum.TryParse(caseRecord.LastMediaType, true, out MediaType media))
                {
                    searchResultItem.LastMediaType = media;
                }

                searchResultItem.LastQueueName = caseRecord.LastQueueName;

                if (caseRecord.LastQueueId != null)
                {
                    searchResultItem.LastQueueId = caseRecord.LastQueueId.Value;
                }

                searchResultItem.LastQueueReporting = caseRecord.LastQueueReporting;
                searchResultItem.LastAgentName = caseRecord.LastAgentName;

                if (caseRecord.LastAgentId != null)
                {
                    searchResultItem.LastAgentId = caseRecord.LastAgentId.Value;
                }

                searchResultItem.LastAgentReporting = caseRecord.LastAgentReporting;

                if (caseRecord.Notes != null)
                {
                    // Unlike the score mapping, user notes keep their stored order, and an empty
                    // list comes back as an empty list instead of dropping the case.
                    searchResultItem.Notes = caseRecord.Notes.Select(n => new NestedNoteItem(n.Id, n.Text, n.From, n.CreatedOn, n.ModifiedOn)).ToList();
                }

                if (caseRecord.UserNotes != null)
                {
                    searchResultItem.UserNotes = caseRecord.UserNotes.Select(n => new NestedUserNoteItem(n.Id, n.CustomerText, n.Text, n.From, n.CreatedOn, n.ModifiedOn)).ToList();
                }

                if (caseRecord.Contacts != null)
                {
                    searchResultItem.Contacts = caseRecord.Contacts.Select(c => new NestedContactItem(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
                }

                if (caseRecord.Directory != null)
                {
                    searchResultItem.Directory = caseRecord.Directory.Select(d => new NestedContactItem(d.Id, d.Name, d.Email, d.Phone, d.MobilePhone, string.Empty)).ToList();
                }

                if (caseRecord.MediaTypes != null)
                {
                    // Each media type entry becomes a NestedMediaTypeItem built only from its
                    // MediaType value.
                    searchResultItem.MediaTypes = caseRecord.MediaTypes.Select(n => new NestedMediaTypeItem(n.MediaType)).ToList();
                }

                if (caseRecord.Queues != null)
                {
                    searchResultItem.Queues = caseRecord.Queues.Select(q => new NestedQueueItem(q.Id, q.Reporting, q.Name)).ToList();
                }

                if (caseRecord.Agents != null)
                {
                    // Agents keep the time each was last assigned to the case.
                    searchResultItem.Agents = caseRecord.Agents.Select(a => new NestedAgentItem(a.Id, a.Reporting, a.Name, a.LastAssignedToCaseOn)).ToList();
                }

                if (caseRecord.NotificationDateTime != null)
                {
                    searchResultItem.NotificationDateTime = caseRecord.NotificationDateTime.Value;
                }

                if (caseRecord.AgentIdToNotify != null)
                {
                    searchResultItem.AgentIdToNotify = caseRecord.AgentIdToNotify.Value;
                }

                if (caseRecord.DateStateModified != null)
                {
                    searchResultItem.DateStateModified = caseRecord.DateStateModified.Value;
                }

                if (caseRecord.Likes != null)
                {
                    searchResultItem.Likes = caseRecord.Likes.Value;
                }

                if (caseRecord.Reuses != null)
                {
                    searchResultItem.Reuses = caseRecord.Reuses.Value;
                }

                if (caseRecord.Suggestable != null)
                {
                    searchResultItem.Suggestable = caseRecord.Suggestable.Value;
                }

                searchResultItem.LastWarningReason = caseRecord.LastWarningReason;

                if (caseRecord.DateLastWarned != null)
                {
                    searchResultItem.DateLastWarned = caseRecord.DateLastWarned.Value.ToLocalTime();
                }

                searchResultItem.LastWarnedBy = caseRecord.LastWarnedBy;
                searchResultItem.GlobalReplyTemplateId = caseRecord.GlobalReplyTemplateId;
            }

            return searchResultItem;
        }

        /// <summary>
        /// Pairs the i-th name with the i-th address as "name &lt;address&gt;", joined by
        /// semicolons. Extra addresses appear bare, extra names are dropped, and an empty name
        /// yields the bare address. Example: names "n1;;n3" with addresses "a1;a2" give "n1
        /// &lt;a1&gt;;a2". With no addresses, the names are returned as they are, minus trailing
        /// semicolons.
        /// </summary>
        private string CombineEmailNamesAndAddresses(string names, string addresses)
        {
            var combinedString = string.Empty;

            try
            {
                var namesList = new List<string> { };
                if (string.IsNullOrEmpty(addresses))
                {
                    // A null names value becomes an empty string, so this path never returns null.
                    combinedString = names ?? string.Empty;
                    return combinedString.TrimEnd(';');
                }

                var addressesList = addresses.Split(';').ToList();

                if (!string.IsNullOrEmpty(names))
                {
                    namesList = names.Split(';').ToList();
                }

                for (var i = 0; i < addressesList.Count; i++)
                {
                    if (i < namesList.Count)
                    {
                        combinedString += namesList[i] == string.Empty ? $"{addressesList[i]};" : $"{namesList[i]} <{addressesList[i]}>;";
                    }
                    else
                    {
                        combinedString += $"{addressesList[i]};";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return combinedString.TrimEnd(';');
        }

        /// <summary>
        /// Returns 0, 1, 2 and so on for successive calls. When the last number reaches
        /// int.MaxValue, the counter restarts instead of overflowing. After int.MaxValue - 1 is
        /// returned, the next call resets to 0 and returns 0, so int.MaxValue itself is never
        /// handed out.
        /// </summary>
        private int GetNewSearchNum()
        {
            //This lock is a simple precaution in case this class gets used on a multi-threaded environment
            lock (mSearchNumGeneratorLock)
            {
                if (mLastGeneratedSearchNum == int.MaxValue)
                {
                    mLastGeneratedSearchNum = 0; //Reset
                }

                return mLastGeneratedSearchNum++;
            }
        }

        /// <summary>
        /// Same numbering and wrap-around for Count and Aggregation tags, on a separate counter and
        /// lock.
        /// </summary>
        private int GetNewCountSearchNum()
        {
            //This lock is a simple precaution in case this class gets used on a multi-threaded environment
            lock (mCountSearchNumLock)
            {
                if (mLastCountSearchNum == int.MaxValue)
                {
                    mLastCountSearchNum = 0; //Reset
                }

                return mLastCountSearchNum++;
            }
        }

        /// <summary>
        /// Restores only the !fwdslash! token and wraps the id as id:&lt;id&gt; through the message
        /// builder. A null messageId throws, and the calling method logs and rethrows it.
        /// </summary>
        private string GetQueryString(string messageId)
        {
            messageId = messageId.Replace("!fwdslash!", "/");
            var messageIdQuery = GetQueryBuilder(SearchType.Messages).MakeQuery($"id:{messageId}");
            return messageIdQuery;
        }

        /// <summary>
        /// Trims the client's take + 1 hits to take, maps each hit that has an id, and appends a
        /// marker item with Subject set to MoreItemsString when the extra hit was present. With
        /// take 50, 51 hits give 50 items plus the marker, and 30 hits give 30 items and no marker.
        /// Hits skipped for a null id or returned as null by the mapper still count in returned, so
        /// only the hit count decides the marker.
        /// </summary>
        private List<ScoreSearchResultItem> CreateScoreSearchResults(int scoreSearchNum, int skip, int take, IEnumerable<IHit<IIndexRecord>> scoreSearchResults)
        {
            var scoreSearchResultItems = new List<ScoreSearchResultItem>();
            var total = scoreSearchResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[ScoreSearch #{0}] Found 0 results", scoreSearchNum);
            }
            else
            {
                scoreSearchResults = scoreSearchResults.Take(take);
                var returned = scoreSearchResults.Count();

                // The skipped figure in the log is the smaller of total and skip and only shapes
                // the message; skip was already passed to the client.
                Logger.Log(this, Level.Info, "[ScoreSearch #{0}] Found {1} result(s) after skipping {2} result(s), kept {3} result(s)",
                    scoreSearchNum,
                    total,
                    (total < skip) ? total : skip,
                    returned);

                foreach (var hit in scoreSearchResults)
                {
                    if (hit.Id != null)
                    {
                        var scoreSearchResultItem = CreateScoreSearchResultItem(hit);
                        if (scoreSearchResultItem != null)
                        {
                            scoreSearchResultItems.Add(scoreSearchResultItem);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "[ScoreSearch #{0}] Null id encountered (record won't be added to the list of score search results)", scoreSearchNum);
                    }
                }

                if (total > returned)
                {
                    scoreSearchResultItems.Add(new ScoreSearchResultItem
                    {
                        Subject = SearchResultsItem.MoreItemsString
                    });
                }
            }

            return scoreSearchResultItems;
        }

        /// <summary>
        /// Same trimming and marker rule for generic results; the marker is a SearchResultsItem
        /// whose Subject is MoreItemsString.
        /// </summary>
        private List<SearchResultsItem> CreateSearchResults(int searchNum, int skip, int take, IEnumerable<IIndexRecord> searchResults)
        {
            var searchResultItems = new List<SearchResultsItem>();
            var total = searchResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[Search #{0}] Found 0 results", searchNum);
            }
            else
            {
                searchResults = searchResults.Take(take);
                var returned = searchResults.Count();

                Logger.Log(this, Level.Info, "[Search #{0}] Found {1} result(s) after skipping {2} result(s), kept {3} result(s)",
                    searchNum,
                    total,
                    (total < skip) ? total : skip,
                    returned);

                foreach (var hit in searchResults)
                {
                    if (hit.Id != null)
                    {
                        searchResultItems.Add(CreateSearchResultItem(hit));
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "[Search #{0}] Null id encountered (record won't be added to the list of search results)", searchNum);
                    }
                }

                if (total > returned)
                {
                    searchResultItems.Add(new SearchResultsItem
                    {
                        Subject = SearchResultsItem.MoreItemsString
                    });
                }
            }

            return searchResultItems;
        }

        /// <summary>
        /// Overload for single-message lookups, with no trimming and no marker. A null sequence
        /// logs zero results. Each remaining hit's id has every occurrence of the
        /// HelperCommon.GetExtension() text removed, and that id replaces the one set by
        /// CreateSearchResultItem.
        /// </summary>
        private List<SearchResultsItem> CreateSearchResults(int searchNum, IEnumerable<IIndexRecord> searchResults)
        {
            var searchResultItems = new List<SearchResultsItem>();

            switch (searchResults)
            {
                case null:
                    Logger.Log(this, Level.Info, "[Search #{0}] Found 0 results", searchNum);
                    break;

                default:
                    {
                        Logger.Log(this, Level.Info, "[Search #{0}] Found and kept {1} result(s)", searchNum, searchResults.Count());

                        foreach (var hit in searchResults)
                        {
                            var id = hit.Id;
                            switch (id)
                            {
                                case null:
                                    Logger.Log(this, Level.Warn, "[Search #{0}] Null id encountered (record won't be added to the list of search results)", searchNum);
                                    break;

                                default:
                                    {
                                        id = id.Replace(HelperCommon.GetExtension(), string.Empty);
                                        var searchResultItem = CreateSearchResultItem(hit);
                                        searchResultItem.Id = id;
                                        searchResultItems.Add(searchResultItem);
                                        break;
                                    }
                            }
                        }

                        break;
                    }
            }

            return searchResultItems;
        }

        /// <summary>
        /// Same trimming and marker rule for contacts; the marker carries MoreItemsString in Name,
        /// since contact items have no Subject.
        /// </summary>
        private List<ContactSearchResultItem> CreateContactSearchResults(int searchNum, int skip, int take, IEnumerable<IIndexRecord> searchResults)
        {
            var contactSearchResultItems = new List<ContactSearchResultItem>();
            var total = searchResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[Search #{0}] Found 0 results", searchNum);
            }
            else
            {
                searchResults = searchResults.Take(take);
                var returned = searchResults.Count();

                Logger.Log(this, Level.Info, "[Search #{0}] Found {1} result(s) after skipping {2} result(s), kept {3} result(s)",
                    searchNum,
                    total,
                    (total < skip) ? total : skip,
                    returned);

                foreach (var hit in searchResults)
                {
                    if (hit.Id != null)
                    {
                        contactSearchResultItems.Add(CreateContactSearchResultItem(hit));
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "[Search #{0}] Null id encountered (record won't be added to the list of search results)", searchNum);
                    }
                }

                if (total > returned)
                {
                    contactSearchResultItems.Add(new ContactSearchResultItem
                    {
                        Name = SearchResultsItem.MoreItemsString
                    });
                }
            }

            return contactSearchResultItems;
        }

        /// <summary>
        /// Same rule for popularity details, with the marker text in EmployeeName.
        /// </summary>
        private List<PopularitySearchResultItem> CreatePopularitySearchResults(int searchNum, int skip, int take, IEnumerable<IIndexRecord> searchResults)
        {
            var popularitySearchResultItems = new List<PopularitySearchResultItem>();
            var total = searchResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[Search #{0}] Found 0 results", searchNum);
            }
            else
            {
                searchResults = searchResults.Take(take);
                var returned = searchResults.Count();

                Logger.Log(this, Level.Info, "[Search #{0}] Found {1} result(s) after skipping {2} result(s), kept {3} result(s)",
                    searchNum,
                    total,
                    (total < skip) ? total : skip,
                    returned);

                foreach (var hit in searchResults)
                {
                    if (hit.Id != null)
                    {
                        popularitySearchResultItems.Add(CreatePopularitySearchResultItem(hit));
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "[Search #{0}] Null id encountered (record won't be added to the list of search results)", searchNum);
                    }
                }

                if (total > returned)
                {
                    popularitySearchResultItems.Add(new PopularitySearchResultItem
                    {
                        EmployeeName = SearchResultsItem.MoreItemsString
                    });
                }
            }

            return popularitySearchResultItems;
        }

        /// <summary>
        /// Same rule for reply templates, with the marker text in Template.
        /// </summary>
        private List<ReplyTemplateSearchResultItem> CreateReplyTemplateSearchResults(int searchNum, int skip, int take, IEnumerable<IIndexRecord> searchResults)
        {
            var replyTemplateSearchResultItems = new List<ReplyTemplateSearchResultItem>();
            var total = searchResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[Search #{0}] Found 0 results", searchNum);
            }
            else
            {
                searchResults = searchResults.Take(take);
                var returned = searchResults.Count();

                Logger.Log(this, Level.Info, "[Search #{0}] Found {1} result(s) after skipping {2} result(s), kept {3} result(s)",
                    searchNum,
                    total,
                    (total < skip) ? total : skip,
                    returned);

                foreach (var hit in searchResults)
                {
                    if (hit.Id != null)
                    {
                        replyTemplateSearchResultItems.Add(CreateReplyTemplateSearchResultItem(hit));
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "[Search #{0}] Null id encountered (record won't be added to the list of search results)", searchNum);
                    }
                }

                if (total > returned)
                {
                    replyTemplateSearchResultItems.Add(new ReplyTemplateSearchResultItem
                    {
                        Template = SearchResultsItem.MoreItemsString
                    });
                }
            }

            return replyTemplateSearchResultItems;
        }

        /// <summary>
        /// Same rule for cases, with the marker text in Subject. The marker always follows the real
        /// items, and FindReusableCase relies on that when it reads the first entry.
        /// </summary>
        private List<CaseSearchResultItem> CreateCaseSearchResults(int searchNum, int skip, int take, IEnumerable<IIndexRecord> searchResults)
        {
            var caseSearchResultItems = new List<CaseSearchResultItem>();
            var total = searchResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[Search #{0}] Found 0 results", searchNum);
            }
            else
            {
                searchResults = searchResults.Take(take);
                var returned = searchResults.Count();

                Logger.Log(this, Level.Info, "[Search #{0}] Found {1} result(s) after skipping {2} result(s), kept {3} result(s)",
                    searchNum,
                    total,
                    (total < skip) ? total : skip,
                    returned);

                foreach (var hit in searchResults)
                {
                    if (hit.Id != null)
                    {
                        caseSearchResultItems.Add(CreateCaseSearchResultItem(hit));
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "[Search #{0}] Null id encountered (record won't be added to the list of search results)", searchNum);
                    }
                }

                if (total > returned)
                {
                    caseSearchResultItems.Add(new CaseSearchResultItem
                    {
                        Subject = SearchResultsItem.MoreItemsString
                    });
                }
            }

            return caseSearchResultItems;
        }

        /// <summary>
        /// Maps every bucket the client returns, with no trimming and no marker. Buckets without a
        /// document count are skipped, so the result can be shorter than the logged total.
        /// </summary>
        private List<AggregationResultItem> CreateAggregationResults(int aggregationNum, IEnumerable<KeyedBucket<string>> aggregationResults)
        {
            var aggregationResultItems = new List<AggregationResultItem>();
            var total = aggregationResults.Count();

            if (total == 0)
            {
                Logger.Log(this, Level.Info, "[Aggregation #{0}] Found 0 results", aggregationNum);
            }
            else
            {
                Logger.Log(this, Level.Info, "[Aggregation #{0}] Found {1} result(s)", aggregationNum, total);

                foreach (var item in aggregationResults)
                {
                    if (item.DocCount != null)
                    {
                        aggregationResultItems.Add(new AggregationResultItem(item.Key, item.DocCount.Value));
                    }
                }
            }

            return aggregationResultItems;
        }

        /// <summary>
        /// For MessagesAndVoiceCalls, builds a message query and a voice query from the same terms
        /// and joins them with VoiceQuerySeparator. Every other type uses its builder once, without
        /// the empty-date retry below.
        /// </summary>
        private string MakeQuery(string searchTerms, SearchType searchType)
        {
            if (searchType == SearchType.MessagesAndVoiceCalls)
            {
                Logger.Log(this, Level.Info, "MessagesAndVoiceCalls search term is : {0}", searchTerms);
                var messageQuery = MsgMakeQuery(searchTerms);
                var voiceQuery = VoiceMakeQuery(searchTerms);

                return $"{messageQuery}{VoiceQuerySeparator}{voiceQuery}";
            }

            return GetQueryBuilder(searchType).MakeQuery(searchTerms);
        }

        /// <summary>
        /// Rebuilds the message query up to two more times while it contains "datemodified:)",
        /// compared in lower case, which marks a date-modified clause left with no value. At most
        /// three builds run; if the last one still has the empty clause, it is returned anyway
        /// after two warnings.
        /// </summary>
        private string MsgMakeQuery(string searchTerms)
        {
            var query = mMessageQueryBuilder.MakeQuery(searchTerms);
            for (var count = 0; count < 2; count++)
            {
                if (!query.ToLower().Contains("datemodified:)"))
                {
                    break;
                }

                Logger.Log(this, Level.Warn, "Message search query contains empty date modified value, retrying to get the datemodified value. {0}", query);
                query = mMessageQueryBuilder.MakeQuery(searchTerms);
            }

            return query;
        }

        /// <summary>
        /// Same bounded retry for the voice half of a combined query.
        /// </summary>
        private string VoiceMakeQuery(string searchTerms)
        {
            var query = mVoiceQueryBuilder.MakeQuery(searchTerms);
            for (var count = 0; count < 2; count++)
            {
                if (!query.ToLower().Contains("datemodified:)"))
                {
                    break;
                }

                Logger.Log(this, Level.Warn, "Voice search query contains empty date modified value, retrying to get the datemodified value. {0}", query);
                query = mVoiceQueryBuilder.MakeQuery(searchTerms);
            }

            return query;
        }

        /// <summary>
        /// Maps a search type to its builder. Messages, MessagesAndVoiceCalls and any type not
        /// listed here all use the message builder.
        /// </summary>
        private IElasticsearchQueryBuilder GetQueryBuilder(SearchType searchType)
        {
            switch (searchType)
            {
                case SearchType.Contacts:
                    return mContactQueryBuilder;
                case SearchType.VoiceCalls:
                    return mVoiceQueryBuilder;
                case SearchType.Cases:
                    return mCaseQueryBuilder;
                case SearchType.PopularityDetails:
                    return mPopularityQueryBuilder;
                case SearchType.ReplyTemplates:
                    return mReplyTemplateQueryBuilder;
                default:
                    return mMessageQueryBuilder;
            }
        }

        /// <summary>
        /// Escapes backslashes before quotes, so the backslash added in front of a quote is not
        /// doubled again: a"b becomes a\"b, and a\b becomes a\\b. A null value becomes an empty
        /// string.
        /// </summary>
        private static string EscapePhraseValue(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Turns the tokens callers use for awkward characters back into the characters: !fwdslash!
        /// to /, &amp;lt; to &lt;, &amp;#43; to + and !qmark! to ?. For example,
        /// "a!fwdslash!b!qmark!" becomes "a/b?". A null input throws a NullReferenceException, and
        /// every public caller invokes this inside a try that logs and rethrows.
        /// </summary>
        private static string DecodeQuery(string searchTerms)
        {
            string decodedQuery = searchTerms.Replace("!fwdslash!", "/")
                .Replace("&lt;", "<")
                .Replace("&#43;", "+")
                .Replace("!qmark!", "?");
            return decodedQuery;
        }
        #endregion
    }
}
