/*
 * Runs a digit-collection step of a call workflow by wrapping an inner collect-digits action and
 * choosing which outgoing branch follows it. Execute copies the designer-set properties into
 * implementation variables bound to the inner action, picks the current entry of
 * CollectedDataSettings and schedules the action. BodyComplete and BodyFaulted read its outcome
 * and then collect again for the next setting, re-run after a rejected confirmation, or schedule
 * the success, timeout, invalid or failure branch through ScheduleNextAction. A retry counter and
 * a settings index are kept as runtime variables on the call's media record, so they last across
 * repeated executions of this activity within one call, and the reset and increment helpers act on
 * them. Resume re-enters the activity, or jumps straight into a branch, when a bookmark is
 * resumed.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Common;
	using Extensions;
    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.Configuration;
    using global::Elderix.Routing.Common.Reporting;
    using global::Elderix.Routing.Workflow.Activities.Base;
    using global::Elderix.Routing.Workflow.Activities.Extensions;
    using global::Elderix.Routing.Workflow.Activities.Properties;
    using global::Elderix.Routing.Workflow.Common;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Speech;
    using global::Elderix.Routing.Workflow.Common.Telephony;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common;
    using jaltaRen.Lookup;
    using jaltaRen.Monitoring.Client.Alarms;

    using System;
    using System.Activities;
    using System.Activities.Presentation.Metadata;
	using System.Activities.Presentation.Toolbox;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    
    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;

    using Newtonsoft.Json;

    using Properties;
   
    /// <summary>
    /// Implements IBookmarkIndex so that a resumed bookmark can be mapped back to this activity or
    /// to one of its branch handlers.
    /// </summary>
    public sealed class CollectDigitsActivity : ReportableActivity, IBookmarkIndex
    {
        /// <summary>
        /// Key of the media-record runtime variable that counts failed attempts; Execute compares
        /// it with RetryCount before running, and the fault handler raises it by one for each
        /// fault.
        /// </summary>
        private const string cRetryCounterVarName = "b5377d55-0078-499e-a93b-77396c43989a";
        /// <summary>
        /// Key of the media-record runtime variable holding the position in CollectedDataSettings
        /// for the next collection; it advances only after a successful collection and is set back
        /// to 0 by ResetInternalStateValues and by Resume on this activity's own bookmark.
        /// </summary>
        private const string cCollectedDataSettingsIndexVarName = "e3768a75-e877-4240-8ceb-1cf7d2efb667";
        #region Properties

        /// <summary>
        /// Inner collect-digits action built in the constructor; it is hidden from the property
        /// grid and registered in CacheMetadata as an implementation child, so a workflow author
        /// never edits it directly.
        /// </summary>
        [Browsable(false)] 
        private Activity Body { get; set; }
        
        /// <summary>
        /// Maximum attempts before the failure branch. Execute branches to failure at entry once
        /// the stored counter reaches this value, so a value of 0 or less sends every execution
        /// straight to failure.
        /// </summary>
        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("Text_InvalidAttempts", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Attempts")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int RetryCount { get; set; }

        /// <summary>
        /// Passed to the inner action as whole seconds through Convert.ToInt32, which rounds half
        /// to even, so the fractional part is lost: 1.4 s becomes 1, 2.5 s becomes 2 and 0.4 s
        /// becomes 0.
        /// </summary>
        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("Text_InBetweenDigitDelay", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_InBetweenDigitDelay")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan MultiDigitDelay { get; set; }

        /// <summary>
        /// Also converted to whole seconds in Execute with the same rounding; the default of 5
        /// seconds passes as 5.
        /// </summary>
        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("NoDigitTimeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_NoDigitTimeout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan NoDigitTimeout { get; set; }

        /// <summary>
        /// Copied unchanged into BargeInVariable each time Execute prepares the inner action.
        /// </summary>
        [Category("Readback")]
        [DefaultValue(true)]
        [Browsable(true)]
        [GlobalizedProperty("BargeInEnabled", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Text_BargeInEnabled")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool BargeIn { get; set; }

        /// <summary>
        /// Ordered list of target variables; one collection runs per entry, in list order, before
        /// the success branch. Validate rejects a null or empty list and any entry whose
        /// VariableRefID is Guid.Empty, and Execute relies on that when it indexes the list.
        /// </summary>
        [Category("Variable")]
        [DefaultValue(null)]
        [Browsable(true)]
        [GlobalizedProperty("CollectedDataSettings", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Text_CollectedDataSettings")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public List<VariableCollectionSetting> CollectedDataSettings { get; set; }

        [Category("Readback")]
        [DefaultValue("1")]
        [Browsable(true)]
        [GlobalizedProperty("ConfirmationDigit", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_ConfirmationDigit")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public eDigitNoDefault ConfirmDigit { get; set; }

        [Category("Readback")]
        [DefaultValue(null)]
        [Browsable(true)]
        [GlobalizedProperty("ConfirmInputPrompt", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Text_ConfirmInputPrompt")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Guid ConfirmInputPrompt { get; set; }

        /// <summary>
        /// When true, Execute looks up the owning workflow or subroutine to build a grammar file
        /// name for the inner action, and Validate requires ConfirmSpeech to hold at least one
        /// entry.
        /// </summary>
        [Category("Readback")]
        [Browsable(true)]
        [GlobalizedProperty("ConfirmRecognitionEnabled", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_ConfirmRecognitionEnabled")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ConfirmRecognitionEnabled { get; set; }

        [Category("Readback")]
        [Browsable(true)]
        [GlobalizedProperty("ConfirmRecognitionLanguage", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_ConfirmRecognitionLanguage")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Languages ConfirmRecognitionLanguage { get; set; }

        [Category("Readback")]
        [DefaultValue(null)]
        [Browsable(true)]
        [GlobalizedProperty("ConfirmSpeech", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_ConfirmSpeech")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public List<string> ConfirmSpeech { get; set; }

        /// <summary>
        /// Copied to the inner action as is, with no range check in this class; the constructor
        /// default is 50.
        /// </summary>
        [Category("Readback")]
        [Browsable(true)]
        [GlobalizedProperty("ConfirmConfidenceThreshold", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_ConfirmConfidenceThreshold")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ConfirmConfidenceThreshold { get; set; }
            
        /// <summary>
        /// The branch overrides are marked Visible so the designer serializes the actions assigned
        /// to them; at run time each is scheduled only through ScheduleNextAction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }
            
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction InvalidBranch { get; set; }

        #endregion Properties

        #region Variables

        /// <summary>
        /// Most of these variables are the only link between this activity and Body: the
        /// constructor binds Body's arguments to them, and Execute or BodyComplete fills them
        /// before each scheduling.
        /// </summary>
        private Variable<IMediaRecord> MediaRecordVariable { get; set; }
        private Variable<int> RetryCountVariable { get; set; }
        private Variable<int> MultiDigitDelayVariable { get; set; }
        private Variable<int> NoDigitTimeoutVariable { get; set; }
        private Variable<bool> BargeInVariable { get; set; }
        private Variable<VariableCollectionSetting> CollectedDataSettingsVariable { get; set; }
        private Variable<eDigitNoDefault> ConfirmDigitVariable { get; set; }
        private Variable<Guid> ConfirmInputPromptVariable { get; set; }
        /// <summary>
        /// Receives the inner action's result through its OutArgument; BodyComplete reads it to
        /// pick the next step.
        /// </summary>
        private Variable<eActivityReturns> ReturnCodeVariable { get; set; }
        private Variable<int> VariableIndex { get; set; }
        /// <summary>
        /// Set to false before each scheduling of Body and to true by the fault handler on each
        /// path that schedules a branch, so BodyComplete does no further branching for a faulted
        /// instance whose fault was handled.
        /// </summary>
        private Variable<bool> BodyHasFaultedVariable { get; set; }
        private Variable<bool> ConfirmRecognitionEnabledVariable { get; set; }
        /// <summary>
        /// Holds null unless ConfirmRecognitionEnabled is set when Execute runs.
        /// </summary>
        private Variable<string> ConfirmSpeechGrammarFileVariable { get; set; }
        private Variable<int> ConfirmConfidenceThresholdVariable { get; set; }
        #endregion Variables

        #region Constructor

        /// <summary>
        /// Sets the designer defaults and builds Body once. Body is bound to the variables, not to
        /// the property values, so a property edited after construction still reaches Body at run
        /// time through Execute.
        /// </summary>
        public CollectDigitsActivity()
        {
            IsAsync = false;
            MultiDigitDelay = TimeSpan.FromSeconds(1);
            NoDigitTimeout = TimeSpan.FromSeconds(5);
            RetryCount = 3;
            BargeIn = true;
            ConfirmDigit = eDigitNoDefault.ONE;
            ConfirmRecognitionEnabled = false;
            ConfirmRecognitionLanguage = Languages.English_UnitedStates;
            ConfirmConfidenceThreshold = 50;

			ConfirmSpeech = new List<string>();
			
			MediaRecordVariable = new Variable<IMediaRecord>();
            RetryCountVariable = new Variable<int>();
            MultiDigitDelayVariable = new Variable<int>();
            NoDigitTimeoutVariable = new Variable<int>();
            BargeInVariable = new Variable<bool>();
            CollectedDataSettingsVariable = new Variable<VariableCollectionSetting>();
            ConfirmDigitVariable = new Variable<eDigitNoDefault>();
            ConfirmInputPromptVariable = new Variable<Guid>();
            ReturnCodeVariable = new Variable<eActivityReturns>();
            VariableIndex = new Variable<int>();
			
			CollectedDataSettings = new List<VariableCollectionSetting>();
            BodyHasFaultedVariable = new Variable<bool>();
            ConfirmRecognitionEnabledVariable = new Variable<bool>();
            ConfirmSpeechGrammarFileVariable = new Variable<string>();
            ConfirmConfidenceThresholdVariable = new Variable<int>();

            // ConfirmGrammarType is fixed to Builtin rather than bound to a variable, and
            // ReturnCode is the only output wired back to this activity.
            Body = new Actions.CollectDigits
            {
                MediaRecord = new InArgument<IMediaRecord>(MediaRecordVariable),
                MultiDigitDelay = MultiDigitDelayVariable,
                NoDigitTimeout = NoDigitTimeoutVariable,
                BargeIn = (InArgument<bool>)BargeInVariable,
                CollectedDataSettings = CollectedDataSettingsVariable,
                ConfirmDigit = ConfirmDigitVariable,
                ConfirmInputPrompt = ConfirmInputPromptVariable,
                ConfirmRecognitionEnabled = ConfirmRecognitionEnabledVariable,
                ConfirmConfidenceThreshold = ConfirmConfidenceThresholdVariable,
                ConfirmSpeechGrammarFile = ConfirmSpeechGrammarFileVariable,
                ConfirmGrammarType = (InArgument<GrammarTypes>)GrammarTypes.Builtin,
                ReturnCode = new OutArgument<eActivityReturns>(ReturnCodeVariable)
            };
        }

        /// <summary>
        /// Sets both runtime variables to 0 on the media record, creating them if they are absent.
        /// Any exception is logged and swallowed, so callers continue with whatever state was left.
        /// Execute calls it when no activity is found for its bookmark, and the fault handler calls
        /// it before the failure branch so that a loop back to this activity starts fresh.
        /// </summary>
        public void ResetInternalStateValues(IMediaRecord mediaRecord)
        {
            try
            {
                LittleCallVariable retryCounterVar = mediaRecord.CreateOrGetRuntimeVariable(cRetryCounterVarName);
                mediaRecord.UpdateVariableData(retryCounterVar.ID, 0, retryCounterVar);

                LittleCallVariable collectedDataSettingsIndexVar = mediaRecord.CreateOrGetRuntimeVariable(cCollectedDataSettingsIndexVarName);
                mediaRecord.UpdateVariableData(collectedDataSettingsIndexVar.ID, 0, collectedDataSettingsIndexVar);

                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Resetting retryCounter/collectedDataSettingsIndex to 0.", this);

            }
            catch(Exception exception)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), exception, mediaRecord, true);
            }
        }
        
        /// <summary>
        /// Reads the hit count kept on the media record under activityId and stores that count plus
        /// one; a stored count of 2 becomes 3, which is the value logged. Exceptions are logged and
        /// not rethrown.
        /// </summary>
        public void IncrementCollectDigitActivityHitCount(Guid activityId, IMediaRecord mediaRecord)
        {
            try
            {
                int CollectDigitHitCount = mediaRecord.AddUpdateActivityHitCountData(activityId, mediaRecord.GetActivityHitCountData(activityId) + 1);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Collect Digit Activity hit count incremented - value = [{1}].", this, CollectDigitHitCount);
            }
            catch(Exception exception)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), exception, mediaRecord, true);
            }
        }
        
        /// <summary>
        /// Stores 0 as the hit count for activityId and logs the value returned by the store call;
        /// exceptions are logged and swallowed.
        /// </summary>
        public void ResetCollectDigitActivityHitCount(Guid activityId, IMediaRecord mediaRecord)
        {
            try
            {
                int CollectDigitHitCount = mediaRecord.AddUpdateActivityHitCountData(activityId, 0);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Collect Digit Activity hit count is reset to {1}", this, CollectDigitHitCount);
            }
            catch (Exception exception)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), exception, mediaRecord, true);
            }
        }
        
        /// <summary>
        /// Reads the stored retry counter and writes back one more, so 1 becomes 2. This is the
        /// same step the fault handler performs, and Execute later checks the result against
        /// RetryCount. Exceptions are logged and swallowed.
        /// </summary>
        public void IncrementRetryAttempts(IMediaRecord mediaRecord)
        {
            try
            {
                int retryCounter = mediaRecord.GetVariableData<int>(cRetryCounterVarName) + 1;
                LittleCallVariable retryCounterVar = mediaRecord.CreateOrGetRuntimeVariable(cRetryCounterVarName);
                mediaRecord.UpdateVariableData(retryCounterVar.ID, retryCounter, retryCounterVar);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - retry Attempts incremented - value = [{1}].", this, retryCounter);
            }
            catch (Exception exception)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), exception, mediaRecord, true);
            }
        }
        
        #endregion Constructor

        #region CacheMetadata

        /// <summary>
        /// Registers every implementation variable and Body so the runtime can keep their values
        /// per instance and schedule Body; context.SetValue on an unregistered variable would fail
        /// at run time. It then runs Validate, which reports configuration errors through
        /// CacheError rather than throwing.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            metadata.AddImplementationVariable(MediaRecordVariable);
            metadata.AddImplementationVariable(RetryCountVariable);
            metadata.AddImplementationVariable(MultiDigitDelayVariable);
            metadata.AddImplementationVariable(NoDigitTimeoutVariable);
            metadata.AddImplementationVariable(BargeInVariable);
            metadata.AddImplementationVariable(CollectedDataSettingsVariable);
            metadata.AddImplementationVariable(ConfirmDigitVariable);
            metadata.AddImplementationVariable(ConfirmInputPromptVariable);
            metadata.AddImplementationVariable(ConfirmRecognitionEnabledVariable);
            metadata.AddImplementationVariable(ConfirmSpeechGrammarFileVariable);
            metadata.AddImplementationVariable(ConfirmConfidenceThresholdVariable);
            metadata.AddImplementationVariable(ReturnCodeVariable);
            metadata.AddImplementationVariable(VariableIndex);
            metadata.AddImplementationVariable(BodyHasFaultedVariable);
            metadata.AddImplementationChild(Body);

            this.Validate(metadata);
        }

        #endregion CacheMetadata

        #region Execute

        /// <summary>
        /// Decides at entry whether this attempt may run. It clears any alarm left by an earlier
        /// failed run, zeroes the counters on a fresh entry, and then branches to failure if the
        /// stored retries have reached RetryCount or an outbound call on the Elderix platform is
        /// already idle. Only otherwise does it load Body's variables and schedule Body.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Clear alarms on entry (Only if raised during last execution)
            string nodeId = MediaRecord.Get(context).GetVariableData<string>("<<NodeId>>");
            string workflowName = MediaRecord.Get(context).GetVariableData<string>("<<WorkflowName>>");
            var alarmProvider = context.GetExtension<IAlarmProvider>();
            // mAlarmRaised is inherited state. The alarm is cleared using a text built from the
            // node, the workflow name and SystemName, and the flag is then dropped so the clear
            // happens only once.
            if (mAlarmRaised)
            {
                alarmProvider.ClearAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, string.Format("Node: [{0}], WorkflowName: [{1}], ActivityName: [{2}]", nodeId, workflowName, SystemName));
                mAlarmRaised = false;
            }

            // When no activity is found for this activity's bookmark ID, both stored counters are
            // zeroed. When one is found, the counters from the earlier attempt carry over into the
            // retry check below.
            if (BookmarkExtension.GetActivityByBookmarkID(context, Bookmark.BookmarkID.ToString()) == null)
            {
                //Reset Internal State Variables - This is for the Success Scenario
                ResetInternalStateValues(MediaRecord.Get(context));
            }

            var retryCount = MediaRecord.Get(context).GetVariableData<int>(cRetryCounterVarName);
            var workflowType = MediaRecord.Get(context).GetVariableData<WorkflowType>("<<WorkflowType>>");
            var deviceState = eLineState.UNKNOWN;
            // On a failed parse, Enum.TryParse writes the enum's zero value to its out parameter,
            // so the UNKNOWN assigned above does not survive missing or unparsable text.
            Enum.TryParse(MediaRecord.Get(context).GetVariableData<string>("<<LastDeviceState>>"), out deviceState);
            var callPlatform = MediaRecord.Get(context).GetVariableData<PlatformType>("<<PlatformType>>");
            // The stored counter is compared as left by the previous execution: with RetryCount 3,
            // a stored 3 goes to the failure branch without running Body, and a stored 2 runs Body
            // again.
            if (retryCount >= RetryCount)
            {
                //max retry attempts reached - return FailureBranch
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "{0} - Maximum Retry Attempts Reached - value = [{1}] - Branching to Failure Branch.", this, retryCount);
                ScheduleNextAction(FailureBranch, context);
            }
            // Do not run collect digit if outdial and call has been released - the platform will set the line state - We don't want to branch to failure branch since we want the workflow to have access to all activities after the collect digit activity
            // leaving an option for other platforms to run collect digit - This is only applicable for outbound calls and active non obvam call platform
            else if (TelephonyHelper.IsIdle(deviceState) && callPlatform == PlatformType.Elderix && WorkflowTypeHelper.IsOutboundType(workflowType))
            {
                Logger.Log(Level.Info, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "{0} - DeviceState is [{1}] - This is an indication that the user hung up - Branching to Failure Branch.", this, deviceState.ToString());
                ScheduleNextAction(FailureBranch, context);
            }
            else
            {
                base.Execute(context);

                // Create retry counter and collected data settings index runtime variables at execution
                LittleCallVariable retryCounterVar = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cRetryCounterVarName);
                // Creating both runtime variables here makes sure they exist before BodyComplete
                // and the fault handler read and update them.
                LittleCallVariable collectedDataSettingsIndex = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cCollectedDataSettingsIndexVarName);

                context.SetValue(MediaRecordVariable, MediaRecord.Get(context));
                context.SetValue(RetryCountVariable, RetryCount);
                context.SetValue(MultiDigitDelayVariable, Convert.ToInt32(MultiDigitDelay.TotalSeconds));
                context.SetValue(NoDigitTimeoutVariable, Convert.ToInt32(NoDigitTimeout.TotalSeconds));
                context.SetValue(BargeInVariable, BargeIn);

                var datasettings = CollectedDataSettings;
                var index = MediaRecord.Get(context).GetVariableData<int>(cCollectedDataSettingsIndexVarName);

                //index should never reach VariableCollectionSetting - just resetting to 0 (for recurring activity) as a defensive measure
                if (index >= datasettings.Count())
                {
                    // Wrapping to 0 keeps datasettings[index] below in range. Indexing still needs
                    // at least one entry, which Validate enforces.
                    index = 0;
                }

                string speechGrammarFileName = null;
                if (ConfirmRecognitionEnabled)
                {
                    // The grammar file name combines this activity's ID with the ID of the
                    // containing subroutine, or of the callflow when no subroutine name is stored.
                    // Each activity in each workflow therefore gets its own readback grammar name.
                    var configProvider = context.GetExtension<ConfigProvider>();
                    IWorkflowEntity workflow = null;
                    string callflowName = MediaRecord.Get(context).GetVariableData<string>("<<WorkflowName>>");
                    string subroutineName = MediaRecord.Get(context).GetVariableData<string>("<<SubroutineName>>");
                    //Trying to find subroutine due to MediaRecord.GetVariableData<string>(VariableNames.IsInSubroutine) is not always true.
                    //Fixed the problem of missing readback grammar file when trying to refer WorkflowId.
                    if (!string.IsNullOrEmpty(subroutineName))
                    {
                        workflow = configProvider.Subroutines.Query<Subroutine>(sub => sub.FirstOrDefault(n => n.Name == subroutineName));
                    }
                    else
                    {
                        workflow = configProvider.Workflows.Query<Callflow>(workFlows => workFlows.FirstOrDefault(n => n.Name == callflowName));
                    }

                    speechGrammarFileName = SpeechHelper.FormatGrammarFileName(workflow.ID.ToString(), ID.ToString());
                }

                // Only the current entry is handed to Body; the next entry is set by BodyComplete
                // after a success.
                context.SetValue(CollectedDataSettingsVariable, datasettings[index]);
                context.SetValue(ConfirmDigitVariable, ConfirmDigit);
                context.SetValue(ConfirmInputPromptVariable, ConfirmInputPrompt);
                context.SetValue(ConfirmRecognitionEnabledVariable, ConfirmRecognitionEnabled);
                context.SetValue(ConfirmSpeechGrammarFileVariable, speechGrammarFileName);
                context.SetValue(ConfirmConfidenceThresholdVariable, ConfirmConfidenceThreshold);
                // Cleared before each run so that a fault flag from an earlier attempt does not
                // stop BodyComplete from handling this one.
                context.SetValue(BodyHasFaultedVariable, false);

                if (Body != null)
                {
                    context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
                }
            }
        }

        #endregion Execute

        #region ScheduleNextAction

        /// <summary>
        /// Reports the chosen branch before scheduling it. When the handler is a Branch, the report
        /// names its condition, or its display name if it has no condition, together with the last
        /// collected digits in masked form. Non-Branch handlers, or a missing reporting extension,
        /// skip the report, but the action is still scheduled with the shared completion and fault
        /// callbacks.
        /// </summary>
        protected override ActivityInstance ScheduleNextAction(ActivityAction action, NativeActivityContext context)
        {
            string conditionResult = string.Empty;

            if (action.Handler is Branch)
            {
                if (((Branch)action.Handler).Condition != null)
                {
                    conditionResult = ((Branch)action.Handler).Condition.ConditionName;
                }
                else
                {
                    conditionResult = ((Branch)action.Handler).DisplayName;
                }

                IReportingProvider reporter = context.GetExtension<IReportingProvider>();
                if (reporter != null)
                {
                    LittleCallVariable varLastCollectedDigits = MediaRecord.Get(context).GetVariable("<<LastCollectedDigits>>");
                    Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "[{0}] - Condition branch result - Branch Name: {1} Condition Name: {2}", this, conditionResult, DisplayName);
                    // The masked form of the last collected digits is reported, and the masked
                    // flag is true for any mask type other than NoMask.
                    reporter.ConditionBranchResult(context.WorkflowInstanceId, MediaRecord.Get(context), action.DisplayName, ((Branch)action.Handler).SystemName, varLastCollectedDigits.MaskedData, varLastCollectedDigits.MaskType != VariableMaskType.NoMask, DisplayName, SystemName);
                    reporter.SetConditionRepeat(MediaRecord.Get(context), ((Branch)action.Handler).DisplayName, ((Branch)action.Handler).SystemName);
                }
            }

            return context.ScheduleAction(action, OnChildActionCompleted, OnChildActionFaulted);
        }

        #endregion ScheduleNextAction

        #region BodyComplete

        /// <summary>
        /// Handles a normal completion of Body using ReturnCodeVariable. Success stores the
        /// advanced settings index and either collects again for the next setting or branches to
        /// success. Other results branch by type while the stored retry counter is below RetryCount
        /// minus one, and branch to failure otherwise. A rejected confirmation zeroes the counter,
        /// clears the last collected digits and runs Body again.
        /// </summary>
        private void BodyComplete(NativeActivityContext aContext, ActivityInstance aInstance)
        {
            if (!aContext.GetValue(BodyHasFaultedVariable))
            {
                // Check for result and deal accordingly
                IMediaRecord mediaRecord = MediaRecord.Get(aContext);
                eActivityReturns result = ReturnCodeVariable.Get(aContext);
                Token token = LoggingTokens.GetRedirectToken(mediaRecord);

                LittleCallVariable retryCounterVar = mediaRecord.CreateOrGetRuntimeVariable(cRetryCounterVarName);
                int retryCounter = mediaRecord.GetVariableData<int>(cRetryCounterVarName);

                //Increment Number of stored collectedDataSettings
                LittleCallVariable collectedDataSettingsIndexVar = mediaRecord.CreateOrGetRuntimeVariable(cCollectedDataSettingsIndexVarName);
                // The index is stored as advanced only on success, so only a successful attempt
                // moves to the next setting. With two settings, the first
                // success stores index 1 and collects again, and the second stores 2, which is not
                // below Count, so the call branches to success.
                int datasettingsIndex = mediaRecord.GetVariableData<int>(cCollectedDataSettingsIndexVarName) + 1;

                if (result == eActivityReturns.Success)
                {
                    mediaRecord.UpdateVariableData(collectedDataSettingsIndexVar.ID, datasettingsIndex, collectedDataSettingsIndexVar);
                    //If there are multiple "Options" in the Collect Digit Activity - store the digits collected into the respective variables(Moved from CollectDigit Action)
                    var lastCollectedDigits = mediaRecord.GetVariable("<<LastCollectedDigits>>");

                    //Check if multiple options exist
                    var dataSettings = CollectedDataSettings;
                    if (datasettingsIndex < dataSettings.Count) //Multiple Collected Digits programmed
                    {
                        Logger.Log(Level.Debug, token, "CollectDigitsActivity - Collecting digits for next variable.");
                        // Body is rescheduled with the next entry. BodyHasFaultedVariable is still
                        // false from Execute, so that completion returns here as well.
                        aContext.SetValue(CollectedDataSettingsVariable, dataSettings[datasettingsIndex]);
                        aContext.ScheduleActivity(Body, BodyComplete, BodyFaulted);
                    }
                    else //Branch OUT
                    {
                        Logger.Log(Level.Debug, token, "CollectDigitsActivity - Successfully Collected Digits - Branching to SuccessBranch.");
                        ScheduleNextAction(SuccessBranch, aContext);
                    }
                }
                else if (retryCounter < (RetryCount - 1))
                {
                    // The pre-increment turns the stored 0-based counter into the 1-based attempt
                    // number shown in the log, so a stored 1 logs Attempt 2 / 3.
                    Logger.Log(Level.Debug, token, "CollectDigitsActivity - ReturnCode: {0} detected - Attempt {1} / {2}", result, ++retryCounter, RetryCount);

                    if (result == eActivityReturns.Timeout)
                    {
                        Logger.Log(Level.Info, token, "CollectDigitsActivity - Branching to TimeoutBranch.");
                        ScheduleNextAction(TimeoutBranch, aContext);
                    }
                    else if (result == eActivityReturns.Err_InvalidDigit)
                    {
                        Logger.Log(Level.Info, token, "CollectDigitsActivity - Branching to InvalidBranch.");
                        ScheduleNextAction(InvalidBranch, aContext);
                    }
                    else if (result == eActivityReturns.ConfirmationRejected)
                    {
                        //reset retry counter for the collected digit activity after confirmation has been rejected.
                        mediaRecord.UpdateVariableData(retryCounterVar.ID, 0, retryCounterVar);
                        Logger.Log(Level.Debug, token, "CollectDigitsActivity - User Rejected CollectedData during Confirmation Process.");
                        // Clearing the last digits before re-running Body means the next attempt
                        // starts with no value. The settings index is unchanged, so the same
                        // variable is collected again.
                        mediaRecord.ClearVariableData("<<LastCollectedDigits>>");
                        aContext.ScheduleActivity(Body, BodyComplete, BodyFaulted);
                    }
                    
                }
                else
                {
                    Logger.Log(Level.Info, token, "CollectDigitsActivity - Maximum attempts reached: [{0}] - Branching to FailureBranch.", RetryCount);
                    ScheduleNextAction(FailureBranch, aContext);
                }
            }
        }

        #endregion BodyComplete

        #region BodyFaulted

        /// <summary>
        /// Marks the fault as handled, cancels any children, raises the stored retry counter by one
        /// and then chooses a branch from the exception's exact type. The type checks use GetType()
        /// equality, so subclasses of the listed exceptions do not match, and an AggregateException
        /// matches only when its InnerException is a SpeechRecognitionFailureException. Once the
        /// new count reaches RetryCount, failure is taken for any exception after the counters are
        /// reset.
        /// </summary>
        private void BodyFaulted(NativeActivityFaultContext aContext, Exception aException, ActivityInstance aInstance)
        {
            aContext.HandleFault();
            aContext.CancelChildren();

            // Check for result and deal accordingly
            IMediaRecord mediaRecord = MediaRecord.Get(aContext);
            LittleCallVariable retryCounterVar = mediaRecord.CreateOrGetRuntimeVariable(cRetryCounterVarName);
            int retryCounter = mediaRecord.GetVariableData<int>(cRetryCounterVarName) + 1;
            // The raised count is stored before the decision, so Execute's entry check sees it on
            // a later run. With RetryCount 3, a stored 2 becomes 3 and goes to failure below.
            mediaRecord.UpdateVariableData(retryCounterVar.ID, retryCounter, retryCounterVar);
            Token token = LoggingTokens.GetRedirectToken(mediaRecord);

            if (retryCounter < RetryCount)
            {
                // The log labels every exception other than TimeoutException as Invalid Digit.
                Logger.Log(Level.Info, token, "CollectDigitsActivity - Exception: {0} detected - Attempt {1} / {2}", aException.GetType() == typeof(TimeoutException) ? "Timeout": "Invalid Digit", retryCounter, RetryCount);

                if (aException.GetType() == typeof(TimeoutException))
                {
                    // The timeout path keeps the stored count, so a workflow that loops back here
                    // resumes counting from it.
                    aContext.SetValue(BodyHasFaultedVariable, true);
                    Logger.Log(Level.Info, token, "CollectDigitsActivity - Branching to TimeoutBranch.");
                    ScheduleNextAction(TimeoutBranch, aContext);
                }
                else if (aException.GetType() == typeof(MediaProviderFailureException) || 
                         aException.GetType() == typeof(MediaProviderInvalidCallSessionException) ||
                         aException.GetType() == typeof(SpeechRecognitionFailureException) ||
                         (aException is AggregateException && aException.InnerException is SpeechRecognitionFailureException))
                {
                    // These exceptions are unrecoverable. Fail out through the exception branch.
                    aContext.SetValue(BodyHasFaultedVariable, true);
                    Log(aContext, Level.Warning, string.Format("CollectDigitsActivity - Branching to FailureBranch. See exception for details ---> [{0}]", aException));

                    // Reset internal state variables - This is done to get a fresh start at the activity when loop back is enabled in the workflow
                    ResetInternalStateValues(mediaRecord);

                    ScheduleNextAction(FailureBranch, aContext);

                }
            }
            else
            {
                // Setting the flag before scheduling stops BodyComplete from branching a second
                // time for this faulted instance.
                aContext.SetValue(BodyHasFaultedVariable, true);
                Logger.Log(Level.Info, token, "CollectDigitsActivity - Maximum attempts reached {0} - Branching to FailureBranch.", RetryCount);

                // Reset internal state variables - This is done to get a fresh start at the activity when loop back is enabled in the workflow
                ResetInternalStateValues(mediaRecord);

                ScheduleNextAction(FailureBranch, aContext);
            }
        }

        #endregion BodyFaulted

        #region Validate

        /// <summary>
        /// Reports at most one configuration error, checked in order: no settings, then a setting
        /// without a target variable, then readback recognition enabled with no ConfirmSpeech
        /// entries.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502: NoExcessiveComplexity")]
        private void Validate(NativeActivityMetadata aMetadata)
        {
            if (CollectedDataSettings == null || CollectedDataSettings.Count <= 0)
            {
                this.CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.ErrorNoVariableProgrammed);
            }
            else if (CollectedDataSettings.Any(cds => cds.VariableRefID == Guid.Empty))
            {
                this.CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.ErrorCollectedDigit_Variable);
            }
            else if (ConfirmRecognitionEnabled && ConfirmSpeech.Count == 0)
            {
                this.CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.ErrorCollectedDigit_ConfirmSpeechEmpty);
            }            
        }

        #endregion Validate

        #region IBookMarkIndex Members
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502: NoExcessiveComplexity")]
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> Children = new List<IBookmarkable>(this.ChildBranches.OfType<IBookmarkable>());

            if (this.SuccessBranch.Handler is IBookmarkable && !Children.Contains(this.SuccessBranch.Handler as IBookmarkable))
            {
                Children.Add(this.SuccessBranch.Handler as IBookmarkable);
            }

            if (this.TimeoutBranch.Handler is IBookmarkable && !Children.Contains(this.TimeoutBranch.Handler as IBookmarkable))
            {
                Children.Add(this.TimeoutBranch.Handler as IBookmarkable);
            }

            if (this.InvalidBranch.Handler is IBookmarkable && !Children.Contains(this.InvalidBranch.Handler as IBookmarkable))
            {
                Children.Add(this.InvalidBranch.Handler as IBookmarkable);
            }

            if (this.FailureBranch.Handler is IBookmarkable && !Children.Contains(this.FailureBranch.Handler as IBookmarkable))
            {
                Children.Add(this.FailureBranch.Handler as IBookmarkable);
            }

            return Children;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502: NoExcessiveComplexity")]
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                //Create a runtime variable to store current datasettings index and reset the value to 0
                LittleCallVariable collectedDataSettingsIndexVar = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cCollectedDataSettingsIndexVarName);
                MediaRecord.Get(context).UpdateVariableData(collectedDataSettingsIndexVar.ID, 0, collectedDataSettingsIndexVar);

                this.Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable tempActivity = this[bookmark];
                if (ChildBranches.Contains(tempActivity as Activity))
                {
                    // Child branches are plain activities, so they go through ScheduleNextActivity
                    // rather than the action path that reports the branch result.
                    ScheduleNextActivity(tempActivity as Activity, context);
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
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        #endregion //IBookMarkIndex Members
    }
}
