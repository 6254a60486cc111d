using System.Linq;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Base
{
    using System;
    using System.Activities;
    using System.Activities.Expressions;
    using System.Activities.Statements;

    using Base;
    using Inbound.StaticBranch;
    using Inqueue;

    using DateTime = System.DateTime;


    /// <summary>
    /// for specifying inqueue workflow - has specific flow logic
    /// </summary>
    public class InqueueWorkflowCanvas : WorkflowCanvasBase
    {
	    /// <summary>
	    /// A Parallel whose CompletionCondition is true ends as soon as any one branch finishes,
	    /// cancelling the rest.
	    /// </summary>
	    private Activity Body { get; set; }

	    #region Overridden Methods

	    public InqueueWorkflowCanvas()
            : base(WorkflowType.Inqueue)
	    {
		    // Both constructors create Body as a Parallel that completes on the first branch.
		    this.Constraints.Add(MetadataHelper.GetConstraintsInqueueWorkflowCanvas(this));
		    Body = new Parallel
					    {
						    CompletionCondition = true,
					    };
	    }

	    public InqueueWorkflowCanvas(WorkflowType lWorkflowType) 
			: base(lWorkflowType)
	    {
		    // Body is created here as well, so the branch setup in CacheMetadata applies to
		    // canvases built this way.
		    this.Constraints.Add(MetadataHelper.GetConstraintsInqueueWorkflowCanvas(this));
		    Body = new Parallel
					    {
						    CompletionCondition = true,
					    };
	    }

	    /// <summary>
	    /// CacheMetadata implementation.
	    /// </summary>
	    protected override void CacheMetadata(NativeActivityMetadata metadata)
	    {
		    // Base metadata is cached before the implementation child is added below.
		    base.CacheMetadata(metadata);

		    //We need to make sure that this parallel component only receives the body once
		    Parallel p = Body as Parallel;
		    // CacheMetadata can run more than once. Checking for existing branches stops the
		    // canvas and the pick listener from being added twice.
		    if (p != null && !p.Branches.Any())
		    {
			    // The inner canvas reuses this canvas's Activities collection and settings. It is
			    // one branch raced against the pick body.
			    p.Branches.Add(new WorkflowCanvasBase(this.Type)
			    {

				    Activities = this.Activities,
				    EnableValidationRule = EnableValidationRule,
					ContinuouslyExecute = ContinuouslyExecute,
			    });
			    p.Branches.Add(new PickBody() 
					    {
						    MediaRecord = new ArgumentValue<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord>() {ArgumentName = "MediaRecord"},
					    });
		    }

		    // Registering Body as an implementation child is required before the ScheduleActivity
		    // call in Execute.
		    metadata.AddImplementationChild(Body);

		    // Execute calls GetExtension for this extension, so the host must supply it.
		    metadata.RequireExtension<global::Elderix.Routing.Common.WorkflowExtensions.IConversationRouterExtension>();

		    //validate this workflow
		    Validate(metadata);
	    }

	    /// <summary>
	    /// Validates this workflow
	    /// </summary>
	    private void Validate(NativeActivityMetadata metadata)
	    {
		    //warn if there are no activities in this workflow
		    if (!Activities.Any())
		    {
			    // The warning is returned early, since an empty workflow needs no activity checks.
			    CacheWarning(metadata, Properties.Resources.EmptyInQueueWorkflow);
			    return;
		    }

		    // Route activities named with the "RouteActivity" prefix are rejected here, as are
		    // transfers other than InQueueTransferActivity.
		    if (Activities.Any(x => (x is RouteActivity && (x as RouteActivity).SystemName.StartsWith("RouteActivity")) || (x is TransferActivity && !(x is InQueueTransferActivity))))
		    {
			    CacheError(metadata, Properties.Resources.InvalidInQueueWorkflowActivity);
			    return;
		    }

		    // This is only a warning, and applies only when the canvas is created with a
		    // non-Inqueue type.
		    if (Type != WorkflowType.Inqueue && Activities.Any(x => (x is Routing.Workflow.Activities.Inqueue.OfferToPreferredAgentActivity) && (x as Routing.Workflow.Activities.Inqueue.OfferToPreferredAgentActivity).SystemName.StartsWith("OfferToPreferred")))
				CacheWarning (metadata, Properties.Resources.OfferToPreferredAgentInvalidInWorkflow);
	    }

		/// <summary>
		/// On OmniEdge platforms the base sequential execution runs instead of the parallel body.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			// Always schedule the Body activity for non OmniEdge platforms
			var platform = MediaRecord.Get(context).GetVariableData<PlatformType>("<<PlatformType>>");
			if (platform != PlatformType.OmniEdge)
			{
				// A null Sequence is treated as the first run, so subscribing and queueing happen
				// once.
				if (Sequence.Get(context) == null)
				{
					var extension = context.GetExtension<global::Elderix.Routing.Common.WorkflowExtensions.IConversationRouterExtension>();

					//obtaining external control of the conversationTaskInstance, and listen for events on it
					extension.SubscribeToAcdRouterConversationEvents(context.WorkflowInstanceId);

					var mediaRecord = MediaRecord.Get(context);
					// A flow with a subroutine name set is not handed back to the queue here.
					if (string.IsNullOrEmpty(mediaRecord.GetVariableData<string>("<<SubroutineName>>")))
					{
						//and immediately give it back
						extension.QueueConversation(context.WorkflowInstanceId, mediaRecord);
					}
				}

				//cancel any currently executing children (if any)
				context.CancelChildren();

				//schedule the parallelized body
				context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
			}
			else
				base.Execute(context);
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
