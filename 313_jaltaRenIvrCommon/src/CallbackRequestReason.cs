/*
 * Enumerates the reasons attached to a callback request, numbered in bands so that a value's range
 * shows its stage: new requests at 1 to 4, in progress at 16 to 23, requeued at 48 to 64,
 * completed at 80 to 89, and further reasons from 90 up.
 */
using System.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CallbackRequestReason
    {
        /// <summary>
        /// Zero is what a field of this type holds before any reason is assigned.
        /// </summary>
        Unknown = 0,
        NewRequest = 1, 
        NewRequest_Web = 2, 
        NewRequest_Voice = 3,
        NewRequest_Abandon = 4,
        /// <summary>
        /// Each band opens with a plain stage value, here 16, and its sub-reasons follow it
        /// directly, so the band a number falls in gives its stage.
        /// </summary>
        InProgress = 16,
        InProgress_Conditions = 17,
        InProgress_Dialing_Agent = 18, 
        InProgress_Dialing_Client = 19, 
        InProgress_Agent = 20,
        InProgress_Queued = 21, 
        InProgress_Connecting_Client = 22, 
        InProgress_Establishing_Client = 23, 
        /// <summary>
        /// Requeued band: 48 is the plain stage, and 49 to 64 give the cause of the requeue.
        /// </summary>
        Requeued = 48,
        Requeued_Agent = 49,
        Requeued_NoAnswer_Agent = 50, 
        Requeued_NoAnswer_Client = 51, 
        Requeued_Busy_Agent = 52, 
        Requeued_Busy_Client = 53, 
        Requeued_AnsweringMachine_Client = 54,
        Requeued_Fail_Conference = 55, 
        Requeued_Fail_PBX = 56,
        Requeued_Fail_DataService = 57,
        Requeued_WaitingForQueue = 58,
        Requeued_WaitingForSchedule = 59,
        Requeued_Fail_ConnectToDestination = 60,
        Requeued_NoAnswer_AgentUnavailable = 61,
        Requeued_NoAnswer_AgentNotLoggedIn = 62,
        Requeued_NoAnswer_QueueUnavailable = 63,
        Requeued_RecordingNotSyncd = 64,
        /// <summary>
        /// Completed band: 80 is the plain stage, and 81 to 89 give how the request ended.
        /// </summary>
        Completed = 80,
        Completed_Success = 81, 
        Completed_Rejected_Agent = 82,
        Completed_Rejected_Client = 83, 
        Completed_Expired_Agent = 84,
        Completed_Expired_Client = 85, 
        Completed_Invalid_Destination_Agent = 86,
        Completed_Invalid_Destination_Client = 87, 
        Completed_Fail_Exceeded_Client_Attempts = 88,
        Completed_Deleted_Agent = 89,
        /// <summary>
        /// From 90 on, values simply run one after another, and no plain stage value opens them.
        /// </summary>
        Sleeping = 90,
        UPDATED_CALLBACK_CANCELED = 91,
        BridgeWorkedDialedCustomer = 92,
        CallbackPlanAgentRequeueOrFailure = 93,
        FAIL = 94,
        NOT_CONNECTED_OUT_OF_SERVICE = 95,
        NOT_CONNECTED_UNEXPECTED_ERROR = 96,
        CompleteBridgeWorkerDialingClient = 97,
        BridgeWorkerDialingInternalCustomer = 98,
        CompleteBridgeCallAnswered = 99,
        AgentsInBreak = 100,
        TimeoutCallback = 101
    }
}
