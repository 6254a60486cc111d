/*
 * Runs one search query and yields its single RaiSearchResult, or fails. SearchResults goes to the
 * base HandleResponse, with GetResultFromArgs giving the event's SearchResult. SearchFailed goes
 * to the private SearchFailed method, which reports Failure with the error message and reason.
 */
using System;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncSearch : SyncRequestSingleResponseHandler<RaiSearchResultsEventArgs, RaiSearchResult>
    {
        public SyncSearch(IRaiConnection raiConnection, TimeSpan requestTimeout, RaiAbstractSearchQuery query)
            : base(raiConnection, requestTimeout)
        {
            this.query = query;
        }

        protected override RaiSearchResult GetResultFromArgs(RaiSearchResultsEventArgs e)
        {
            return e.SearchResult;
        }

        protected override void Setup(IRaiConnection conn)
        {
            conn.SearchResults += HandleResponse;
            conn.SearchFailed += SearchFailed;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.SearchResults -= HandleResponse;
            // Both handlers are removed, so neither event reaches this request any more.
            conn.SearchFailed -= SearchFailed;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.ExecuteSearch(query);
        }

        private void SearchFailed(object sender, RaiSearchFailedEventArgs e)
        {
            // With ErrorMessage "timeout" and Reason R, the text reads "Search Error: timeout,
            // Reason: R".
            Failure(String.Format("Search Error: {0}, Reason: {1}", e.ErrorMessage, e.Reason));
        }

        /// <summary>
        /// Stored at construction and passed unchanged to ExecuteSearch.
        /// </summary>
        private readonly RaiAbstractSearchQuery query;
    }
}
