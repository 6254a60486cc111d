namespace Elderix.Routing.Workflow.Common
{
    /// <summary>
    /// Order differs from eCallbackDestinationType: VirtualQueue is 3 here and Extension is 4.
    /// </summary>
    public enum TransferDestinationType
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
        /// Target is a Virual Queue.
        /// </summary>
        VirtualQueue = 3,

        /// <summary>
        /// Target is an Extension
        /// </summary>
        Extension = 4,
        Dialable = 5,
        CallVariable = 6,
        NULL = 7,
        None = 8,
    }
}
