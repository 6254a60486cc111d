/*
 * Runs an agent-side workflow. On execution it either starts a parallel body at once or first
 * waits for an answer and then starts the body, depending on which voice-actions extension the
 * host provides. The body holds a RuntimeAgentWorkflowCanvas that carries this canvas's
 * activities. Next to it, one branch runs for each call-control workflow (invite, merge, hang-up,
 * hold, hold removal, pre-announce, parked-call transfer and recall, conference action), and all
 * of them read the same MediaRecord argument by name. CacheMetadata registers the wait and the
 * body because Execute and WaitComplete schedule them directly, and the completion and fault
 * callbacks only write log entries.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using System.Linq;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Agent;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inbound;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public class AgentWorkflowCanvas : WorkflowCanvasBase
    {
        /// <summary>
        /// Scheduled before the body unless the host's voice actions are IElderixActions. When it
        /// completes, WaitComplete starts Body.
        /// </summary>
        private Activity WaitForAnswer { get; set; }
        /// <summary>
        /// A Parallel with no completion condition, so the runtime canvas and the call-control
        /// branches run side by side, and the body ends once every branch has ended.
        /// </summary>
        private Activity Body { get; set; }

        public AgentWorkflowCanvas()
            : base(WorkflowType.Agent)
        {
            // ArgumentValue looks up the argument named MediaRecord at run time, so the wait reads
            // the same media record the canvas received.
            WaitForAnswer = new WaitForAnswerActivity { MediaRecord = new ArgumentValue<IMediaRecord> { ArgumentName = "MediaRecord" } };
            Body = new Parallel();
            var container = Body as Parallel;
            if (!container.Branches.Any())
            {
                // These values are copied when the constructor runs; EnableValidationRule and
                // ContinuouslyExecute are copied again in CacheMetadata so later settings reach
                // the inner canvas.
                container.Branches.Add(new RuntimeAgentWorkflowCanvas
                    {
                        Activities = this.Activities,
                        EnableValidationRule = this.EnableValidationRule,
                        ContinuouslyExecute = this.ContinuouslyExecute
                    });
                // Each call-control branch gets its own ArgumentValue instance, and every instance
                // reads the argument named MediaRecord.
                container.Branches.Add(new InviteWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new MergeWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new HangupWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new HoldWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new RemoveHoldWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new PreAnnounceWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new TransferParkedCallWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new RecallParkedCallWorkflow() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
                container.Branches.Add(new PerformConferenceActionBody() { MediaRecord = new ArgumentValue<IMediaRecord>() { ArgumentName = "MediaRecord" } });
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // The runtime canvas is found by type among the branches rather than kept in a field.
            // If no branch has that type, the copy is skipped and only the metadata is registered.
            var runtimeCanvas = ((Parallel)Body).Branches.OfType<RuntimeAgentWorkflowCanvas>().FirstOrDefault();
            if (runtimeCanvas != null)
            {
                runtimeCanvas.EnableValidationRule = this.EnableValidationRule;
                runtimeCanvas.ContinuouslyExecute = this.ContinuouslyExecute;
            }

            // Both are declared as implementation children because this activity schedules them
            // itself. The workflow runtime rejects scheduling an activity that was not declared in
            // metadata.
            metadata.AddImplementationChild(WaitForAnswer);
            metadata.AddImplementationChild(Body);
        }

        protected override void Execute(NativeActivityContext context)
        {
            var media = MediaRecord.Get(context);
            // The global call id check only runs when Sequence yields null and the media record
            // has no <<SubroutineName>> value. It logs a warning only when <<GlobalCallId>> is
            // also empty, and execution continues in every case.
            if (Sequence.Get(context) == null && string.IsNullOrEmpty(MediaRecord.Get(context).GetVariableData<string>("<<SubroutineName>>")))
            {
                if (string.IsNullOrEmpty(media.GetVariableData<string>("<<GlobalCallId>>")))
                {
                    Logger.Log(this, Level.Warning, "Unable to query global conversation id from the media record!");
                }
            }
            // Any children of this instance that are still running are cancelled before the wait
            // or the body is scheduled.
            context.CancelChildren();

            // When the voice actions come from the Elderix phone system, there is no wait for an
            // answer and the body starts at once.
            if (context.GetExtension<IVoiceActions>() is IElderixActions)
            {
                context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
            }
            else
            {
                context.ScheduleActivity(WaitForAnswer, WaitComplete, WaitFaulted);
            }

        }

        /// <summary>
        /// Uses the same callbacks as the direct path in Execute, so both paths finish in
        /// BodyComplete or BodyFaulted.
        /// </summary>
        private void WaitComplete(NativeActivityContext context, ActivityInstance instance)
        {
            Log(context, "Wait activity completed");
            context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
        }

        /// <summary>
        /// Only logs the exception message, and the body is not scheduled after a faulted wait.
        /// </summary>
        private void WaitFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            Log(context, string.Format("Wait activity faulted: {0}", exception.Message));
        }

        private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            Log(context, "Parallel activity completed");
        }

        /// <summary>
        /// Only logs the exception message from the parallel body.
        /// </summary>
        private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            Log(context, string.Format("Parallel activity faulted: {0}", exception.Message));
        }
    }
}
