/*
 * Lifecycle states a speech channel moves through, from CLOSED to DONE or ERROR.
 */
namespace Elderix.MRCP
{
    public enum SpeechChannelStates
    {
        SPEECH_CHANNEL_CLOSED,
        SPEECH_CHANNEL_READY,
        SPEECH_CHANNEL_PROCESSING,
        SPEECH_CHANNEL_DONE,
        SPEECH_CHANNEL_ERROR
    }
}
