/*
 * Implements a call state that plays a prompt and gathers DTMF digits. Collection ends on a
 * terminating digit, on reaching a digit limit, or on a timeout; the state then stores the digits
 * in the call record and chooses the next child by the outcome. Execute runs first: it stops
 * earlier playback, clears the stored digit variables, fails at once if the attempt limit is
 * reached, and otherwise starts the play and empties the digit list. Each later key press arrives
 * in HandleDigitMessage and each timeout arrives in HandleTimeoutMessage. Both handlers share the
 * digit list, the call record and the attempts machine. The attempts machine is reset in the
 * constructor and incremented on every finishing path. UpdateVariable writes the result both to
 * the configured variable and to "<<LastCollectedDigits>>", converting it by variable type.
 */
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow;
using System.Linq;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// This is an ActivityState to collect digits, update the call record and then transition to the next state.
    /// </summary>
    public partial class ActivityStateCollectDigits : ActivityStatePlay
    {
        /// <summary>
        /// Set only by the second constructor; the first constructor leaves it null, and Execute
        /// and CleanUpVariable check for that.
        /// </summary>
        protected VariableCollectionSetting CollectionSettings { get; set; }
        /// <summary>
        /// Fetched once at construction and reused by every later read and write of variables.
        /// </summary>
        protected CallRecord CallRecord { get; set; }

        private const string cStateName = "stCollectDigits";

        //
        // These are defined constants that are used through out this class
        //
        private const int c_MaxCollectedDigits = 128;
        //The maximum number of collected digits

        private ActivityStateMachineAttempts m_attempts;

        /// <summary>
        /// Takes the prompt by ID and the timeout in milliseconds, and has no collection settings.
        /// </summary>
        public ActivityStateCollectDigits(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid promptsInstructionsId, int timeoutMS)
            : base(context, stateMachine, string.Empty, promptsInstructionsId, timeoutMS)
        {
            CollectedDigits = new List<eDigit>();

            CallRecord = context.GetCallRecord();

            if (stateMachine != null)
            {
                // The cast yields null for a machine that is not an attempts machine, so Reset is
                // only called when the cast succeeds.
                m_attempts = stateMachine as ActivityStateMachineAttempts;
                if (m_attempts != null)
                {
                    m_attempts.Reset(context);
                }
            }
        }

        /// <summary>
        /// The greeting prompt comes from the collection settings, so collectionSettings must not
        /// be null here.
        /// </summary>
        public ActivityStateCollectDigits(ActivityExecutionContext context, ActivityStateMachine stateMachine, VariableCollectionSetting collectionSettings, int timeoutNoDigit)
            : base(context, stateMachine, string.Empty, collectionSettings.GreetingPromptRefID, timeoutNoDigit)
        {
            CollectedDigits = new List<eDigit>();
            CollectionSettings = collectionSettings;

            CallRecord = context.GetCallRecord();

            if (stateMachine != null)
            {
                // As in the first constructor, attempts are counted only when the machine is an
                // attempts machine, and the count starts from a fresh reset.
                m_attempts = stateMachine as ActivityStateMachineAttempts;
                if (m_attempts != null)
                {
                    m_attempts.Reset(context);
                }
            }
        }

        public override string StateIdentifier
        {
            get
            {
                //This is required by the ActivityStateBase and is used to determine how to route what activity to run
                return cStateName;
            }
        }

        /// <summary>
        /// The stop request and the cleanup of variables happen before base.Execute, so values from
        /// an earlier pass are gone before this pass begins.
        /// </summary>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            //
            // Stop the last prompt
            //
            WFPromptHelper.Stop(Guid.NewGuid(), executionContext);

            //
            // Cleanup our variable
            //
            CleanUpVariable();

            // The limit is checked before anything plays. When it is reached, the state returns a
            // failed result whose child is the failure child, and it sets the activity's return
            // code to FailedMaxAttempts.
            if (m_attempts.IsMaxAttemptsReached())
            {
                Logger.Log(Level.Verbose, executionContext.GetLoggingToken(), string.Format("{0} - Max Attempts Reached ({1}). Failing...", executionContext.Activity, m_attempts.MaxAttempts));
                ActivityStateExecutionResult resultfailed = ActivityStateExecutionResult.CreateInstance(this);
                resultfailed.ExecutionSuccess = false;
                resultfailed.Child = GetFailureChild();
                (executionContext.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.FailedMaxAttempts;
                return resultfailed;
            }

            ActivityStateExecutionResult result = base.Execute(executionContext);
            // The log names the configured variable when there is one; otherwise it names the
            // fallback "<<LastCollectedDigits>>".
            if (CollectionSettings != null && CollectionSettings.GetVariable() != null)
            {
                Logger.Log(Level.Verbose, executionContext.GetLoggingToken(), string.Format("{0} - Collecting Digits for [{1}].", executionContext.Activity, CollectionSettings));
            }
            else
            {
                Logger.Log(Level.Info, executionContext.GetLoggingToken(), string.Format("{0} - Collecting Digits in [{1}].", executionContext.Activity, "<<LastCollectedDigits>>"));
            }
            // The digit list is emptied after base.Execute, so only digits pressed during this
            // pass count.
            if (CollectedDigits == null)
            {
                CollectedDigits = new List<eDigit>();
            }
            else
            {
                CollectedDigits.Clear();
            }
            return result;
        }

        /// <summary>
        /// Every timeout counts as one attempt. If no digit was pressed, the return code becomes
        /// NoInput and the retry or fail choice is made in ProcessTimeoutAttempts. If some digits
        /// were pressed, the partial entry is stored and treated as Success.
        /// </summary>
        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext context, ActivityTimeoutEventArgs timeoutResponse)
        {
            ActivityStateBase result = null;

            Token loggingToken = context.GetLoggingToken();

            Logger.Log(Level.Verbose, loggingToken, string.Format("{0} - Timed out. Collected Digits count [{1}]", this, CollectedDigits.Count));

            m_attempts.IncrementAttempt();

            //No DTMF Collected
            if (CollectedDigits.Count == 0)
            {
                var activity = context.Activity as IActivityReturnCode;
                if (activity != null)
                    activity.ReturnCode = eActivityReturns.NoInput;
                result = ProcessTimeoutAttempts(context);
            }
            else //Some Digits Collected - store them and continue
            {
                UpdateVariable(CallRecord, CollectionSettings.GetVariable(), CollectedDigits, loggingToken, context);
                result = GetChild(eActivityReturns.Success);
            }

            //Reset the Timeout so that this State will not end up waiting forever
            if (context.Activity is ActivityCollectDigits)
            {
                ResetTimeout(context, (context.Activity as ActivityCollectDigits).NoDigitTimeout);
            }
            return result;
        }

        /// <summary>
        /// Decides whether each key press is kept as a digit or ends collection. The terminating
        /// digit itself is never added to the list.
        /// </summary>
        protected override ActivityStateBase HandleDigitMessage(ActivityExecutionContext executionContext, TelephonyResponseDTMFDigit digitResponse)
        {
            ActivityStateBase result = null;

            // analyze digit to see if it should be collected
            string digit = TelephonyHelper.ConvertDigitToChar(digitResponse.Digit).ToString();
            // TerminatingDigit is a comma-separated list. For example, with "#,*" a press of "#"
            // matches and ends collection, while "5" matches nothing and is collected.
            string termDigits = CollectionSettings.TerminatingDigit;

            //Should We Collect this digit?
            if (!termDigits.Split(new[] { "," }, StringSplitOptions.None).Where(c => c == digit).Any())
            {
                CollectedDigits.Add(digitResponse.Digit);

                //Reached the maximum allowed digits - stop collecting, and process
                if ((CollectionSettings.MaxDigitCollect > 0 && CollectedDigits.Count >= CollectionSettings.MaxDigitCollect) || CollectedDigits.Count >= c_MaxCollectedDigits)
                {
                    m_attempts.IncrementAttempt();
                    Token loggingToken = executionContext.GetLoggingToken();
                    UpdateVariable(CallRecord, CollectionSettings.GetVariable(), CollectedDigits, loggingToken, executionContext);

                    // The timeout is unregistered, so no timeout can arrive after the state has
                    // already chosen its child.
                    UnregisterForTimeoutEvent(executionContext);

                    result = GetChild(eActivityReturns.Success);

                    Logger.Log(Level.Verbose, loggingToken, string.Format("{0} - Maximum amount of digits reached ({1}). Collected Digits Count {2}", this, CollectionSettings.MaxDigitCollect, CollectedDigits.Count));
                }
                else //Not Time To Stop collecting more digits
                {
                    //
                    // Reset the timer to use the  'in between digit delay'
                    //
                    if (executionContext.Activity is ActivityCollectDigits)
                    {
                        ResetTimeout(executionContext, (executionContext.Activity as ActivityCollectDigits).InBetweenDigitDelay);
                    }
                    else
                    {
                        ResetTimeout(executionContext);
                    }

                    //Stop play back process.
                    WFPromptHelper.Stop(Guid.NewGuid(), executionContext, 50);
                }
            }
            else //Terminating Digit was pressed 
            {
                // For example, with MinDigitCollect 4, pressing two digits and then "#" gives
                // MinTerminatingDigitsNotReached. The two digits are still stored in the
                // variables.
                if (CollectionSettings.MinDigitCollect > CollectedDigits.Count)
                {
                    m_attempts.IncrementAttempt();
                    (executionContext.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.MinTerminatingDigitsNotReached;
                    Token loggingToken = executionContext.GetLoggingToken();
                    UpdateVariable(CallRecord, CollectionSettings.GetVariable(), CollectedDigits, loggingToken, executionContext);

                    UnregisterForTimeoutEvent(executionContext);

                    result = GetChild(eActivityReturns.MinTerminatingDigitsNotReached);

                    Logger.Log(Level.Warning, loggingToken, string.Format("{0} - Terminating Digit Reached ({1}). Collected Digits Count {2} was less than the Min Digits required which is  {3}", this, CollectionSettings.TerminatingDigit, CollectedDigits.Count, CollectionSettings.MinDigitCollect));
                }
                else
                {
                    // Enough digits have been pressed, so the digits are stored, the timeout is
                    // dropped and the Success child is chosen.
                    m_attempts.IncrementAttempt();
                    Token loggingToken = executionContext.GetLoggingToken();
                    UpdateVariable(CallRecord, CollectionSettings.GetVariable(), CollectedDigits, loggingToken, executionContext);

                    UnregisterForTimeoutEvent(executionContext);

                    result = GetChild(eActivityReturns.Success);

                    Logger.Log(Level.Warning, loggingToken, string.Format("{0} - Terminating Digit Reached ({1}). Collected Digits Count {2}", this, CollectionSettings.TerminatingDigit, CollectedDigits.Count));
                }
            }
            return result;
        }

        /// <summary>
        /// Clears "&lt;&lt;LastCollectedDigits&gt;&gt;" and, when settings exist, the configured
        /// variable. It does nothing when there is no call record.
        /// </summary>
        protected void CleanUpVariable()
        {
            if (CallRecord != null)
            {
                TelephonyActivityHelper.CleanVariable(CallRecord, "<<LastCollectedDigits>>");

                if (CollectionSettings != null)
                {
                    CleanVariable(CallRecord, CollectionSettings.GetVariable());
                }
            }
        }

        /// <summary>
        /// The caller has already counted this attempt. Below the limit, an
        /// ActivityIncomingCallback returns this same state with its child set to NoInputCallback,
        /// and any other activity goes to the NoInput child. At the limit, the count is reset and
        /// the failure child is chosen.
        /// </summary>
        protected virtual ActivityStateBase ProcessTimeoutAttempts(ActivityExecutionContext context)
        {
            ActivityStateBase result = null;

            Activity currentActivity = context.Activity;

            if (!m_attempts.IsMaxAttemptsReached())
            {
                //If this point is hit, then no DTMF digits were collected in the allowed time
                if (currentActivity is ActivityIncomingCallback)
                {//Going to the incoming callback activity will re-initialize the call activity
                    result = this;
                    result.SetChild(this, eActivityReturns.NoInputCallback);
                }
                else
                {
                    result = GetChild(eActivityReturns.NoInput);
                }
            }
            else
            {
                m_attempts.Reset(context);
                result = GetFailureChild();
            }

            return result;
        }

        /// <summary>
        /// Writes nothing unless there is a variable and at least one digit. If the call record
        /// lacks the variable, a clone is added first. Then the same converted value goes to
        /// "&lt;&lt;LastCollectedDigits&gt;&gt;", with type and format details, and to the
        /// variable's ID.
        /// </summary>
        protected void UpdateVariable(CallRecord callRecordInstance, ICallVariable variable, List<eDigit> collectedDigits, Token token, ActivityExecutionContext executionContext)
        {
            string collectedDigitsToString = TelephonyHelper.ConvertDigitListToString(collectedDigits);
            DateTime dateTimeValue = DateTime.MinValue;

            if (variable != null && collectedDigits != null && collectedDigits.Count > 0)
            {

                Logger.Log(Level.Verbose, token, string.Format("{0} - Updating Variable {1}.", this, variable.Name));

                if (callRecordInstance.GetVariable(variable.ID) == null)
                {
                    callRecordInstance.UpdateVariableData(variable.Clone() as ICallVariable);
                }

                // A date/time entry is parsed into a DateTime. When either format's integer value
                // is -1, the extracted string form is stored; otherwise the DateTime itself is
                // stored.
                if (variable.VariableType == VariableType.DTMFDATETIME)
                {
                    dateTimeValue = TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime(collectedDigitsToString, variable.DateFormatType, variable.TimeFormatType);
                    string extractedDateTimeValue = TelephonyHelper.ExtractDateTimeValue(dateTimeValue, variable.DateFormatType, variable.TimeFormatType);

                    if ((int)variable.DateFormatType == -1)
                    {
                        callRecordInstance.UpdateVariableData("<<LastCollectedDigits>>", extractedDateTimeValue, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType);
                        callRecordInstance.UpdateVariableData(variable.ID, extractedDateTimeValue);
                    }
                    else if ((int)variable.TimeFormatType == -1)
                    {
                        callRecordInstance.UpdateVariableData("<<LastCollectedDigits>>", extractedDateTimeValue, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType);
                        callRecordInstance.UpdateVariableData(variable.ID, extractedDateTimeValue);
                    }
                    else
                    {
                        callRecordInstance.UpdateVariableData("<<LastCollectedDigits>>", dateTimeValue, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType);
                        callRecordInstance.UpdateVariableData(variable.ID, dateTimeValue);
                    }
                }
                else
                {
                    // Numeric types are parsed as a double, and a failed parse leaves 0. With
                    // DollarsAndCents, "1250" becomes 12.5 and is stored as "12.50"; otherwise
                    // "0042" is stored as "42".
                    if (variable.VariableType == VariableType.DTMFCURRENCY ||
                        variable.VariableType == VariableType.DTMFNUMBER ||
                        variable.VariableType == VariableType.DTMFPERCENT)
                    {
                        double doubleValue = 0;

                        double.TryParse(collectedDigitsToString, out doubleValue);

                        string updatedDoubledValue = string.Empty;

                        if (variable.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
                        {
                            updatedDoubledValue = (doubleValue / 100.0).ToString("f2");
                        }
                        else
                        {
                            updatedDoubledValue = doubleValue.ToString();
                        }

                        callRecordInstance.UpdateVariableData("<<LastCollectedDigits>>", updatedDoubledValue, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType);
                        callRecordInstance.UpdateVariableData(variable.ID, updatedDoubledValue);
                    }
                    else
                    {
                        // Any other type stores the raw digit string, so leading zeros are kept.
                        callRecordInstance.UpdateVariableData("<<LastCollectedDigits>>", collectedDigitsToString, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType);
                        callRecordInstance.UpdateVariableData(variable.ID, collectedDigitsToString);
                    }
                }
            }
            else
            {
                Logger.Log(Level.Verbose, token, string.Format("{0} - Can't update Variable. No variable or digits collected. Digits Collected Count: {1}", this, collectedDigits.Count));
            }
        }

        /// <summary>
        /// Clears the variable by its ID, and does nothing for a null variable.
        /// </summary>
        protected static void CleanVariable(CallRecord callRecordInstance, ICallVariable variable)
        {
            if (variable != null)
            {
                callRecordInstance.ClearVariableData(variable.ID);
            }
        }
    }
}
