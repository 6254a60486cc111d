/*
 * How a workflow ended; Completed and Aborted implicitly equal 1 and 2.
 */
namespace jaltaRen.Server.Messaging.Workflow
{
    public enum WorkflowTerminationReason
    {
        Unknown = 0,
        Completed,
        Aborted,
    }
}
