using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync.Requests
{
    using System;

    /// <summary>
    /// Sync request to get group members, type in event args is: 
    /// RaiGetGroupMembersResponseArgs, 
    /// result list contains RaiGroupMember
    /// </summary>
    internal sealed class SyncGetGroupMembersRequest :
              SyncRequestMultiResponseHandler<RaiGetGroupMembersResponseArgs, RaiGroupMember> 
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="raiConnection">RAI connection to do the request</param>
        /// <param name="requestTimeout">Timeout to allow request to complete</param>
        public SyncGetGroupMembersRequest(IRaiConnection raiConnection, TimeSpan requestTimeout) :
            base(raiConnection, requestTimeout)
        {
        }

        /// <summary>
        /// Setup, handle "GetGroupMembers" response event.
        /// </summary>
        /// <param name="conn">Connection object</param>
        protected override void Setup(IRaiConnection conn)
        {
            // Subscribing before the request is sent means early responses are collected.
            conn.GetGroupMembersResponse += HandleResponse;
        }

        /// <summary>
        /// Cleanup, stop handling "GetGroupMembers" response event.
        /// </summary>
        /// <param name="conn">Connection object</param>
        protected override void TearDown(IRaiConnection conn)
        {
            // Unsubscribing stops later member responses from being added to this finished
            // request.
            conn.GetGroupMembersResponse -= HandleResponse;
        }

        /// <summary>
        /// Do the request.
        /// </summary>
        /// <remarks>
        /// Call the RAI connection to do the request, it will do the request and handle  
        /// the response so HandleResponse is called.
        /// </remarks>
        /// <param name="conn">Connection object to do the request</param>
        protected override void DoRequest(IRaiConnection conn)
        {
            // Members arrive over several responses, which the multi-response base class gathers
            // into the result list.
            conn.GetGroupMembers();
        }
    }
}
