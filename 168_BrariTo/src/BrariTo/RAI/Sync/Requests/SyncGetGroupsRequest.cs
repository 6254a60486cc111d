/*
 * Fetches the recorder's groups as one list. HandleResponse, from the multi-response base, adds
 * each GetGroupsResponse batch to a shared list and completes once the list's count reaches that
 * batch's TotalItems.
 */
using System;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncGetGroupsRequest : SyncRequestMultiResponseHandler<RaiGetGroupsResponseArgs, RaiGroup>
    {
        public SyncGetGroupsRequest(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout)
        {}

        protected override void Setup(IRaiConnection conn)
        {
            // With TotalItems 5, a batch of 3 and then a batch of 2 completes the request on the
            // second batch.
            conn.GetGroupsResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            // Detaching the handler stops later batches from adding to this request's list.
            conn.GetGroupsResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetGroups();
        }
    }
}
