using System.Workflow.ComponentModel;

namespace jaltaRen.Workflow.Caching
{
    /// <summary>
    /// Finds the workflow caching services that the IVR host adds to the runtime.
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// The runtime's WorkflowInstanceProvider; null when the host added none.
        /// </summary>
        public static WorkflowInstanceProvider GetInstanceProvider(ActivityExecutionContext context)
        {
            return context.GetService<WorkflowInstanceProvider>();
        }
    }
}
