/*
 * Runs search, count, relevance-score and term-aggregation queries against Elasticsearch through
 * NEST for messages, voice calls, cases, contacts, popularity details and reply templates. For
 * each SearchType the code picks a narrow alias, a wider "all" alias or a single index, and it
 * uses the mock variant of each name when IsMock is set. The SearchType-switching methods call
 * typed private helpers. Those call an Init*Task method, which runs the synchronous NEST call on
 * Task.Run through ExecuteOperationWithShardCorruptionControl and logs invalid responses and the
 * JSON request. The Get*Response wrappers add an optional millisecond timeout that throws
 * TimeoutException. Results that mix sources are built by fetching skip+take records from each
 * source at offset 0, then merging, sorting and paging in memory. Past 10000 records the message
 * and voice merge switches to a scroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Nest;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search
{
    //used to depict search queries, executed against Elasticseach
    internal class ElasticsearchClient : IndexMaintenanceClient
    {
        /// <summary>
        /// Marks where a combined MessagesAndVoiceCalls query string is divided. Split on this
        /// marker gives the message query at index 0 and the voice query at index 1; any further
        /// parts are ignored. Callers of that search type must include the marker, because the
        /// count and merge paths read queryStrings[1]. A string without the marker splits into a
        /// single element, so that index throws IndexOutOfRangeException.
        /// </summary>
        internal const string VoiceQuerySeparator = "***VOICE_QUERY***";

        /// <summary>
        /// Builds on a lazily created client and passes false for the base flag that the
        /// parameterless constructor sets to true.
        /// </summary>
        public ElasticsearchClient(ILazyElasticClient lazyClient) : base(lazyClient, false) { }

        /// <summary>
        /// Builds on an already created client, with the same false flag as the lazy-client
        /// constructor.
        /// </summary>
        public ElasticsearchClient(IDralelioElasticClient client) : base(client, false) { }

        /// <summary>
        /// Uses the client made by Util.CreateMockElasticsearchClient and passes true to the base.
        /// The methods below then choose the ...Mock alias and index names through IsMock.
        /// </summary>
        internal ElasticsearchClient() : base(Util.CreateMockElasticsearchClient(), true) { }
        /// <summary>
        /// Ranks messages, cases and reply templates together by relevance score. A hit at overall
        /// position skip+take can sit anywhere up to that depth in any one source, so each source
        /// is asked for its top skip+take hits from offset 0. The union is then sorted by Score
        /// descending and paged here. Example: skip 5 and take 5 ask each of the four queries for
        /// 10 hits, merge up to 40, and return merged positions 6 to 10. Scores from different
        /// indexes are compared as they are.
        /// </summary>
        internal IEnumerable<IHit<IIndexRecord>> ScoreSearch(string queryString, int skip, int take, Guid siteKey, string caseIdToExclude, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            // Only the wide "all" aliases are used for messages and cases. A missing alias gives
            // an empty hit list instead of a query.
            var msgAlias = IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias;
            var caseAlias = IsMock ? CaseMockSearchAllAlias : CaseSearchAllAlias;
            var msgAliasExists = DoesSearchAliasExists(msgAlias);
            var caseAliasExists = DoesSearchAliasExists(caseAlias);
            var replyTemplateIndexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
            // Messages are queried twice on the same alias, once with filterOnCustomerText true
            // and once with it false, and both hit lists enter the merge. Cases pass true, and
            // reply templates pass false.
            var msgOutBoundResponse = msgAliasExists ? GetScoreSearchResponse<MsgRecord>(queryString, true, siteKey, caseIdToExclude, 0, skip + take, msgAlias, timeout, true, orConditions).Hits : new List<IHit<MsgRecord>>();
            var msgInBoundResponse = msgAliasExists ? GetScoreSearchResponse<MsgRecord>(queryString, false, siteKey, caseIdToExclude, 0, skip + take, msgAlias, timeout, true, orConditions).Hits : new List<IHit<MsgRecord>>();
            var caseResponse = caseAliasExists ? GetScoreSearchResponse<CaseRecord>(queryString, true, siteKey, caseIdToExclude, 0, skip + take, caseAlias, timeout, true, orConditions).Hits : new List<IHit<CaseRecord>>();
            // Reply templates sit in one index, so their existence is checked with IndexExists
            // rather than the alias check.
            var replyTemplatesResponse = IndexExists(replyTemplateIndexName) ? GetScoreSearchResponse<ReplyTemplateRecord>(queryString, false, siteKey, caseIdToExclude, 0, skip + take, replyTemplateIndexName, timeout, true, orConditions).Hits : new List<IHit<ReplyTemplateRecord>>();
            // The explicit Concat type argument joins the four typed hit lists as
            // IHit<IIndexRecord>. The ordering, Skip and Take are deferred LINQ and run only when
            // the caller enumerates the result.
            return msgOutBoundResponse.Concat<IHit<IIndexRecord>>(msgInBoundResponse).Concat(caseResponse).Concat(replyTemplatesResponse).OrderByDescending(s => s.Score).Skip(skip).Take(take);
        }

        /// <summary>
        /// Synchronous entry point that dispatches on searchType to the typed search helpers.
        /// disableExtendedSearch reaches only the alias-tiered types: messages, voice calls, both
        /// together, and cases. Contacts, popularity details and reply templates each query one
        /// index and never see it. A SearchType not listed here throws NotImplementedException.
        /// </summary>
        internal IEnumerable<IIndexRecord> Search(string queryString, int skip, int take, Guid siteKey, SearchType searchType, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            switch (searchType)
            {
                case SearchType.Messages:
                    return SearchForMessages(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.VoiceCalls:
                    return SearchForVoiceCalls(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.MessagesAndVoiceCalls:
                    return SearchForMessagesAndVoiceCalls(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.Contacts:
                    return SearchForContacts(queryString, siteKey, skip, take, timeout, sortFields, orConditions);

                case SearchType.Cases:
                    return SearchForCases(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.PopularityDetails:
                    return SearchForPopularityDetails(queryString, siteKey, skip, take, timeout, sortFields, orConditions);

                case SearchType.ReplyTemplates:
                    return SearchForReplyTemplates(queryString, siteKey, skip, take, timeout, sortFields, orConditions);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Async mirror of Search with the same dispatch. Each branch awaits its async helper, so
        /// TimeoutException and request failures surface when the returned task is awaited.
        /// </summary>
        internal async Task<IEnumerable<IIndexRecord>> SearchAsync(string queryString, int skip, int take, Guid siteKey, SearchType searchType, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            switch (searchType)
            {
                case SearchType.Messages:
                    return await SearchForMessagesAsync(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.VoiceCalls:
                    return await SearchForVoiceCallsAsync(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.MessagesAndVoiceCalls:
                    return await SearchForMessagesAndVoiceCallsAsync(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.Contacts:
                    return await SearchForContactsAsync(queryString, siteKey, skip, take, timeout, sortFields, orConditions);

                case SearchType.Cases:
                    return await SearchForCasesAsync(queryString, siteKey, skip, take, disableExtendedSearch, timeout, sortFields, orConditions);

                case SearchType.PopularityDetails:
                    return await SearchForPopularityDetailsAsync(queryString, siteKey, skip, take, timeout, sortFields, orConditions);

                case SearchType.ReplyTemplates:
                    return await SearchForReplyTemplatesAsync(queryString, siteKey, skip, take, timeout, sortFields, orConditions);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Counts matching documents for searchType without fetching them. For the alias-tiered
        /// types, disableExtendedSearch selects the narrow alias and otherwise the all alias. With
        /// extended search on, the count therefore comes from the all alias alone, not from the
        /// narrow alias plus the top-up that Search performs. A missing alias or index returns 0
        /// without sending a query.
        /// </summary>
        internal long Count(string queryString, Guid siteKey, SearchType searchType, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            switch (searchType)
            {
                case SearchType.Messages:
                    var searchAlias = disableExtendedSearch ? (IsMock ? MsgMockSearchAlias : MsgSearchAlias) : (IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias);
                    return DoesSearchAliasExists(searchAlias) ? GetCountResponse<MsgRecord>(queryString, siteKey, searchAlias, timeout, true, orConditions).Count : 0;

                case SearchType.VoiceCalls:
                    searchAlias = disableExtendedSearch ? (IsMock ? VoiceMockSearchAlias : VoiceSearchAlias) : (IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias);
                    return DoesSearchAliasExists(searchAlias) ? GetCountResponse<VoiceRecord>(queryString, siteKey, searchAlias, timeout, true, orConditions).Count : 0;

                case SearchType.MessagesAndVoiceCalls:
                    // The message part is counted on the message alias and the voice part on the
                    // voice alias, and the two counts are summed. Example: 7 message hits and 3
                    // voice hits return 10, and a missing voice alias adds 0.
                    var queryStrings = queryString.Split(new[] { VoiceQuerySeparator }, StringSplitOptions.None);
                    var msgAlias = disableExtendedSearch ? (IsMock ? MsgMockSearchAlias : MsgSearchAlias) : (IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias);
                    var voiceAlias = disableExtendedSearch ? (IsMock ? VoiceMockSearchAlias : VoiceSearchAlias) : (IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias);
                    return (DoesSearchAliasExists(msgAlias) ? GetCountResponse<MsgRecord>(queryStrings[0], siteKey, msgAlias, timeout, true, orConditions).Count : 0) + (DoesSearchAliasExists(voiceAlias) ? GetCountResponse<VoiceRecord>(queryStrings[1], siteKey, voiceAlias, timeout, true, orConditions).Count : 0);

                case SearchType.Contacts:
                    // Contacts, popularity details and reply templates are single indexes.
                    // IndexExists is used for them, and isAlias false makes
                    // ExecuteOperationWithShardCorruptionControl receive the index name instead of
                    // an empty string.
                    var indexName = IsMock ? ContactMockIndex : ContactIndex;
                    return IndexExists(indexName) ? GetCountResponse<ContactRecord>(queryString, siteKey, indexName, timeout, false, orConditions).Count : 0;

                case SearchType.Cases:
                    searchAlias = disableExtendedSearch ? (IsMock ? CaseMockSearchAlias : CaseSearchAlias) : (IsMock ? CaseMockSearchAllAlias : CaseSearchAllAlias);
                    return DoesSearchAliasExists(searchAlias) ? GetCountResponse<CaseRecord>(queryString, siteKey, searchAlias, timeout, true, orConditions).Count : 0;

                case SearchType.PopularityDetails:
                    indexName = IsMock ? PopularityMockIndex : PopularityIndex;
                    return IndexExists(indexName) ? GetCountResponse<PopularityRecord>(queryString, siteKey, indexName, timeout, false, orConditions).Count : 0;

                case SearchType.ReplyTemplates:
                    indexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
                    return IndexExists(indexName) ? GetCountResponse<ReplyTemplateRecord>(queryString, siteKey, indexName, timeout, false, orConditions).Count : 0;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Async mirror of Count. In the combined case the second GetCountResponseAsync starts only
        /// after the first await completes, because the left operand of the sum is evaluated first.
        /// The two counts therefore run one after the other, not in parallel.
        /// </summary>
        internal async Task<long> CountAsync(string queryString, Guid siteKey, SearchType searchType, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null)
        {
            switch (searchType)
            {
                case SearchType.Messages:
                    var searchAlias = disableExtendedSearch ? (IsMock ? MsgMockSearchAlias : MsgSearchAlias) : (IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias);
                    return DoesSearchAliasExists(searchAlias) ? (await GetCountResponseAsync<MsgRecord>(queryString, siteKey, searchAlias, timeout, true, orConditions)).Count : 0;

                case SearchType.VoiceCalls:
                    searchAlias = disableExtendedSearch ? (IsMock ? VoiceMockSearchAlias : VoiceSearchAlias) : (IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias);
                    return DoesSearchAliasExists(searchAlias) ? (await GetCountResponseAsync<VoiceRecord>(queryString, siteKey, searchAlias, timeout, true, orConditions)).Count : 0;

                case SearchType.MessagesAndVoiceCalls:
                    var queryStrings = queryString.Split(new[] { VoiceQuerySeparator }, StringSplitOptions.None);
                    var msgAlias = disableExtendedSearch ? (IsMock ? MsgMockSearchAlias : MsgSearchAlias) : (IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias);
                    var voiceAlias = disableExtendedSearch ? (IsMock ? VoiceMockSearchAlias : VoiceSearchAlias) : (IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias);
                    // Same message-plus-voice sum as the synchronous Count, with each side awaited
                    // in turn.
                    return (DoesSearchAliasExists(msgAlias) ? (await GetCountResponseAsync<MsgRecord>(queryStrings[0], siteKey, msgAlias, timeout, true, orConditions)).Count : 0) + (DoesSearchAliasExists(voiceAlias) ? (await GetCountResponseAsync<VoiceRecord>(queryStrings[1], siteKey, voiceAlias, timeout, true, orConditions)).Count : 0);

                case SearchType.Contacts:
                    var indexName = IsMock ? ContactMockIndex : ContactIndex;
                    return IndexExists(indexName) ? (await GetCountResponseAsync<ContactRecord>(queryString, siteKey, indexName, timeout, false, orConditions)).Count : 0;

                case SearchType.Cases:
                    searchAlias = disableExtendedSearch ? (IsMock ? CaseMockSearchAlias : CaseSearchAlias) : (IsMock ? CaseMockSearchAllAlias : CaseSearchAllAlias);
                    return DoesSearchAliasExists(searchAlias) ? (await GetCountResponseAsync<CaseRecord>(queryString, siteKey, searchAlias, timeout, true, orConditions)).Count : 0;

                case SearchType.PopularityDetails:
                    indexName = IsMock ? PopularityMockIndex : PopularityIndex;
                    return IndexExists(indexName) ? (await GetCountResponseAsync<PopularityRecord>(queryString, siteKey, indexName, timeout, false, orConditions)).Count : 0;

                case SearchType.ReplyTemplates:
                    indexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
                    return IndexExists(indexName) ? (await GetCountResponseAsync<ReplyTemplateRecord>(queryString, siteKey, indexName, timeout, false, orConditions)).Count : 0;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns term buckets for keyField from popularity details or reply templates; any other
        /// type throws NotImplementedException, and a missing index gives an empty list. Where the
        /// buckets are read from depends on searchTerms. When it is null, empty or whitespace, they
        /// come from a top-level terms aggregation named "my_agg". Otherwise they come from a terms
        /// aggregation "my_agg" inside a nested aggregation of the same name. These names must
        /// match what GetSortedAggregationSearchDescriptor builds.
        /// </summary>
        internal IEnumerable<KeyedBucket<string>> Aggregation(
            string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0)
        {
            switch (searchType)
            {
                case SearchType.PopularityDetails:
                    var indexName = IsMock ? PopularityMockIndex : PopularityIndex;
                    if (!IndexExists(indexName))
                    {
                        return new List<KeyedBucket<string>>();
                    }

                    // isAlias is false, so the index name reaches
                    // ExecuteOperationWithShardCorruptionControl, as in the other single-index
                    // queries.
                    var popularityAggregationResponse = GetAggregationResponse<PopularityRecord>(keyField, indexName, searchTerms, sortField, false, timeout);

                    // The nested aggregate is cast to AggregateDictionary so that its inner terms
                    // aggregation can be looked up by the same "my_agg" key.
                    return string.IsNullOrWhiteSpace(searchTerms) ?
                        popularityAggregationResponse.Aggregations.Terms("my_agg").Buckets :
                        ((AggregateDictionary)popularityAggregationResponse.Aggregations.Nested("my_agg")).Terms("my_agg").Buckets;

                case SearchType.ReplyTemplates:
                    indexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
                    if (!IndexExists(indexName))
                    {
                        return new List<KeyedBucket<string>>();
                    }

                    // Same request as the popularity branch, run on the reply template index with
                    // ReplyTemplateRecord as the record type.
                    var aggregationResponse = GetAggregationResponse<ReplyTemplateRecord>(keyField, indexName, searchTerms, sortField, false, timeout);

                    return string.IsNullOrWhiteSpace(searchTerms) ?
                        aggregationResponse.Aggregations.Terms("my_agg").Buckets :
                        ((AggregateDictionary)aggregationResponse.Aggregations.Nested("my_agg")).Terms("my_agg").Buckets;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Async mirror of Aggregation. It makes the same index choice and reads the buckets the
        /// same way, but awaits GetAggregationResponseAsync.
        /// </summary>
        internal async Task<IEnumerable<KeyedBucket<string>>> AggregationAsync(
            string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0)
        {
            switch (searchType)
            {
                case SearchType.PopularityDetails:
                    var indexName = IsMock ? PopularityMockIndex : PopularityIndex;
                    if (!IndexExists(indexName))
                    {
                        return new List<KeyedBucket<string>>();
                    }

                    var popularityAggregationResponse = await GetAggregationResponseAsync<PopularityRecord>(keyField, indexName, searchTerms, sortField, false, timeout);

                    return string.IsNullOrWhiteSpace(searchTerms) ?
                        popularityAggregationResponse.Aggregations.Terms("my_agg").Buckets :
                        ((AggregateDictionary)popularityAggregationResponse.Aggregations.Nested("my_agg")).Terms("my_agg").Buckets;

                case SearchType.ReplyTemplates:
                    indexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
                    if (!IndexExists(indexName))
                    {
                        return new List<KeyedBucket<string>>();
                    }

                    var aggregationResponse = await GetAggregationResponseAsync<ReplyTemplateRecord>(keyField, indexName, searchTerms, sortField, false, timeout);

                    return string.IsNullOrWhiteSpace(searchTerms) ?
                        aggregationResponse.Aggregations.Terms("my_agg").Buckets :
                        ((AggregateDictionary)aggregationResponse.Aggregations.Nested("my_agg")).Terms("my_agg").Buckets;
                default:
                    throw new NotImplementedException();
            }
        }

        #region Private Methods

        /// <summary>
        /// Message search with two tiers: the narrow message alias first, with the all alias as the
        /// top-up source, both handled by Search&lt;T&gt;.
        /// </summary>
        private IEnumerable<MsgRecord> SearchForMessages(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var searchAlias = IsMock ? MsgMockSearchAlias : MsgSearchAlias;
            var allSearchAlias = IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias;
            return Search<MsgRecord>(queryString, siteKey, skip, take, isExtendedSearchDisabled, timeout, searchAlias, allSearchAlias, sortFields, orConditions);
        }

        /// <summary>
        /// Async message search that passes the same two aliases to SearchAsync&lt;T&gt;.
        /// </summary>
        private async Task<IEnumerable<MsgRecord>> SearchForMessagesAsync(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var searchAlias = IsMock ? MsgMockSearchAlias : MsgSearchAlias;
            var allSearchAlias = IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias;
            return await SearchAsync<MsgRecord>(queryString, siteKey, skip, take, isExtendedSearchDisabled, timeout, searchAlias, allSearchAlias, sortFields, orConditions);
        }

        /// <summary>
        /// Voice-call search with the narrow voice alias first and the all voice alias as the
        /// top-up.
        /// </summary>
        private IEnumerable<VoiceRecord> SearchForVoiceCalls(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var searchAlias = IsMock ? VoiceMockSearchAlias : VoiceSearchAlias;
            var allSearchAlias = IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias;
            return Search<VoiceRecord>(queryString, siteKey, skip, take, isExtendedSearchDisabled, timeout, searchAlias, allSearchAlias, sortFields, orConditions);
        }

        /// <summary>
        /// Async voice-call search; msgAlias here holds the narrow voice alias.
        /// </summary>
        private async Task<IEnumerable<VoiceRecord>> SearchForVoiceCallsAsync(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var msgAlias = IsMock ? VoiceMockSearchAlias : VoiceSearchAlias;
            var allSearchAlias = IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias;

            return await SearchAsync<VoiceRecord>(queryString, siteKey, skip, take, isExtendedSearchDisabled, timeout, msgAlias, allSearchAlias, sortFields, orConditions);
        }

        /// <summary>
        /// Pages a merged list of messages and voice calls. Records from two indexes cannot be
        /// paged together by Elasticsearch, so each source is fetched from offset 0 with size
        /// skip+take, and the union is sorted and paged in memory. Example: skip 40 and take 10
        /// fetch up to 50 from each source, sort up to 100, and return positions 41 to 50. The
        /// narrow aliases are tried first only under the default sort. If they fill the page, or
        /// extended search is disabled, the method stops; otherwise the all aliases fill the rest.
        /// </summary>
        private IEnumerable<IIndexRecord> SearchForMessagesAndVoiceCalls(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            IList<ISort> searchSortFields = null;
            // && binds tighter than ||, so this is true for null sortFields or for exactly one
            // sort on DateCreated descending. An empty list makes it false, which skips the narrow
            // phase.
            var isDefaultDateTimeSort = sortFields == null || sortFields.Count == 1 && sortFields[0].SortKey == PropertyName.DateCreated.ToString() && sortFields[0].Order == SortOrder.Descending;
            if (!isDefaultDateTimeSort)
            {
                // if this is not a default datetime sort, we will need to sort search results combined from msg & voice on datetime after combining them
                searchSortFields = new List<ISort>();
                // The caller's sort fields are copied into a new list, so appending the
                // tie-breaker below does not alter the caller's list.
                sortFields.ForEach(f => searchSortFields.Add(f));
                
                // Appends DateCreated descending after the caller's fields for the all-alias
                // queries. Records with equal keys then come back in date order, matching the
                // ThenByDescending used in the merge.
                searchSortFields.Add(new FieldSort { Field = PropertyName.DateCreated.ToString(), Order = SortOrder.Descending });
            }

            // queryStrings[0] is the message query and queryStrings[1] the voice query; see
            // VoiceQuerySeparator.
            var queryStrings = queryString.Split(new[] { VoiceQuerySeparator }, StringSplitOptions.None);
            // Stays 0 when the narrow phase is skipped, so the extended phase then pages with skip
            // and take unchanged.
            var resultsCount = 0;
            IEnumerable<IIndexRecord> initialCombinedDocuments = new List<IIndexRecord>();
            if (isDefaultDateTimeSort)
            {
                var msgAlias = IsMock ? MsgMockSearchAlias : MsgSearchAlias;
                var voiceAlias = IsMock ? VoiceMockSearchAlias : VoiceSearchAlias;

                var doesMsgAliasExist = DoesSearchAliasExists(msgAlias);
                var doesVoiceAliasExist = DoesSearchAliasExists(voiceAlias);

                IEnumerable<MsgRecord> initialMsgSearchResponseDocuments = null;
                if (doesMsgAliasExist)
                {
                    // Past 10000 requested records, the plain from/size query is replaced by
                    // GetSearchResponseForHistory, which scrolls. 10000 is Elasticsearch's default
                    // index.max_result_window, and from+size requests beyond it are rejected
                    // unless that setting is raised. Example: skip 9995 and take 10 ask for 10005
                    // and take the scroll path.
                    initialMsgSearchResponseDocuments = (skip + take > 10000) ? 
                        GetSearchResponseForHistory<MsgRecord>(queryStrings[0], siteKey, 0, skip + take, msgAlias, timeout, sortFields, isAlias: true, orConditions) : 
                        GetSearchResponse<MsgRecord>(queryStrings[0], siteKey, 0, skip + take, msgAlias, timeout, sortFields, isAlias: true, orConditions).Documents;
                }
                else
                {
                    initialMsgSearchResponseDocuments = new List<MsgRecord>();
                }

                IEnumerable<VoiceRecord> initialDialerSearchResponseDocuments = null;
                if (doesVoiceAliasExist)
                {
                    initialDialerSearchResponseDocuments = (skip + take > 10000) ? 
                        GetSearchResponseForHistory<VoiceRecord>(queryStrings[1], siteKey, 0, skip + take, voiceAlias, timeout, sortFields, isAlias: true, orConditions) :
                        GetSearchResponse<VoiceRecord>(queryStrings[1], siteKey, 0, skip + take, voiceAlias, timeout, sortFields, isAlias: true, orConditions).Documents;
                }
                else
                {
                    initialDialerSearchResponseDocuments = new List<VoiceRecord>();
                }

                // With caller sort fields, both typed lists go through ToConversationRecords so
                // that OrderBy(sortFields) can sort them as one sequence, with DateCreated
                // descending breaking ties. Without sort fields, only DateCreated descending is
                // used. In this branch sortFields is either null or the single DateCreated sort.
                initialCombinedDocuments = sortFields != null && sortFields.Any() ?
                    initialMsgSearchResponseDocuments.ToConversationRecords().Concat(initialDialerSearchResponseDocuments.ToConversationRecords()).OrderBy(sortFields).ThenByDescending(c => c.DateCreated).Skip(skip).Take(take) :
                    initialMsgSearchResponseDocuments.Concat<IIndexRecord>(initialDialerSearchResponseDocuments).OrderByDescending(c => c.DateCreated).Skip(skip).Take(take);

                // Count() runs the deferred sort once here. The returned sequence is also
                // deferred, so it is evaluated again when the caller enumerates it.
                resultsCount = initialCombinedDocuments.Count();

                // A full page needs no top-up. With extended search disabled, a short page is
                // returned as it is.
                if ((resultsCount == take) || isExtendedSearchDisabled)
                {
                    return initialCombinedDocuments;
                }
            }

            // Extended phase: the all aliases are searched with searchSortFields. That value is
            // null under the default sort and otherwise holds the caller's fields plus the
            // DateCreated tie-breaker.
            var msgAllAlias = IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias;
            var voiceAllAlias = IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias;

            var doesMsgAllAliasExist = DoesSearchAliasExists(msgAllAlias);
            var doesVoiceAllAliasExist = DoesSearchAliasExists(voiceAllAlias);

            IEnumerable<MsgRecord> extendedMsgSearchResponseDocuments = null;
            if (doesMsgAllAliasExist)
            {
                // The all-alias fetches use the same 10000 switch between scroll and from/size,
                // again from offset 0 with size skip+take.
                extendedMsgSearchResponseDocuments = (skip + take > 10000) ? 
                    GetSearchResponseForHistory<MsgRecord>(queryStrings[0], siteKey, 0, skip + take, msgAllAlias, timeout, searchSortFields, isAlias: true, orConditions) :
                    GetSearchResponse<MsgRecord>(queryStrings[0], siteKey, 0, skip + take, msgAllAlias, timeout, searchSortFields, isAlias: true, orConditions).Documents;
            }
            else
            {
                extendedMsgSearchResponseDocuments = new List<MsgRecord>();
            }

            IEnumerable<VoiceRecord> extendedVoiceSearchResponseDocuments = null;
            if (doesVoiceAllAliasExist)
            {
                extendedVoiceSearchResponseDocuments = (skip + take > 10000) ? 
                    GetSearchResponseForHistory<VoiceRecord>(queryStrings[1], siteKey, 0, skip + take, voiceAllAlias, timeout, searchSortFields, isAlias: true, orConditions) :
                    GetSearchResponse<VoiceRecord>(queryStrings[1], siteKey, 0, skip + take, voiceAllAlias, timeout, searchSortFields, isAlias: true, orConditions).Documents;
            }
            else
            {
                extendedVoiceSearchResponseDocuments = new List<VoiceRecord>();
            }

            // Skips skip+resultsCount and takes take-resultsCount so the top-up continues after
            // the narrow results. Example: skip 0, take 10 and 6 narrow results give
            // Skip(6).Take(4). Under a non-default sort resultsCount is 0, so this alone is the
            // whole page.
            var extendedCombinedDocuments = sortFields != null && sortFields.Any() ?
                extendedMsgSearchResponseDocuments.ToConversationRecords().Concat(extendedVoiceSearchResponseDocuments.ToConversationRecords()).OrderBy(sortFields).ThenByDescending(c => c.DateCreated).Skip(skip + resultsCount).Take(take - resultsCount) :
                extendedMsgSearchResponseDocuments.Concat<IIndexRecord>(extendedVoiceSearchResponseDocuments).OrderByDescending(c => c.DateCreated).Skip(skip + resultsCount).Take(take - resultsCount);

            // initialCombinedDocuments is still the empty list when the narrow phase did not run,
            // so only the extended results are returned.
            return initialCombinedDocuments.Concat(extendedCombinedDocuments);
        }

        /// <summary>
        /// Async twin of SearchForMessagesAndVoiceCalls. It never uses the scroll path. The recent
        /// merge orders by DateCreated alone; the widened merge follows sortFields when given.
        /// </summary>
        private async Task<IEnumerable<IIndexRecord>> SearchForMessagesAndVoiceCallsAsync(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            // Throws before any alias lookup or query when no client is set.
            if (Client == null)
            {
                throw new Exception("Client not connected to Elasticsearch.");
            }

            IList<ISort> searchSortFields = null;
            // Same default-sort test as the synchronous version: null, or a single DateCreated
            // descending sort. An empty list counts as non-default.
            var isDefaultDateTimeSort = sortFields == null || sortFields.Count == 1 && sortFields[0].SortKey == PropertyName.DateCreated.ToString() && sortFields[0].Order == SortOrder.Descending;
            if (!isDefaultDateTimeSort)
            {
                // if this is not a default datetime sort, we will need to sort search results combined from msg & voice on datetime after combining them
                searchSortFields = new List<ISort>();
                sortFields.ForEach(f => searchSortFields.Add(f));                
                searchSortFields.Add(new FieldSort { Field = PropertyName.DateCreated.ToString(), Order = SortOrder.Descending });
            }

            // queryStrings[0] feeds the message searches and queryStrings[1] the voice searches.
            var queryStrings = queryString.Split(new[] { VoiceQuerySeparator }, StringSplitOptions.None);
            var resultsCount = 0;
            IEnumerable<IIndexRecord> initialCombinedDocuments = new List<IIndexRecord>();
            if (isDefaultDateTimeSort)
            {
                var msgAlias = IsMock ? MsgMockSearchAlias : MsgSearchAlias;
                var voiceAlias = IsMock ? VoiceMockSearchAlias : VoiceSearchAlias;

                var doesMsgAliasExist = DoesSearchAliasExists(msgAlias);
                var doesVoiceAliasExist = DoesSearchAliasExists(voiceAlias);

                IEnumerable<MsgRecord> initialMsgSearchResponseDocuments = null;
                if (doesMsgAliasExist)
                {
                    // The narrow message and voice searches are awaited in turn, each asking for
                    // skip+take records from offset 0.
                    var initialMsgSearchResponse = await GetSearchResponseAsync<MsgRecord>(queryStrings[0], siteKey, 0, skip + take, msgAlias, timeout, sortFields, isAlias: true, orConditions);
                    initialMsgSearchResponseDocuments = initialMsgSearchResponse.Documents;
                }
                else
                {
                    initialMsgSearchResponseDocuments = new List<MsgRecord>();
                }

                IEnumerable<VoiceRecord> initialDialerSearchResponseDocuments = null;
                if (doesVoiceAliasExist)
                {
                    var initialDialerSearchResponse = await GetSearchResponseAsync<VoiceRecord>(queryStrings[1], siteKey, 0, skip + take, voiceAlias, timeout, sortFields, isAlias: true, orConditions);
                    initialDialerSearchResponseDocuments = initialDialerSearchResponse.Documents;
                }
                else
                {
                    initialDialerSearchResponseDocuments = new List<VoiceRecord>();
                }

                initialCombinedDocuments = initialMsgSearchResponseDocuments.Concat<IIndexRecord>(initialDialerSearchResponseDocuments).OrderByDescending(c => c.DateCreated).Skip(skip).Take(take);

                // Counting enumerates the deferred merge once; the caller's enumeration repeats
                // it.
                resultsCount = initialCombinedDocuments.Count();

                // Stops with the narrow merge when it fills the page or extended search is
                // disabled.
                if ((resultsCount == take) || isExtendedSearchDisabled)
                {
                    return initialCombinedDocuments;
                }
            }

            var msgAllAlias = IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias;
            var voiceAllAlias = IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias;

            var doesMsgAllAliasExist = DoesSearchAliasExists(msgAllAlias);
            var doesVoiceAllAliasExist = DoesSearchAliasExists(voiceAllAlias);

            IEnumerable<MsgRecord> extendedMsgSearchResponseDocuments = null;
            if (doesMsgAllAliasExist)
            {
                // The all-alias searches use searchSortFields, which is null when the narrow phase
                // ran.
                var extendedMsgSearchResponse = await GetSearchResponseAsync<MsgRecord>(queryStrings[0], siteKey, 0, skip + take, msgAllAlias, timeout, searchSortFields, isAlias: true, orConditions);
                extendedMsgSearchResponseDocuments = extendedMsgSearchResponse.Documents;
            }
            else
            {
                extendedMsgSearchResponseDocuments = new List<MsgRecord>();
            }

            IEnumerable<VoiceRecord> extendedVoiceSearchResponseDocuments = null;
            if (doesVoiceAllAliasExist)
            {
                var extendedVoiceSearchResponse = await GetSearchResponseAsync<VoiceRecord>(queryStrings[1], siteKey, 0, skip + take, voiceAllAlias, timeout, searchSortFields, isAlias: true, orConditions);
                extendedVoiceSearchResponseDocuments = extendedVoiceSearchResponse.Documents;
            }
            else
            {
                extendedVoiceSearchResponseDocuments = new List<VoiceRecord>();
            }
            
            // Continues after the narrow results: Skip(skip + resultsCount).Take(take -
            // resultsCount). Example: take 10 with 3 narrow results takes 7 here.
            var extendedCombinedDocuments = sortFields != null && sortFields.Any() ?
                extendedMsgSearchResponseDocuments.ToConversationRecords().Concat(extendedVoiceSearchResponseDocuments.ToConversationRecords()).OrderBy(sortFields).ThenByDescending(c => c.DateCreated).Skip(skip + resultsCount).Take(take - resultsCount) :
                extendedMsgSearchResponseDocuments.Concat<IIndexRecord>(extendedVoiceSearchResponseDocuments).OrderByDescending(c => c.DateCreated).Skip(skip + resultsCount).Take(take - resultsCount);

            return initialCombinedDocuments.Concat(extendedCombinedDocuments);
        }

        /// <summary>
        /// Contacts come from one index with no tiering, so skip and take go straight into the
        /// query. A missing index returns an empty collection.
        /// </summary>
        private IEnumerable<ContactRecord> SearchForContacts(string queryString, Guid siteKey, int skip, int take, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var indexName = IsMock ? ContactMockIndex : ContactIndex;
            if (!IndexExists(indexName))
            {
                IReadOnlyCollection<ContactRecord> contactRecords = new List<ContactRecord>();
                return contactRecords;
            }
            
            return GetSearchResponse<ContactRecord>(queryString, siteKey, skip, take, indexName, timeout, sortFields, false, orConditions).Documents;
        }

        /// <summary>
        /// Async contact search; a missing index returns an empty list without querying.
        /// </summary>
        private async Task<IEnumerable<ContactRecord>> SearchForContactsAsync(string queryString, Guid siteKey, int skip, int take, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var indexName = IsMock ? ContactMockIndex : ContactIndex;
            if (IndexExists(indexName))
            {
                var searchResponse = await GetSearchResponseAsync<ContactRecord>(queryString, siteKey, skip, take, indexName, timeout, sortFields, false, orConditions);
                return searchResponse.Documents;                
            }
            
            return new List<ContactRecord>();
        }

        /// <summary>
        /// Popularity details come from one index with skip and take passed to the query; a missing
        /// index gives an empty collection.
        /// </summary>
        private IEnumerable<PopularityRecord> SearchForPopularityDetails(string queryString, Guid siteKey, int skip, int take, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var indexName = IsMock ? PopularityMockIndex : PopularityIndex;
            if (!IndexExists(indexName))
            {
                IReadOnlyCollection<PopularityRecord> popularityRecords = new List<PopularityRecord>();
                return popularityRecords;
            }

            return GetSearchResponse<PopularityRecord>(queryString, siteKey, skip, take, indexName, timeout, sortFields, false, orConditions).Documents;
        }

        /// <summary>
        /// Async popularity search, with the same single-index rule.
        /// </summary>
        private async Task<IEnumerable<PopularityRecord>> SearchForPopularityDetailsAsync(string queryString, Guid siteKey, int skip, int take, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var indexName = IsMock ? PopularityMockIndex : PopularityIndex;
            if (IndexExists(indexName))
            {
                var searchResponse = await GetSearchResponseAsync<PopularityRecord>(queryString, siteKey, skip, take, indexName, timeout, sortFields, false, orConditions);
                return searchResponse.Documents;
            }

            return new List<PopularityRecord>();
        }

        /// <summary>
        /// Reply templates come from one index with skip and take passed through; a missing index
        /// gives an empty collection.
        /// </summary>
        private IEnumerable<ReplyTemplateRecord> SearchForReplyTemplates(string queryString, Guid siteKey, int skip, int take, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var indexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
            if (!IndexExists(indexName))
            {
                IReadOnlyCollection<ReplyTemplateRecord> replyTemplateRecords = new List<ReplyTemplateRecord>();
                return replyTemplateRecords;
            }

            return GetSearchResponse<ReplyTemplateRecord>(queryString, siteKey, skip, take, indexName, timeout, sortFields, false, orConditions).Documents;
        }

        /// <summary>
        /// Async reply template search, with the same single-index rule.
        /// </summary>
        private async Task<IEnumerable<ReplyTemplateRecord>> SearchForReplyTemplatesAsync(string queryString, Guid siteKey, int skip, int take, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var indexName = IsMock ? ReplyTemplateMockIndex : ReplyTemplateIndex;
            if (IndexExists(indexName))
            {
                var searchResponse = await GetSearchResponseAsync<ReplyTemplateRecord>(queryString, siteKey, skip, take, indexName, timeout, sortFields, false, orConditions);
                return searchResponse.Documents;
            }

            return new List<ReplyTemplateRecord>();
        }

        /// <summary>
        /// Case search with the narrow case alias first and the all case alias as the top-up,
        /// through Search&lt;T&gt;.
        /// </summary>
        private IEnumerable<CaseRecord> SearchForCases(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var searchAlias = IsMock ? CaseMockSearchAlias : CaseSearchAlias;
            var allSearchAlias = IsMock ? CaseMockSearchAllAlias : CaseSearchAllAlias;
            return Search<CaseRecord>(queryString, siteKey, skip, take, isExtendedSearchDisabled, timeout, searchAlias, allSearchAlias, sortFields, orConditions);
        }

        /// <summary>
        /// Async case search; msgAlias here holds the narrow case alias.
        /// </summary>
        private async Task<IEnumerable<CaseRecord>> SearchForCasesAsync(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
        {
            var msgAlias = IsMock ? CaseMockSearchAlias : CaseSearchAlias;
            var allSearchAlias = IsMock ? CaseMockSearchAllAlias : CaseSearchAllAlias;

            return await SearchAsync<CaseRecord>(queryString, siteKey, skip, take, isExtendedSearchDisabled, timeout, msgAlias, allSearchAlias, sortFields, orConditions);
        }

        /// <summary>
        /// Pages one record type across two aliases. The narrow alias is searched at skip and take,
        /// and that page is returned if it is full, if extended search is disabled, or if the all
        /// alias is missing. Otherwise the all alias is asked for the rest, starting at
        /// skip+resultsCount. Example: skip 20, take 10 and 4 narrow hits lead to an all-alias
        /// query with skip 24 and take 6, whose results are appended after the 4. Without the
        /// narrow alias, the all alias serves the whole page; without either, the result is empty.
        /// </summary>
        private IEnumerable<TIndexRecord> Search<TIndexRecord>(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, string alias, string allAlias, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            var doesAliasExist = DoesSearchAliasExists(alias);
            var doesAllAliasExist = DoesSearchAliasExists(allAlias);

            if (doesAliasExist)
            {
                var initialSearchResponse = GetSearchResponse<TIndexRecord>(queryString, siteKey, skip, take, alias, timeout, sortFields, true, orConditions);
                var initialSearchResults = initialSearchResponse.Documents;

                var resultsCount = initialSearchResponse.Documents.Count();
                // Elasticsearch returns at most take documents, so equality means the page is
                // full.
                if ((resultsCount == take) || isExtendedSearchDisabled || !doesAllAliasExist)
                {
                    return initialSearchResults;
                }

                var extendedSearchResponse = GetSearchResponse<TIndexRecord>(queryString, siteKey, skip + resultsCount, take - resultsCount, allAlias, timeout, sortFields, true, orConditions);
                return initialSearchResults.Concat(extendedSearchResponse.Documents);
            }

            if (doesAllAliasExist)
            {
                var searchResponse = GetSearchResponse<TIndexRecord>(queryString, siteKey, skip, take, allAlias, timeout, sortFields, true, orConditions);
                return searchResponse.Documents;
            }

            return new List<TIndexRecord>();
        }

        /// <summary>
        /// Async mirror of Search&lt;T&gt; with the same tier rules, each query awaited in turn.
        /// </summary>
        private async Task<IEnumerable<TIndexRecord>> SearchAsync<TIndexRecord>(string queryString, Guid siteKey, int skip, int take, bool isExtendedSearchDisabled, int timeout, string alias, string allAlias, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            var doesAliasExist = DoesSearchAliasExists(alias);
            var hasAllAlias = DoesSearchAliasExists(allAlias);

            if (doesAliasExist)
            {
                var initialSearchResponse = await GetSearchResponseAsync<TIndexRecord>(queryString, siteKey, skip, take, alias, timeout, sortFields, true, orConditions);
                var results = initialSearchResponse.Documents;

                var resultsCount = initialSearchResponse.Documents.Count();
                if ((resultsCount == take) || isExtendedSearchDisabled || !hasAllAlias)
                {
                    return results;
                }

                var extendedSearchResponse = await GetSearchResponseAsync<TIndexRecord>(queryString, siteKey, skip + resultsCount, take - resultsCount, allAlias, timeout, sortFields, true, orConditions);
                return results.Concat(extendedSearchResponse.Documents);
            }

            if (hasAllAlias)
            {
                var searchResponse = await GetSearchResponseAsync<TIndexRecord>(queryString, siteKey, skip, take, allAlias, timeout, sortFields, true, orConditions);
                return searchResponse.Documents;
            }

            return new List<TIndexRecord>();
        }

        /// <summary>
        /// Blocks on the score search task. A timeout of 0 waits without limit, because
        /// Task.Wait(0) would return at once. Any other value is a number of milliseconds passed to
        /// Wait; if the task has not finished by then, TimeoutException is thrown while the
        /// Task.Run work carries on. A faulted task surfaces through Result as AggregateException.
        /// </summary>
        private ISearchResponse<TIndexRecord> GetScoreSearchResponse<TIndexRecord>(string queryString, bool filterOnCustomerText, Guid siteKey, string caseIdToExclude, int skip, int take, string aliasOrIndex, int timeout = 0, bool isAlias = true, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            var task = InitScoreSearchTask<TIndexRecord>(queryString, filterOnCustomerText, siteKey, caseIdToExclude, skip, take, aliasOrIndex, isAlias, orConditions);
            if (timeout == 0)
            {
                return task.Result;
            }
            if (task.Wait(timeout))
            {
                return task.Result;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Same waiting rule for a sorted search. This is the synchronous path used by
        /// Search&lt;T&gt; and by the from/size branches of the merge.
        /// </summary>
        private ISearchResponse<TIndexRecord> GetSearchResponse<TIndexRecord>(string queryString, Guid siteKey, int skip, int take, string aliasOrIndex, int timeout = 0, IList<ISort> sortFields = null, bool isAlias = true, List<KeyValuePair<string, string>> orConditions = null)
                        where TIndexRecord : IndexRecordBase
        {
            var task = InitSearchTask<TIndexRecord>(queryString, siteKey, skip, take, aliasOrIndex, isAlias, sortFields, orConditions);
            if (timeout == 0)
            {
                return task.Result;
            }
            if (task.Wait(timeout))
            {
                return task.Result;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Gathers records through the scroll API. The first search opens a scroll context kept
        /// alive for ScrollTimeout with pages of ScrollSize, both read from settings. Each
        /// Client.Scroll call fetches the next page with the latest scroll id, until take records
        /// are reached or a page comes back empty. Example: a page size of 1000 and take 12005 mean
        /// the first search plus 12 scrolls, gathering 13000; the caller's Skip and Take trim the
        /// extra.
        /// </summary>
        private IEnumerable<TIndexRecord> GetSearchResponseForHistory<TIndexRecord>(string queryString, Guid siteKey, int skip, int take, string aliasOrIndex, int timeout = 0, IList<ISort> sortFields = null, bool isAlias = true, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            string scrollTimeout = Settings.Default.ScrollTimeout;
            int scrollSize = Settings.Default.ScrollSize;

            var indexRecords = new List<TIndexRecord>();
            Func<ISearchResponse<TIndexRecord>> operation = () =>
            {
                // Guid.Empty selects the descriptor overload without a site key, so no site
                // restriction is added.
                if (siteKey != Guid.Empty)
                {
                    // query IndexRecord with sitekey
                    return Client.Search<TIndexRecord>(fs => fs.IgnoreUnavailable()
                                                                     .GetSortedSearchDescriptor(queryString, siteKey, skip, scrollSize, aliasOrIndex, sortFields, orConditions)
                                                                      .Scroll(scrollTimeout));
                }
                else
                {
                    return Client.Search<TIndexRecord>(fs => fs.IgnoreUnavailable()
                                                                     .GetSortedSearchDescriptor(queryString, skip, scrollSize, aliasOrIndex, sortFields, orConditions)
                                                                      .Scroll(scrollTimeout));
                }
            };

            // With isAlias true, an empty string goes to
            // ExecuteOperationWithShardCorruptionControl instead of the name.
            var initialResponse = ExecuteOperationWithShardCorruptionControl(operation, (isAlias ? "" : aliasOrIndex));
            // A failed first request, or one without a scroll id, throws with the server's reason,
            // falling back to NEST's DebugInformation.
            if (!initialResponse.IsValid || string.IsNullOrEmpty(initialResponse.ScrollId))
            {
                throw new Exception(initialResponse.ServerError?.Error?.Reason ?? initialResponse.DebugInformation);
            }

            bool hasMore = false;
            string initialScrollId = initialResponse.ScrollId;
            // An empty first page leaves hasMore false, so no scroll calls are made and the
            // context is cleared right away.
            if (initialResponse.Documents.Any())
            {
                indexRecords.AddRange(initialResponse.Documents);
                hasMore = true;
                initialScrollId = initialResponse.ScrollId;
            }

            // Whole pages are appended, so the total can go past take before this check stops the
            // loop.
            while (hasMore && take > indexRecords.Count())
            {
                ISearchResponse<TIndexRecord> scrollResponse;
                try
                {
                    scrollResponse = Client.Scroll<TIndexRecord>(scrollTimeout, initialScrollId);
                    // The request body is logged at Debug when JSON query logging is enabled and
                    // at Info otherwise, and only if the logger accepts that level.
                    var logLevel = Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.Debug : Level.Info;
                    if (Logger.ShouldLog(logLevel) && scrollResponse.IsValid)
                    {
                        Logger.Log(this, logLevel, "Following JSON query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(scrollResponse.ApiCall.RequestBodyInBytes));
                    }
                }
                catch (Exception ex)
                {
                    // An exception from Scroll ends the loop, keeping the records gathered so far;
                    // the context is still cleared below.
                    Logger.Log(this, Level.Error, "Failed to find more messages in index {0}. Exception: {1}", aliasOrIndex, ex.Message);
                    break;
                }

                // An invalid scroll response clears the context before throwing, so it does not
                // stay open on the server until its keep-alive runs out.
                if (!scrollResponse.IsValid)
                {
                    Client.ClearScroll(new ClearScrollRequest(initialScrollId));
                    throw new Exception(scrollResponse.ServerError?.Error?.Reason ?? scrollResponse.DebugInformation);
                }

                if (scrollResponse.Documents != null && scrollResponse.Documents.Any())
                {
                    indexRecords.AddRange(scrollResponse.Documents);
                    // Each response can carry a new scroll id. The latest one is used for the next
                    // call and for the final clear.
                    initialScrollId = scrollResponse.ScrollId;
                    hasMore = true;
                }
                else
                {
                    hasMore = false;
                }
            }

            // Releases the server-side scroll context after a normal finish or a break.
            Client.ClearScroll(new ClearScrollRequest(initialScrollId));

            return indexRecords;
        }

        /// <summary>
        /// Awaits a sorted search with an optional timeout. A timeout of 0 awaits the search
        /// directly. Otherwise the search races Task.Delay(timeout): if the search finishes first,
        /// the token stops the delay timer and the result is awaited; if the delay wins,
        /// TimeoutException is thrown and the search task is left running.
        /// </summary>
        private async Task<ISearchResponse<TIndexRecord>> GetSearchResponseAsync<TIndexRecord>(string queryString, Guid siteKey, int skip, int take, string aliasOrIndex, int timeout = 0, IList<ISort> sortFields = null, bool isAlias = true, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            var searchOp = InitSearchTask<TIndexRecord>(queryString, siteKey, skip, take, aliasOrIndex, isAlias, sortFields, orConditions);
            if (timeout == 0)
            {
                return await searchOp;
            }

            // The token belongs only to the delay; the search itself takes no cancellation token.
            var cancelTknSrc = new CancellationTokenSource();
            if (await Task.WhenAny(searchOp, Task.Delay(timeout, cancelTknSrc.Token)) == searchOp)
            {
                cancelTknSrc.Cancel();
                return await searchOp;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Runs the score query on a thread-pool task, with the descriptor from
        /// GetScoreSearchDescriptor executed through ExecuteOperationWithShardCorruptionControl. An
        /// invalid response is logged at Warn with the query and the server error, or "Unknown
        /// error" when none is attached. It is still returned, so callers receive it without an
        /// exception. A valid response has its JSON request logged. This request, unlike the sorted
        /// searches, does not set IgnoreUnavailable.
        /// </summary>
        private Task<ISearchResponse<TIndexRecord>> InitScoreSearchTask<TIndexRecord>(string queryString, bool filterOnCustomerText, Guid siteKey, string caseIdToExclude, int skip, int take, string aliasOrIndex, bool isAlias, List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            return Task.Run(() =>
            {
                Func<ISearchResponse<TIndexRecord>> operation = () =>
                    Client.Search<TIndexRecord>(fs => fs.GetScoreSearchDescriptor(
                                    queryString, filterOnCustomerText, siteKey, caseIdToExclude, skip, take, aliasOrIndex, orConditions)
                        );

                var response = this.ExecuteOperationWithShardCorruptionControl(operation, (isAlias ? "" : aliasOrIndex));
                if (!response.IsValid)
                {
                    Logger.Log(this, Level.Warn, "Elasticsearch server error occured while executing score query {0}. Error: {1}", queryString, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
                else
                {
                    var logLevel = Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.Debug : Level.Info;
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(this, logLevel, "Following JSON query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(response.ApiCall.RequestBodyInBytes));
                    }
                }

                return response;
            });
        }

        /// <summary>
        /// Runs a sorted search on a thread-pool task. IgnoreUnavailable makes Elasticsearch skip
        /// missing or closed indices in the request instead of failing. Guid.Empty picks the
        /// descriptor overload without a site key. Invalid responses are logged at Warn and
        /// returned, as in the score task.
        /// </summary>
        private Task<ISearchResponse<TIndexRecord>> InitSearchTask<TIndexRecord>(string queryString, Guid siteKey, int skip, int take, string aliasOrIndex, bool isAlias, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            return Task.Run(() =>
            {
                Func<ISearchResponse<TIndexRecord>> operation = () =>
                {
                    if (siteKey != Guid.Empty)
                    {
                        // query IndexRecord with sitekey
                        return Client.Search<TIndexRecord>(fs => fs.IgnoreUnavailable()
                                                                         .GetSortedSearchDescriptor(queryString, siteKey, skip, take, aliasOrIndex, sortFields, orConditions));
                    }
                    else
                    {
                        return Client.Search<TIndexRecord>(fs => fs.IgnoreUnavailable()
                                                                         .GetSortedSearchDescriptor(queryString, skip, take, aliasOrIndex, sortFields, orConditions));
                    }
                };

                var response = ExecuteOperationWithShardCorruptionControl(operation, (isAlias ? "" : aliasOrIndex));
                if (!response.IsValid)
                {
                    Logger.Log(this, Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", queryString, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
                else
                {
                    var logLevel = Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.Debug : Level.Info;
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(this, logLevel, "Following JSON query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(response.ApiCall.RequestBodyInBytes));
                    }
                }

                return response;
            });
        }

        /// <summary>
        /// Blocks on the count task with the same rule: 0 waits without limit, and any other value
        /// throws TimeoutException once that many milliseconds pass.
        /// </summary>
        private CountResponse GetCountResponse<TIndexRecord>(string queryString, Guid siteKey, string aliasOrIndex, int timeout = 0, bool isAlias = true, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            var task = InitCountTask<TIndexRecord>(queryString, siteKey, aliasOrIndex, isAlias, orConditions);
            if (timeout == 0)
            {
                return task.Result;
            }
            if (task.Wait(timeout))
            {
                return task.Result;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Async count wait: a timeout of 0 awaits directly; otherwise the count races Task.Delay,
        /// and TimeoutException is thrown if the delay finishes first.
        /// </summary>
        private async Task<CountResponse> GetCountResponseAsync<TIndexRecord>(string queryString, Guid siteKey, string aliasOrIndex, int timeout = 0, bool isAlias = true, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            var searchOp = InitCountTask<TIndexRecord>(queryString, siteKey, aliasOrIndex, isAlias, orConditions);
            if (timeout == 0)
            {
                return await searchOp;
            }

            var cancelTknSrc = new CancellationTokenSource();
            if (await Task.WhenAny(searchOp, Task.Delay(timeout, cancelTknSrc.Token)) == searchOp)
            {
                cancelTknSrc.Cancel();
                return await searchOp;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Builds the count query. The query string uses AND as the default operator, so every term
        /// without an explicit operator must match. Lenient parsing stops type mismatches on fields
        /// from failing the query. A non-empty siteKey adds a SiteKey term filter, which restricts
        /// matches without scoring. Null or empty orConditions take the first branch. Otherwise the
        /// pairs become should clauses through ToQueryContainerList.
        /// </summary>
        private Task<CountResponse> InitCountTask<TIndexRecord>(string queryString, Guid siteKey, string aliasOrIndex, bool isAlias, List<KeyValuePair<string, string>> orConditions = null)
            where TIndexRecord : IndexRecordBase
        {
            if (orConditions == null || !orConditions.Any())
            {
                return Task.Run(() =>
                {
                    Func<CountResponse> baseOperation = () =>
                    {
                        if (siteKey != Guid.Empty)
                        {
                            return this.Client.Count<TIndexRecord>(cs => cs.IgnoreUnavailable()
                                                                           .Index(aliasOrIndex)
                                                                           .Query(q => q.Bool(b => b.Must(m => m.QueryString(
                                                                                                qs => qs.Query(queryString)
                                                                                                                .DefaultOperator(Operator.And)
                                                                                                                .Lenient()))
                                                                                                    .Filter(f => f.Term(t => t.SiteKey, siteKey)))));
                        }
                        else
                        {
                            // Without a site key and without orConditions, the query string is
                            // sent alone, with no bool wrapper.
                            return this.Client.Count<TIndexRecord>(cs => cs.IgnoreUnavailable()
                                                                           .Index(aliasOrIndex)
                                                                           .Query(q => q.QueryString(
                                                                                            qs => qs.Query(queryString)
                                                                                                .DefaultOperator(Operator.And)
                                                                                                .Lenient())));
                        }
                    };

                    // With isAlias true, an empty string goes to
                    // ExecuteOperationWithShardCorruptionControl instead of the name.
                    var result = this.ExecuteOperationWithShardCorruptionControl(baseOperation, (isAlias ? "" : aliasOrIndex));
                    if (!result.IsValid)
                    {
                        Logger.Log(this, Level.Warn, "Elasticsearch server error occured while executing count query {0}. Error: {1}", queryString, result.ServerError != null ? result.ServerError.Error.ToString() : "Unknown error");
                    }

                    // Unlike the search tasks, the count task logs the request body even after an
                    // invalid result.
                    var logLevel = Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.Debug : Level.Info;
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(this, logLevel, "Following JSON count query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(result.ApiCall.RequestBodyInBytes));
                    }
                    return result;
                });
            }
            else
            {
                return Task.Run(() =>
                {
                    Func<CountResponse> baseOperation = () =>
                    {
                        if (siteKey != Guid.Empty)
                        {
                            // MinimumShouldMatch(1) is needed because in a bool query that has a
                            // must clause, should clauses are otherwise optional. With it, at
                            // least one orCondition must match as well as the query string.
                            return this.Client.Count<TIndexRecord>(cs => cs.IgnoreUnavailable()
                                                                           .Index(aliasOrIndex)
                                                                           .Query(q => q.Bool(b => b.Must(m => m.QueryString(
                                                                                                qs => qs.Query(queryString)
                                                                                                                .DefaultOperator(Operator.And)
                                                                                                                .Lenient()))
                                                                                                 .Should(orConditions.ToQueryContainerList<TIndexRecord>().ToArray())
                                                                                                    .MinimumShouldMatch(1)
                                                                                                    .Filter(f => f.Term(t => t.SiteKey, siteKey)))));
                        }
                        else
                        {
                            // Without a site key, the query string must match and so must at least
                            // one orCondition, with no site filter.
                            return this.Client.Count<TIndexRecord>(cs => cs.IgnoreUnavailable()
                                                                           .Index(aliasOrIndex)
                                                                           .Query(q => q.Bool(b => b.Must(m => m.QueryString(
                                                                                                qs => qs.Query(queryString)
                                                                                                                .DefaultOperator(Operator.And)
                                                                                                                .Lenient()))
                                                                                                .Should(orConditions.ToQueryContainerList<TIndexRecord>().ToArray())
                                                                                                    .MinimumShouldMatch(1))));
                        }
                    };

                    // Same handling as the first branch: an invalid result is logged at Warn and
                    // still returned, and the request body is logged after it.
                    var result = this.ExecuteOperationWithShardCorruptionControl(baseOperation, (isAlias ? "" : aliasOrIndex));
                    if (!result.IsValid)
                    {
                        Logger.Log(this, Level.Warn, "Elasticsearch server error occured while executing count query {0}. Error: {1}", queryString, result.ServerError != null ? result.ServerError.Error.ToString() : "Unknown error");
                    }

                    var logLevel = Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.Debug : Level.Info;
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(this, logLevel, "Following JSON count query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(result.ApiCall.RequestBodyInBytes));
                    }
                    return result;
                });
            }
        }

        /// <summary>
        /// Blocks on the aggregation task: 0 waits without limit; any other value throws
        /// TimeoutException after that many milliseconds.
        /// </summary>
        private ISearchResponse<TIndexRecord> GetAggregationResponse<TIndexRecord>(string keyField, string aliasOrIndex, string searchTerms, ISort sortField, bool isAlias, int timeout) where TIndexRecord : IndexRecordBase
        {
            var task = InitAggregationTask<TIndexRecord>(keyField, aliasOrIndex, searchTerms, sortField, isAlias);

            if (timeout == 0)
            {
                return task.Result;
            }
            if (task.Wait(timeout))
            {
                return task.Result;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Async aggregation wait: a timeout of 0 awaits directly; otherwise the aggregation races
        /// Task.Delay, and TimeoutException is thrown if the delay wins.
        /// </summary>
        private async Task<ISearchResponse<TIndexRecord>> GetAggregationResponseAsync<TIndexRecord>(string keyField, string aliasOrIndex, string searchTerms, ISort sortField, bool isAlias, int timeout) where TIndexRecord : IndexRecordBase
        {
            var searchOp = InitAggregationTask<TIndexRecord>(keyField, aliasOrIndex, searchTerms, sortField, isAlias);

            if (timeout == 0)
            {
                return await searchOp;
            }

            var cancelTknSrc = new CancellationTokenSource();
            if (await Task.WhenAny(searchOp, Task.Delay(timeout, cancelTknSrc.Token)) == searchOp)
            {
                cancelTknSrc.Cancel();
                return await searchOp;
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Runs the aggregation search on a thread-pool task, built by
        /// GetSortedAggregationSearchDescriptor with IgnoreUnavailable. Failures are logged with
        /// keyField rather than the query, and the response is returned either way, so Aggregation
        /// reads buckets from whatever comes back.
        /// </summary>
        private Task<ISearchResponse<TIndexRecord>> InitAggregationTask<TIndexRecord>(string keyField, string aliasOrIndex, string searchTerms, ISort sortField, bool isAlias) where TIndexRecord : IndexRecordBase
        {
            return Task.Run(() =>
            {
                Func<ISearchResponse<TIndexRecord>> operation = () =>
                    Client.Search<TIndexRecord>(fs => fs.IgnoreUnavailable()
                                         .GetSortedAggregationSearchDescriptor(keyField, aliasOrIndex, searchTerms, sortField)
                    );

                var response = ExecuteOperationWithShardCorruptionControl(operation, (isAlias ? "" : aliasOrIndex));
                if (!response.IsValid)
                {
                    Logger.Log(this, Level.Warn, "Elasticsearch server error occured while executing aggregation query on key {0}. Error: {1}", keyField, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
                else
                {
                    var logLevel = Settings.Default.EnableElasticsearchJsonQueryLogs ? Level.Debug : Level.Info;
                    if (Logger.ShouldLog(logLevel))
                    {
                        Logger.Log(this, logLevel, "Following JSON aggregation query request was sent to Elasticsearch:\n {0}\n", Encoding.UTF8.GetString(response.ApiCall.RequestBodyInBytes));
                    }
                }

                return response;
            });
        }        

        #endregion
    }
}
