namespace Elderix.Routing.Common.WorkflowExtensions
{
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

    /// <summary>
    /// Interface to get the workflow type.
    /// </summary>
    public interface IWorkflowInstanceInfo
    {
        /// <summary>
        /// Gets the type of the workflow.
        /// </summary>
        /// <returns></returns>
        WorkflowType WorkflowType();
    }
}
