/*
 * Ends the running workflow on purpose. It logs the reason and the workflow name, submits any
 * reporting conditions, and then schedules a built-in TerminateWorkflow child. The child reads its
 * reason from a private workflow variable that Execute fills from the Reason property. For that
 * variable and child to be usable, CacheMetadata must register them as implementation members.
 */
using System.Activities;
using System.Activities.Statements;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class TerminateActivity : RoutingActivity
    {
        #region Constants

        /// <summary>
        /// The default reason, assigned in the constructor, for a termination that is part of
        /// normal flow.
        /// </summary>
        public const string ExpectedTerminationString = "Expected Termination";

        #endregion

        #region Constructors

        public TerminateActivity()
        {
            IsAsync = false;
            Reason = ExpectedTerminationString;
            ReasonVariable = new Variable<string>();
            // The inner TerminateWorkflow gets its reason through an InArgument bound to
            // ReasonVariable, not as a fixed string, so the value set in Execute is the one it
            // sees.
            InnerTerminate = new TerminateWorkflow { Reason = new InArgument<string>(ReasonVariable) };
        }

        #endregion

        #region Properties

        public string Reason { get; set; }

        private Variable<string> ReasonVariable { get; set; }

        private Activity InnerTerminate { get; set; }

        #endregion

        #region Overrides

        protected override void Execute(NativeActivityContext context)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);
            base.Execute(context);
            // This must happen before ScheduleActivity so the inner terminate reads the current
            // reason.
            context.SetValue(ReasonVariable, Reason);
            var message = string.Format("Terminating with reason '{0}' WorkflowName '{1}'...", this.Reason, mediaRecord.GetVariableData<string>("<<WorkflowName>>"));
            TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), message);
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), message);

            IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();
            // Reporting is optional: with no provider extension, this step is skipped.
            if (reportingProvider != null) reportingProvider.SubmitAllConditionsOnWorkflowHangUp(context.WorkflowInstanceId, mediaRecord);

            // The workflow actually terminates when this scheduled child runs, after Execute
            // returns.
            context.ScheduleActivity(InnerTerminate);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Registering these lets Execute set the variable and schedule the child. Without
            // this, both calls would fail because the runtime does not know these members.
            metadata.AddImplementationVariable(ReasonVariable);
            metadata.AddImplementationChild(InnerTerminate);

            Validate(metadata);
        }

        #endregion

        #region Private Methods

        private void Validate(NativeActivityMetadata aMetadata)
        {
        }

        #endregion
    }
}
