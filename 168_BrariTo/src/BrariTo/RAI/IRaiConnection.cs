using BrariTo.RAI;

namespace BrariTo.RAI
{
    using System;
    using System.Net;
    using System.Collections.Generic;

    using static RBSI;

    /// <summary>
    /// Asynchronous recorder connection. Each request method returns immediately, and its result
    /// arrives through the matching *Response event or through Error.
    /// </summary>
    public interface IRaiConnection : System.IDisposable
    {
        /// <summary>
        /// Occurs when a responce from the recorder contains an error
        /// </summary>
        event EventHandler<RaiErrorEventArgs> Error;

        /// <summary>
        /// Occurs in response to <see cref="GetRecorderId"/> when the recorder sends it's response
        /// </summary>
        event EventHandler<RaiGetRecorderIdResponseArgs> GetRecorderIdResponse;

        /// <summary>
        /// Occurs when <see cref="SubscribeEvents"/> returns a collection of events successfully subscribed to
        /// </summary>
        event EventHandler<RaiSubscribeEventsResponseArgs> SubscribeEventsResponse;

        event EventHandler<RaiGetRecordableItemsResponseArgs> GetRecordableItemsResponse;

        event EventHandler<RaiGetGroupsResponseArgs> GetGroupsResponse;

        event EventHandler<RaiGetGroupMembersResponseArgs> GetGroupMembersResponse;

        event EventHandler<RaiGetChannelNamesResponseArgs> GetChannelNamesResponse;

        event EventHandler<RaiGetRecorderStatusResponseArgs> GetRecorderStatusResponse;

        event EventHandler<RaiGetDatabaseDescriptorResponseArgs> GetDatabaseDescriptorResponse;

        event EventHandler<RaiAnnotateCallResponseArgs> AnnotateCallResponse;

        /// <summary>
        /// This shares the annotate-call argument type with AnnotateCallResponse.
        /// </summary>
        event EventHandler<RaiAnnotateCallResponseArgs> TagJaltaRenCallResponse;

        /// <summary>
        /// Occurs whenever the recorder fails to login for any reason
        /// </summary>
        event EventHandler<RaiLoginFailureEventArgs> LoginFailure;

        /// <summary>
        /// Occurs whenever the recorder successfully logs into the recorder
        /// </summary>
        event EventHandler<RaiLoginSuccessEventArgs> LoginSuccess;

        /// <summary>
        /// Occurs whenever a connection attempt fails on connecting, perhaps due to invalid ip address/port
        /// </summary>
        event EventHandler<RaiConnectionFailureEventArgs> ConnectionFailure;

        event EventHandler<RaiGetCallDetailsResponseArgs> GetCallDetailsResponse;

        event EventHandler<RaiGetStatisticResponseArgs> GetStatisticReponse;

        event EventHandler<RaiGetRecordingSnapshotResponseArgs> GetRecordingSnapshotResponse;

        event EventHandler<RaiSearchStatusUpdateEventArgs> SearchStatusUpdate;

        event EventHandler<RaiSearchResultsEventArgs> SearchResults;

        event EventHandler<RaiSearchFailedEventArgs> SearchFailed;

        event EventHandler<RaiSuppressionResponseEventArgs> SuppressionStartResponse;

        event EventHandler<RaiSuppressionResponseEventArgs> SuppressionStopResponse;

        event EventHandler<RaiSetAlarmEventArgs> SetAlarmResponse;

        event EventHandler<RaiClearAlarmEventArgs> ClearAlarmResponse;

        event EventHandler<RaiAddEventLogEventArgs> AddEventLogResponse;

        event EventHandler<RaiSetChannelNamesResponseArgs> SetChannelNamesResponse;

        event EventHandler<RaiSetRecordableItemsResponseArgs> SetRecordableItemsResponse;

        event EventHandler<RaiSetGroupsResponseArgs> SetGroupsResponse;

        /// <summary>
        /// The group member operations report results with the group-result type.
        /// </summary>
        event EventHandler<RaiSetGroupsResponseArgs> SetGroupMembersResponse;

        event EventHandler<RaiSetGroupsResponseArgs> AddGroupMembersFromChannelNamesResponse;

        event EventHandler<RaiGetLiveAcquireItemsResponseArgs> GetLiveAcquireItemsResponse;

        event EventHandler<RaiGetRecordOnDemandDevicesResponseArgs> GetRecordOnDemandDevicesResponse;

        event EventHandler<RaiGetRecordOnDemandStateResponseArgs> GetRecordOnDemandStateResponse;

        event EventHandler<RaiSetRecordOnDemandStateResponseArgs> SetRecordOnDemandStateResponse;

        event EventHandler<RaiCallSafeLockResponseArgs> CallSafeLockCallsResponse;

        event EventHandler<RaiGetDatabaseDetailsResponseArgs> GetDatabaseDetailsResponse;

        event EventHandler<RaiGetCallStatusArgs> CallDownloadStatus;

        /// <summary>
        /// Gets a value indicating whether connects will be attempted to a logical recorder
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Gets the ip address of the recorder to connect to
        /// </summary>
        IPAddress RecorderIPAddress { get; }

        /// <summary>
        /// Gets the logical id of the recorder to connect to
        /// </summary>
        int LogicalRecorderId { get; }

        /// <summary>
        /// Gets an object representing event subscriptions currently being MANAGED, not events that were actually subscribed on the recorder
        /// </summary>
        IRaiSubscribedEvents SubscribedEvents { get; }

        /// <summary>
        /// Connects are attempted only while IsEnabled is true.
        /// </summary>
        void EnableConnection();

        void DisableConnection();

        void GetRecorderId();
        
        void GetRecordableItems();

        void GetChannelNames();
         
        /// <summary>
        /// Searches the main database unless another database is named.
        /// </summary>
        void GetDatabaseDescriptor(RaiDatabaseToSearch database = RaiDatabaseToSearch.MainDatabase);

        void GetGroupMembers();

        void GetGroups();

        void GetRecorderStatus();

        void GetCallDetails(uint callId, RaiDatabaseToSearch database = RaiDatabaseToSearch.MainDatabase);

        void GetStatistic(RaiStatisticType type, RaiStatisticUnit unit, uint extent);

        void GetRecordingSnapshot();

        /// <summary>
        /// Each annotation supplies its own field id and encoded bytes; a BadDataLength result
        /// means a length did not match the field.
        /// </summary>
        void AnnotateCall(uint callId, params IRaiDatabaseField[] annotations);

        void TagJaltaRenCall(uint callID, string jaltaRenID, string jaltaRenSegmentID);

        void ExecuteSearch(RaiAbstractSearchQuery query);

        void SuppressCallStart(uint callId, bool deleteAudio);

        void SuppressCallStop(uint callId);

        void SuppressDeviceStart(uint deviceId, bool deleteAudio);

        void SuppressDeviceStop(uint deviceId);

        void SuppressChannelStart(string channel, bool deleteAudio);

        void SuppressChannelStop(string channel);

        void SuppressExtensionStart(string extension, bool deleteAudio);

        void SuppressExtensionStop(string extension);

        /// <summary>
        /// extraInfo is a params array and may be empty.
        /// </summary>
        void SetAlarm(uint alarmID, uint param, params string[] extraInfo);

        void ClearAlarm(uint alarmID, uint param);

        void AddEventLog(string account, uint type, uint eventID, uint param, params string[] extraInfo);

        void SetChannelNames(IEnumerable<RaiChannelName> channelNames);

        void SetChannelName(uint deviceID, string channelName);

        void SetRecordableItems(IEnumerable<RaiUpdatedRecordableItem> itemsToSet);

        void SetRecordableItem(uint deviceID, RecordableItemState newState);

        void SetGroups(IEnumerable<RaiGroup> groupsToSet);

        void AddGroup(string groupName);

        void ModifyGroup(uint groupId, string groupName);

        void DeleteGroup(uint groupId);

        void SetGroupMembers(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet);

        void AddGroupMember(string name);

        void DeleteGroupMember(uint memberID);

         void AssignGroupMemberToGroup(uint memberID, uint groupID);

        void RemoveGroupmemberFromGroup(uint memberID, uint groupID);

        void AddGroupMembersFromChannelNames();

        void GetLiveAcquireItems();

        void GetRecordOnDemandDevices();

        void GetRecordOnDemandState(uint deviceID);

        void SetRecordOnDemandState(RaiUpdatedRecordOnDemandItem recordOnDemanditem);

        void LockCallsWithCallSafe(string callSafeTag, IEnumerable<uint> callIDs);

        void GetDatabaseDetails();
        
        void GetCall(RaiCallDownloadDetails downloadDetails);
    }
}
