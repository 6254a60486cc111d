/*
 * Synchronous channel-name request. Setup and TearDown add and remove the same HandleResponse
 * delegate on GetChannelNamesResponse, DoRequest sends the request, and the base handler receives
 * the connection and timeout.
 */
using System;
using BrariTo.RAI.Sync.Requests.Handlers;
namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncGetChannelNamesRequest :
        SyncRequestMultiResponseHandler<RaiGetChannelNamesResponseArgs, RaiChannelName>
    {
        public SyncGetChannelNamesRequest(IRaiConnection raiConnection, TimeSpan requestTimeout) : base(raiConnection, requestTimeout)
        {
        }

        protected override void Setup(IRaiConnection conn)
        {
            conn.GetChannelNamesResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.GetChannelNamesResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetChannelNames();
        }
    }
}
