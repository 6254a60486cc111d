namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration with all the possible events a media channel may have. 

    public enum eMediaEvent
    {
        /// <summary>
        /// NOT_SET is -1, so PlaybackComplete is 0 and the events keep their implicit order.
        /// </summary>
        NOT_SET = -1,
        PlaybackComplete,
        Playing,
        PlaybackError,
        RecordingComplete,
        Recording,
        RecordingError,
        SilenceDetected,
        ePLAYBACK_COMPLETE = 7,
        ePLAYBACK_ERROR = 8,
        ePlaybackComplete = 9,
        ePlaybackError = 10,
        ePlaybackSilenceDetected = 11,
    }
}
