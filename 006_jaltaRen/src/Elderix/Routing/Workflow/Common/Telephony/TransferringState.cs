/*
 * States a call transfer can pass through, numbered 0 to 31 without gaps, with Unknown as 0 and
 * the default. The first seven take their numbers by position and the rest are explicit, so
 * inserting a member before CANCELED would give two members the value 7.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum TransferringState
    {
        Unknown,
        TransferInitiated,
        TransferWaiting,
        TransferRinging,
        TransferAnswered,
        TransferCleared,
        TransferFailed,
        CANCELED = 7,
        Declined = 8,
        Priate = 9,
        Transferred = 10,
        Answered = 11,
        Outbound = 12,
        Consulting = 13,
        Idle = 14,
        Answering = 15,
        TransferDeliver = 16,
        TransferringTalking = 17,
        Confirmed = 18,
        Held = 19,
        Locked = 20,
        Offering = 21,
        PENDING_ANSWER = 22,
        Transferring = 23,
        TransferringPendingAnswer = 24,
        Undefined = 25,
        TransferCompletionRequested = 26,
        Blind = 27,
        ReceiverHasInitiated = 28,
        ReceiverHasRetrieved = 29,
        Supervised = 30,
        SupervisorBlindTransfer = 31,
    }
}
