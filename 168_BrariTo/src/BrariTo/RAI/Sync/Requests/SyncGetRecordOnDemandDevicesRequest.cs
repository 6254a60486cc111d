using BrariTo.RAI.Sync.Requests.Handlers;
using System;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Sync RAI get record on demand devices
    /// </summary>
    internal sealed class SyncGetRecordOnDemandDevicesRequest : SyncRequestMultiResponseHandler<RaiGetRecordOnDemandDevicesResponseArgs, RaiRecordOnDemandItem>
    {
        /// <summary>
        /// Create a new sync get record on demand devices request
        /// </summary>
        /// <param name="raiConnection">The connection on which to perform the request</param>
        /// <param name="requestTimeout">The time after which the request should fail</param>
        public SyncGetRecordOnDemandDevicesRequest(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout) {}

        /// <summary>
        /// Perform the setup on the RAI connection
        /// </summary>
        /// <param name="conn">The RAI connection to setup</param>
        protected override void Setup(IRaiConnection conn)
        {
            // The devices come back as paged replies; the base handler completes once the item
            // count reaches the reported total.
            conn.GetRecordOnDemandDevicesResponse += HandleResponse;
        }

        /// <summary>
        /// Perform the tear down on the RAI connection
        /// </summary>
        /// <param name="conn">The RAI connection to tear down</param>
        protected override void TearDown(IRaiConnection conn)
        {
            // Unsubscribes so that this handler does not pick up replies meant for a later
            // request.
            conn.GetRecordOnDemandDevicesResponse -= HandleResponse;
        }

        /// <summary>
        /// Perform the request on the RAI connection
        /// </summary>
        /// <param name="conn">The RAI connection to perform on</param>
        protected override void DoRequest(IRaiConnection conn)
        {
            // Only sends the request; the results arrive later through the event hooked up in
            // Setup.
            conn.GetRecordOnDemandDevices();
        }


    }
}
