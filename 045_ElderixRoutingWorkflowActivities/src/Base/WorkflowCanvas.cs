using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// This type represents the root Activity of a synchronous workflow.
    /// </summary>
    public class WorkflowCanvas : WorkflowCanvasBase
    {
        /// <summary>
        /// Constructor for the given workflow type
        /// </summary>
        public WorkflowCanvas(WorkflowType lWorkflowType)
            : base(lWorkflowType)
        {
           
        }

        /// <summary>
        /// Default constructor using the base implementation
        /// </summary>
        public WorkflowCanvas()
            : this(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Voice)
        {
        }


        /// <summary>
        /// Enables workflow to become idle to free up system resources.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get
            {
                // Allows the root to go idle and persist while waiting for bookmarks such as call
                // events.
                return true;
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }
    }
}
