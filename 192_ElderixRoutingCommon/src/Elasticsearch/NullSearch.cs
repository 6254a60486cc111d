/*
 * Stands in for ISearch where no index can be reached. Every query method, sync or async, returns
 * an empty sequence, every count returns zero, Connected reports false and FindReusableCase
 * returns null. No method keeps state or reads its arguments, so paging, site key, timeout, sort
 * and filter values change nothing, and calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Nest;
using SearchType = jaltaRen.MCC.Server.Common.Models.SearchType;

namespace Elderix.Routing.Common.Elasticsearch
{
    /// <summary>
    /// The search bound where no search index runs (not a server, or no multimedia): every query
    /// finds nothing and every count is zero.
    /// </summary>
    public partial class NullSearch : ISearch
    {
        /// <summary>
        /// Returns false in every case, so a caller that checks Connected can tell it is bound to
        /// this placeholder; the query methods below do not need that check to run first.
        /// </summary>
        public bool Connected() => false;
        /// <summary>
        /// Enumerable.Empty returns an empty sequence that is never null, so a foreach over it runs
        /// zero times. searchTerms, skip and take are not read, so a request for skip 50, take 50
        /// yields nothing, just as the first page does.
        /// </summary>
        public IEnumerable<SearchResultsItem> SearchQuery(string searchTerms, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<SearchResultsItem>();
        /// <summary>
        /// siteKey is not read, so no site value, Guid.Empty included, changes the empty result.
        /// </summary>
        public IEnumerable<SearchResultsItem> SearchQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<SearchResultsItem>();
        /// <summary>
        /// Task.FromResult returns a task that has already completed, so awaiting it continues at
        /// once without any I/O and the timeout never applies.
        /// </summary>
        public Task<IEnumerable<SearchResultsItem>> SearchQueryAsync(string searchTerms, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(Enumerable.Empty<SearchResultsItem>());
        public Task<IEnumerable<SearchResultsItem>> SearchQueryAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(Enumerable.Empty<SearchResultsItem>());
        /// <summary>
        /// A lookup by message id finds nothing, so this result alone does not show whether the
        /// message or the index is absent; Connected is what tells them apart.
        /// </summary>
        public IEnumerable<SearchResultsItem> SearchMessage(string messageId, bool disableExtendedSearch = false, int timeout = 0) => Enumerable.Empty<SearchResultsItem>();
        public Task<IEnumerable<SearchResultsItem>> SearchMessageAsync(string messageId, bool disableExtendedSearch = false, int timeout = 0) => Task.FromResult(Enumerable.Empty<SearchResultsItem>());
        public IEnumerable<ContactSearchResultItem> SearchContactQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null, string appendRawQuery = "") => Enumerable.Empty<ContactSearchResultItem>();
        public Task<IEnumerable<ContactSearchResultItem>> SearchContactQueryAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(Enumerable.Empty<ContactSearchResultItem>());
        public IEnumerable<PopularitySearchResultItem> SearchPopularityDetailsQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<PopularitySearchResultItem>();
        public Task<IEnumerable<PopularitySearchResultItem>> SearchPopularityDetailsQueryAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(Enumerable.Empty<PopularitySearchResultItem>());
        public IEnumerable<ReplyTemplateSearchResultItem> SearchReplyTemplateQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<ReplyTemplateSearchResultItem>();
        public Task<IEnumerable<ReplyTemplateSearchResultItem>> SearchReplyTemplateQueryAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(Enumerable.Empty<ReplyTemplateSearchResultItem>());
        public IEnumerable<CaseSearchResultItem> SearchCases(string searchTerms, Guid siteKey, int skip = 0, int take = 50, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<CaseSearchResultItem>();
        public Task<IEnumerable<CaseSearchResultItem>> SearchCasesAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(Enumerable.Empty<CaseSearchResultItem>());
        /// <summary>
        /// Returns null to mean no reusable case, and the lookback window in days is not consulted.
        /// </summary>
        public string FindReusableCase(IEnumerable<string> contactDetails, int maxDaysToSearchBackForReusableOpenCase, Guid siteKey) => null;
        /// <summary>
        /// Returns 0 for any input, which matches the empty SearchQuery results, so a paged view
        /// sees a total of zero and no items.
        /// </summary>
        public long Count(string searchTerms, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null) => 0;
        public long Count(string searchTerms, Guid siteKey, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null) => 0;
        /// <summary>
        /// The literal is 0L because Task.FromResult infers its type from the argument: a plain 0
        /// would build a Task&lt;int&gt;, which does not convert to the declared Task&lt;long&gt;.
        /// </summary>
        public Task<long> CountAsync(string searchTerms, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(0L);
        public Task<long> CountAsync(string searchTerms, Guid siteKey, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null) => Task.FromResult(0L);
        public IEnumerable<ScoreSearchResultItem> ScoreQuery(string scoreTerms, string caseIdToExclude, List<string> scoringStopTerms, List<string> distinctEmployeeNames, int skip = 0, int take = 50, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<ScoreSearchResultItem>();
        public IEnumerable<ScoreSearchResultItem> ScoreQuery(string scoreTerms, string caseIdToExclude, List<string> scoringStopTerms, List<string> distinctEmployeeNames, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null) => Enumerable.Empty<ScoreSearchResultItem>();
        /// <summary>
        /// C# binds default parameter values from the static type at the call site. So
        /// ReplyTemplates as the default searchType, and the other defaults in this class, apply
        /// only when the caller's variable is typed NullSearch rather than ISearch.
        /// </summary>
        public IEnumerable<AggregationResultItem> Aggregation(string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0) => Enumerable.Empty<AggregationResultItem>();
        public Task<IEnumerable<AggregationResultItem>> AggregationAsync(string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0) => Task.FromResult(Enumerable.Empty<AggregationResultItem>());
    }
}
