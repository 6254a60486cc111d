/*
 * Turns the asynchronous AddGroupMembersFromChannelNames call into a request driven by
 * SyncRequestSingleResponseHandler. Setup hooks the connection's response event to the inherited
 * HandleResponse, and DoRequest sends the call. TearDown unhooks the event, and GetResultFromArgs
 * takes the RaiSetGroupsResult out of the response args.
 */
#region namespaces

using System;
using BrariTo.RAI.Sync.Requests.Handlers;

#endregion

namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncAddGroupMembersFromChannelNamesRequest
        : SyncRequestSingleResponseHandler<RaiSetGroupsResponseArgs, RaiSetGroupsResult>
    {
        #region constructors

        public SyncAddGroupMembersFromChannelNamesRequest(IRaiConnection raiConnection, TimeSpan requestTimeout)
            : base(raiConnection, requestTimeout)
        {
        }

        #endregion

        #region overrides

        protected override RaiSetGroupsResult GetResultFromArgs(RaiSetGroupsResponseArgs e)
        {
            // Returns the response's Result unchanged as the request's single result.
            return e.Result;
        }

        protected override void Setup(IRaiConnection conn)
        {
            // Setup and TearDown must name the same event and handler, or the handler stays
            // attached to the connection.
            conn.AddGroupMembersFromChannelNamesResponse += HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.AddGroupMembersFromChannelNamesResponse -= HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.AddGroupMembersFromChannelNames();
        }

        #endregion
    }
}
