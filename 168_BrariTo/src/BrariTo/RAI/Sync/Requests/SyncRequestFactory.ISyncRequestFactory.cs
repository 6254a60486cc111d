/*
 * Builds the synchronous request objects that carry out a single RAI operation, giving each the
 * same connection and response timeout captured at construction. Every Create method only
 * constructs a new request, adding the caller's arguments; nothing is sent until the returned
 * handler is run. The request types shown here subscribe to one response event on the connection
 * in Setup, start the operation in DoRequest, and unsubscribe in TearDown, so requests made from
 * one factory share that connection's events.
 */
using BrariTo.RAI.Sync.Requests.Handlers;
using System;
using System.Collections.Generic;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Sync request factory.
    /// Builds sync requests for different types of request,
    /// passing in a RaiConnection object so the request object
    /// can call methods on the RaiConnection & a timeout to use
    /// when waiting for requests.
    /// </summary>
    internal sealed class SyncRequestFactory : ISyncRequestFactory
    {
        /// <summary>
        /// Shared by all requests this factory creates; it is stored without a null check, so a
        /// null connection only surfaces when a request uses it.
        /// </summary>
        private readonly IRaiConnection raiConnection;
        /// <summary>
        /// The same wait limit is applied to every request type; there is no per-request override.
        /// </summary>
        private readonly TimeSpan requestTimeout;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="raiConnection">RAI connection</param>
        /// <param name="requestTimeout">The time to allow to wait for request responses</param>
        public SyncRequestFactory(IRaiConnection raiConnection, TimeSpan requestTimeout)
        {
            // No validation: both values are stored as given.
            this.raiConnection = raiConnection;
            this.requestTimeout = requestTimeout;
        }

        public ISyncRequestHandler<IEnumerable<RaiRecordOnDemandItem>> CreateGetRecordOnDemandDevicesRequest()
        {
            return new SyncGetRecordOnDemandDevicesRequest(raiConnection, requestTimeout);
        }

        public ISyncRequestHandler<RaiRecordableItemStatus> CreateSetRecordableItemsRequest(IEnumerable<RaiUpdatedRecordableItem> recordableItemsToSet)
        {
            return new SyncSetRecordableItemsRequest(raiConnection, requestTimeout, recordableItemsToSet);
        }

        public ISyncRequestHandler<RaiSetGroupsResult> CreateSetGroupsRequest(IEnumerable<RaiGroup> groupsToSet)
        {
            return new SyncSetGroupsRequest(raiConnection, requestTimeout, groupsToSet);
        }

        public ISyncRequestHandler<RaiSetGroupsResult> CreateSetGroupMembersRequest(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet)
        {
            return new SyncSetGroupMembersRequest(raiConnection, requestTimeout, groupMembersToSet);
        }

        public ISyncRequestHandler<RaiSearchResult> CreateSearch(RaiAbstractSearchQuery searchQuery)
        {
            return new SyncSearch(raiConnection, requestTimeout, searchQuery);
        }

        public ISyncRequestHandler<RaiRecordOnDemandItem> CreateGetRecordOnDemandStateRequest(uint deviceID)
        {
            return new SyncGetRecordOnDemandStateRequest(raiConnection, requestTimeout, deviceID);
        }

        public ISyncRequestHandler<IEnumerable<RaiRecordableItem>> CreateGetRecordableItemsRequest()
        {
            return new SyncGetRecordableItemsRequest(raiConnection, requestTimeout);
        }

        public ISyncRequestHandler<IEnumerable<RaiGroup>> CreateGetGroupsRequest()
        {
            return new SyncGetGroupsRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// The group members request is a multi-response handler, so its result is a sequence of
        /// RaiGroupMember built from GetGroupMembersResponse events.
        /// </summary>
        public ISyncRequestHandler<IEnumerable<RaiGroupMember>> CreateGetGroupMembersRequest()
        {
            return new SyncGetGroupMembersRequest(raiConnection, requestTimeout);
        }

        public ISyncRequestHandler<IEnumerable<RaiDatabaseDescriptorField>> CreateGetDatabaseDescriptorRequest(RaiDatabaseToSearch databaseToSearch)
        {
            return new SyncGetDatabaseDescriptorRequest(raiConnection, requestTimeout, databaseToSearch);
        }

        public ISyncRequestHandler<IEnumerable<RaiChannelName>> CreateGetChannelNamesRequst()
        {
            return new SyncGetChannelNamesRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Takes no arguments, so the request receives only the shared connection and timeout.
        /// </summary>
        public ISyncRequestHandler<RaiSetGroupsResult> CreateAddGroupMembersFromChannelNamesRequest()
        {
            return new SyncAddGroupMembersFromChannelNamesRequest(raiConnection, requestTimeout);
        }

        public BrariTo.RAI.Sync.Requests.Handlers.ISyncRequestHandler<RaiSetChannelNamesResult> CreateSetChannelNamesRequest(IEnumerable<RaiChannelName> channelsToSet)
        {
            return new SyncSetChannelNamesRequest(raiConnection, requestTimeout, channelsToSet);
        }

        public ISyncRequestHandler<RaiSetAlarmResult> CreateSetAlarmRequest(uint alarmID, uint parameterID, string[] extraInfo)
        {
            return new SyncSetAlarmRequest(raiConnection, requestTimeout, alarmID, parameterID, extraInfo);
        }

        /// <summary>
        /// The clear alarm result is RaiClearAlarmResult.Ok whenever a ClearAlarmResponse arrives;
        /// the event arguments are not examined.
        /// </summary>
        public ISyncRequestHandler<RaiClearAlarmResult> CreateClearAlarmRequest(uint alarmID, uint parameterID)
        {
            return new SyncClearAlarmRequest(raiConnection, requestTimeout, alarmID, parameterID);
        }

        /// <summary>
        /// logType is stored as the enum and cast to uint only when the request calls AddEventLog;
        /// like clear alarm, any response yields Ok.
        /// </summary>
        public ISyncRequestHandler<RaiAddEventLogResult> CreateAddEventLogRequest(string account, RBSI.SIE_LOG_TYPE logType, uint eventID, uint parameterID, string[] extraInfo)
        {
            return new SyncAddEventLogRequest(raiConnection, requestTimeout, account, logType, eventID, parameterID, extraInfo);
        }

        public ISyncRequestHandler<System.Collections.Generic.IEnumerable<RaiItemText>> CreateGetLiveAcquireItems()
        {
            return new SyncGetLiveAcquireItemsRequest(raiConnection, requestTimeout);
        }

        public BrariTo.RAI.Sync.Requests.Handlers.ISyncRequestHandler<RaiRecordOnDemandResult> CreateSetRecordOnDemandState(RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem)
        {
            return new SyncSetRecordOnDemandState(raiConnection, requestTimeout, updatedRecordOnDemandItem);
        }

        /// <summary>
        /// Returns the Result carried by the AnnotateCallResponse event arguments.
        /// </summary>
        public ISyncRequestHandler<RaiAnnotationResult> CreateAnnotateCallRequest(uint callId, IRaiDatabaseField[] annotations)
        {
            return new SyncAnnotateCallRequest(raiConnection, requestTimeout, callId, annotations);
        }

        /// <summary>
        /// Shares the RaiAnnotationResult type and argument class with annotation, but listens on
        /// TagJaltaRenCallResponse, so the two requests do not receive each other's responses.
        /// </summary>
        public ISyncRequestHandler<RaiAnnotationResult> CreateJaltaRenTagCallRequest(uint callID, string jaltaRenID, string jaltaRenSegmentID)
        {
            return new SyncTagJaltaRenCallRequest(raiConnection, requestTimeout, callID, jaltaRenID, jaltaRenSegmentID);
        }
    }
}
