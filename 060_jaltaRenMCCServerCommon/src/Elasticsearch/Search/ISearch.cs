/*
 * Declares the search operations over the index. Free-text queries are paged with skip and take
 * and return typed results for messages, contacts, popularity details, reply templates and cases.
 * Counts, score queries, aggregations, a single-message lookup and a reusable-case finder are also
 * declared. Most operations come both as a synchronous method and as a Task-returning method with
 * the same parameters. Many also come in pairs, where one overload takes a site key and the other
 * does not. The defaults take the first 50 results with a timeout of 0 and leave sort fields and
 * extra OR conditions null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nest;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search
{
    public interface ISearch
    {
        /// <summary>
        /// Returns a bool that callers can check before issuing queries.
        /// </summary>
        bool Connected();

        /// <summary>
        /// skip and take page the results; for example, skip 100 with take 50 asks for items 101 to
        /// 150, the third page of 50. The orConditions list is a list of key-value pairs, and
        /// searchType defaults to Messages.
        /// </summary>
        IEnumerable<SearchResultsItem> SearchQuery(string searchTerms, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Same parameters as the overload above, plus a siteKey Guid placed right after the search
        /// terms.
        /// </summary>
        IEnumerable<SearchResultsItem> SearchQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Task-returning form of the first SearchQuery overload.
        /// </summary>
        Task<IEnumerable<SearchResultsItem>> SearchQueryAsync(string searchTerms, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Task-returning form of the site-key SearchQuery overload.
        /// </summary>
        Task<IEnumerable<SearchResultsItem>> SearchQueryAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Takes a single message id instead of search terms and has no paging, sorting or OR
        /// conditions.
        /// </summary>
        IEnumerable<SearchResultsItem> SearchMessage(string messageId, bool disableExtendedSearch = false, int timeout = 0);

        Task<IEnumerable<SearchResultsItem>> SearchMessageAsync(string messageId, bool disableExtendedSearch = false, int timeout = 0);

        /// <summary>
        /// Only this synchronous contact search takes appendRawQuery, which defaults to empty; the
        /// async form below has no such parameter. Contact searches also take no searchType or
        /// disableExtendedSearch.
        /// </summary>
        IEnumerable<ContactSearchResultItem> SearchContactQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null, string appendRawQuery = "");

        Task<IEnumerable<ContactSearchResultItem>> SearchContactQueryAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50,
            int timeout = 0, IList<ISort> sortFields = null,
            List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Popularity searches, like reply-template searches below, take no searchType or
        /// disableExtendedSearch, because the result type names the kind of record.
        /// </summary>
        IEnumerable<PopularitySearchResultItem> SearchPopularityDetailsQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        Task<IEnumerable<PopularitySearchResultItem>> SearchPopularityDetailsQueryAsync(string searchTerms,
            Guid siteKey, int skip = 0, int take = 50,
            int timeout = 0, IList<ISort> sortFields = null,
            List<KeyValuePair<string, string>> orConditions = null);

        IEnumerable<ReplyTemplateSearchResultItem> SearchReplyTemplateQuery(string searchTerms, Guid siteKey, int skip = 0, int take = 50, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        Task<IEnumerable<ReplyTemplateSearchResultItem>> SearchReplyTemplateQueryAsync(string searchTerms,
            Guid siteKey, int skip = 0, int take = 50,
            int timeout = 0, IList<ISort> sortFields = null,
            List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Case searches keep disableExtendedSearch but have no searchType, since the result type
        /// is already CaseSearchResultItem.
        /// </summary>
        IEnumerable<CaseSearchResultItem> SearchCases(string searchTerms, Guid siteKey, int skip = 0, int take = 50, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        Task<IEnumerable<CaseSearchResultItem>> SearchCasesAsync(string searchTerms, Guid siteKey, int skip = 0, int take = 50, bool disableExtendedSearch = false, int timeout = 0, IList<ISort> sortFields = null, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Takes a set of contact details, a number of days to look back and a site key, and
        /// returns a string. It is synchronous only and takes no paging.
        /// </summary>
        string FindReusableCase(IEnumerable<string> contactDetails, int maxDaysToSearchBackForReusableOpenCase, Guid siteKey);

        /// <summary>
        /// Returns a long total for the same terms, search type and conditions that a query would
        /// take, with no paging or sorting.
        /// </summary>
        long Count(string searchTerms, SearchType searchType = SearchType.Messages, bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null);

        long Count(string searchTerms, Guid siteKey, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null);

        Task<long> CountAsync(string searchTerms, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null);

        Task<long> CountAsync(string searchTerms,Guid siteKey, SearchType searchType = SearchType.Messages,
            bool disableExtendedSearch = false, int timeout = 0, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Takes score terms together with stop terms, employee names and a case id to exclude.
        /// Neither overload has an async form.
        /// </summary>
        IEnumerable<ScoreSearchResultItem> ScoreQuery(string scoreTerms, string caseIdToExclude,
            List<string> scoringStopTerms, List<string> distinctEmployeeNames, int skip = 0, int take = 50,
            int timeout = 0, List<KeyValuePair<string, string>> orConditions = null);

        IEnumerable<ScoreSearchResultItem> ScoreQuery(string scoreTerms, string caseIdToExclude,
            List<string> scoringStopTerms, List<string> distinctEmployeeNames, Guid siteKey, int skip = 0, int take = 50,
            int timeout = 0, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Groups results by keyField. searchTerms defaults to empty and searchType defaults to
        /// ReplyTemplates rather than Messages, and the method takes a single sort field instead of
        /// a list.
        /// </summary>
        IEnumerable<AggregationResultItem> Aggregation(string keyField, string searchTerms = "", ISort sortField = null, SearchType searchType = SearchType.ReplyTemplates, int timeout = 0);

        Task<IEnumerable<AggregationResultItem>> AggregationAsync(string keyField, string searchTerms = "", ISort sortField = null,
            SearchType searchType = SearchType.ReplyTemplates, int timeout = 0);
    }
}
