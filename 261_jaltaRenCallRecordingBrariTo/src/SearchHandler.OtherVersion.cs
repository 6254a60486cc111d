using System;
using BrariTo.RAI;
using BrariTo.RAI.Sync;
using log4net;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Handling for performing call searches.
    /// </summary>
    public class SearchHandler
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(SearchHandler));
        private RecorderConnection recorderConnection;

        public SearchHandler(RecorderConnection connection)
        {
            this.recorderConnection = connection;
        }

        public CallRecordCollection SearchByJaltaRenID(Guid pNorrinixID)
        {
            RaiSearchTarget searchTargetCalls = new RaiSearchTargetCalls();

            // Matches calls whose FreeString1 equals the JaltaRen ID in Guid.ToString() form, the
            // same form used when tagging.
            RaiDbBinaryOperation searchQuery = new RaiDbBinaryOperation(
                 new RaiTextDatabaseField(RaiDatabaseField.RaiTextDatabaseField_Table_Call, RaiDatabaseField.RaiTextDatabaseField_FreeString1, pNorrinixID.ToString()), RaiDbOperation.RaiOperationEqual);

            // Returns at most the first 100 matches, starting at offset 0.
            return recorderConnection.SyncRaiConnection.PerformSearch(searchQuery, 0, 100, searchTargetCalls);
        }
    }
}
