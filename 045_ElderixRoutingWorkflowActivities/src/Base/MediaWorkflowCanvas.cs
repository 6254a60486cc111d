using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using System.Linq;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Media;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// for specifying media workflow - has specific flow logic
    /// </summary>
    public class MediaWorkflowCanvas : WorkflowCanvasBase
    {
        #region Properties

        private Activity Body { get; set; }

        #endregion
	
        #region CTOR

        public MediaWorkflowCanvas()
            : base(WorkflowType.Media)
        {
            Body = new Parallel
                        {
                            CompletionCondition = true,
                        };
        }

        public MediaWorkflowCanvas(WorkflowType workflowType)
            : base(workflowType)
        {
            Body = new Parallel
                        {
                            CompletionCondition = true,
                        };
        }

        #endregion

        #region Overrides


        protected override void Execute(NativeActivityContext context)
        {
            // The music-on-hold choice depends on the first activity. Music starts unless that
            // activity is a PlayMessageActivity, and it also starts when the list is null or
            // empty.
            if (this.Activities != null && this.Activities.Count > 0)
            {
                var activity = this.Activities.First();
                if(!(activity is PlayMessageActivity))
                {
                    context.GetExtension<IVoiceActions>().StartMusicOnHold(MediaRecord.Get(context));
                }
            }
            else
            {
                context.GetExtension<IVoiceActions>().StartMusicOnHold(MediaRecord.Get(context));
            }


            // A null Sequence is treated as the first run. The subscription here is keyed by
            // GlobalCallId, not by the workflow instance id.
            if (Sequence.Get(context) == null)
            {
                var extension = context.GetExtension<IConversationRouterExtension>();

                //obtaining external control of the conversationTaskInstance, and listen for events on it
                extension.SubscribeToAcdRouterConversationEvents(MediaRecord.Get(context).GetVariableData<string>("<<GlobalCallId>>"));
            }

            //cancel any currently executing children (if any)
            context.CancelChildren();

            //schedule the parallelized body
            context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            //We need to make sure that this parallel component only receives the body once
            Parallel p = Body as Parallel;
            // This assumes Body was built as a Parallel by a constructor. The check stops the
            // branches being added twice when metadata is cached again.
            if (!p.Branches.Any())
            {
                // The runtime canvas, the touch-tone listener and the queue-exit listener race
                // each other. The first one to finish ends the Parallel.
                p.Branches.Add(new RuntimeMediaWorkflowCanvas()
                {

                    Activities = this.Activities,
                    EnableValidationRule = EnableValidationRule,
                    ContinuouslyExecute = ContinuouslyExecute,
                });
                p.Branches.Add(new WaitForDtmfBody()
                {
                    MediaRecord = new ArgumentValue<IMediaRecord>() {ArgumentName = "MediaRecord"},
                });
                p.Branches.Add(new WaitForQueueExitBody()
                {
                    MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" },
                });
            }

            // Registering Body as an implementation child is required before the ScheduleActivity
            // call in Execute.
            metadata.AddImplementationChild(Body);

            metadata.RequireExtension<IConversationRouterExtension>(); 
        }

        /// <summary>
        /// Schedulable activity completion callback for our body activity
        /// </summary>
        /// <param name="context">ActivityContext</param>
        /// <param name="instance">Associated activity complete instance</param>
        private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            Log(context, "Parallel activity completed");
        }

        /// <summary>
        /// Schedulable activity fault callback for our body activity
        /// </summary>
        /// <param name="context">ActivityContext</param>
        /// <param name="exception">Exception that was thrown</param>
        private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            Log(context, String.Format("Parallel activity faulted: {0}", exception.Message));
        }
        #endregion
    }
}
