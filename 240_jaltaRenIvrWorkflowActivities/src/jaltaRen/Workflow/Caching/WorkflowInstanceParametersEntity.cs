using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Workflow.Caching
{
    /// <summary>
    /// What a workflow instance is created from: the workflow (its latest stored markup), the
    /// values handed to the root's properties (Port) and the port it runs for.
    /// </summary>
    public class WorkflowInstanceParametersEntity
    {
        public WorkflowInstanceParametersEntity(Dictionary<string, object> parameters, IWorkflowCacheConsumer cacheConsumer, IWorkflowEntity workflow)
        {
            Parameters = parameters;
            CacheConsumer = cacheConsumer;
            Workflow = workflow;
        }

        public Dictionary<string, object> Parameters { get; private set; }

        public IWorkflowCacheConsumer CacheConsumer { get; private set; }

        public IWorkflowEntity Workflow { get; private set; }

        public override string ToString()
        {
            return Workflow == null ? string.Empty : string.Format("{0} {1}", Workflow.Name, Workflow.ID);
        }
    }
}
