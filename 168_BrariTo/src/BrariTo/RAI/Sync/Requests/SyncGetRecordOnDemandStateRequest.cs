/*
 * Synchronous request for one device's record-on-demand state. The deviceID is fixed at
 * construction and sent by DoRequest. Setup and TearDown add and remove the same HandleResponse
 * delegate on GetRecordOnDemandStateResponse.
 */
using System;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncGetRecordOnDemandStateRequest :
        SyncRequestSingleResponseHandler<RaiGetRecordOnDemandStateResponseArgs, RaiRecordOnDemandItem>
    {
        private readonly uint deviceID;

        public SyncGetRecordOnDemandStateRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, uint deviceID) : base(raiConnection, requestTimeout)
        {
            this.deviceID = deviceID;
        }

        /// <summary>
        /// Only an Ok result yields the item. Any other result throws SyncRequestException with
        /// that result in the message.
        /// </summary>
        protected override RaiRecordOnDemandItem GetResultFromArgs(RaiGetRecordOnDemandStateResponseArgs e)
        {
            if (e.Result == RaiRecordOnDemandResult.Ok)
            {
                return e.Item;
            }

            throw new SyncRequestException(
                string.Format("Unable to get recordable item state for specified device, error: {0}", e.Result));
        }

        protected override void Setup(IRaiConnection conn)
        {
            conn.GetRecordOnDemandStateResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.GetRecordOnDemandStateResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetRecordOnDemandState(deviceID);
        }
    }
}
