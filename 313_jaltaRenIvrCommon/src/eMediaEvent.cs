/*
 * Playback and recording events at 0 to 5, silence detection at 6, and NOT_SET at -1.
 */
namespace jaltaRen.Ivr.Common
{
    public enum eMediaEvent
    {
        NOT_SET = -1,
        PlaybackComplete = 0,
        Playing = 1,
        PlaybackError = 2,
        RecordingComplete = 3,
        Recording = 4,
        RecordingError = 5,
        SilenceDetected = 6,
    }
}
