/*
 * Synchronous live-acquire-items request. Setup and TearDown add and remove the same
 * HandleResponse delegate on GetLiveAcquireItemsResponse, DoRequest sends the request, and the
 * items arrive as RaiItemText.
 */
using System;
using BrariTo.RAI.Sync.Requests.Handlers;
namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncGetLiveAcquireItemsRequest :
        SyncRequestMultiResponseHandler<RaiGetLiveAcquireItemsResponseArgs, RaiItemText>
    {
        public SyncGetLiveAcquireItemsRequest(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout)
        {
        }

        protected override void Setup(IRaiConnection conn)
        {
            conn.GetLiveAcquireItemsResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.GetLiveAcquireItemsResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetLiveAcquireItems();
        }
    }
}
