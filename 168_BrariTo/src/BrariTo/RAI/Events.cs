using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Net;

namespace BrariTo.RAI
{

    #region Abstract Event Classes


    /// <summary>
    /// Provides the <see cref="TotalItems"/> and <see cref="ItemsThisEvent"/> variables
    /// which will be populated by responses to many multi-response calls.
    /// </summary>
    /// <typeparam name="T">The type of items in the response.</typeparam>
    public abstract class RaiMultiEventArgs<T> : RaiEventArgs
    {
        private List<T> items;


        /// <summary>
        /// Several events can answer one request. TotalItems is the count across all of them and
        /// ItemsThisEvent is the count in this part.
        /// </summary>
        internal RaiMultiEventArgs(int logicalRecorder, int totalItems, int itemsThisEvent, IEnumerable<T> items)
            : base(logicalRecorder)
        {
            TotalItems = totalItems;
            ItemsThisEvent = itemsThisEvent;

            // The items are copied into a new list so later changes to the source sequence do not
            // affect the event.
            this.items = new List<T>(items);
        }

        /// <summary>
        /// The total items expected across all instances of this event
        /// in response to the original request.
        /// </summary>
        public int TotalItems { get; private set; }

        /// <summary>
        /// The total items contained in this instance of the event.
        /// </summary>
        public int ItemsThisEvent { get; private set; }


        /// <summary>
        /// A read only collection of the items contained in this instance of the event.
        /// </summary>
        public ReadOnlyCollection<T> Items
        {
            // Each call returns a fresh read-only wrapper over the same list, so callers cannot
            // change the items.
            get { return items.AsReadOnly(); }
        }
    }


    #endregion Abstract Event Classes

    #region Received Event Classes


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.Login"/>
    /// </summary>
    public sealed class RaiLoginResponseEventArgs : RaiEventArgs
    {
        internal RaiLoginResponseEventArgs(int logicalRecorder, bool loginSuccess)
            : base(logicalRecorder)
        {
            LoginSuccess = loginSuccess;
        }


        /// <summary>
        /// If <see langword="true"/>, <see cref="IRaiConnection.Login"/> was successful.
        /// </summary>
        public bool LoginSuccess { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.Logout"/>.
    /// </summary>
    public sealed class RaiLogoutResponseArgs : RaiEventArgs
    {
        internal RaiLogoutResponseArgs(int logicalRecorder)
            : base(logicalRecorder)
        {
            // Not really much data to return here!
        }
    }


    /// <summary>
    /// Provides data to the error handler of <see cref="IRaiConnection.RequestError"/>.
    /// </summary>
    public sealed class RaiErrorEventArgs : RaiEventArgs
    {
        internal RaiErrorEventArgs(int logicalRecorder, RaiErrorCode errorCode, RaiCommand command)
            : base(logicalRecorder)
        {
            ErrorCode = errorCode;
            Command = command;
        }


        /// <summary>
        /// The error code associated with the error received.
        /// </summary>
        public RaiErrorCode ErrorCode { get; private set; }


        /// <summary>
        /// The command associated with the error received.
        /// </summary>
        public RaiCommand Command { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetRecorderId"/>
    /// </summary>
    public sealed class RaiGetRecorderIdResponseArgs : RaiEventArgs
    {
        internal RaiGetRecorderIdResponseArgs(int logicalRecorder, int recorderId)
            : base(logicalRecorder)
        {
            RecorderId = recorderId;
        }


        /// <summary>
        /// The ID of the recorder.
        /// </summary>
        public int RecorderId { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.SubscribeEvents"/>.
    /// </summary>
    public sealed class RaiSubscribeEventsResponseArgs : RaiEventArgs
    {
        internal RaiSubscribeEventsResponseArgs(int logicalRecorder, RaiEventMask eventMask)
            : base(logicalRecorder)
        {
            EventMask = eventMask;
        }


        /// <summary>
        /// The event mask set as a result of the request.
        /// </summary>
        public RaiEventMask EventMask { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetRecordableItems"/>.
    /// </summary>
    public sealed class RaiGetRecordableItemsResponseArgs :
        RaiMultiEventArgs<RaiRecordableItem>
    {
        internal RaiGetRecordableItemsResponseArgs(int logicalRecorder,
            int totalRecordableItems, int recordableItemsThisEvent,
            IEnumerable<RaiRecordableItem> recordableItems)
            : base(logicalRecorder, totalRecordableItems,
                recordableItemsThisEvent, recordableItems)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.SetRecordableItems"/>.
    /// </summary>
    public sealed class RaiSetRecordableItemsResponseArgs : RaiEventArgs
    {
        internal RaiSetRecordableItemsResponseArgs(int logicalRecorder,
            RaiRecordableItemStatus result, uint extraInfo)
            : base(logicalRecorder)
        {
            Result = result;
            ExtraInfo = extraInfo;
        }


        /// <summary>
        /// The result of the set recordable items request.
        /// </summary>
        public RaiRecordableItemStatus Result { get; private set; }


        /// <summary>
        /// Extra information about the result of the request.
        /// </summary>
        public UInt32 ExtraInfo { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetGroupMembers"/>.
    /// </summary>
    public sealed class RaiGetGroupMembersResponseArgs :
        RaiMultiEventArgs<RaiGroupMember>
    {
        internal RaiGetGroupMembersResponseArgs(int logicalRecorder,
            int totalGroupMembers, int groupMembersThisEvent,
            IEnumerable<RaiGroupMember> groupMembers)
            : base(logicalRecorder, totalGroupMembers, groupMembersThisEvent, groupMembers)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler for <see cref="BrariTo.RAI.IRaiConnection.GetRecordOnDemandDevices"/>
    /// </summary>
    public sealed class RaiGetRecordOnDemandDevicesResponseArgs : RaiMultiEventArgs<RaiRecordOnDemandItem>
    {
        internal RaiGetRecordOnDemandDevicesResponseArgs(int logicalRecorder,
            int totoalRecordOnDemandItems, int recordOnDemandItemsThisEvent,
            IEnumerable<RaiRecordOnDemandItem> recordOnDemandItems)
            : base(logicalRecorder, totoalRecordOnDemandItems, recordOnDemandItemsThisEvent, recordOnDemandItems)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler for <see cref="BrariTo.RAI.IRaiConnection.GetRecordOnDemandState"/>
    /// </summary>
    public sealed class RaiGetRecordOnDemandStateResponseArgs : RaiEventArgs
    {
        internal RaiGetRecordOnDemandStateResponseArgs(int logicalRecorder,
            RaiRecordOnDemandResult result, RaiRecordOnDemandItem item)
            : base(logicalRecorder)
        {
            Result = result;
            Item = item;
        }


        /// <summary>
        /// The result of the <see cref="BrariTo.RAI.IRaiConnection.GetRecordOnDemandState"/> request.
        /// </summary>
        public RaiRecordOnDemandResult Result { get; private set; }


        /// <summary>
        /// The <see cref="RaiRecordOnDemandItem"/> that was returned by
        /// the request, if applicable.
        /// </summary>
        public RaiRecordOnDemandItem Item { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler for <see cref="BrariTo.RAI.IRaiConnection.SetRecordOnDemandState"/>
    /// </summary>
    public sealed class RaiSetRecordOnDemandStateResponseArgs : RaiEventArgs
    {
        internal RaiSetRecordOnDemandStateResponseArgs(int logicalRecorder,
            RaiRecordOnDemandResult result)
            : base(logicalRecorder)
        {
            Result = result;
        }


        /// <summary>
        /// The result of the <see cref="BrariTo.RAI.IRaiConnection.SetRecordOnDemandState"/> request.
        /// </summary>
        public RaiRecordOnDemandResult Result { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.SetGroups"/>.
    /// </summary>
    public sealed class RaiSetGroupsResponseArgs : RaiEventArgs
    {
        internal RaiSetGroupsResponseArgs(int logicalRecorder, RaiSetGroupsResult result)
            : base(logicalRecorder)
        {
            Result = result;
        }


        /// <summary>
        /// The result of the set groups / set group members request.
        /// </summary>
        public RaiSetGroupsResult Result { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetGroups"/>.
    /// </summary>
    public sealed class RaiGetGroupsResponseArgs :
        RaiMultiEventArgs<RaiGroup>
    {
        internal RaiGetGroupsResponseArgs(int logicalRecorder,
            int totalGroups, int groupsThisEvent,
            IEnumerable<RaiGroup> groups)
            : base(logicalRecorder, totalGroups, groupsThisEvent, groups)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetChannelNames"/>.
    /// </summary>
    public sealed class RaiGetChannelNamesResponseArgs :
        RaiMultiEventArgs<RaiChannelName>
    {
        internal RaiGetChannelNamesResponseArgs(int logicalReacorder,
            int totalChannelNames, int channelNamesThisEvent,
            IEnumerable<RaiChannelName> channelNames)
            : base(logicalReacorder, totalChannelNames, channelNamesThisEvent, channelNames)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler for <see cref="BrariTo.RAI.IRaiConnection.GetLiveAcquireItems"/>
    /// </summary>
    public sealed class RaiGetLiveAcquireItemsResponseArgs :
        RaiMultiEventArgs<RaiItemText>
    {
        internal RaiGetLiveAcquireItemsResponseArgs(int logicalRecorder,
            int totalLiveAcquireItems, int liveAcquireItemsThisMessage,
            IEnumerable<RaiItemText> liveAcquireItems)
            : base(logicalRecorder, totalLiveAcquireItems, liveAcquireItemsThisMessage, liveAcquireItems)
        {

        }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetRecorderStatus"/>.
    /// </summary>
    public sealed class RaiGetRecorderStatusResponseArgs : RaiEventArgs
    {
        internal RaiGetRecorderStatusResponseArgs(
            int logicalRecorder, RaiRecorderStatus status,
            uint callsRecording, uint activeAlarms,
            uint percentageFull, RaiDalsalorStatus dalsalorStatus)
            : base(logicalRecorder)
        {
            Status = status;
            CallsRecording = callsRecording;
            ActiveAlarms = activeAlarms;
            PercentageFull = percentageFull;
            DalsalorStatus = dalsalorStatus;
        }


        /// <summary>
        /// The status of the recorder.
        /// </summary>
        public RaiRecorderStatus Status { get; private set; }


        /// <summary>
        /// The number of calls being recorded.
        /// </summary>
        public uint CallsRecording { get; private set; }


        /// <summary>
        /// The number of alarms currently active.
        /// </summary>
        public uint ActiveAlarms { get; private set; }


        /// <summary>
        /// The percentage of the recorder's storage used.
        /// </summary>
        public uint PercentageFull { get; private set; }


        /// <summary>
        /// The status of the DALSALOR.
        /// </summary>
        public RaiDalsalorStatus DalsalorStatus { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler for <see cref="BrariTo.RAI.IRaiConnection.GetDatabaseDescriptor"/>
    /// </summary>
    public sealed class RaiGetDatabaseDescriptorResponseArgs : RaiMultiEventArgs<RaiDatabaseDescriptorField>
    {
        internal RaiGetDatabaseDescriptorResponseArgs(int logicalRecorder,
            int totalDescriptors, int descriptorsThisEvent,
            IEnumerable<RaiDatabaseDescriptorField> databaseDescriptorFields)
            : base(logicalRecorder, totalDescriptors, descriptorsThisEvent, databaseDescriptorFields)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetRecordingSnapshot"/>.
    /// </summary>
    public sealed class RaiGetRecordingSnapshotResponseArgs :
        RaiMultiEventArgs<RaiSnapshotItem>
    {
        internal RaiGetRecordingSnapshotResponseArgs(int logicalRecorder,
            int totalSnapshotItems, int snapshotItemsThisEvent,
            IEnumerable<RaiSnapshotItem> snapshotItems)
            : base(logicalRecorder, totalSnapshotItems, snapshotItemsThisEvent, snapshotItems)
        {
            // Nothing extra here yet!
        }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetCallDetails"/>.
    /// </summary>
    public sealed class RaiGetCallDetailsResponseArgs : RaiMultiEventArgs<RaiRawDatabaseField>
    {
        internal RaiGetCallDetailsResponseArgs(int logicalRecorder,
            int totalFields, int fieldsThisEvent,
            IEnumerable<RaiRawDatabaseField> databaseFields,
            uint callId, RaiDatabaseToSearch database)
            : base(logicalRecorder, totalFields, fieldsThisEvent, databaseFields)
        {
            Database = database;
            CallId = callId;
        }


        /// <summary>
        /// The database the requested call is stored in.
        /// </summary>
        public RaiDatabaseToSearch Database { get; private set; }


        /// <summary>
        /// The id of the requested call.
        /// </summary>
        public uint CallId { get; private set; }


        /// <summary>
        /// Converts the data in <see cref="RaiMultiEventArgs{T}.Items"/> to a <see cref="RaiDatabaseRecord"/> object.
        /// </summary>
        public RaiDatabaseRecord DatabaseRecord
        {
            get
            {
                // A new record is built from Items on every read, so callers should keep the
                // result rather than read this property repeatedly.
                return new RaiDatabaseRecord(Items);
            }
        }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.AnnotateCall"/>.
    /// </summary>
    public sealed class RaiAnnotateCallResponseArgs : RaiEventArgs
    {
        internal RaiAnnotateCallResponseArgs(int logicalRecorder,
            RaiAnnotationResult result)
            : base(logicalRecorder)
        {
            Result = result;
        }


        /// <summary>
        /// The result of the annotate call request.
        /// </summary>
        public RaiAnnotationResult Result { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler for <see cref="BrariTo.RAI.IRaiConnection.SetChannelNames"/>
    /// </summary>
    public sealed class RaiSetChannelNamesResponseArgs : RaiEventArgs
    {
        internal RaiSetChannelNamesResponseArgs(int logicalRecorder,
            RaiSetChannelNamesResult setChannelNameResult)
            : base(logicalRecorder)
        {
            Result = setChannelNameResult;
        }


        /// <summary>
        /// The result of the <see cref="BrariTo.RAI.IRaiConnection.SetChannelNames"/> request.
        /// </summary>
        public RaiSetChannelNamesResult Result { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetStatistic"/>.
    /// </summary>
    public sealed class RaiGetStatisticResponseArgs :
        RaiMultiEventArgs<RaiStatisticData>
    {
        internal RaiGetStatisticResponseArgs(int logicalRecorder,
            int totalStatistics, int statisticsThisEvent,
            IEnumerable<RaiStatisticData> statistics, RaiStatisticType type)
            : base(logicalRecorder, totalStatistics, statisticsThisEvent, statistics)
        {
            Type = type;
        }


        /// <summary>
        /// The type of statistics returned.
        /// </summary>
        public RaiStatisticType Type { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.CallSafeLock"/>.
    /// </summary>
    public sealed class RaiCallSafeLockResponseArgs : RaiEventArgs
    {
        internal RaiCallSafeLockResponseArgs(int logicalRecorder,
            RaiNASConfigResult lockCallsResult)
            : base(logicalRecorder)
        {
            Result = lockCallsResult;
        }


        /// <summary>
        /// The result of the <see cref="BrariTo.RAI.IRaiConnection.CallSafeLock"/> request.
        /// </summary>
        public RaiNASConfigResult Result { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.GetDatabaseDetails"/>.
    /// </summary>
    public sealed class RaiGetDatabaseDetailsResponseArgs : RaiEventArgs
    {
        internal RaiGetDatabaseDetailsResponseArgs(int logicalRecorder,
            uint dbVersion, uint dbSize, uint numRecords)
            : base(logicalRecorder)
        {
            DBVersion = dbVersion;
            DBSize = dbSize;
            NumRecords = numRecords;
        }


        /// <summary>
        /// The version of the requested database.
        /// </summary>
        public uint DBVersion { get; private set; }


        /// <summary>
        /// The size of the requested database.
        /// </summary>
        public uint DBSize { get; private set; }


        /// <summary>
        /// The number of records in the requested database.
        /// </summary>
        public uint NumRecords { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="E:BrariTo.RAI.IRaiConnection.LoggedOut"/>.
    /// </summary>
    public sealed class RaiLoggedOutEventArgs : RaiEventArgs
    {
        internal RaiLoggedOutEventArgs(int logicalRecorder)
            : base(logicalRecorder)
        {
            // Not really much data to return here!
        }
    }
    #endregion Received Event Classes

    #region Spontaneous Event Classes

    /// <summary>
    /// Provides data to the event handlers of
    /// <see cref="E:BrariTo.RAI.IRaiConnection.CallStartRecording"/> and
    /// <see cref="E:BrariTo.RAI.IRaiConnection.CallStopRecording"/>.
    /// </summary>
    public abstract class RaiCallRecordingEventArgs : RaiEventArgs
    {
        /// <summary>
        /// The constructor is internal protected, so only the start and stop argument classes in
        /// this assembly derive from this class.
        /// </summary>
        internal protected RaiCallRecordingEventArgs(int logicalRecorder, DateTime startTime,
            uint callId, uint deviceId, string itemText)
            : base(logicalRecorder)
        {
            StartTime = startTime;
            CallId = callId;
            DeviceId = deviceId;
            ItemText = itemText;
        }


        /// <summary>
        /// Gets the start time of the call.
        /// </summary>
        public DateTime StartTime { get; private set; }


        /// <summary>
        /// Gets the ID of the call.
        /// </summary>
        public uint CallId { get; private set; }


        /// <summary>
        /// Gets the device ID of the call.
        /// </summary>
        public uint DeviceId { get; private set; }


        /// <summary>
        /// Gets the item text of the call.
        /// </summary>
        public string ItemText { get; private set; }
    }


    /// <summary>
    /// Provides data to the call start recording event handler of <see cref="IRaiConnection.CallStartRecording"/>.
    /// </summary>
    public sealed class RaiCallStartRecordingEventArgs : RaiCallRecordingEventArgs
    {
        internal RaiCallStartRecordingEventArgs(int logicalRecorder, DateTime startTime, uint callId,
            uint deviceId, string itemText)
            : base(logicalRecorder, startTime, callId, deviceId, itemText)
        {
            // No extra data here yet!
        }
    }


    /// <summary>
    /// Provides data to the call stop recording event handler of <see cref="IRaiConnection.CallStopRecording"/>.
    /// </summary>
    public sealed class RaiCallStopRecordingEventArgs : RaiCallRecordingEventArgs
    {
        /// <summary>
        /// StartTime is passed to the base class, so a stop event carries both the start and end
        /// times of the call.
        /// </summary>
        internal RaiCallStopRecordingEventArgs(int logicalRecorder, DateTime startTime, DateTime endTime,
            uint callId, uint deviceId, string itemText)
            : base(logicalRecorder, startTime, callId, deviceId, itemText)
        {
            EndTime = endTime;
        }


        /// <summary>
        /// The end time of the call.
        /// </summary>
        public DateTime EndTime { get; private set; }
    }


    /// <summary>
    /// Provides data to the login failure event handler of <see cref="IRaiConnection.LoginFailure"/>.
    /// </summary>
    public sealed class RaiLoginFailureEventArgs : RaiEventArgs
    {
        /// <summary>
        /// The login credentials, including the password, are passed back to the handler exactly as
        /// supplied to Login.
        /// </summary>
        internal RaiLoginFailureEventArgs(int logicalRecorder, string userName, string password)
            : base(logicalRecorder)
        {
            UserName = userName;
            Password = password;
        }


        /// <summary>
        /// The user name used in <see cref="IRaiConnection.Login"/>.
        /// </summary>
        public string UserName { get; private set; }


        /// <summary>
        /// The password used in <see cref="IRaiConnection.Login"/>.
        /// </summary>
        public string Password { get; private set; }
    }


    /// <summary>
    /// Provides data to the login success event handler of <see cref="IRaiConnection.LoginSuccess"/>.
    /// </summary>
    public sealed class RaiLoginSuccessEventArgs : RaiEventArgs
    {
        internal RaiLoginSuccessEventArgs(int logicalRecorder, string userName)
            : base(logicalRecorder)
        {
            UserName = userName;
        }


        /// <summary>
        /// The user name used in <see cref="IRaiConnection.Login"/>.
        /// </summary>
        public string UserName { get; private set; }
    }


    /// <summary>
    /// Provides data to the connection failure event handler of <see cref="IRaiConnection.ConnectionFailure"/>.
    /// </summary>
    public sealed class RaiConnectionFailureEventArgs : RaiEventArgs
    {
        /// <summary>
        /// ClearRequestQueue starts as false, so queued requests are kept unless a handler sets it
        /// to true. The raising code reads the value after the handlers have run.
        /// </summary>
        internal RaiConnectionFailureEventArgs(int logicalRecorder, IPAddress recorderAddress, bool previouslyConnected)
            : base(logicalRecorder)
        {
            RecorderAddress = recorderAddress;
            PreviouslyConnected = previouslyConnected;
            //set clear requst queue to false by default
            ClearRequestQueue = false;
        }


        /// <summary>
        /// The IP address of the recorder to which the RAI is attempting to connect.
        /// </summary>
        public IPAddress RecorderAddress { get; private set; }

        /// <summary>
        /// True if the connection had already been established and was subsequently broken.
        /// False if the RAI is attempting to establish a connection for the first time.
        /// </summary>
        public bool PreviouslyConnected { get; private set; }

        /// <summary>
        /// False if requests that are currently queued are to be kept whilst the RAI 
        /// attempts to establish a network connection.
        /// True to remove all the currently queued requests whilst the RAI attempts to
        /// re-establish a connection.
        /// </summary>
        /// <remarks>
        /// Defaults to false if not explicitly set by the event handler of the client
        /// application.
        /// </remarks>
        public bool ClearRequestQueue { get; set; }
    }


    /// <summary>
    /// Provides data to the channel name change event handler of <see cref="IRaiConnection.ChannelNameChange"/>.
    /// </summary>
    public sealed class RaiChannelNameChangeEventArgs : RaiEventArgs
    {
        internal RaiChannelNameChangeEventArgs(int logicalRecorder,
            uint deviceId, string channelName)
            : base(logicalRecorder)
        {
            DeviceId = deviceId;
            ChannelName = channelName;
        }


        /// <summary>
        /// The ID of the device whose name was updated.
        /// </summary>
        public uint DeviceId { get; private set; }


        /// <summary>
        /// The new name of the device.
        /// </summary>
        public string ChannelName { get; private set; }
    }


    /// <summary>
    /// Provides data to the response handler of <see cref="IRaiConnection.SuppressionResponse"/>.
    /// </summary>
    public sealed class RaiSuppressionResponseEventArgs : RaiEventArgs
    {
        internal RaiSuppressionResponseEventArgs(int logicalRecorder, RaiSuppressionResult result)
            : base(logicalRecorder)
        {
            Result = result;
        }


        /// <summary>
        /// The result of the suppression request.
        /// </summary>
        public RaiSuppressionResult Result { get; private set; }
    }


    /// <summary>
    /// Provides data to the set alarm event handler of <see cref="IRaiConnection.SetAlarm"/>.
    /// </summary>
    public sealed class RaiSetAlarmEventArgs : RaiEventArgs
    {
        internal RaiSetAlarmEventArgs(int logicalRecorder)
            : base(logicalRecorder)
        {
            // Not really much data to return here!
        }
    }


    /// <summary>
    /// Provides data to the clear alarm event handler of <see cref="IRaiConnection.ClearAlarm"/>.
    /// </summary>
    public sealed class RaiClearAlarmEventArgs : RaiEventArgs
    {
        internal RaiClearAlarmEventArgs(int logicalRecorder)
            : base(logicalRecorder)
        {
            // Not really much data to return here!
        }
    }


    /// <summary>
    /// Provides data to the Add Event Log event handler of <see cref="IRaiConnection.AddEventLog"/>.
    /// </summary>
    public sealed class RaiAddEventLogEventArgs : RaiEventArgs
    {
        internal RaiAddEventLogEventArgs(int logicalRecorder)
            : base(logicalRecorder)
        {
            // Not really much data to return here!
        }
    }

    /// <summary>
    /// Provides data to the call suppression event handler of <see cref="IRaiConnection.CallSuppression"/>.
    /// </summary>
    public sealed class RaiCallSuppressionEventArgs : RaiEventArgs
    {
        internal RaiCallSuppressionEventArgs(int logicalRecorder,uint deviceId,
            uint callId, string itemText)
            : base(logicalRecorder)
        {
            DeviceId = deviceId;
            CallId = callId;
            ItemText = itemText;
        }


        /// <summary>
        /// Unlike the other event arguments, these properties have public setters, so handlers can
        /// change them.
        /// </summary>
        public uint DeviceId { get; set; }

        public uint CallId { get; set; }

        public string ItemText { get; set; }

    }

    #endregion Spontaneous Event Classes
}
