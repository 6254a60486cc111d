/*
 * Fetches the live acquire items from a single response. Setup attaches HandleResponse to
 * GetLiveAcquireItemResponse, DoRequest calls GetLiveAcquireItems on the connection, and
 * GetResultFromArgs picks the item list out of that response's arguments. TearDown detaches the
 * handler again.
 */
using System;
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncGetLiveAcquireItemsRequest : SyncRequestSingleResponseHandler<RaiGetLiveAcquireItemresponseArgs, IEnumerable<RaiItemText>>
    {
        public SyncGetLiveAcquireItemsRequest(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout)
        { }

        protected override IEnumerable<RaiItemText> GetResultFromArgs(RaiGetLiveAcquireItemresponseArgs e)
        {
            // The response's own sequence is returned, not copied, so an empty list gives an empty
            // result.
            return e.LiveAcquireItems;
        }

        protected override void Setup(IRaiConnection conn)
        {
            conn.GetLiveAcquireItemResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.GetLiveAcquireItemResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetLiveAcquireItems();
        }

    }
}
