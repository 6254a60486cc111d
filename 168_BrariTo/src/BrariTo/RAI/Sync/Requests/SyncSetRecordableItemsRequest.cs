/*
 * Sends recordable item updates and returns the single status from the SetRecordableItemsResponse
 * reply. SyncRaiConnection.SetRecordableItems creates this request through SyncRequestFactory, and
 * so does SetRecordableItem, which wraps one device with Enumerable.Repeat. Setup and TearDown
 * attach and detach HandleResponse on that event.
 */
using System;
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncSetRecordableItemsRequest : SyncRequestSingleResponseHandler<RaiSetRecordableItemsResponseArgs, RaiRecordableItemStatus>
    {
        public SyncSetRecordableItemsRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, IEnumerable<RaiUpdatedRecordableItem> itemsToUpdate)
            : base(raiConnection, requestTimeout)
        {
            this.itemsToUpdate = itemsToUpdate;
        }

        protected override RaiRecordableItemStatus GetResultFromArgs(RaiSetRecordableItemsResponseArgs e)
        {
            return e.Result;
        }

        protected override void Setup(IRaiConnection conn)
        {
            conn.SetRecordableItemsResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.SetRecordableItemsResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.SetRecordableItems(itemsToUpdate);
        }

        /// <summary>
        /// Held as the caller's sequence and handed to SetRecordableItems as is, without being
        /// copied or enumerated here.
        /// </summary>
        private readonly IEnumerable<RaiUpdatedRecordableItem> itemsToUpdate;
    }
}
