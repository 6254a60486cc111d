/*
 * Concrete search query: it builds the search and status-request messages through RaiHelper. It
 * unpacks each status response into the base class's raw status and counters, which
 * CheckSearchStatus then reads. Defaults ask for up to MaxSearchResults records, none skipped,
 * forward order, on the main database.
 */
using ZALTALIA = BrariTo.RAI.RBSI;
using System;
using System.Linq;
using log4net;
using BrariTo.Extensions;
using BrariTo.Interop;


namespace BrariTo.RAI
{
    public sealed class RaiSearchQuery : RaiAbstractSearchQuery
    {
        public RaiSearchQuery(int maxResults = MaxSearchResults, int resultsToSkip = 0,
                              bool reverseSearch = false,
                              RaiDatabaseToSearch database = RaiDatabaseToSearch.MainDatabase)
            : base(maxResults, resultsToSkip, reverseSearch, database)
        {
        }

        internal override ZALTALIA.SID_MESSAGE CreateSearchMessage()
        {
            // Only the counts of result fields and criteria are passed, not the items themselves.
            return RaiHelper.CreateSearchMessage(Database, MaxResults, ResultsToSkip, ResultFields.Count,
                                                 Criteria.Count, ReverseSearch);
        }

        internal override ZALTALIA.SID_MESSAGE CreateGetSearchStatusMessage()
        {
            return RaiHelper.CreateGetSearchStatusMessage();
        }

        internal override void OnGetSearchStatusResponse(ZALTALIA.SID_MESSAGE raiResponse)
        {
            // The response data is read as SID_SEARCHSTATUSDETAILS. The status number is cast to
            // the enum unchecked, so an unknown value later makes CheckSearchStatus throw
            // InternalError.
            var status = RecorderInteropHelper.ByteArrayToStruct<ZALTALIA.SID_SEARCHSTATUSDETAILS>(raiResponse.Data);
            searchStatus = (ZALTALIA.SIE_SEARCH_STATUS) status.Status;
            Skipped = status.Skipped;
            RecordsProcessed = status.RecordsProcessed;
            TotalRecords = status.TotalRecords;
            MatchesFound = status.MatchesFound;
        }
    }
}
