namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration for the commands to perform on a callback
    public enum eCallbackCommand
    {
        /// <summary>
        /// UNKNOWN is -1 so that Initialize takes 0.
        /// </summary>
        UNKNOWN = -1,
        Initialize,
        Completed,
    }
}
