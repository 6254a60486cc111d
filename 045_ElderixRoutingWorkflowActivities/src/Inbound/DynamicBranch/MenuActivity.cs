/*
 * Runs one voice-menu step: it plays an instruction prompt through a private MenuBody child, takes
 * the caller's digits or a speech result, and sends control to the first matching child branch or
 * to the timeout, no-match or failure branch. Execute checks limits and hang-up state, fills the
 * implementation variables that MenuBody is bound to, and schedules it. BodyComplete then passes
 * to ScheduleNextAction, which decides the branch. Timeout and invalid-input counts live as
 * runtime variables on the media record, so they survive re-entry through bookmarks. Resume
 * re-enters either the menu itself or one of its branches.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Newtonsoft.Json;
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Configuration;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Vmsm = jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class MenuActivity : DynamicBranchActivity, IBookmarkIndex
    {
        /// <summary>
        /// Key of the runtime variable on the media record that counts timeouts for this menu; it
        /// is created on demand, incremented in ScheduleNextAction and zeroed by
        /// ResetInternalStateValues.
        /// </summary>
        private const string cAttemptedTimeoutCountVarName = "a80353de-1037-43f0-b899-ebc057edb488";
        /// <summary>
        /// Key of the runtime variable that counts invalid inputs; Execute and ScheduleNextAction
        /// compare it with AttemptsInvalidDigit, and IncrementInvalidAttempts and
        /// ResetInternalStateValues write it.
        /// </summary>
        private const string cAtttempedInvalidInputCountVarName = "9e77889e-33b2-4044-9f08-c08dbd1f55da";

        #region Child Activities

        /// <summary>
        /// Becomes GreetingPromptRefID in the collection settings handed to MenuBody; Validate
        /// reports an error while it is Guid.Empty.
        /// </summary>
        [Browsable(true)]
        [Category("Prompts")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [GlobalizedProperty("InstructionPromptRefID", Name = "Text_PromptInstructions", Description = "Desc_PromptInstructions", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Guid InstructionPromptRefID { get; set; }

        /// <summary>
        /// Limit on invalid inputs. Execute goes straight to FailureBranch once the stored count is
        /// at or above it. ScheduleNextAction takes NoMatchBranch only while the count is below the
        /// limit minus one, so with 3, counts 0 and 1 go to NoMatchBranch and count 2 goes to
        /// FailureBranch.
        /// </summary>
        [Browsable(true)]
        [Category("Options")]
        [DefaultValue(3)]
        [GlobalizedProperty("Text_InvalidAttempts", Description = "Desc_Attempts", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int AttemptsInvalidDigit { get; set; }

        /// <summary>
        /// Limit on timeouts; the count is incremented before it is compared, so with 3 the first
        /// and second timeouts take TimeoutBranch and the third takes FailureBranch. Validate
        /// rejects values above 60000.
        /// </summary>
        [Browsable(true)]
        [Category("Options")]
        [DefaultValue(3)]
        [GlobalizedProperty("Text_TimeoutAttempts", Description = "Desc_Attempts", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int AttemptsTimeout { get; set; }

        /// <summary>
        /// Passed to MenuBody as whole seconds through Convert.ToInt32, which rounds to the nearest
        /// integer with ties to even, so 1.5 s becomes 2 and 2.5 s also becomes 2. Validate rejects
        /// negative values.
        /// </summary>
        [Browsable(true)]
        [Category("Options")]
        [GlobalizedProperty("InBetweenDigitDelay", Description = "Text_InBetweenDigitDelay", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan MultiDigitDelay { get; set; }

        /// <summary>
        /// Wait for the first digit, converted to whole seconds for MenuBody the same way as
        /// MultiDigitDelay; Validate rejects negative values.
        /// </summary>
        [Browsable(true)]
        [Category("Options")]
        [GlobalizedProperty("NoDigitTimeout", Description = "Desc_NoDigitTimeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan NoDigitTimeout { get; set; }

        /// <summary>
        /// Copied into BargeInVariable on each Execute and read by MenuBody through that binding.
        /// </summary>
        [Browsable(true)]
        [Category("Options")]
        [DefaultValue(true)]
        [GlobalizedProperty("BargeInEnabled", Description = "Text_BargeInEnabled", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool BargeIn { get; set; }

        /// <summary>
        /// Switches on the speech path: Execute looks up a grammar file, and ScheduleNextAction and
        /// EvaluateConditions try to parse the collected value as a SpeechResult.
        /// </summary>
        [Browsable(true)]
        [Category("SpeechOptions")]
        [GlobalizedProperty("RecognitionEnabled", Description = "Text_RecognitionEnabled", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool RecognitionEnabled { get; set; }

        /// <summary>
        /// Copied into the speech collection settings; Validate requires 0 to 100 inclusive, but
        /// only while RecognitionEnabled is true.
        /// </summary>
        [Browsable(true)]
        [Category("SpeechOptions")]
        [DefaultValue(0)]
        [GlobalizedProperty("ConfidenceThreshold", Description = "Text_ConfidenceThreshold", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ConfidenceThreshold { get; set; }

        [Browsable(true)]
        [Category("SpeechOptions")]
        [GlobalizedProperty("RecognitionLanguage", Description = "Text_RecognitionLanguage", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Languages RecognitionLanguage { get; set; }

        /// <summary>
        /// The MenuBody built in the constructor, bound to the implementation variables below;
        /// CacheMetadata registers it as an implementation child, and Execute schedules it with
        /// BodyComplete and BodyFaulted as callbacks.
        /// </summary>
        private Activity Body { get; set; }

        /// <summary>
        /// Overridden only to make the designer serialize the delegate; ScheduleNextAction and
        /// Resume schedule it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }
        
        /// <summary>
        /// Overridden only to make the designer serialize the delegate; it is the target of every
        /// limit, hang-up and fault path.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        #endregion

        #region Variables

        /// <summary>
        /// Implementation variables shared with Body. Execute fills them before Body runs, and
        /// ScheduleNextAction reads CollectDataOutVariable after Body completes.
        /// </summary>
        private Variable<IMediaRecord> MediaRecordVariable { get; set; }
        private Variable<int> AttemptsInvalidDigitVariable { get; set; }
        private Variable<int> AttemptsTimeoutVariable { get; set; }
        private Variable<int> MultiDigitDelayVariable { get; set; }
        private Variable<int> NoDigitTimeoutVariable { get; set; }
        private Variable<bool> BargeInVariable { get; set; }
        private Variable<VariableCollectionSetting> CollectedDataSettingsVariable { get; set; }
        private Variable<string> CollectDataOutVariable { get; set; }
        private Variable<Guid> InstructionPromptRefIDVariable { get; set; }
        /// <summary>
        /// Set to false at the start of each Execute and to true by BodyFaulted, so
        /// ScheduleNextAction can send an empty result after a fault to FailureBranch rather than
        /// TimeoutBranch.
        /// </summary>
        private Variable<bool> MenuBodyHasFaultedVariable { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the designer defaults, then creates the variable instances before Body is built.
        /// Body must receive these same instances, because CacheMetadata registers them and Execute
        /// writes them.
        /// </summary>
        public MenuActivity()
        {
            IsAsync = false;
            AttemptsInvalidDigit = 3;
            AttemptsTimeout = 3;
            MultiDigitDelay = TimeSpan.FromSeconds(1);
            NoDigitTimeout = TimeSpan.FromSeconds(5);
            BargeIn = true;
            RecognitionEnabled = false;
            ConfidenceThreshold = 50;
            RecognitionLanguage = Languages.English_Canada;

            MediaRecordVariable = new Variable<IMediaRecord>();
            AttemptsInvalidDigitVariable = new Variable<int>();
            AttemptsTimeoutVariable = new Variable<int>();
            MultiDigitDelayVariable = new Variable<int>();
            NoDigitTimeoutVariable = new Variable<int>();
            BargeInVariable = new Variable<bool>();
            CollectedDataSettingsVariable = new Variable<VariableCollectionSetting>();
            CollectDataOutVariable = new Variable<string>();
            InstructionPromptRefIDVariable = new Variable<Guid>();
            MenuBodyHasFaultedVariable = new Variable<bool>();

            // Binds each MenuBody argument to one of this activity's variables; CollectedDataOut
            // is how the collected input comes back.
            Body = new MenuBody
            {
                MediaRecord = MediaRecordVariable,
                MultiDigitDelay = MultiDigitDelayVariable,
                NoDigitTimeout = NoDigitTimeoutVariable,
                BargeIn = BargeInVariable,
                CollectedDataSettings = CollectedDataSettingsVariable,
                CollectedDataOut = CollectDataOutVariable
            };
        }

        #endregion

        /// <summary>
        /// Creates both counter variables if they are missing and sets them to 0. Execute calls it
        /// when a menu visit starts, and BodyFaulted calls it after a fault. Errors go to
        /// VwmLogWrapper and are not rethrown.
        /// </summary>
        public void ResetInternalStateValues(IMediaRecord mediaRecord)
        {
            try
            {
                // The same CreateOrGetRuntimeVariable call is used before each update, so the
                // write succeeds even on a record where the counter has never existed.
                LittleCallVariable timeoutCountVar = mediaRecord.CreateOrGetRuntimeVariable(cAttemptedTimeoutCountVarName);
                mediaRecord.UpdateVariableData(timeoutCountVar.ID, 0, timeoutCountVar, false);

                LittleCallVariable invaliedInputCountVar = mediaRecord.CreateOrGetRuntimeVariable(cAtttempedInvalidInputCountVarName);
                mediaRecord.UpdateVariableData(invaliedInputCountVar.ID, 0, invaliedInputCountVar, false);

                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Timeout/InvalidInput Count Reset to 0.", this);
            }
            catch(Exception ex)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), ex, mediaRecord, true);
            }
        }

        /// <summary>
        /// Reads the stored hit count for activityId, adds one and writes it back. The value
        /// returned by AddUpdateActivityHitCountData is logged; for example, a stored 2 gives 3.
        /// Failures are logged, not thrown.
        /// </summary>
        public void IncrementMenuActivityHitCount(Guid activityId, IMediaRecord mediaRecord)
        {
            try
            {
                int currentHitCount = mediaRecord.AddUpdateActivityHitCountData(activityId, mediaRecord.GetActivityHitCountData(activityId) + 1);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Menu Activity hit count incremented - value = [{1}].", this, currentHitCount);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), ex, mediaRecord, true);
            }
        }

        /// <summary>
        /// Writes 0 as the hit count for activityId and logs the returned value; failures are
        /// logged, not thrown.
        /// </summary>
        public void ResetMenuActivityHitCount(Guid activityId, IMediaRecord mediaRecord)
        {
            try
            {
                int currentHitCount = mediaRecord.AddUpdateActivityHitCountData(activityId, 0);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Menu Activity hit count is reset to {1}", this, currentHitCount);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), ex, mediaRecord, true);
            }
        }

        /// <summary>
        /// Reads the invalid-input count, adds one and stores it. With a stored 1 and
        /// AttemptsInvalidDigit 3, the next no-match in ScheduleNextAction then sees 2 and goes to
        /// FailureBranch. Failures are logged, not thrown.
        /// </summary>
        public void IncrementInvalidAttempts(IMediaRecord mediaRecord)
        {
            try
            {
                int invalidAttemptCount = mediaRecord.GetVariableData<int>(cAtttempedInvalidInputCountVarName) + 1;
                LittleCallVariable invalidInputCountVariable = mediaRecord.CreateOrGetRuntimeVariable(cAtttempedInvalidInputCountVarName);
                mediaRecord.UpdateVariableData(invalidInputCountVariable.ID, invalidAttemptCount, invalidInputCountVariable, false);
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Invalid Attempts incremented - value = [{1}].", this, invalidAttemptCount);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), ex, mediaRecord, true);
            }
        }

        /// <summary>
        /// Declares every implementation variable and Body with the runtime, which only lets an
        /// activity use variables and children it has declared. Validate then runs so that
        /// configuration errors show up at metadata time.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            metadata.AddImplementationVariable(MediaRecordVariable);
            metadata.AddImplementationVariable(MultiDigitDelayVariable);
            metadata.AddImplementationVariable(NoDigitTimeoutVariable);
            metadata.AddImplementationVariable(BargeInVariable);
            metadata.AddImplementationVariable(CollectedDataSettingsVariable);
            metadata.AddImplementationVariable(CollectDataOutVariable);
            metadata.AddImplementationVariable(InstructionPromptRefIDVariable);

            metadata.AddImplementationChild(Body);

            metadata.AddImplementationVariable(AttemptsInvalidDigitVariable);
            metadata.AddImplementationVariable(AttemptsTimeoutVariable);
            metadata.AddImplementationVariable(MenuBodyHasFaultedVariable);

            Validate(metadata);
        }

        /// <summary>
        /// Runs on first entry and again from Resume. The order is: clear any earlier alarm, reset
        /// the counters on a new visit, stop at the invalid-input limit or on hang-up, register the
        /// bookmark index, load the variables and settings, and then schedule Body, or go to
        /// FailureBranch when no grammar can be found.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);
            IAlarmProvider alarmProvider = context.GetExtension<IAlarmProvider>();
            WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            // Reads the same media record again through MediaRecord.Get; the value is the same as
            // mediaRecord above.
            PlatformType platformType = MediaRecord.Get(context).GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
            String nodeId = mediaRecord.GetVariableData<String>(SystemVariableConstants.NodeId);
            String workflowName = mediaRecord.GetVariableData<String>(SystemVariableConstants.WorkflowName);

            // mAlarmRaised comes from the base class; a successful entry clears a previously
            // raised execution-failure alarm for this node, workflow and activity, then drops the
            // flag.
            if (mAlarmRaised)
            {
                alarmProvider.ClearAlarm(Vmsm.VwmWorkflowFailedToExecute, String.Format("Node: [{0}], WorkflowName: [{1}], ActivityName: [{2}]", nodeId, workflowName, SystemName));
                mAlarmRaised = false;
            }

            eLineState lastState = eLineState.UNKNOWN;
            // The device state is stored as a string; it is parsed for the hang-up check below.
            Enum.TryParse(mediaRecord.GetVariableData<String>(SystemVariableConstants.LastDeviceState), out lastState);

            // If there are no more Activities to be Executed in the BookmarkIndex then this is a new instance of the activity.  This means the
            // timeout and invalid input counts need to be reset.
            if (BookmarkExtension.GetActivityByBookmarkID(context, Bookmark.BookmarkID.ToString()) == null)
            {
                // Both counters start at 0 for a fresh visit, but not when the bookmark index
                // still holds an activity for this bookmark, which means a resumed visit.
                ResetInternalStateValues(MediaRecord.Get(context));
            }

            // Read after the possible reset, so a fresh visit always sees 0 here.
            int invalidAttemptCount = mediaRecord.GetVariableData<int>(cAtttempedInvalidInputCountVarName);

            // Check if the invalid input attempt count has reached the limit. In that case we just want to branch to failure and not execute the menu again.
            if (invalidAttemptCount >= AttemptsInvalidDigit)
            {
                // Checked before Body is scheduled, so a caller who has used up the invalid
                // attempts is not prompted again.
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - Maximum Invalid Attempts Reached - value = [{1}] - Branching to Failure Branch.", this, invalidAttemptCount);
                ScheduleNextAction(FailureBranch, context);
                return;
            }

            // On the Elderix platform, an idle device state in an outbound workflow, or one of
            // type OutboundCallRouting, means the called party hung up. The menu goes to failure
            // instead of playing to a dead line.
            if ((TelephonyHelper.IsIdle(lastState)) && (platformType == PlatformType.Elderix) && ((WorkflowTypeHelper.IsOutboundType(workflowType)) || (workflowType == WorkflowType.OutboundCallRouting)))
            {
                Logger.Log(Level.Info, LoggingTokens.GetRedirectToken(mediaRecord), "{0} - DeviceState is [{1}] - This is an indication that the user hung up - Branching to Failure Branch.", this, lastState.ToString());
                ScheduleNextAction(FailureBranch, context);
                return;
            }
            
            // Registers this activity as a bookmark index, so Resume and the bookmark lookup above
            // can find it later.
            BookmarkExtension.RegisterIndex<MenuActivity>(context, this);

            context.SetValue(MediaRecordVariable, mediaRecord);
            context.SetValue(MultiDigitDelayVariable, Convert.ToInt32(MultiDigitDelay.TotalSeconds));
            // The TimeSpan properties are sent as whole seconds; a 5 s NoDigitTimeout arrives as
            // 5.
            context.SetValue(NoDigitTimeoutVariable, Convert.ToInt32(NoDigitTimeout.TotalSeconds));
            context.SetValue(BargeInVariable, BargeIn);
            // Cleared on each entry so that a fault in an earlier run does not force the next
            // empty result to FailureBranch.
            context.SetValue(MenuBodyHasFaultedVariable, false);

            // Makes sure both counters exist before Body runs, so later reads and updates find the
            // variables.
            mediaRecord.CreateOrGetRuntimeVariable(cAttemptedTimeoutCountVarName);
            mediaRecord.CreateOrGetRuntimeVariable(cAtttempedInvalidInputCountVarName);

            Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - Executing [{1}] with parameters of BargeIn [{2}] GreetingPromptRefID [{3}] ", this, DisplayName, BargeIn, InstructionPromptRefID);

            // Digit collection accepts 1 to 999 digits, uses no terminating digit and takes a
            // fresh VariableRefID on each execution.
            VariableCollectionSetting setting =
                new VariableCollectionSetting
                {
                    MaxDigitCollect = 999,
                    MinDigitCollect = 1,
                    GreetingPromptRefID = InstructionPromptRefID,
                    VariableRefID = Guid.NewGuid(),
                    TerminatingDigit = string.Empty
                };

            context.SetValue(CollectedDataSettingsVariable, setting);

            // The speech path replaces the settings with ones that carry a GrXML grammar. It is
            // tied to the running subroutine when a subroutine name is set, and otherwise to the
            // workflow of that name.
            if (RecognitionEnabled)
            {
                // The menu is enabled for recognition.
                ConfigProvider configProvider = context.GetExtension<ConfigProvider>();
                IWorkflowEntity workflow = null;
                String subroutineName = MediaRecord.Get(context).GetVariableData<String>(SystemVariableConstants.SubroutineName);

                if (!String.IsNullOrEmpty(subroutineName))
                {
                    // Takes the first configured subroutine whose name matches; null when none
                    // matches.
                    workflow = configProvider.Subroutines.Query<Subroutine>(sub => sub.FirstOrDefault(n => n.Name == subroutineName));
                }
                else
                {
                    // Takes the first configured workflow whose name matches workflowName; null
                    // when none matches.
                    workflow = configProvider.Workflows.Query<Callflow>(workFlows => workFlows.FirstOrDefault(n => n.Name == workflowName));
                }

                string grammarFile = string.Empty;

                if (workflow != null)
                {
                    // The grammar file name is built from the workflow's ID and this activity's
                    // ID, so each menu in each workflow has its own grammar.
                    grammarFile = SpeechHelper.FormatGrammarFileName(workflow.ID.ToString(), ID.ToString());
                    
                    Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "Speech grammar file: [{0}] ", grammarFile);

                    // Rebuilds the settings with the same digit limits as the plain path, adding
                    // recognition on, the confidence threshold and the grammar file.
                    setting =
                        new VariableCollectionSetting
                        {
                            MaxDigitCollect = 999,
                            MinDigitCollect = 1,
                            GreetingPromptRefID = InstructionPromptRefID,
                            VariableRefID = Guid.NewGuid(),
                            TerminatingDigit = string.Empty,
                            RecognitionEnabled = this.RecognitionEnabled,
                            ConfidenceThreshold = this.ConfidenceThreshold,
                            SpeechGrammarType = GrammarTypes.GrXML,
                            SpeechGrammar = grammarFile,
                        };

                    context.SetValue(CollectedDataSettingsVariable, setting);

                    context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
                }
                else
                {
                    Logger.Log(Level.Error, LoggingTokens.GetRedirectToken(mediaRecord), "Unable to detect the running workflow subroutine to allocate the proper grammar file. Branch to failure.");
                    // Without a matching workflow there is no grammar, so Body is never scheduled
                    // and the call goes to FailureBranch.
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                // Plain digit collection uses the settings stored at the top without speech
                // fields.
                context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
            }
        }

        /// <summary>
        /// Replaces each token of the form &lt;&lt;Name&gt;&gt; with the Data of the media-record
        /// variable whose name includes the delimiters. For "Hi &lt;&lt;A&gt;&gt; and
        /// &lt;&lt;B&gt;&gt;" with A = "x" and B unset, "&lt;&lt;A&gt;&gt;" at index 3 ends at 6,
        /// so Substring(3, 5) is looked up and replaced. That gives "Hi x and &lt;&lt;B&gt;&gt;",
        /// after which &lt;&lt;B&gt;&gt; is skipped and stays as it is.
        /// </summary>
        private string ReplaceRuntimeVariableValues(IMediaRecord mediaRecord, string text)
        {
            string result = text;
            int searchFrom = 0;
            int start;
            int end;

            // A token with no value is left in place and the search moves past it.
            while ((start = result.IndexOf("<<", searchFrom)) >= 0 && (end = result.IndexOf(">>", start)) >= 0)
            {
                string variableName = result.Substring(start, end - start + 2);
                LittleCallVariable variable = mediaRecord.GetVariable(variableName);
                if ((variable != null) && (variable.Data != null))
                {
                    // string.Replace swaps every occurrence of the token, and the search keeps its
                    // position because the text before it has changed.
                    result = result.Replace(variableName, variable.Data.ToString());
                }
                else
                {
                    // Moving searchFrom past the closing ">>" stops the loop from finding the same
                    // unresolved token again.
                    searchFrom = end + 2;
                }
            }

            return result;
        }

        /// <summary>
        /// Decides the outcome after Body completes. Empty collected data counts as a timeout and
        /// moves toward TimeoutBranch or FailureBranch. Otherwise the input is stored in the media
        /// record and matched against the child branches, with the invalid-input limit applied when
        /// nothing matches.
        /// </summary>
        protected override void ScheduleNextAction(NativeActivityContext context)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            // Timeout
            if (string.IsNullOrEmpty(CollectDataOutVariable.Get(context)))
            {
                // Clears the last collected digits so that conditions and reports do not see input
                // from an earlier try.
                mediaRecord.UpdateVariableData(SystemVariableConstants.LastMenuCollectedDigits, string.Empty);

                // increment timeout count
                int timeoutCount = mediaRecord.GetVariableData<int>(cAttemptedTimeoutCountVarName) + 1;
                LittleCallVariable timeoutCountVar = mediaRecord.CreateOrGetRuntimeVariable(cAttemptedTimeoutCountVarName);
                mediaRecord.UpdateVariableData(timeoutCountVar.ID, timeoutCount, timeoutCountVar, false);

                // The log predicts the branch from the limit alone; the fault flag checked below
                // can still send the call to FailureBranch.
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}>  No input attempted [{2}] out of [{3}] -> scheduling up [{4}] ",
                    this, DisplayName, timeoutCount, AttemptsTimeout, timeoutCount < AttemptsTimeout ? "TimeoutBranch" : "FailureBranch");

                // We schedule the TimeoutBranch if we are below the timeout attempts. Otherwise we schedule the failure branch.
                // Additionally check if we didn't have a fault in the menu body.
                if (!context.GetValue(MenuBodyHasFaultedVariable) &&
                    (timeoutCount < AttemptsTimeout))
                {
                    ScheduleNextAction(TimeoutBranch, context);
                }
                else
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                // Input was detected in the menu activity.  Now we should iterate through the list of branches to see if they match the digits entered.
                // The one that matches will be returned (it is now an object).

                // Capture the input if present for EAA       
                if (RecognitionEnabled)
                {
                    // A speech result is stored by its recognized item; raw output that does not
                    // parse as a SpeechResult is stored unchanged.
                    var tempCollectValue = CollectDataOutVariable.Get(context);

                    SpeechResult speechResult = null;
                    if (SpeechResult.TryParse(tempCollectValue, out speechResult))
                    {
                        mediaRecord.UpdateVariableData(SystemVariableConstants.LastMenuCollectedDigits, speechResult.Item);
                        mediaRecord.UpdateVariableData(SystemVariableConstants.LastDataCollected, speechResult.Item);
                        // Confidence is scaled to a percentage, so 0.85 is stored as 85.
                        mediaRecord.UpdateVariableData(VoiceVariableConstants.LastRecoginitionConfidence, speechResult.Confidence * 100d);
                    }
                    else
                    {
                        mediaRecord.UpdateVariableData(SystemVariableConstants.LastMenuCollectedDigits, tempCollectValue);
                        mediaRecord.UpdateVariableData(SystemVariableConstants.LastDataCollected, tempCollectValue);
                    }
                }
                else
                {
                    mediaRecord.UpdateVariableData(SystemVariableConstants.LastMenuCollectedDigits, CollectDataOutVariable.Get(context));
                    mediaRecord.UpdateVariableData(SystemVariableConstants.LastDataCollected, CollectDataOutVariable.Get(context));
                }

                // EvaluateConditions returns its pick as object; only an Activity result is
                // treated as a matched branch, and a null cast result falls to the invalid-input
                // handling.
                Activity nextActivity = EvaluateConditions(context) as Activity;

                if (nextActivity != null)
                {
                    ScheduleNextActivity(nextActivity, context);
                }
                else
                {
                    // The count is only read here; with AttemptsInvalidDigit 3, the test below
                    // sends counts 0 and 1 to NoMatchBranch and 2 or more to FailureBranch.
                    int invalidAttemptCount = mediaRecord.GetVariableData<int>(cAtttempedInvalidInputCountVarName);

                    Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}> did not find a match [{2}] -> scheduling up [{3}] ",
                        this, DisplayName, CollectDataOutVariable.Get(context), invalidAttemptCount < AttemptsInvalidDigit ? "NoMatchBranch" : "FailureBranch");

                    if (invalidAttemptCount < AttemptsInvalidDigit - 1)
                    {
                        ScheduleNextAction(NoMatchBranch, context);
                    }
                    else
                    {
                        ScheduleNextAction(FailureBranch, context);
                    }
                }
            }
        }

        /// <summary>
        /// When a reporting provider is present, the chosen branch and the last collected digits
        /// are reported before scheduling. In that case the activity must be a Branch, since the
        /// casts are dereferenced. Completion and fault go to the base class handlers.
        /// </summary>
        protected override ActivityInstance ScheduleNextActivity(Activity activity, NativeActivityContext context)
        {
            IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();

            if (reportingProvider != null)
            {
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "[{0}] - Condition branch result - Branch Name: {1} Condition Name: {2}", this, activity.DisplayName, this.DisplayName);

                reportingProvider.ConditionBranchResult(context.WorkflowInstanceId, MediaRecord.Get(context),
                    activity.DisplayName, ((activity as Branch).SystemName),
                    MediaRecord.Get(context).GetVariableData<string>(SystemVariableConstants.LastMenuCollectedDigits),
                    false, DisplayName, SystemName);

                reportingProvider.SetConditionRepeat(MediaRecord.Get(context), (activity as Branch).DisplayName, (activity as Branch).SystemName);
            }

            return context.ScheduleActivity(activity, OnChildActivityCompleted, OnChildActivityFaulted);
        }

        /// <summary>
        /// Scans ChildBranches in order and returns the first branch whose digit-pattern condition
        /// matches, or NoMatchBranch when none does. A branch without a condition wins at once and
        /// ends the scan, so branches after it are never tried. Conditions of other types are
        /// skipped.
        /// </summary>
        protected override object EvaluateConditions(NativeActivityContext context)
        {
            object pickedBranch = NoMatchBranch;
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            foreach (Branch aBranch in ChildBranches)
            {
                if (aBranch.Condition == null)
                {
                    // This is the "Otherwise" condition with no specific condition.
                    pickedBranch = aBranch;
                    break;
                }

                // Writes the compared value into the condition object itself before evaluating it;
                // for speech it is the recognized item when the output parses as a SpeechResult.
                Conditions.ConditionDigitPattern digitPattern = aBranch.Condition as Conditions.ConditionDigitPattern;

                if (digitPattern != null)
                {
                    if (RecognitionEnabled)
                    {
                        SpeechResult speechResult = null;
                        if (SpeechResult.TryParse(CollectDataOutVariable.Get(context), out speechResult))
                        {
                            digitPattern.ValueToCompareAgainst = speechResult.Item;
                        }
                        else
                        {
                            digitPattern.ValueToCompareAgainst = CollectDataOutVariable.Get(context);
                        }
                    }
                    else
                    {
                        digitPattern.ValueToCompareAgainst = CollectDataOutVariable.Get(context);
                    }

                    // LastMenuCollectedDigits was written by ScheduleNextAction before this runs;
                    // when the variable is masked, only its masked form is logged.
                    LittleCallVariable lastMenuCollectedDigits = mediaRecord.GetVariable(SystemVariableConstants.LastMenuCollectedDigits);
                    if (lastMenuCollectedDigits.MaskType != VariableMaskType.NoMask)
                    {
                        Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}> User Input Digits [{2}]", this, DisplayName, lastMenuCollectedDigits.MaskedData);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}> User Input Digits [{2}]", this, DisplayName, digitPattern.ValueToCompareAgainst);
                    }

                    // The first condition that evaluates true wins, so branch order decides
                    // overlapping patterns.
                    if (aBranch.Condition.Evaluate(aBranch, context, mediaRecord))
                    {
                        pickedBranch = aBranch;
                        break;
                    }
                }
            }
            return pickedBranch;
        }

        /// <summary>
        /// Adds metadata errors for an unset instruction prompt, a timeout limit above 60000,
        /// negative delays, no Branch children and, when recognition is on, a confidence threshold
        /// outside 0 to 100.
        /// </summary>
        protected override void Validate(NativeActivityMetadata aMetadata)
        {
            if (InstructionPromptRefID == Guid.Empty)
            {
                CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.MenuInstructionsNotConfigured);
            }

            if (AttemptsTimeout > 60000)
            {
                CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.MenuTimeoutTooGreat);
            }

            if (MultiDigitDelay < TimeSpan.Zero)
            {
                CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.MenuMultiDigitDelayNotSet);
            }

            if (NoDigitTimeout < TimeSpan.Zero)
            {
                CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.MenuNoDigitTimeoutNotSet);
            }

            // Only Branch children count; a menu with other children but no Branch is still an
            // error.
            if (ChildBranches.OfType<Branch>().Count() == 0)
            {
                CacheError(aMetadata, typeof(MenuActivity).GetProperty("ChildBranches"), global::Elderix.Routing.Workflow.Activities.Properties.Resources.Error_NoBranchesConfigured);
            }

            if (RecognitionEnabled)
            {
                if ((ConfidenceThreshold < 0) || (ConfidenceThreshold > 100))
                {
                    CacheError(aMetadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.InvalidRange);
                }
            }
        }

        #region Completion and Fault events

        /// <summary>
        /// Normal completion of Body; routing is left entirely to ScheduleNextAction.
        /// </summary>
        void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            ScheduleNextAction(context);
        }

        /// <summary>
        /// Zeroes the counters, logs the error and sets the fault flag. It then handles the fault
        /// so it does not spread up the workflow, and cancels the remaining children. Any later
        /// empty result is therefore routed to FailureBranch instead of TimeoutBranch.
        /// </summary>
        void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            // Reset all internal state modifications we have done.
            ResetInternalStateValues(mediaRecord);

            Log(context, Level.Error, String.Format("BodyFaulted - Request branching to Failure Branch. Exception [{0}]", exception.Message));

            // Mark the MenuBodyHasFaulted state to avoid that we would unecessarily execute the TimeoutBranch after the body activity has faulted.
            context.SetValue(MenuBodyHasFaultedVariable, true);
            // Marks the fault as handled so the workflow keeps running instead of terminating.
            context.HandleFault();

            // Cancel any other children and cleanly let the currently executing workflow finish
            context.CancelChildren();
        }

        #endregion

        #region IBookmarkable Members

        /// <summary>
        /// Collects the Branch children that are bookmarkable, then adds the handlers of
        /// TimeoutBranch, NoMatchBranch and FailureBranch when they are bookmarkable and not
        /// already listed, so each appears once.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> _Children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if ((TimeoutBranch.Handler as IBookmarkable) != null && !_Children.Contains(TimeoutBranch.Handler as IBookmarkable))
            {
                _Children.Add(TimeoutBranch.Handler as IBookmarkable);
            }

            if ((NoMatchBranch.Handler as IBookmarkable) != null && !_Children.Contains(NoMatchBranch.Handler as IBookmarkable))
            {
                _Children.Add(NoMatchBranch.Handler as IBookmarkable);
            }

            if ((FailureBranch.Handler as IBookmarkable) != null && !_Children.Contains(FailureBranch.Handler as IBookmarkable))
            {
                _Children.Add(FailureBranch.Handler as IBookmarkable);
            }

            return _Children;
        }

        /// <summary>
        /// A bookmark equal to this activity's own runs Execute again, which then finds the index
        /// state and leaves the counters in place. A bookmark for a child branch schedules it
        /// through ScheduleNextActivity, so it is reported again. A bookmark for a timeout,
        /// no-match or failure handler schedules that delegate.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                this.Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable branch = this[bookmark];

                if (ChildBranches.Contains(branch as Activity))
                {
                    ScheduleNextActivity((branch as Activity), context);
                }
                else if (this[bookmark] == TimeoutBranch.Handler)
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
            else
            {
                // A bookmark that is neither this activity's own nor one of its bookmarkable
                // children cannot be resumed here.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        #endregion

    }
}
