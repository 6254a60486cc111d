/*
 * Wraps SetRecordOnDemandState as a request whose single result is the RaiRecordOnDemandResult
 * carried by SetRecordOnDemandStateResponse. Setup attaches the inherited HandleResponse and
 * DoRequest sends the one updated item given at construction. TearDown detaches the handler so it
 * does not stay on the connection.
 */
using System;
using BrariTo.RAI.Sync.Requests.Handlers;


namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncSetRecordOnDemandState :
        SyncRequestSingleResponseHandler<RaiSetRecordOnDemandStateResponseArgs, RaiRecordOnDemandResult>
    {
        private readonly RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem;


        public SyncSetRecordOnDemandState(IRaiConnection raiConnection,
            TimeSpan requestTimeout, RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem)
            : base(raiConnection, requestTimeout)
        {
            this.updatedRecordOnDemandItem = updatedRecordOnDemandItem;
        }


        /// <summary>
        /// Only the result code is taken, because these response args carry nothing else.
        /// </summary>
        protected override RaiRecordOnDemandResult GetResultFromArgs(RaiSetRecordOnDemandStateResponseArgs e)
        {
            return e.Result;
        }


        protected override void Setup(IRaiConnection conn)
        {
            conn.SetRecordOnDemandStateResponse += HandleResponse;
        }


        protected override void TearDown(IRaiConnection conn)
        {
            conn.SetRecordOnDemandStateResponse -= HandleResponse;
        }


        protected override void DoRequest(IRaiConnection conn)
        {
            conn.SetRecordOnDemandState(updatedRecordOnDemandItem);
        }
    }
}
