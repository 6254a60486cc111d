namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration for the possible record states
    public enum eRecordState
    {
        /// <summary>
        /// NOT_SET is -1, so STOPPED is 0.
        /// </summary>
        NOT_SET = -1,
        STOPPED,
        STOPPING,
        WAITING_TO_REC,
        RECORDING
    }
}
