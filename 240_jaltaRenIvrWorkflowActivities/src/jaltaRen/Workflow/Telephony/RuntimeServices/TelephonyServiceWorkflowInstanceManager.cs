using System;
using System.Workflow.Runtime;

namespace jaltaRen.Workflow.Telephony.RuntimeServices
{
    /// <summary>
    /// Finds a callflow's workflow instance in a runtime by its id; null when the runtime no longer
    /// holds it (completed, terminated or never started).
    /// </summary>
    public sealed class TelephonyServiceWorkflowInstanceManager
    {
        private static readonly TelephonyServiceWorkflowInstanceManager s_instance = new TelephonyServiceWorkflowInstanceManager();

        private TelephonyServiceWorkflowInstanceManager()
        {
        }

        public static TelephonyServiceWorkflowInstanceManager Instance
        {
            get { return s_instance; }
        }

        public WorkflowInstance GetWorkflowInstance(WorkflowRuntime runtime, Guid instanceId)
        {
            if (runtime == null)
            {
                return null;
            }

            try
            {
                return runtime.GetWorkflow(instanceId);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
