/*
 * Sends the given channel names over the connection and blocks until the SetChannelNamesResponse
 * event supplies a result, using the base handler's setup, request, wait and teardown sequence.
 */
using System;
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Synchronous request wrapper for SetChannelNames to RAI
    /// </summary>
    internal sealed class SyncSetChannelNamesRequest : SyncRequestSingleResponseHandler<RaiSetChannelNamesResponseArgs, RaiSetChannelNamesResult>
    {
        /// <summary>
        /// The sequence is held and passed as is to SetChannelNames when Invoke runs, not at
        /// construction.
        /// </summary>
        private readonly IEnumerable<RaiChannelName> channelsToSet;

        public SyncSetChannelNamesRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, IEnumerable<RaiChannelName> channelsToSet)
            : base(raiConnection, requestTimeout)
        {
            this.channelsToSet = channelsToSet;
        }

        protected override void Setup(IRaiConnection conn)
        {
            // Setup runs from the base constructor, before this constructor's body assigns
            // channelsToSet, so it must not read that field.
            conn.SetChannelNamesResponse += this.HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.SetChannelNamesResponse -= this.HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.SetChannelNames(this.channelsToSet);
        }

        protected override RaiSetChannelNamesResult GetResultFromArgs(RaiSetChannelNamesResponseArgs e)
        {
            return e.Result;
        }

    }
}
