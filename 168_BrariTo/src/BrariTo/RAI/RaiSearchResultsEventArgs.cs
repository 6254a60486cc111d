/*
 * Passes a batch of search results and its query to handlers; ContinueSearch starts false and a
 * handler may set it.
 */
namespace BrariTo.RAI
{
    public sealed class RaiSearchResultsEventArgs : RaiEventArgs
    {
        internal RaiSearchResultsEventArgs(int logicalRecorder, RaiAbstractSearchQuery searchQuery, RaiSearchResult searchResult)
            : base(logicalRecorder)
        {
            SearchResult = searchResult;
            ContinueSearch = false;
            SearchQuery = searchQuery;
        }

        public RaiAbstractSearchQuery SearchQuery { get; private set; }

        public RaiSearchResult SearchResult { get; private set; }

        public bool ContinueSearch { get; set; }
    }
}
