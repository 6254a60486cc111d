using System;
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests;

namespace BrariTo.RAI.Sync.Requests
{
    /// <summary>
    /// Builds one new handler object per call. Each handler is used for a single request and is
    /// disposed by SyncRaiConnection.DoRequest.
    /// </summary>
    internal sealed class SyncRequestFactory
    {
        /// <summary>
        /// Create a new sync request factory
        /// </summary>
        /// <param name="raiConnection">The RAI connection on which to perform the request</param>
        /// <param name="requestTimeout">The request timeout</param>
        public SyncRequestFactory(IRaiConnection raiConnection, TimeSpan requestTimeout)
        {
            // The timeout is not checked, so a zero or negative value reaches every request
            // unchanged.
            if (raiConnection == null)
                throw new ArgumentNullException("raiConnection");

            this.raiConnection = raiConnection;
            this.requestTimeout = requestTimeout;
        }

        #region Request Makers
        /// <summary>
        /// Generate a request to get channel names
        /// </summary>
        /// <returns>Return the request</returns>
        public SyncGetChannelNamesRequest CreateGetChannelNamesRequst()
        {
            // Every request gets the same connection and timeout, captured when the factory was
            // constructed.
            return new SyncGetChannelNamesRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Generate a request to get the recordables items
        /// </summary>
        /// <returns>Return the request</returns>
        public SyncGetRecordableItemsRequest CreateGetRecordableItemsRequest()
        {
            return new SyncGetRecordableItemsRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Generate a request to set recordable items
        /// </summary>
        /// <param name="itemsToUpdate">The items to update</param>
        /// <returns>Return the request</returns>
        public SyncSetRecordableItemsRequest CreateSetRecordableItemsRequest(IEnumerable<RaiUpdatedRecordableItem> itemsToUpdate)
        {
            // The enumerable is stored as given and is only enumerated when the request runs, so
            // changes made to it before then are sent.
            return new SyncSetRecordableItemsRequest(raiConnection, requestTimeout, itemsToUpdate);
        }


        /// <summary>
        /// Generate a request to get the groups
        /// </summary>
        /// <returns>Return the request</returns>
        public SyncGetGroupsRequest CreateGetGroupsRequest()
        {
            return new SyncGetGroupsRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Generate a request to get group members
        /// </summary>
        /// <returns>Return the request</returns>
        public SyncGetGroupMembersRequest CreateGetGroupMembersRequest()
        {
            return new SyncGetGroupMembersRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Generate a request to get the Record on demand devices
        /// </summary>
        /// <returns>Return the request</returns>
        public SyncGetRecordOnDemandDevicesRequest CreateGetRecordOnDemandDevicesRequest()
        {
            return new SyncGetRecordOnDemandDevicesRequest(raiConnection, requestTimeout);
        }


        /// <summary>
        /// Generate a request to set channel names
        /// </summary>
        /// <param name="channelsToSet">The channels to set</param>
        /// <returns>Return the request</returns>
        public SyncSetChannelNamesRequest CreateSetChannelNamesRequest(IEnumerable<RaiChannelName> channelsToSet)
        {
            return new SyncSetChannelNamesRequest(raiConnection, requestTimeout, channelsToSet);
        }

        /// <summary>
        /// Generate a request to set the state of an alarm
        /// </summary>
        /// <param name="alarmID">The alarm</param>
        /// <param name="parameterID">The parameter</param>
        /// <param name="extraInfo">The extra information to set</param>
        /// <returns>Return the request</returns>
        public SyncSetAlarmRequest CreateSetAlarmRequest(UInt32 alarmID, UInt32 parameterID, string[] extraInfo)
        {
            // extraInfo is passed through as is, with no null check.
            return new SyncSetAlarmRequest(raiConnection, requestTimeout, alarmID, parameterID, extraInfo);
        }

        /// <summary>
        /// Generate a request to clear the state of an alarm
        /// </summary>
        /// <param name="alarmID">The alarm ID</param>
        /// <param name="parameterID">The parameter ID</param>
        /// <returns>Return the request</returns>
        public SyncClearAlarmRequest CreateClearAlarmRequest(UInt32 alarmID, UInt32 parameterID)
        {
            return new SyncClearAlarmRequest(raiConnection, requestTimeout, alarmID, parameterID);
        }

        /// <summary>
        /// Generate a request to set a event log.
        /// </summary>
        /// <param name="account">Account name.</param>
        /// <param name="logType">Log type.</param>
        /// <param name="eventID">Event ID.</param>
        /// <param name="parameterID">Event or log sub ID.</param>
        /// <param name="extraInfo">The extra information to set</param>
        /// <returns>Return the request</returns>
        public SyncAddEventLogRequest CreateAddEventLogRequest(string account, RBSI.SIE_LOG_TYPE logType, UInt32 eventID, UInt32 parameterID, string[] extraInfo)
        {
            // The log type is passed through unchanged as the RBSI value.
            return new SyncAddEventLogRequest(raiConnection, requestTimeout, account, logType, eventID, parameterID, extraInfo);
        }


        /// <summary>
        /// Generate a search request
        /// </summary>
        /// <param name="query">The query to search with</param>
        /// <returns>Return the request</returns>
        public SyncSearch CreateSearch(RaiAbstractSearchQuery query)
        {
            // The query is stored as given and sent when the request is invoked.
            return new SyncSearch(raiConnection, requestTimeout, query);
        }

        /// <summary>
        /// Generate a request to get a database descriptor
        /// </summary>
        /// <param name="databaseToSearch">the database descriptor to get</param>
        /// <returns>Return the request</returns>
        public SyncGetDatabaseDescriptorRequest CreateGetDatabaseDescriptorRequest(RaiDatabaseToSearch databaseToSearch)
        {
            return new SyncGetDatabaseDescriptorRequest(raiConnection, requestTimeout, databaseToSearch);
        }

        
        /// <summary>
        /// Generate a request to set the groups
        /// </summary>
        /// <param name="groupsToSet">The groups to set</param>
        /// <returns>Return the request</returns>
        public SyncSetGroupsRequest CreateSetGroupsRequest(IEnumerable<RaiGroup> groupsToSet)
        {
            // The same set-groups request is used for adding, changing and deleting groups; the id
            // and name in each group record decide which.
            return new SyncSetGroupsRequest(raiConnection, requestTimeout, groupsToSet);
        }


        /// <summary>
        /// Generate a request to set group lists
        /// </summary>
        /// <param name="groupMembersToSet">The group lists to set</param>
        /// <returns>Return the request</returns>
        public SyncSetGroupMembersRequest CreateSetGroupMembersRequest(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet)
        {
            // The action in each member record decides whether it adds, deletes, assigns or
            // removes.
            return new SyncSetGroupMembersRequest(raiConnection, requestTimeout, groupMembersToSet);
        }

        /// <summary>
        /// Generate a request to add group members for each channel
        /// </summary>
        /// <returns>Return the request</returns>
        public SyncAddGroupMembersFromChannelNamesRequest CreateAddGroupMembersFromChannelNamesRequest()
        {
            return new SyncAddGroupMembersFromChannelNamesRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Returns a request for a single reply that carries every item at once, not a paged
        /// multi-part response.
        /// </summary>
        public SyncGetLiveAcquireItemsRequest CreateGetLiveAcquireItems()
        {
            return new SyncGetLiveAcquireItemsRequest(raiConnection, requestTimeout);
        }

        /// <summary>
        /// Generate a request to see the current state of the Record on demand item
        /// </summary>
        /// <param name="deviceID">The ID of the device to check</param>
        /// <returns>Return a request to complete</returns>
        public SyncGetRecordOnDemandStateRequest CreateGetRecordOnDemandStateRequest(UInt32 deviceID)
        {
            return new SyncGetRecordOnDemandStateRequest(raiConnection, requestTimeout, deviceID);
        }

        /// <summary>
        /// Generate a request to modify a Record on demand item
        /// </summary>
        /// <param name="updatedRecordOnDemandItem">The details of the device to modify status</param>
        /// <returns>Return a request to complete</returns>
        public SyncSetRecordOnDemandStateRequest CreateSetRecordOnDemandState(RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem)
        {
            return new SyncSetRecordOnDemandStateRequest(raiConnection, requestTimeout, updatedRecordOnDemandItem);
        }

        public SyncAnnotateCallRequest CreateAnnotateCallRequest(UInt32 callId, IRaiDatabaseField[] annotations)
        {
            // The annotation array is kept by reference and read when the request runs.
            return new SyncAnnotateCallRequest(raiConnection, requestTimeout, callId, annotations);
        }

        public SyncTagJaltaRenCallRequest CreateJaltaRenTagCallRequest(UInt32 callID, String jaltaRenID, String jaltaRenSegmentID)
        {
            // Only passes the call and segment ids through; their format is not checked here.
            return new SyncTagJaltaRenCallRequest(raiConnection, requestTimeout, callID, jaltaRenID, jaltaRenSegmentID);
        }
        #endregion

        #region Private fields
        /// <summary>
        /// The RAI connection on which ot perform the requests
        /// </summary>
        private readonly IRaiConnection raiConnection;

        /// <summary>
        /// The request timeout to give the factory
        /// </summary>
        private readonly TimeSpan requestTimeout;
        #endregion
    }
}
