namespace Elderix.Routing.Workflow.Common
{
    /// <summary>
    /// Numbering differs from TransferDestinationType, where VirtualQueue is 3 and Extension is 4,
    /// so the two cannot be cast into each other.
    /// </summary>
    public enum eCallbackDestinationType
    {
        /// <summary>
        /// Target is a string value.
        /// </summary>
        String = 0,

        /// <summary>
        /// Target is a Queue.
        /// </summary>
        Queue = 1,

        /// <summary>
        /// Target is a Variable.
        /// </summary>
        Variable = 2,

        /// <summary>
        /// Target is an Extension
        /// </summary>
        Extension = 3,

        /// <summary>
        /// Target is an Agent
        /// </summary>
        Agent = 4,

        VirtualQueue = 5,
        NULL = 6,
        QueueGroup = 7,
    }
}
