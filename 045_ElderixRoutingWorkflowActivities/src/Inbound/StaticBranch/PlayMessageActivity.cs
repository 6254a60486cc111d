/*
 * Plays a configured greeting prompt on a call leg by handing the work to a private
 * PlayMessageAction child. The constructor builds that child and binds each of its arguments to a
 * private workflow variable. CacheMetadata registers those variables and the child, then runs
 * Validate. Execute copies the designer-set properties and the incoming media record into the
 * variables, then schedules the child. When the child finishes, BodyComplete moves on to the next
 * action; when it faults, BodyFaulted logs the error, absorbs the fault and cancels the children.
 */
using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.ComponentModel;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class PlayMessageActivity : RoutingActivity
    {
        #region Properties

        #region No UI Properties

        /// <summary>
        /// Built once in the constructor, and the activity's only child. It receives values only
        /// through the variables bound to its arguments.
        /// </summary>
        private Activity mBody { get; set; }

        #endregion

        #region UI Properties


        [Category("Prompt")]
        [Browsable(true)]
        [GlobalizedPropertyAttribute(name: "BargeEnabled",
         Description = "Desc_BargeInEnabled", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool BargeEnabled { get; set; }

        private Guid mGreetingPromptRefID;
        [Browsable(true)]
        [GlobalizedPropertyAttribute(name: "GreetingPromptRefID", Description = "Desc_GreetingPrompts",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Prompt")]
        public Guid GreetingPromptRefID
        {
            get
            {
                return mGreetingPromptRefID;
            }
            set
            {
                // The equality check does not change the outcome: the stored value ends up the
                // same as with a plain assignment.
                if (mGreetingPromptRefID != value)
                    mGreetingPromptRefID = value;
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyAttribute(name: "BroadcastTo",
            Description = "Desc_BroadcastTo", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Prompt")]
        [DefaultValue(CallLeg.Caller)]
        public CallLeg BroadcastTo { get; set; }

        #endregion

        #region Hidden Properties

        [Browsable(false)]
        public PromptTypes PromptType { get; set; }

        [Browsable(false)]
        public string GreetingPromptName { get; set; }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool AppendBeep { get; set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Each of these variables feeds exactly one PlayMessageAction argument. They are declared
        /// as implementation variables, so only this activity and its child can see them.
        /// </summary>
        private Variable<CallLeg> BroadcastToVariable { get; set; }

        private Variable<Guid> GreetingPromptRefIDVariable { get; set; }

        private Variable<bool> BargeInEnabledVariable { get; set; }

        private Variable<bool> AppendBeepVariable { get; set; }

        private Variable<IMediaRecord> MediaRecordVariable { get; set; }

        #endregion

        #endregion

        #region Constructors

        public PlayMessageActivity()
        {
            // The variables are created before the child so that its bindings point to the same
            // instances that CacheMetadata registers and Execute fills.
            BroadcastToVariable = new Variable<CallLeg>();
            GreetingPromptRefIDVariable = new Variable<Guid>();
            AppendBeepVariable = new Variable<bool>();
            BargeInEnabledVariable = new Variable<bool>();
            MediaRecordVariable = new Variable<IMediaRecord>();
            mBody = new PlayMessageAction()
            {
                CallLeg = BroadcastToVariable,
                AppendBeep = AppendBeepVariable,
                GreetingPromptRefID = GreetingPromptRefIDVariable,
                BargeInEnabled = BargeInEnabledVariable,
                MediaRecord = MediaRecordVariable,
            };
            // Sets the runtime default to Caller, matching the DefaultValue attribute on
            // BroadcastTo.
            BroadcastTo = CallLeg.Caller;
        }
        #endregion

        #region Overrides

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // The workflow runtime rejects access to variables that were not declared in metadata,
            // so each variable must be registered here before Execute can set it.
            metadata.AddImplementationVariable(BroadcastToVariable);
            metadata.AddImplementationVariable(GreetingPromptRefIDVariable);
            metadata.AddImplementationVariable(BargeInEnabledVariable);
            metadata.AddImplementationVariable(AppendBeepVariable);
            metadata.AddImplementationVariable(MediaRecordVariable);
            metadata.AddImplementationChild(mBody);

            // Validate runs after registration, so a missing prompt is reported while metadata is
            // cached, before the activity can run.
            Validate(metadata);
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            // The child reads only the variables, so the current property values and the media
            // record from the base argument are copied in on every execution before scheduling.
            context.SetValue<IMediaRecord>(MediaRecordVariable, MediaRecord.Get(context));
            context.SetValue<CallLeg>(BroadcastToVariable, BroadcastTo);
            context.SetValue<bool>(BargeInEnabledVariable, BargeEnabled);
            context.SetValue<bool>(AppendBeepVariable, AppendBeep);
            context.SetValue<Guid>(GreetingPromptRefIDVariable, GreetingPromptRefID);

            // This activity stays running until one of these two callbacks fires.
            context.ScheduleActivity(mBody, new CompletionCallback(BodyComplete), new FaultCallback(BodyFaulted));
        }

        private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            // ScheduleNextAction is reached only after the child completes; the fault path never
            // calls it.
            ScheduleNextAction(context);
        }

        private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            // A timeout is logged with just the child's display name. Any other exception also
            // logs its message and stack trace.
            if (exception is System.TimeoutException)
            {
                Logger.Log(Level.Error, global::Elderix.Routing.Workflow.Common.LoggingTokens.GetRedirectToken(MediaRecord.Get(context)),
                    "Activity {0} has timed out.", instance.Activity.DisplayName);
            }
            else
            {
                Logger.Log(Level.Error, global::Elderix.Routing.Workflow.Common.LoggingTokens.GetRedirectToken(MediaRecord.Get(context)),
                    "Activity {0} has thrown an exception {1} : {2}", instance.Activity.DisplayName,
                    exception.Message, exception.StackTrace);
            }
            // HandleFault stops the exception from travelling further up the workflow, and
            // CancelChildren then cancels what is still running under this activity.
            context.HandleFault();

            context.CancelChildren();
        }

        /// <summary>
        /// Virtual, so subclasses can add their own checks. An activity left with no prompt
        /// selected keeps GreetingPromptRefID at Guid.Empty, which produces the PromptNotConfigured
        /// error.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            if (GreetingPromptRefID == Guid.Empty)
            {
                CacheError(aMetadata, Resources.PromptNotConfigured);
            }
        }
        #endregion

    }
}
