/*
 * Playback states, where NOT_SET is -1 and STOPPED starts at 0.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum ePlaybackState
    {
        NOT_SET = -1,
        STOPPED,
        STOPPING,
        WAITING_TO_PLAY,
        PLAYING
    }
}
