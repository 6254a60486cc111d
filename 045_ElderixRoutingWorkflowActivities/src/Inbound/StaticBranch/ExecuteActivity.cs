/*
 * Runs a configured external process for a call as a child activity and routes the call to the
 * success, timeout or failure branch depending on how the run ended. The constructor wires an
 * ExecuteSubActivity body to a set of implementation variables. Execute copies the designer
 * properties into those variables on each run and schedules the body. BodyComplete or BodyFaulted
 * then read the body's result and a timeout flag kept on the media record, and ScheduleNextAction
 * picks the branch. Bookmark support lets a workflow jump back into this activity or straight into
 * one of its branches.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Actions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class ExecuteActivity : ReportableActivity,
        IBookmarkIndex
    {
        #region Variables
        /// <summary>
        /// Name of a runtime variable on the media record that holds a timeout flag. Execute resets
        /// it to false, BodyFaulted sets it to true on a TimeoutException, and BodyComplete and
        /// ScheduleNextAction read it.
        /// </summary>
        public const string cExecuteTimeoutVarName = "afd090ca-cf54-4716-8639-05b88ad208dc";
        #endregion Variables
        #region Declarations
        [Category("Activity")]
        [Browsable(true)]
        [GlobalizedProperty("Process",
            Description = "Desc_Process", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public IExecuteProcess Process { get; set; }

        [Category("Connection Settings")]
        [Browsable(true)]
        [GlobalizedProperty("CutOffPromptOnExecutionComplete",
            Name = "Text_CutOffPromptOnExecutionComplete",
            Description = "Desc_CutOffPromptOnExecutionComplete",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool CutOffPromptOnExecutionComplete { get; set; }


        [Category("Connection Settings")]
        [Browsable(true)]
        [GlobalizedProperty("WaitForCompletion",
            Name = "Text_WaitForCompletion",
            Description = "Desc_WaitForCompletion",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool WaitForCompletion { get; set; }

        [Category("Connection Settings")]
        [Browsable(true)]
        [GlobalizedProperty("WaitingForExecutionPromptRefID",
            Name = "Text_PromptWaitingForExecution",
            Description = "Desc_PromptWaitingForExecution",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Guid WaitingForExecutionPromptRefID { get; set; }

        /// <summary>
        /// Stored in the Timeout argument as whole milliseconds, so the default of 20 seconds is
        /// held as 20000.
        /// </summary>
        [Category("Misc")]
        [Browsable(true)]
        [GlobalizedProperty("Timeout",
            Description = "Desc_Timeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan ExecuteTimeout
        {
            get
            {
                return TimeSpan.FromMilliseconds(ActivityHelper.InArgumentGetValue<int>(Timeout));
            }
            set
            {
                Timeout = ActivityHelper.InArgumentSetValue(Convert.ToInt32(value.TotalMilliseconds));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        /// <summary>
        /// Set only by BodyFaulted, and Execute does not clear it.
        /// </summary>
        [Browsable(false)]
        public bool IsTimeout { get; set; }
        [Browsable(false)]
        public ExecutionResult Result { get; set; }
        /// <summary>
        /// These variables are per-instance copies of the designer properties. Execute fills them
        /// and Body's arguments are bound to them, so the sub-activity reads the values of the
        /// current run.
        /// </summary>
        [Browsable(false)]
        Variable<IExecuteProcess> theProcessVariable { get; set; }
        [Browsable(false)]
        Variable<bool> theWaitForCompletionVariable { get; set; }
        [Browsable(false)]
        Variable<Token> theTokenVariable { get; set; }
        /// <summary>
        /// Hands this activity to the sub-activity.
        /// </summary>
        [Browsable(false)]
        Variable<ExecuteActivity> theParentVariable { get; set; }
        [Browsable(false)]
        Variable<int> theTimeoutVariable { get; set; }
        [Browsable(false)]
        Variable<ExecutionResult> theResultVariable { get; set; }
        [Browsable(false)]
        Variable<bool> theBargeInVariable { get; set; }
        [Browsable(false)]
        Variable<Guid> theWaitingForExecutionPromptRefIDVariable { get; set; }
        [Browsable(false)]
        Variable<IMediaRecord> theMediaRecordVariable { get; set; }
        /// <summary>
        /// Private child activity. It is registered in CacheMetadata so that Execute may schedule
        /// it.
        /// </summary>
        [Browsable(false)]
        Activity Body { get; set; }
        #endregion Declarations
        #region Constructors
        /// <summary>
        /// The defaults are a 20-second timeout, cutting off the prompt when execution completes,
        /// and waiting for completion.
        /// </summary>
        public ExecuteActivity()
        {
            IsAsync = true;
            ExecuteTimeout = TimeSpan.FromSeconds(20);
            CutOffPromptOnExecutionComplete = true;
            WaitForCompletion = true;

            theProcessVariable = new Variable<IExecuteProcess>();
            theWaitForCompletionVariable = new Variable<bool>();
            theTokenVariable = new Variable<Token>();
            theParentVariable = new Variable<ExecuteActivity>();
            theTimeoutVariable = new Variable<int>();
            theResultVariable = new Variable<ExecutionResult>();
            theBargeInVariable = new Variable<bool>();
            theWaitingForExecutionPromptRefIDVariable = new Variable<Guid>();
            theMediaRecordVariable = new Variable<IMediaRecord>();

            // The body is bound to the same Variable objects that CacheMetadata registers.
            // Replacing a variable after construction would leave the body bound to an
            // unregistered one.
            Body = new ExecuteSubActivity
            {
                theProcess = theProcessVariable,
                WaitForCompletion = theWaitForCompletionVariable,
                token = theTokenVariable,
                parent = theParentVariable,
                Timeout = theTimeoutVariable,
                Result = theResultVariable,
                BargeIn = theBargeInVariable,
                WaitingForExecutionPromptRefID = theWaitingForExecutionPromptRefIDVariable,
                MediaRecord = theMediaRecordVariable
            };
        }
        #endregion Constructors
        #region NativeActivity Overrides
        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            // Clears the result of any earlier run, for example a run started again through
            // Resume.
            Result = null;
            IMediaRecord mediaRecord = MediaRecord.Get(context);
            context.SetValue(theProcessVariable, this.Process);
            context.SetValue(theWaitForCompletionVariable, this.WaitForCompletion);
            context.SetValue(theTokenVariable, LoggingTokens.GetRedirectToken(mediaRecord));
            context.SetValue(theParentVariable, this);
            // The body receives seconds while the Timeout argument holds milliseconds: 20000 ms
            // becomes 20 here.
            context.SetValue(theTimeoutVariable, Convert.ToInt32(this.ExecuteTimeout.TotalSeconds));
            context.SetValue(theResultVariable, null);
            context.SetValue(theBargeInVariable, this.CutOffPromptOnExecutionComplete);
            context.SetValue(theWaitingForExecutionPromptRefIDVariable, this.WaitingForExecutionPromptRefID);
            context.SetValue(theMediaRecordVariable, mediaRecord);

            // Resets the flag to false so that a timeout from an earlier run of this call does not
            // send this run to TimeoutBranch.
            var variable = mediaRecord.CreateOrGetRuntimeVariable(cExecuteTimeoutVarName);
            mediaRecord.UpdateVariableData(variable.ID, false, variable);

            if (Body != null)
            {
                // The trace dereferences Process. Validate reports a missing Process or Target
                // when the workflow is built.
                TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context),
                    string.Format ("Executing Process: Description [{0}] Target [{1}] Timeout [{2}]", this.Process.DescriptionShort, this.Process.TargetAsString, this.ExecuteTimeout));
                // BodyComplete receives the finished instance. BodyFaulted receives exceptions
                // thrown by the body.
                context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
            }
            else
            {
                ScheduleNextAction(this.FailureBranch, context);
            }
        }

        private void BodyComplete(NativeActivityContext aContext, ActivityInstance aInstance)
        {
            // Copies the body's result into the public property before any branch is chosen.
            Result = theResultVariable.Get(aContext);
            // When the body faulted or the flag is already true, BodyFaulted has scheduled the next
            // action, so this avoids scheduling it a second time.
            if (aInstance.State != ActivityInstanceState.Faulted &&
                MediaRecord.Get(aContext).GetVariableData<bool>(cExecuteTimeoutVarName) == false)
            {
                ScheduleNextAction(aContext);
            }
        }

        /// <summary>
        /// Marks the fault as handled so it does not reach the parent, and cancels the body. A
        /// timeout is recorded only when the exception's exact type is TimeoutException, so a
        /// subclass of it does not count. The activity then routes the call like a normal
        /// completion.
        /// </summary>
        private void BodyFaulted(NativeActivityFaultContext aContext, Exception aException,
            ActivityInstance aInstance)
        {
            TraceHelper.DbTraceError(this, aContext, MediaRecord.Get(aContext), aException);
            aContext.HandleFault();
            aContext.CancelChildren();
            if (aException.GetType() == typeof (TimeoutException))
            {
                IsTimeout = true;
                var variable = MediaRecord.Get(aContext).CreateOrGetRuntimeVariable(cExecuteTimeoutVarName);
                MediaRecord.Get(aContext).UpdateVariableData(variable.ID, true, variable);
            }
            Result = theResultVariable.Get(aContext);
            ScheduleNextAction(aContext);
        }

        /// <summary>
        /// When WaitForCompletion is false, the call always takes SuccessBranch. Otherwise a null
        /// result or a set timeout flag leads to TimeoutBranch, a result with HasErrors leads to
        /// FailureBranch, and any other result leads to SuccessBranch. For example, a result with
        /// no errors after a faulted timeout still goes to TimeoutBranch, because the flag is
        /// checked first.
        /// </summary>
        protected override void ScheduleNextAction(NativeActivityContext context)
        {
            if (WaitForCompletion == false)
            {
                ScheduleNextAction(SuccessBranch, context);
            }
            else
            {
                if (theResultVariable.Get(context) == null || MediaRecord.Get(context).GetVariableData<bool>(cExecuteTimeoutVarName))
                {
                    ScheduleNextAction(TimeoutBranch, context);
                }
                else if (theResultVariable.Get(context).HasErrors)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
                else
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
            }
        }
        #endregion NativeActivity Overrides
        #region Overrides

        /// <summary>
        /// Registers the variables and the body so the runtime allows Execute to set them and to
        /// schedule it, then adds design-time validation.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(theProcessVariable);
            metadata.AddImplementationVariable(theWaitForCompletionVariable);
            metadata.AddImplementationVariable(theTokenVariable);
            metadata.AddImplementationVariable(theParentVariable);
            metadata.AddImplementationVariable(theTimeoutVariable);
            metadata.AddImplementationVariable(theResultVariable);
            metadata.AddImplementationVariable(theBargeInVariable);
            metadata.AddImplementationVariable(theWaitingForExecutionPromptRefIDVariable);
            metadata.AddImplementationVariable(theMediaRecordVariable);
            metadata.AddImplementationChild(Body);

            Validate(metadata);
        }

        /// <summary>
        /// A missing Process or Process.Target is reported as an error through CacheError.
        /// </summary>
        private void Validate(NativeActivityMetadata aMetadata)
        {
            if (Process == null || Process.Target == null)
            {
                CacheError(aMetadata, Resources.ExecuteNoProcess);
            }
        }
        #endregion Overrides
        #region ICustomBookmarkIndex Methods
        /// <summary>
        /// Builds the list from the child branches, then the handlers of the success, timeout,
        /// invalid and failure branches in that order. A handler that is not IBookmarkable,
        /// including a null handler, is left out.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var list = new System.Collections.Generic.List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());
            if (SuccessBranch.Handler is IBookmarkable)
            {
                list.Add(SuccessBranch.Handler as IBookmarkable);
            }

            if (TimeoutBranch.Handler is IBookmarkable)
            {
                list.Add(TimeoutBranch.Handler as IBookmarkable);
            }

            if (InvalidBranch.Handler is IBookmarkable)
            {
                list.Add(InvalidBranch.Handler as IBookmarkable);
            }

            if (FailureBranch.Handler is IBookmarkable)
            {
                list.Add(FailureBranch.Handler as IBookmarkable);
            }

            return list;
        }

        /// <summary>
        /// The activity's own bookmark runs Execute again from the start. A bookmark that the
        /// indexer resolves to a child branch activity is scheduled directly. A bookmark that
        /// resolves to a branch handler schedules that whole branch.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                Execute(context); // Re Execute this Activity
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable activity = this[bookmark];

                // determine which branch it is in and schedule it
                if (ChildBranches.Contains(activity as Activity))
                {
                    ScheduleNextActivity(activity as Activity, context);
                }
                else if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == TimeoutBranch.Handler)
                {
                    ScheduleNextAction(TimeoutBranch, context);
                }
                else if (this[bookmark] == InvalidBranch.Handler)
                {
                    ScheduleNextAction(InvalidBranch, context);
                }
                else if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                // The bookmark belongs neither to this activity nor to anything the indexer can
                // find.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }
        #endregion
    }
}
