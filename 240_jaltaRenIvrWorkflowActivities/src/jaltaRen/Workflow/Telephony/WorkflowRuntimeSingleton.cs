using System.Workflow.Runtime;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// The one workflow runtime of the process, which runs the callflows; created on first use.
    /// </summary>
    public static class WorkflowRuntimeSingleton
    {
        private static readonly object s_lock = new object();
        private static WorkflowRuntime s_runtime;

        public static WorkflowRuntime Runtime
        {
            get
            {
                lock (s_lock)
                {
                    if (s_runtime == null)
                    {
                        s_runtime = new WorkflowRuntime();
                    }
                    return s_runtime;
                }
            }
        }
    }
}
