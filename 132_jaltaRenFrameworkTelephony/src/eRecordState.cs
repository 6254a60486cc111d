/*
 * Recording states; NOT_SET is -1 and the rest count up from STOPPED at 0.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eRecordState
    {
        NOT_SET = -1,
        STOPPED,
        STOPPING,
        WAITING_TO_REC,
        RECORDING
    }
}
