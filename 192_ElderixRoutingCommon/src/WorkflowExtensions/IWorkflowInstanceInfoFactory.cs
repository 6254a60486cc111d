/*
 * Creates the object that reports a workflow instance's workflow type.
 */
namespace Elderix.Routing.Common.WorkflowExtensions
{
    public interface IWorkflowInstanceInfoFactory
    {
        IWorkflowInstanceInfo CreateWorkflowInstanceInfo();
    }
}
