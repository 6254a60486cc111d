/*
 * Wraps SetGroups as a request whose single result is a RaiSetGroupsResult. Setup and TearDown add
 * and remove the inherited HandleResponse on SetGroupsResponse, and both must name the same event
 * so the handler is not left attached. DoRequest sends the stored groups, and GetResultFromArgs
 * returns e.Result.
 */
using System;
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests.Handlers;


namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncSetGroupsRequest :
        SyncRequestSingleResponseHandler<RaiSetGroupsResponseArgs, RaiSetGroupsResult>
    {
        private readonly IEnumerable<RaiGroup> groupsToSet;


        public SyncSetGroupsRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, IEnumerable<RaiGroup> groupsToSet)
            : base(raiConnection, requestTimeout)
        {
            this.groupsToSet = groupsToSet;
        }


        protected override RaiSetGroupsResult GetResultFromArgs(RaiSetGroupsResponseArgs e)
        {
            return e.Result;
        }


        protected override void Setup(IRaiConnection conn)
        {
            // The response args type is the same as for the group-members request, but this
            // request listens on its own event.
            conn.SetGroupsResponse += HandleResponse;
        }


        protected override void TearDown(IRaiConnection conn)
        {
            conn.SetGroupsResponse -= HandleResponse;
        }


        protected override void DoRequest(IRaiConnection conn)
        {
            conn.SetGroups(groupsToSet);
        }
    }
}
