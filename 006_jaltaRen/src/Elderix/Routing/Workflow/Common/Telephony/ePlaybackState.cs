namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration of the possible playback states a play command may be in. 
    public enum ePlaybackState
    {
        /// <summary>
        /// NOT_SET is -1, so STOPPED is 0.
        /// </summary>
        NOT_SET = -1,
        STOPPED,
        STOPPING,
        WAITING_TO_PLAY,
        PLAYING
    }
}
