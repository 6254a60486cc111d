/*
 * Commands sent to a telephony line. UNKNOWN is -1, so ANSWER is 0 and the default, and the rest
 * count up by position to 16. Reordering members changes the stored values.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration
    public enum eLineCommand
    {
        UNKNOWN = -1,
        ANSWER,
        ANSWER_HARD,
        HANGUP,
        HANGUP_HARD,
        MAKE_CALL,
        TRANSFER_CONSULTATION,
        TRANSFER_CANCEL_CONSULTATION,
        TRANSFER_BLIND,
        TRANSFER_REDIRECT,
        TRANSFER_COMPLETE,
        HOLD,
        HOLD_CANCEL,
        HOLD_SWAP,
        TAP,
        OFFHOOK_ONHOOK,
        PRIME_LINE_CANCEL,
        ENABLE_SILENCE_DETECTION,
    }
}
