/*
 * Defines the serializable record of one callback attempt and the enums that classify callback
 * requests. CallbackAttempt is a plain data contract whose constructor only creates its empty
 * Attempts collection. CallbackAttemptType and CallbackRequestStatus share names and numbers 1 to
 * 4, and the status adds Unknown at 0. CallbackAttemptTypeReason spreads its reasons over numeric
 * bands: 1 to 9 completed, 10 to 50 requeued, 100 to 106 in progress and 1001 to 1003 new.
 * Renumbering any member changes the integer it converts to.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common.Properties;
using jaltaRen.Framework.Common.DataBindingUtilities;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// IsReference is not set here, so a CallbackAttempt referenced twice in one graph serializes
    /// as two separate copies.
    /// </summary>
    [DataContract]
    public class CallbackAttempt
    {
        #region Constructor

        public CallbackAttempt()
        {
            // Gives new instances an empty, non-null Attempts; deserialized instances skip this
            // constructor and take Attempts from the data.
            Attempts = new ObservableCollection<CallbackAttemptType>();
        }

        #endregion

        [DataMember]
        public ObservableCollection<CallbackAttemptType> Attempts { get; set; }

        /// <summary>
        /// CallbackAttemptTypeReason has no member with value 0, so a new attempt's Reason is 0
        /// until assigned, which matches no named reason.
        /// </summary>
        [DataMember]
        public CallbackAttemptTypeReason Reason { get; set; }

        /// <summary>
        /// Defaults to DateTime.MinValue until set; its Kind is not fixed here, so time zone
        /// handling is left to whoever assigns it.
        /// </summary>
        [DataMember]
        public DateTime CallbackAttemptDate { get; set; }

        /// <summary>
        /// A long, unlike the int ids below; defaults to 0.
        /// </summary>
        [DataMember]
        public long Priority { get; set; }

        /// <summary>
        /// This is the primary key in the multi-tenet Master DAtabase. 
        /// </summary>
        [DataMember]
        public int GLOBAL_CALLBACK_REQUEST_ID { set; get; }

        /// <summary>
        /// Defaults to 0 until assigned, like GLOBAL_CALLBACK_REQUEST_ID.
        /// </summary>
        [DataMember]
        public int GLOBAL_CALLBACK_REQUEST_LOG_ID { set; get; }
    }

    /// <summary>
    /// Values 1 to 4 line up with CallbackRequestStatus by name and number, so casting
    /// CallbackAttemptType.Requeued gives CallbackRequestStatus.Requeued, value 2; there is no 0
    /// member here.
    /// </summary>
    public enum CallbackAttemptType : int
    {
        [LocalizedName(EnumName = "NewRequest", ValueType = typeof(Resource))]
        NewRequest = 1,

        [LocalizedName(EnumName = "Requeued", ValueType = typeof(Resource))]
        Requeued = 2,

        [LocalizedName(EnumName = "InProgress", ValueType = typeof(Resource))]
        InProgress = 3,

        [LocalizedName(EnumName = "Completed", ValueType = typeof(Resource))]
        Completed = 4
    }

    /// <summary>
    /// Band membership follows the prefix of each member name rather than any explicit mapping; for
    /// example, Requeued_NoAnswer_Client is 22, inside the 10 to 50 band.
    /// </summary>
    public enum CallbackAttemptTypeReason : int
    {
        //////////////////////
        // Completed Types //
        /////////////////////

        [LocalizedName(EnumName = "Success", ValueType = typeof(Resource))]
        Completed_Success = 1,

        [LocalizedName(EnumName = "Completed_Expired_Agent", ValueType = typeof(Resource))]
        Completed_Expired_Agent = 2,

        [LocalizedName(EnumName = "Completed_Expired_Client", ValueType = typeof(Resource))]
        Completed_Expired_Client = 3,

        [LocalizedName(EnumName = "Completed_Rejected_Agent", ValueType = typeof(Resource))]
        Completed_Rejected_Agent = 4,

        [LocalizedName(EnumName = "Completed_Rejected_Client", ValueType = typeof(Resource))]
        Completed_Rejected_Client = 5,

        [LocalizedName(EnumName = "Completed_Fail_Exceeded_Client_Attempts", ValueType = typeof(Resource))]
        Completed_Fail_Exceeded_Client_Attempts = 6,

        [LocalizedName(EnumName = "Completed_Invalid_Destination_Agent", ValueType = typeof(Resource))]
        Completed_Invalid_Destination_Agent = 7,

        [LocalizedName(EnumName = "Completed_Invalid_Destination_Client", ValueType = typeof(Resource))]
        Completed_Invalid_Destination_Client = 8,

        /// <summary>
        /// The EnumName Callbacks_Deleted_Agent differs from the member name
        /// Completed_Deleted_Agent, so a search for one will not find the other.
        /// </summary>
        [LocalizedName(EnumName = "Callbacks_Deleted_Agent", ValueType = typeof(Resource))]
        Completed_Deleted_Agent = 9,
        //////////////////////
        // Requeued Types //
        /////////////////////

        [LocalizedName(EnumName = "WaitingForQueue", ValueType = typeof(Resource))]
        Requeued_WaitingForQueue = 10,

        /// <summary>
        /// The requeued values run 10 to 18, skip 19, continue from 20 to 25, and end with 50.
        /// </summary>
        [LocalizedName(EnumName = "WaitingForSchedule", ValueType = typeof(Resource))]
        Requeued_WaitingForSchedule = 11,

        /// <summary>
        /// The member Requeued_Agent carries the EnumName Rejected_Agent; the two strings are not
        /// interchangeable.
        /// </summary>
        [LocalizedName(EnumName = "Rejected_Agent", ValueType = typeof(Resource))]
        Requeued_Agent = 12,

        [LocalizedName(EnumName = "AnsweringMachine_Client", ValueType = typeof(Resource))]
        Requeued_AnsweringMachine_Client = 13,

        [LocalizedName(EnumName = "Busy_Agent", ValueType = typeof(Resource))]
        Requeued_Busy_Agent = 14,

        [LocalizedName(EnumName = "Busy_Client", ValueType = typeof(Resource))]
        Requeued_Busy_Client = 15,

        [LocalizedName(EnumName = "Requeued_Fail_Conference", ValueType = typeof(Resource))]
        Requeued_Fail_Conference = 16,

        [LocalizedName(EnumName = "Requeued_Fail_PBX", ValueType = typeof(Resource))]
        Requeued_Fail_PBX = 17,

        [LocalizedName(EnumName = "Requeued_Fail_DataService", ValueType = typeof(Resource))]
        Requeued_Fail_DataService = 18,

        /// <summary>
        /// No member uses 19, so casting 19 to this enum yields an unnamed value.
        /// </summary>
        [LocalizedName(EnumName = "Requeued_Fail_ConnectToDestination", ValueType = typeof(Resource))]
        Requeued_Fail_ConnectToDestination = 20,

        [LocalizedName(EnumName = "Requeued_NoAnswer_Agent", ValueType = typeof(Resource))]
        Requeued_NoAnswer_Agent = 21,

        [LocalizedName(EnumName = "Requeued_NoAnswer_Client", ValueType = typeof(Resource))]
        Requeued_NoAnswer_Client = 22,

        [LocalizedName(EnumName = "Requeued_NoAnswer_QueueUnavailable", ValueType = typeof(Resource))]
        Requeued_NoAnswer_QueueUnavailable = 23,

        [LocalizedName(EnumName = "Requeued_NoAnswer_AgentNotLoggedIn", ValueType = typeof(Resource))]
        Requeued_NoAnswer_AgentNotLoggedIn = 24,

        [LocalizedName(EnumName = "Requeued_NoAnswer_AgentUnavailable", ValueType = typeof(Resource))]
        Requeued_NoAnswer_AgentUnavailable = 25,

        /// <summary>
        /// The member name has a double underscore while its EnumName has one.
        /// </summary>
        [LocalizedName(EnumName = "Requeued_RecordingNotSyncd", ValueType = typeof(Resource))]
        Requeued__RecordingNotSyncd = 50,

        //////////////////////
        // InProgress Types //
        /////////////////////
        #region InProgress

        [LocalizedName(EnumName = "Queued_InProgress", ValueType = typeof(Resource))]
        InProgress_Queued = 100,

        /// <summary>
        /// In-progress reasons are numbered consecutively from 100 to 106.
        /// </summary>
        [LocalizedName(EnumName = "Conditions_InProgress", ValueType = typeof(Resource))]
        InProgress_Conditions = 101,

        [LocalizedName(EnumName = "Dialing_Agent_InProgress", ValueType = typeof(Resource))]
        InProgress_Dialing_Agent = 102,

        [LocalizedName(EnumName = "Connecting_Client_InProgress", ValueType = typeof(Resource))]
        InProgress_Connecting_Client = 103,

        [LocalizedName(EnumName = "Dialing_Client_InProgress", ValueType = typeof(Resource))]
        InProgress_Dialing_Client = 104,

        [LocalizedName(EnumName = "Establishing_Client_InProgress", ValueType = typeof(Resource))]
        InProgress_Establishing_Client = 105,

        [LocalizedName(EnumName = "Agent_InProgress", ValueType = typeof(Resource))]
        InProgress_Agent = 106,
        #endregion

        //////////////////////
        // NEW Types //
        /////////////////////
        #region NEW Types
        [LocalizedName(EnumName = "Abandon_New", ValueType = typeof(Resource))]
        NewRequest_Abandon = 1001,

        /// <summary>
        /// New-request reasons start at 1001, far above the other bands.
        /// </summary>
        [LocalizedName(EnumName = "Voice_New", ValueType = typeof(Resource))]
        NewRequest_Voice = 1002,

        [LocalizedName(EnumName = "Web_New", ValueType = typeof(Resource))]
        NewRequest_Web = 1003
        #endregion
    }

    

    /// <summary>
    /// Starts at 1, so default(CallbackType) is 0 and names no type.
    /// </summary>
    public enum CallbackType : int
    {
        [LocalizedName(EnumName = "Voice", ValueType = typeof(Resource))]
        Voice = 1,
        [LocalizedName(EnumName = "WebCallback", ValueType = typeof(Resource))]
        WebCallback = 2,
        [LocalizedName(EnumName = "CallerAbandon", ValueType = typeof(Resource))]
        CallerAbandon = 3

    }

    /// <summary>
    /// Unknown is 1 here but 0 in CallbackRequestStatus, so casting between these two enums does
    /// not keep names aligned.
    /// </summary>
    public enum CallbackRequestReasons : int
    {
        [LocalizedName(EnumName = "Completed", ValueType = typeof(Resource))]
        Completed = 0, // there is no AttemptReason for Completed

        [LocalizedName(EnumName = "Unknown", ValueType = typeof(Resource))]
        Unknown = 1,
    }

    /// <summary>
    /// CallbackRequest does not set Status in its constructor, so a new request reads Unknown,
    /// value 0, until assigned.
    /// </summary>
    public enum CallbackRequestStatus : int
    {
        //////////////////////
        // Status Types //
        /////////////////////
        [LocalizedName(EnumName = "Unknown", ValueType = typeof(Resource))]
        Unknown = 0,

        [LocalizedName(EnumName = "NewRequest", ValueType = typeof(Resource))]
        NewRequest = 1,

        [LocalizedName(EnumName = "Requeued", ValueType = typeof(Resource))]
        Requeued = 2,

        [LocalizedName(EnumName = "InProgress", ValueType = typeof(Resource))]
        InProgress = 3,

        [LocalizedName(EnumName = "Completed", ValueType = typeof(Resource))]
        Completed = 4
    }
}
