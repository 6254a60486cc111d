/*
 * Sends the configured Message text on the current media through a SendDataAction child and then
 * moves on to the next action. The child's arguments read two implementation variables, and
 * Execute fills them from the media record argument and the Message property before scheduling the
 * child. On completion the next action is scheduled. A fault is logged and handled, so the
 * workflow carries on.
 */
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.WorkflowExtensions;
using System;
using System.Activities;
using System.ComponentModel;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SayActivity : RoutingActivity
    {
        private readonly Variable<IMediaRecord> mMediaRecordVariable;
        private readonly Variable<string> mMessage;

        /// <summary>
        /// Built once in the constructor and fed only through the two variables; it is registered
        /// as an implementation child, so workflow authors never see it.
        /// </summary>
        protected readonly Activity mBody;

        /// <summary>
        /// Gets or sets the audio recording for the current call
        /// </summary>
        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("Message", Description = "Text_Message", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Message { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SayActivity()
        {
            IsAsync = false;
            mMediaRecordVariable = new Variable<IMediaRecord>();
            mMessage = new Variable<string>();
            mBody = new SendDataAction
            {
                MediaRecord = new InArgument<IMediaRecord>(mMediaRecordVariable),
                Message = new InArgument<string>(mMessage)
            };
        }

        /// <summary>
        /// CacheMetadata
        /// </summary>
        /// <param name="metadata"></param>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // The variables and child must be registered here, because the child's arguments
            // reference these variables and the runtime only resolves declared ones. Validate runs
            // last as a hook for subclasses.
            metadata.AddImplementationVariable(mMediaRecordVariable);
            metadata.AddImplementationVariable(mMessage);
            metadata.AddImplementationChild(mBody);

            Validate(metadata);
        }

        /// <summary>
        /// Executes the workflow
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            // Both variables are set before scheduling, since the child's arguments are evaluated
            // from them when it starts.
            context.SetValue(mMediaRecordVariable, MediaRecord.Get(context));
            context.SetValue(mMessage, Message);
            context.ScheduleActivity(mBody, BodyComplete, BodyFaulted);
        }

        private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            ScheduleNextAction(context);
        }

        private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            // The fault is logged and handled, so the workflow does not fail; BodyComplete still
            // runs for the handled fault and schedules the next action.
            TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), exception);
            context.HandleFault();
            // Cancels any children still running once the fault has been handled.
            context.CancelChildren();
        }

        /// <summary>
        /// Validates the activity
        /// </summary>
        /// <param name="aMetadata"></param>
        protected virtual void Validate(NativeActivityMetadata aMetadata) { }
    }
}
