using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Builds and runs Elastic Search queries over conversations and cases, limited by the caller's
    /// access.
    /// </summary>
    public interface ISearchService
    {
        /// <summary>
        /// Encodes reserved Elastic Search term escape characters
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns>formatted string</returns>
        string EncodeSearchTerm(string searchTerm);

        /// <summary>
        /// Issues a search to Elastic Search.
        /// </summary>
        /// <remarks>
        /// The difference between this and <see cref="IssueCount"/> is the last parameter.  Implementations
        /// may actually perform two queries - one with a _source clause to return the document, and another with
        /// a size of 0 to obtain the total hits.
        /// </remarks>
        /// <param name="employee">The employee performing the search.  This is necessary to determine access privileges.</param>
        /// <param name="searchTerm">The search query.  This may contain wildcards ("*" and "?")</param>
        /// <param name="language">The language spoken. This is used to determine what language to highlight on.</param>
        /// <param name="timeSpanOffset">The offset of the browser's time zone from the UTC</param>
        /// <param name="skip">The number of results to skip.  Useful for paging</param>
        /// <param name="top">The maximum number of results to retrieve.</param>
        /// <param name="sort">Optional. The sort field and sort order (ascending, descending) to apply to elastic Search query</param>
        /// <returns>List of search results</returns>
        List<ConversationModel> IssueSearch(Employee employee, string searchTerm, string language, TimeSpan timeSpanOffset, int skip, int top, string sort = "", List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Same search, but scoped by site instead of by an employee's access rights; a null siteId
        /// leaves the site unset.
        /// </summary>
        List<ConversationModel> IssueSearch(Guid? siteId, string searchTerm, string language, TimeSpan timeSpanOffset, int skip, int top, string sort = "", List<KeyValuePair<string, string>> orConditions = null);


        /// <summary>
        /// Retrieves only a count of search results for the given filter.
        /// </summary>
        /// <remarks>
        /// This is done using the indices/type/_count endpoint which is much faster than _search for large datasets.
        /// Still much slower than the size 0 _search though.
        /// </remarks>
        /// <param name="employee">The employee performing the search.</param>
        /// <param name="searchTerm">The search query.  This may contain wildcards ("*" and "?")</param>
        /// <returns>The total result count</returns>
        long IssueCount(Employee employee, string searchTerm, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Site-scoped count, matching the employee-based overload above; orConditions are combined
        /// as alternatives.
        /// </summary>
        long IssueCount(Guid? siteId, string searchTerm, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Issues a search to the Elastic search to retrieve KB Cases
        /// </summary>
        /// <param name="employee">The employee performing the search</param>
        /// <param name="searchTerm">The search query. This may contain wildcards ("*" and "?")</param>
        /// <param name="skip">The number of results to skip. Useful for paging</param>
        /// <param name="top">The maximum number of results to retrieve.</param>
        /// <returns>List of scores</returns>
        List<ScoreModel> IssueScoreSearch(Employee employee, string searchTerm, string caseIdToExclude, int skip, int top, List<KeyValuePair<string, string>> orConditions = null);

        /// <summary>
        /// Site-scoped score search; the case in caseIdToExclude is left out of the results.
        /// </summary>
        List<ScoreModel> IssueScoreSearch(Guid? siteId, string searchTerm, string caseIdToExclude, int skip, int top, List<KeyValuePair<string, string>> orConditions = null);
    }
}
