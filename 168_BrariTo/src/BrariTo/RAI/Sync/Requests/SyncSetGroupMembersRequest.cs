/*
 * Turns the event-based SetGroupMembers call into a request that yields one RaiSetGroupsResult.
 * Setup hooks the inherited HandleResponse onto SetGroupMembersResponse and TearDown unhooks that
 * same handler. DoRequest sends the stored members, and GetResultFromArgs takes the result out of
 * the response args.
 */
using System;
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests.Handlers;


namespace BrariTo.RAI.Sync.Requests
{
    internal sealed class SyncSetGroupMembersRequest :
        SyncRequestSingleResponseHandler<RaiSetGroupsResponseArgs, RaiSetGroupsResult>
    {
        /// <summary>
        /// This is the caller's own sequence, not a copy, so changes the caller makes to a mutable
        /// collection are seen when DoRequest passes it on.
        /// </summary>
        private readonly IEnumerable<RaiUpdatedGroupMember> groupMembersToSet;


        public SyncSetGroupMembersRequest(IRaiConnection raiConnection, TimeSpan requestTimeout, IEnumerable<RaiUpdatedGroupMember> groupMembersToSet)
            : base(raiConnection, requestTimeout)
        {
            this.groupMembersToSet = groupMembersToSet;
        }


        protected override RaiSetGroupsResult GetResultFromArgs(RaiSetGroupsResponseArgs e)
        {
            return e.Result;
        }


        protected override void Setup(IRaiConnection conn)
        {
            conn.SetGroupMembersResponse += HandleResponse;
        }


        protected override void TearDown(IRaiConnection conn)
        {
            conn.SetGroupMembersResponse -= HandleResponse;
        }


        protected override void DoRequest(IRaiConnection conn)
        {
            conn.SetGroupMembers(groupMembersToSet);
        }
    }
}
