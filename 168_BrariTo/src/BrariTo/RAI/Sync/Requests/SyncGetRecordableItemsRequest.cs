/*
 * Turns the connection's GetRecordableItems call into a request driven by
 * SyncRequestMultiResponseHandler, whose responses carry RaiRecordableItem values. Setup attaches
 * the inherited HandleResponse to the response event, DoRequest sends the call and TearDown
 * detaches the handler.
 */
using BrariTo.RAI.Sync.Requests.Handlers;
using System;

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncGetRecordableItemsRequest
    : SyncRequestMultiResponseHandler<RaiGetRecordableItemsResponseArgs, RaiRecordableItem>
    {
        #region constructors

        public SyncGetRecordableItemsRequest(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout)
        {
        }

        #endregion

        #region overrides

        protected override void Setup(IRaiConnection conn)
        {
            conn.GetRecordableItemsResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            // Must mirror Setup exactly so the handler does not outlive the request.
            conn.GetRecordableItemsResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetRecordableItems();
        }

        #endregion
    }
}
