using System;
using System.Activities;
using System.Activities.Expressions;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// for specifying real-time media workflow - has specific flow logic
    /// </summary>
    public class RuntimeMediaWorkflowCanvas : WorkflowCanvasBase
    {
        public RuntimeMediaWorkflowCanvas()
            : base(WorkflowType.Media)
        {
            //required for end of sequence (after last activity is reached), exit the queue
            PostSequence.Handler = new DelayActivity() {DisplayName = "Post Sequence", MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"), Duration = TimeSpan.MaxValue};
        }
    }
}
