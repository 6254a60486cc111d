/*
 * Asks a question through a body child, reads the digits it collects, and routes the call to the
 * first matching child branch or to the timeout, no-match or failure branch. Execute copies the
 * design-time settings into implementation variables that are bound to the body's arguments, then
 * schedules the body; when the body completes, ScheduleNextAction reads its output and picks the
 * route. Timeout and invalid-input counts are stored as runtime variables on the media record, so
 * they carry over between executions of this activity. The counts are reset when input matches,
 * when the failure branch is taken, or when the body faults. Resume either runs Execute again or
 * schedules a child or handler found by bookmark.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class AskActivity : DynamicBranchActivity
    {
        #region Fields
        /// <summary>
        /// Fixed key of the media-record runtime variable that counts timeouts in a row.
        /// </summary>
        private const string mAttemptTimeoutCountVarName = "7146b2ed-dbd4-4d76-a554-52952ef3949d";
        /// <summary>
        /// Fixed key of the media-record runtime variable that counts unmatched inputs in a row.
        /// </summary>
        private const string mAttemptedInvalidInputCountVarName = "77ce3576-35ed-40cc-b8f1-6e51bed7eca1";
        
        #endregion

        #region Properties - Design Time
        /// <summary>
        /// Copied into QuestionVariable on each Execute, which is how it reaches the body.
        /// </summary>
        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("Question", Description = "Text_Question", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Question
        {
            get;
            set;
        }

        /// <summary>
        /// Unmatched inputs allowed: while the incremented count is below this, NoMatchBranch runs.
        /// With 3, the first two misses go to NoMatchBranch and the third goes to FailureBranch.
        /// </summary>
        [Category("Options")]
        [DefaultValue(3)]
        [Browsable(true)]
        [GlobalizedProperty("Text_InvalidAttempts", Description = "Desc_Attempts", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int AttemptsInvalidDigit
        {
            get;
            set;
        }

        /// <summary>
        /// Timeouts allowed, compared the same way. A value of 1 or less sends the first timeout
        /// straight to FailureBranch.
        /// </summary>
        [Category("Options")]
        [DefaultValue(3)]
        [Browsable(true)]
        [GlobalizedProperty("Text_TimeoutAttempts", Description = "Desc_Attempts", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int AttemptsTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Passed to the body in whole seconds. Execute converts it with Convert.ToInt32, so 90 s
        /// becomes 90 and 1.5 s rounds to 2.
        /// </summary>
        [Category("Options")]
        [DefaultValue(3)]
        [Browsable(true)]
        [GlobalizedProperty("Timeout", Description = "Text_NoDigitTimeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan NoDigitTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Created once in the constructor. Its arguments are bound to the implementation variables
        /// below, so each value reaches it only after Execute sets that variable.
        /// </summary>
        private Activity Body
        {
            get;
            set;
        }

        private Variable<IMediaRecord> MediaRecordVariable
        {
            get;
            set;
        }

        private Variable<int> AttemptsInvalidDigitVariable
        {
            get;
            set;
        }

        private Variable<int> AttemptsTimeoutVariable
        {
            get;
            set;
        }

        private Variable<int> NoDigitTimeoutVariable
        {
            get;
            set;
        }

        private Variable<VariableCollectionSetting> CollectedDataSettingsVariable
        {
            get;
            set;
        }

        /// <summary>
        /// Receives the body's output. A null or empty value here is treated as a timeout.
        /// </summary>
        private Variable<string> CollectDataOutVariable
        {
            get;
            set;
        }

        private Variable<string> QuestionVariable
        {
            get;
            set;
        }

        /// <summary>
        /// Overridden so the designer serializes the handler assigned to this branch.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }
        #endregion

        public AskActivity()
            :base()
        {
            // default properties
            IsAsync = false;
            // Defaults here match the DefaultValue attributes for the two attempt counts.
            AttemptsInvalidDigit = 3;
            AttemptsTimeout = 3;
            NoDigitTimeout = TimeSpan.FromSeconds(60);

            // initialize implementation variables
            MediaRecordVariable = new Variable<IMediaRecord>();
            AttemptsInvalidDigitVariable = new Variable<int>();
            AttemptsTimeoutVariable = new Variable<int>();
            // Holds seconds, not a TimeSpan, because the body's NoDigitTimeout argument is an int.
            NoDigitTimeoutVariable = new Variable<int>();
            CollectedDataSettingsVariable = new Variable<VariableCollectionSetting>();
            CollectDataOutVariable = new Variable<string>();
            QuestionVariable = new Variable<string>();
            
            // initialize the body
            Body = new AskBody()
            {
                MediaRecord = new InArgument<IMediaRecord>(this.MediaRecordVariable),
                NoDigitTimeout = new InArgument<int>(this.NoDigitTimeoutVariable),
                CollectedDataSettings = this.CollectedDataSettingsVariable,
                CollectedDataOut = new OutArgument<string>(this.CollectDataOutVariable),
                Question = new InArgument<string>(this.QuestionVariable)
            };
        }

        /// <summary>
        /// The runtime only lets Execute set these variables and schedule Body if they are declared
        /// here. Validate runs last, so its errors are added after the base metadata.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(this.MediaRecordVariable);
            metadata.AddImplementationVariable(this.NoDigitTimeoutVariable);
            metadata.AddImplementationVariable(this.CollectedDataSettingsVariable);
            metadata.AddImplementationVariable(this.CollectDataOutVariable);
            metadata.AddImplementationVariable(this.QuestionVariable);
            metadata.AddImplementationChild(Body);
            metadata.AddImplementationVariable(this.AttemptsInvalidDigitVariable);
            metadata.AddImplementationVariable(this.AttemptsTimeoutVariable);
            Validate(metadata);
        }

        protected override void Execute(NativeActivityContext context)
        {
            BookmarkExtension.RegisterIndex(context, this);

            //set the implementation variables
            context.SetValue(this.MediaRecordVariable, MediaRecord.Get(context));
            context.SetValue(this.NoDigitTimeoutVariable, Convert.ToInt32(NoDigitTimeout.TotalSeconds));
            // Makes sure both counter variables exist on the record before ScheduleNextAction
            // reads them with GetVariableData.
            MediaRecord.Get(context).CreateOrGetRuntimeVariable(mAttemptTimeoutCountVarName);
            MediaRecord.Get(context).CreateOrGetRuntimeVariable(mAttemptedInvalidInputCountVarName);
            
            // create a variable setting that will be passed to the ask process 
            VariableCollectionSetting setting = new VariableCollectionSetting()
            {
                MaxDigitCollect = 999,
                MinDigitCollect = 1,
                VariableRefID = Guid.NewGuid(),
                TerminatingDigit = string.Empty                
            };
            // Each Execute gets a new setting with a fresh VariableRefID that accepts 1 to 999
            // digits and has no terminating digit.
            context.SetValue(this.CollectedDataSettingsVariable, setting);
            context.SetValue(this.QuestionVariable, Question);
            // When the body ends normally, control goes to BodyComplete and then
            // ScheduleNextAction; a fault goes to BodyFaulted instead.
            context.ScheduleActivity(Body, new CompletionCallback(this.BodyComplete),new FaultCallback(this.BodyFaulted));
                    
        }

        private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            ScheduleNextAction(context);
        }

        protected override void ScheduleNextAction(NativeActivityContext context)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), string.Format("Timeout [{0}] Attempts [{1}] Question [{2}]", NoDigitTimeout, AttemptsTimeout, Question));

            // A null or empty value counts as a timeout; any other value is matched against the
            // branches.
            string collectedData = this.CollectDataOutVariable.Get(context);
            //we have a timeout
            if (string.IsNullOrEmpty(collectedData))
            {
                TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), "Timeout");

                // Stored count plus one. With AttemptsTimeout 3, a stored 1 becomes 2, which is
                // below 3, so TimeoutBranch runs; on the next timeout the count reaches 3 and
                // FailureBranch runs.
                var runtimeTimeoutAtt = mediaRecord.GetVariableData<int>(mAttemptTimeoutCountVarName) + 1;
                // Fetched again only to get the variable's ID for the update.
                var LCVarTimeout = MediaRecord.Get(context).CreateOrGetRuntimeVariable(mAttemptTimeoutCountVarName);
                mediaRecord.UpdateVariableData(LCVarTimeout.ID, runtimeTimeoutAtt, LCVarTimeout, false);

                TraceHelper.ConversationLog(this, Level.Current, mediaRecord, "<{0}> - <{1}>  No input attempted [{2}] out of [{3}] -> scheduling up [{4}] ",
                    this, DisplayName,
                    runtimeTimeoutAtt,
                    AttemptsTimeout,
                    runtimeTimeoutAtt < AttemptsTimeout ? "TimeoutBranch" : "FailureBranch");

                if (runtimeTimeoutAtt < AttemptsTimeout)
                {
                    //schedule the next action
                    ScheduleNextAction(TimeoutBranch, context);
                }
                else
                {
                    // Cleared before leaving through FailureBranch, so a later entry starts
                    // counting from zero.
                    ResetInternalStateValues(mediaRecord);

                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else // now we have some data we need to do the comparison
            {
                TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), string.Format("CollectedData [{0}]", collectedData));            

                // Saves the raw input on the record before EvaluateConditions runs.
                mediaRecord.UpdateVariableData("<<LastDataCollected>>", collectedData, false);
                // get the child that was selected
                object nextActivity = EvaluateConditions(context);
                // A matched Branch is scheduled as an Activity. When nothing matches, the result
                // is the NoMatchBranch action, which fails this check and falls to the
                // invalid-input path.
                if (nextActivity is Activity)
                {
                    // A successful match clears both counters, so earlier misses and timeouts are
                    // not carried forward.
                    ResetInternalStateValues(mediaRecord);

                    // schedule the activity associated with the matched digit
                    ScheduleNextActivity((Activity)nextActivity, context);
                }
                else
                {
                    // Counted the same way as timeouts, but against AttemptsInvalidDigit; the
                    // third miss with the default of 3 selects FailureBranch.
                    var runtimeInvalidAtt = mediaRecord.GetVariableData<int>(mAttemptedInvalidInputCountVarName) + 1;
                    var LCVarInvalid = MediaRecord.Get(context).CreateOrGetRuntimeVariable(mAttemptedInvalidInputCountVarName);
                    mediaRecord.UpdateVariableData(LCVarInvalid.ID, runtimeInvalidAtt, LCVarInvalid, false);

                    TraceHelper.ConversationLog(this, Level.Current, mediaRecord, "<{0}> - <{1}> did not find a match [{2}] -> scheduling up [{3}] ",
                                        this, DisplayName,
                                        collectedData,
                                        runtimeInvalidAtt < AttemptsInvalidDigit ? "NoMatchBranch" : "FailureBranch");

                    if (runtimeInvalidAtt < AttemptsInvalidDigit)
                    {
                        //schedule the next action
                        ScheduleNextAction(NoMatchBranch, context);
                    }
                    else
                    {
                        ResetInternalStateValues(mediaRecord);

                        ScheduleNextAction(FailureBranch, context);
                    }
                }
            }            
        }

        /// <summary>
        /// No branch is scheduled here. The counters are cleared, the error is logged, and the
        /// fault is absorbed.
        /// </summary>
        private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), exception);

            ResetInternalStateValues(mediaRecord);

            // A TimeoutException raised by the body gets its own log line.
            if (exception is TimeoutException)
            {
                TraceHelper.ConversationLog(this, Level.Exception, mediaRecord, "<{0}> - <{1}> Timed out after {2}ms ", this, DisplayName, NoDigitTimeout);
            }
            else
            {
                TraceHelper.ConversationLog(this, Level.Exception, mediaRecord, "<{0}> - <{1}>  Failure ", this, DisplayName);
            }
            // HandleFault stops the exception from propagating to the parent, and CancelChildren
            // then stops any child still running.
            context.HandleFault();
            context.CancelChildren();
        }

        /// <summary>
        /// Checks branches in collection order and returns the first one whose condition is null or
        /// evaluates true. A null condition therefore matches anything, and branches after it are
        /// never reached. With no match, or no branches at all, it returns NoMatchBranch.
        /// </summary>
        protected override object EvaluateConditions(NativeActivityContext context)
        {
            object nextActivity = NoMatchBranch;
            foreach (Branch item in ChildBranches)
            {
                if (item.Condition == null)
                {
                    nextActivity = item;
                    break;
                }
                else if (item.Condition.Evaluate(item, context, MediaRecord.Get(context)))
                {
                    nextActivity = item;
                    break;
                }
            }
            return nextActivity;
        }

        /// <summary>
        /// Errors are cached on the metadata rather than thrown. This method rejects
        /// AttemptsTimeout above 60000 and a negative NoDigitTimeout.
        /// </summary>
        protected override void Validate(NativeActivityMetadata aMetadata)
        {
            if (AttemptsTimeout > 60000)
            {
                CacheError(aMetadata, Resources.MenuTimeoutTooGreat);
            }

            if (NoDigitTimeout < TimeSpan.Zero)
            {
                CacheError(aMetadata, Resources.MenuNoDigitTimeoutNotSet);
            }

            base.Validate(aMetadata);
        }

        /// <summary>
        /// Lists bookmarkable child branches first, then the timeout, no-match and failure handlers
        /// in that order. Each handler is added only if it implements IBookmarkable.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> childBookmarks = new List<IBookmarkable>(this.ChildBranches.OfType<IBookmarkable>());

            if (TimeoutBranch.Handler is IBookmarkable)
            {
                childBookmarks.Add(TimeoutBranch.Handler as IBookmarkable);
            }

            if (NoMatchBranch.Handler is IBookmarkable)
            {
                childBookmarks.Add(NoMatchBranch.Handler as IBookmarkable);
            }

            if (FailureBranch.Handler is IBookmarkable)
            {
                childBookmarks.Add(FailureBranch.Handler as IBookmarkable);
            }

            return childBookmarks;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // This activity's own bookmark restarts it from Execute, so the question is asked
            // again with fresh settings.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable nextActivity = this[bookmark];
                // A bookmarked child branch is scheduled directly, with no condition evaluation
                // and no counter change.
                if (ChildBranches.Contains(nextActivity as Activity))
                {
                    ScheduleNextActivity(nextActivity as Activity, context);
                }
                else
                {
                    // Otherwise the bookmarked item is matched by reference against each handler,
                    // and that handler's branch is scheduled.
                    if (this[bookmark] == TimeoutBranch.Handler)
                    {
                        ScheduleNextAction(TimeoutBranch, context);
                    }
                    else if (this[bookmark] == NoMatchBranch.Handler)
                    {
                        ScheduleNextAction(NoMatchBranch, context);
                    }
                    else if (this[bookmark] == FailureBranch.Handler)
                    {
                        ScheduleNextAction(FailureBranch, context);
                    }
                }
            }
            else
            {
                // Thrown when the bookmark is neither this activity's own nor found through the
                // indexer.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        /// <summary>
        /// Here we need to reset the internal state values that keep track of attempts used to reach the FailureBranch
        /// </summary>
        /// <param name="mediaRecord"></param>
        private void ResetInternalStateValues(IMediaRecord mediaRecord)
        {
            // this could fail if all of the params to the variables are not correct, which is better to log then stop execution
            try
            {
                // Zeroes the timeout count first and then the invalid-input count. If the first
                // update throws, the second is skipped, and the catch below still lets the caller
                // go on.
                var LCVar = mediaRecord.CreateOrGetRuntimeVariable(mAttemptTimeoutCountVarName);
                mediaRecord.UpdateVariableData(LCVar.ID, 0, LCVar, false);

                var LCVarInvalid = mediaRecord.CreateOrGetRuntimeVariable(mAttemptedInvalidInputCountVarName);
                mediaRecord.UpdateVariableData(LCVarInvalid.ID, 0, LCVarInvalid, false);

                TraceHelper.ConversationLog(this, Level.Current, mediaRecord, "{0} - Resetting attempted Timeout/InvalidInput Count to 0.", this);
            }
            catch (Exception exc)
            {
                // The exception is logged to the conversation log instead of being rethrown.
                TraceHelper.ConversationLog(this, mediaRecord, exc, true);
            }
        }
    }
}
