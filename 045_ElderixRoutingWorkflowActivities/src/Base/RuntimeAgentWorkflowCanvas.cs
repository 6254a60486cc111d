/*
 * Serves as the inner canvas that AgentWorkflowCanvas puts in its parallel body. Its only addition
 * to the base canvas is a post sequence that runs a pre-announce hang-up step and then a delay.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public class RuntimeAgentWorkflowCanvas : WorkflowCanvasBase
    {
        public RuntimeAgentWorkflowCanvas() : base(WorkflowType.Agent)
        {
            // The steps run in collection order, hang-up first, then a delay whose Duration is
            // TimeSpan.MaxValue, the largest span the type holds. The sequence and both steps get
            // MediaRecord from a VisualBasicValue expression that resolves the name MediaRecord in
            // scope at run time.
            PostSequence.Handler = new SequenceActivity
            {
                DisplayName = "Post Sequence",
                MediaRecord = new global::Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord"),
                Activities = new System.Collections.ObjectModel.Collection<Activity>
                        {
                            new PreAnnounceHangUpActivity()
                            {
                                DisplayName="HangUp Activity",
                                MediaRecord = new global::Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord")
                            },
                            new DelayActivity() 
                            {
                                DisplayName="Delay Activity",
                                MediaRecord = new global::Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord"),
                                Duration = TimeSpan.MaxValue
                            }
                        }
            };
        }
    }
}
