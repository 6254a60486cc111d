/*
 * Play and record commands counted from 0, with UNKNOWN last at 6.
 */
namespace jaltaRen.Ivr.Common
{
    public enum eMediaCommand
    {
        PLAY = 0,
        STOP_PLAY,
        WAIT_TO_PLAY,
        RECORD,
        STOP_RECORD,
        WAIT_TO_RECORD,
        UNKNOWN
    }
}
