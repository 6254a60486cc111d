/*
 * Line control commands; UNKNOWN is -1 and the rest count up from ANSWER at 0, so
 * ENABLE_SILENCE_DETECTION lands on 16 and the explicit 17 and 18 carry on that run.
 */
namespace jaltaRen.Ivr.Common
{
    public enum eLineCommand
    {
        UNKNOWN = -1,
        ANSWER = 0,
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
        ConferenceCommand = 17,
        CompleteConference = 18
    }
}
