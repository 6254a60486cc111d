/*
 * Playback states; NOT_SET is -1, and STOPPED, at 0, is the default.
 */
namespace jaltaRen.Ivr.Common
{
    public enum ePlaybackState
    {
        NOT_SET = -1,
        STOPPED = 0,
        STOPPING,
        WAITING_TO_PLAY,
        PLAYING
    }
}
