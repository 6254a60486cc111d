namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration for the possible commands to perform against a port
    public enum eMediaCommand
    {
        /// <summary>
        /// UNKNOWN is last (6), not 0, so an unset command reads as PLAY.
        /// </summary>
        PLAY,
        STOP_PLAY,
        WAIT_TO_PLAY,
        RECORD,
        STOP_RECORD,
        WAIT_TO_RECORD,
        UNKNOWN
    }
}
