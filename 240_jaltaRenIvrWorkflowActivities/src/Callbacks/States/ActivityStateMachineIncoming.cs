/*
 * Drives the inbound callback negotiation: collect and confirm the caller's number, optionally
 * record a message and take a preferred date and time, then submit the callback request.
 * BuildStateTree chains confirm-digit states from ActivityStateHelper with validator states. The
 * validators ValidateRequestedPhoneNumber and ValidatePreferredTime read the collected call
 * variables back from the call record. They write the accepted values onto
 * activity.CallbackRequest. Optional sections are spliced onto the TRUE branches of the
 * phone-number section according to the plan's IsEnabledRecording and IsEnabledPreferredTime
 * flags. Every path ends in BuildCallbackDecisionMenu, whose insert/update state stores the
 * request.
 */
namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Workflow.ComponentModel;
    using Csla;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Timezone;
    using jaltaRen.Ivr.Common;
    using jaltaRen.Ivr.Workflow.Activities.User_Input.States;
    using jaltaRen.Workflow.Telephony;
    using jaltaRen.Workflow.Telephony.Activities;
    using CallbackPlan = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks.CallbackPlan;
    using PhoneNumberType = jaltaRen.Ivr.Common.DataContracts.PhoneNumberType;

    /// <summary>
    /// Entry point for the Scheduled callback Negotiation.
    /// </summary>
    public class ActivityStateMachineIncoming : jaltaRen.Workflow.Telephony.Activities.ActivityStateMachineAttempts
    {
        /// <summary>
        /// Digit maxlength  value for callback time - HH:mm.
        /// </summary>
        private int c_DateTimeLength = 8;
        
        /// <summary>
        /// Digit maxlength value for callback time HH:mmAM/PM.
        /// </summary>
        private int c_DateTimeAMPMLength = 14;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateMachineIncoming"/> class.
        /// </summary>
        public ActivityStateMachineIncoming()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateMachineIncoming"/> class.
        /// </summary>
        /// <param name="context">The execution context.</param>
        /// <param name="stateMachine">The state machine.</param>
        public ActivityStateMachineIncoming(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, 3)
        {
        }

        /// <summary>
        /// Builds the state tree for this instance.
        /// </summary>
        /// <param name="context">The execution context.</param>
        /// <returns>Return the entry point of the State Machine </returns>
        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            // Remains null if the activity or its DeviceID is missing; the method then returns
            // null after logging.
            ActivityStateBase root = null;

            DateTime processTime = DateTime.Now;

            ActivityIncomingCallback activity = ActivityHelper.GetActivity<ActivityIncomingCallback>(context);

            ActivityStateBase confirmationCallerPhoneState = null;

            // Timeout in milliseconds handed to both confirm-digit sections.
            int validatorTimeout = 5000;

            // Only the activity and DeviceID are checked here; CallbackPlan is dereferenced
            // without a null check.
            if (activity != null && activity.DeviceID != null)
            {
                //// Create Collect digits
                CallbackPlan callbackPlan = activity.CallbackPlan;
                // Accepts 1 to 20 digits for the callback number, ended by any of the plan's
                // terminating digits after name-to-digit conversion.
                VariableCollectionSetting variableCollectionTwoAttempts = new VariableCollectionSetting
                                                                          {
                                                                              GreetingPromptRefID = callbackPlan.RequestPhoneNumberPromptId,
                                                                              MaxDigitCollect = 20,
                                                                              MinDigitCollect = 1,
                                                                              TerminatingDigit =
                                                                                  ConvertEnumValuesToStringValues(
                                                                                      callbackPlan.TerminatingDigit)
                                                                          };

                // Binds the collection to the "<<LastCollectedDigits>>" variable, the same key
                // ValidateRequestedPhoneNumber later reads from the call record.
                variableCollectionTwoAttempts.VariableRefID =
                    SystemVariableConstants.CallVariableMapping.Where(
                        c => c.Key == "<<LastCollectedDigits>>").FirstOrDefault().Value;

                // Get the confirmation section
                root =
                ActivityStateHelper.CreateCollectedDigitPlayBackConfirmState(
                    context,
                    this,
                    callbackPlan.SubmitNumberPromptId,
                    new List<VariableCollectionSetting> { variableCollectionTwoAttempts },
                    new List<eActivityReturns> { eActivityReturns.USERENTEREDNO, eActivityReturns.ANYKEY },
                    eActivityReturns.USERENTEREDYES,
                    this.MaxAttempts,
                    validatorTimeout,
                    null);


                // The FALSE branch built by the helper; its DLVALIDDIGITS outcome is pointed back
                // at itself below.
                ActivityStateBase maxOption = root.GetChild(eActivityReturns.FALSE);
                // A timeout on the phone-number section plays the goodbye prompt.
                root.SetChild(new ActivityStatePlay(context, this, SystemPromptsConstants.GoodbyePrompt.ID), eActivityReturns.TIMEOUT);
                maxOption.SetChild(maxOption, eActivityReturns.DLVALIDDIGITS);

                // The invalid-number prompt comes from the plan, and root is passed in as the
                // state tied to this validator.
                ActivityStateValidator validateNumber =
                    new ActivityStateValidator(
                        context,
                        this,
                        ValidateRequestedPhoneNumber,
                        activity.CallbackPlan.InvalidNumberPromptId,
                        root);

                // Kept so the recording section can be given the phone-number entry state.
                confirmationCallerPhoneState = root;
                ActivityStateBase yesOption = confirmationCallerPhoneState.GetChild(eActivityReturns.TRUE);

                // Confirming the number, with TRUE or USERENTEREDYES, runs the number validator; a
                // validator timeout restarts the number collection.
                yesOption.SetChild(validateNumber, eActivityReturns.TRUE, eActivityReturns.USERENTEREDYES);
                validateNumber.SetChild(root, eActivityReturns.TIMEOUT);

                ////
                //// 2.-Callback Decision Menu
                ////
                ActivityStateBase callbackDecisionMenu = this.BuildCallbackDecisionMenu(context);

                ActivityStateBase preferredTimeChoice = null;

                // The preferred-time section exists only when the plan enables it; otherwise
                // preferredTimeChoice stays null and is skipped in the wiring below.
                if (callbackPlan.IsEnabledPreferredTime)
                {

                    // Up to 14 digits are collected for the AM/PM time format and up to 8
                    // otherwise.
                    VariableCollectionSetting variableDayAndTime = new VariableCollectionSetting
                                                                       {
                                                                           GreetingPromptRefID =
                                                                               callbackPlan.CallbackTimePromptId,
                                                                           MaxDigitCollect =
                                                                               callbackPlan.TimeFormatType ==
                                                                               TimeFormatType.AMPM
                                                                                   ?
                                                                                       c_DateTimeAMPMLength
                                                                                   : c_DateTimeLength,
                                                                           MinDigitCollect = 1,
                                                                           TerminatingDigit =
                                                                               ConvertEnumValuesToStringValues(
                                                                                   activity.CallbackPlan.
                                                                                       TerminatingDigit)
                                                                       };

                    // Bound to "<<CallbackPreferredDateTime>>", the variable ValidatePreferredTime
                    // parses.
                    variableDayAndTime.VariableRefID =
                        SystemVariableConstants.CallVariableMapping.Where(
                            c => c.Key == "<<CallbackPreferredDateTime>>").FirstOrDefault().Value;
                    ICallVariable callbackPreferedDateTimeVariable = variableDayAndTime.GetVariable();
                    // A plan set to ddddMMMMMddyyyyhh gives the variable dddyydoMMMdyhh; any other
                    // plan format gives OnlydddyydoMMMddyyyy. The time format is copied unchanged.
                    callbackPreferedDateTimeVariable.DateFormatType = callbackPlan.DateFormatType ==
                                                                      DateFormatType.ddddMMMMMddyyyyhh
                                                                          ? DateFormatType.dddyydoMMMdyhh
                                                                          : DateFormatType.OnlydddyydoMMMddyyyy;
                    callbackPreferedDateTimeVariable.TimeFormatType = callbackPlan.TimeFormatType;

                    // The configured variable is written into the call record now, while the tree
                    // is built, before any digits are collected.
                    CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
                    callRecord.UpdateVariableData(variableDayAndTime.GetVariable());

                    // Also given the phone-number root, like the number validator; its invalid
                    // prompt is the system invalid-preferred-time prompt.
                    ActivityStateValidator validatorTime =
                        new ActivityStateValidator(
                            context,
                            this,
                            ValidatePreferredTime,
                            SystemCallbackPromptsConstants.CallbackPlanInvalidPreferredTimePrompt.ID,
                            root);

                    // Unlike the number section, this helper call receives its validator directly.
                    preferredTimeChoice =
                        ActivityStateHelper.CreateCollectedDigitPlayBackConfirmState(
                            context,
                            this,
                            SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID,
                            new List<VariableCollectionSetting> { variableDayAndTime },
                            new List<eActivityReturns> { eActivityReturns.USERENTEREDNO, eActivityReturns.ANYKEY },
                            eActivityReturns.USERENTEREDYES,
                            this.MaxAttempts,
                            validatorTimeout,
                            validatorTime);

                    // The FALSE branch loops to itself on FALSE, and a validator timeout re-enters
                    // the date-time collection.
                    ActivityStateBase dateTimeMaxOption = preferredTimeChoice.GetChild(eActivityReturns.FALSE);
                    dateTimeMaxOption.SetChild(dateTimeMaxOption, eActivityReturns.FALSE);
                    validatorTime.SetChild(preferredTimeChoice, eActivityReturns.TIMEOUT);

                    // Confirming the date and time runs ValidatePreferredTime.
                    ActivityStateBase yesDateTimeOption = preferredTimeChoice.GetChild(eActivityReturns.TRUE);
                    yesDateTimeOption.SetChild(validatorTime, eActivityReturns.TRUE, eActivityReturns.USERENTEREDYES);

                    ActivityStatePlay playDateTime =
                        new ActivityStatePlay(context, this, SystemPromptsConstants.ConfirmCallbackDateTimePrompt.ID);

                    // A valid time replays the confirm prompt, then moves on to the decision menu.
                    validatorTime.SetChild(playDateTime, eActivityReturns.TRUE);
                    playDateTime.SetChild(callbackDecisionMenu, eActivityReturns.TRUE);
                }


                ActivityStateBase recordingState = null;

                ActivityStateBase noMatchTimeRoot = null;

                if (callbackPlan.IsEnabledRecording)
                {
                    // The recording continues to the preferred-time section when it is enabled,
                    // and to the decision menu otherwise. The phone-number state is passed as the
                    // other link.
                    recordingState =
                        ActivityStateHelper.BuildRecordingTreeState(
                            context,
                            this,
                            callbackPlan.RecordMessagePromptId,
                            Convert.ToInt32(callbackPlan.RecordingTimeout.TotalMilliseconds),
                            activity.Timeout, 
                            confirmationCallerPhoneState, 
                            (callbackPlan.IsEnabledPreferredTime) ? preferredTimeChoice : callbackDecisionMenu,
                            true);

                    if (root == null)
                    {
                        root = recordingState;
                    }
                    else
                    {
                        // Two TRUE steps down from root reach the number validator. Its success
                        // then leads into recording, so recording follows a valid number.
                        noMatchTimeRoot = root.GetChild(eActivityReturns.TRUE);
                        noMatchTimeRoot = noMatchTimeRoot.GetChild(eActivityReturns.TRUE);
                        noMatchTimeRoot.SetChild(recordingState, eActivityReturns.TRUE, eActivityReturns.USERENTEREDYES);
                    }
                }
                else
                {
                    // Here the preferred-time section is attached to root's TRUE child itself, one
                    // level above the validator used in the recording branch.
                    if (preferredTimeChoice != null && root != null)
                    {
                        noMatchTimeRoot = root.GetChild(eActivityReturns.TRUE);
                        noMatchTimeRoot.SetChild(preferredTimeChoice, eActivityReturns.TRUE, eActivityReturns.USERENTEREDYES);
                    }
                }

                // When neither recording nor preferred time is enabled, the confirmed-number state
                // leads straight to the decision menu.
                if (noMatchTimeRoot == null && root != null)
                {
                    noMatchTimeRoot = root.GetChild(eActivityReturns.TRUE);
                    noMatchTimeRoot.SetChild(callbackDecisionMenu, eActivityReturns.TRUE, eActivityReturns.USERENTEREDYES);
                }

                if (root == null)
                {
                    root = callbackDecisionMenu;
                }

                // Whatever the decision menu returns, whether the menu or the insert/update state,
                // ends the machine on TRUE.
                callbackDecisionMenu.SetChild(ActivityStateEnd.Instance, eActivityReturns.TRUE);
            }

            Logger.Log(Level.Performance, LoggingTokens.Performance, string.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s", this, (DateTime.Now.Subtract(processTime).TotalSeconds)), new object[0]);

            return root;
        }

        /// <summary>
        /// Validates the requested preferred time.
        /// </summary>
        /// <param name="context">The execution context.</param>
        /// <returns>Returns true if the time entered is valid.</returns>
        private bool ValidatePreferredTime(ActivityExecutionContext context)
        {
            // Stays false when the variable is missing, so a missing value is rejected.
            bool validTime = false;

            Token token = TelephonyActivityHelper.GetLoggingToken(context);
            Logger.Log(Level.Info, token, string.Format("{0} - Valdating preferred time.", this), new object[0]);

            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
            ActivityIncomingCallback activity = context.Activity as ActivityIncomingCallback;

            // DateTime.TryParse leaves MinValue on a parse failure, and MinValue is always earlier
            // than the current time. An unparsable entry therefore fails the date comparison
            // below.
            DateTime preferredCallDateTime = DateTime.MinValue;
            ICallVariable preferredTimeCallVariable = callRecord.GetVariable("<<CallbackPreferredDateTime>>");

            if (preferredTimeCallVariable != null)
            {
                string preferredTime = preferredTimeCallVariable.Data.ToString();
                DateTime.TryParse(preferredTime, out preferredCallDateTime);
                Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Getting the time region of the Callers phone number {1} ANI {2} .", this, activity.CallbackRequest.CallerPhoneNumber, callRecord.Ani), new object[0]);

                // If the lookup throws, the default time zone is used, as the server's own lookup
                // does when it fails.
                PhoneNumberDataCommand command = new PhoneNumberDataCommand();
                try
                {
                    // Looks up the time zone region from the caller's requested number, the ANI
                    // and the inbound port's DN.
                    command =
                    DataPortal.Execute(new PhoneNumberDataCommand(activity.CallbackRequest.CallerPhoneNumber, callRecord.Ani,  ((Port)TelephonyActivityHelper.GetPort<jaltaRen.Ivr.Workflow.Telephony.WFInboundPort>(context)).DeviceID.DN, PhoneNumberDataCommand.PhoneNumberFunctions.GetTimeZoneRegion));

                }
                catch (Exception ex)
                {
                    VwmLogWrapper.Log(
                        Level.Error,
                        token,
                        string.Format("{0} - Error calling PhoneNumberDataCommand Exception occurred {1}", this, ex.ToString()), TelephonyActivityHelper.GetCallRecord(context));
                    // Setting the fallback on the pre-built command lets the steps after the catch
                    // run unchanged when the lookup throws.
                    command.TimeZoneRegion = jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching.LocationTree.DEFAULT_TIME_ZONE;
                }
                // The time zone id is stored even when the entered time is later rejected.
                activity.CallbackRequest.TimeZoneId = (int)command.TimeZoneRegion;
                Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - preferred time entered is {1}, TimeZone Region is {2} .", this, preferredTime, command.TimeZoneRegion), new object[0]);
                // The entered value is compared with the current time converted to the caller's
                // region. For example, 09:00 entered when it is 10:30 there is rejected.
                if (preferredCallDateTime.CompareTo(LocalDateTime.ConvertTime(DateTime.Now, command.TimeZoneRegion)) < 0)
                {
                    Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - The preferred date/time  entered is {1} which is invalid because its before todays date/time {2}", this, preferredCallDateTime, DateTime.Now), new object[0]);
                    validTime = false;
                }
                else
                {
                    validTime = true;
                }
            }

            // Only an accepted time becomes ClientAvailableFrom; a rejected one leaves the
            // request's previous value.
            if (validTime)
            {
                activity.CallbackRequest.ClientAvailableFrom = preferredCallDateTime;
            }

            return validTime;
        }

        /// <summary>
        /// Validates the requested phone number.
        /// </summary>
        /// <param name="context">The execution context.</param>
        /// <returns>Returns true if the number entered is valid.</returns>
        private bool ValidateRequestedPhoneNumber(ActivityExecutionContext context)
        {
            // Starts true, so when "<<LastCollectedDigits>>" is absent the method returns true and
            // stores an empty CallerPhoneNumber.
            bool validNumber = true;

            Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Valdating the phone number request.", this), new object[0]);

            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
            ActivityIncomingCallback activity = context.Activity as ActivityIncomingCallback;

            CallbackPlan plan = activity.CallbackPlan as CallbackPlan;

            ICallVariable lastDigits = callRecord.GetVariable("<<LastCollectedDigits>>");

            string phoneNumber = string.Empty;
            if (lastDigits != null)
            {
                phoneNumber = lastDigits.Data.ToString();

                // The external minimum is tested first. For example, with an external minimum of
                // 10 and an internal minimum of 4, 11 digits are checked as external and 5 digits
                // count as internal.
                if (phoneNumber.Length >= plan.MinNumberDigitExternalCallbacks)
                {
                    Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Phone number entered was {1}.", this, phoneNumber), new object[0]);
                    // Exclusions are comma-separated prefixes with empty entries dropped. With
                    // "1900,911", the number 19005551234 matches the first prefix and is rejected.
                    string[] exclusionList = plan.ExclusionPhoneNumberList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < exclusionList.Length; i++)
                    {
                        // Matching stops at the first excluded prefix; only numbers long enough
                        // for an external callback are checked against the list.
                        if (lastDigits.Data.ToString().StartsWith(exclusionList[i]))
                        {
                            Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Phone number entered is part of the exlcusion list matched {1}.", this, exclusionList[i]), new object[0]);
                            validNumber = false;
                            break;
                        }
                    }

                    if (validNumber)
                    {
                        activity.CallbackRequest.PhoneNumberType = PhoneNumberType.External;
                    }
                }
                else if (phoneNumber.Length >= plan.MinNumberDigitInternalCallbacks)
                {
                    // Internal-length numbers are accepted without the exclusion check.
                    activity.CallbackRequest.PhoneNumberType = PhoneNumberType.Internal;
                    Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Phone number digits entered {1} which has a length of {2} are less than min external set {3}. The internal callback digit length is {4} ", this, phoneNumber, phoneNumber.Length, plan.MinNumberDigitExternalCallbacks, plan.MinNumberDigitInternalCallbacks), new object[0]);
                }
                else
                {
                    Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Phone number {1} is not valid minimun for internal callback is {2} ", this, phoneNumber, plan.MinNumberDigitInternalCallbacks), new object[0]);
                    // A number shorter than both minimums is rejected and CallerPhoneNumber is
                    // left unchanged.
                    validNumber = false;
                }
            }
            else
            {
                Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - No phone number digits was found in the LastCollectedDigits", this), new object[0]);
            }

            if (validNumber)
            {
                // Only accepted numbers replace the request's CallerPhoneNumber.
                activity.CallbackRequest.CallerPhoneNumber = phoneNumber;
            }

            return validNumber;
        }

        /// <summary>
        /// Converts the enum values to string values.
        /// </summary>
        /// <param name="terminatingDigits">The terminating digits.</param>
        /// <returns>terminating digits list</returns>
        private string ConvertEnumValuesToStringValues(string terminatingDigits)
        {
            List<string> terminatingStringValue = new List<string>();
            // Each comma-separated entry must be an eDigit member name. An empty or unrecognised
            // entry, such as an empty terminating-digit setting, makes Enum.Parse throw.
            terminatingDigits.Split(',').ToList().ForEach(
                c =>
                {
                    terminatingStringValue.Add(((eDigit)(Enum.Parse(typeof(eDigit), c))).GetStringValue());
                });
            // The converted values are rejoined with commas in the original order.
            return string.Join(",", (terminatingStringValue.ToArray()));
        }

        /// <summary>
        /// Builds the callback decision menu.
        /// </summary>
        /// <param name="context">The execution context.</param>
        /// <returns>Returns an activity</returns>
        private ActivityStateBase BuildCallbackDecisionMenu(ActivityExecutionContext context)
        {
            ActivityIncomingCallback activity = ActivityHelper.GetActivity<ActivityIncomingCallback>(context);

            //// Create an update of VWM Outbound State request.
            ActivityStateCallbackRequestInsertUpdate vmba =
                new ActivityStateCallbackRequestInsertUpdate(context, this, 50);

            // Remains null when confirmation is disabled, and the insert/update state is returned
            // in its place.
            ActivityStateMenu menu = null;

            //// Evaluate if confirmation is enabled we send an additional prompt
            //// the caller must press 1 to confirm and schedule the callback and 0 
            //// to Cancel and return to Main Menu.
            CallbackPlan callbackPlan = activity.CallbackPlan;
            if (callbackPlan.IsEnabledConfirmation)
            {
                // The submission menu uses the activity's timeout and the plan's submission
                // prompt.
                menu =
                    new ActivityStateMenu(
                        context,
                        this,
                        callbackPlan.SubmissionMenuCallerPromptId,
                        "SubmissionCallbackMenu",
                        activity.Timeout);

                // Pressing the NO option plays the cancel-confirmation prompt.
                ActivityStatePlayCancelCallback callerCancelOption = new ActivityStatePlayCancelCallback(context, this, callbackPlan.CancelConfirmationPromptId);

                ActivityStateBase stateSubmitted =
                    new ActivityStatePlay(
                        context,
                        this,
                        callbackPlan.SubmittedConfirmationPromptId);
                // Saying yes plays the submitted-confirmation prompt, then runs the callback
                // request insert/update.
                stateSubmitted.SetChild(vmba, eActivityReturns.TRUE);

                menu.SetChild(callerCancelOption, eActivityReturns.USERENTEREDNO);

                ActivityStateBase menuOption = stateSubmitted;
                menu.SetChild(menuOption, eActivityReturns.USERENTEREDYES);

                // A timeout or FALSE replays the same menu, so the caller stays in it until
                // choosing yes or no.
                menu.SetChild(menu, eActivityReturns.TIMEOUT, eActivityReturns.FALSE);
            }

            // The returned state is the one BuildStateTree links to the end state on TRUE.
            if (menu == null)
            {
                return vmba;
            }

            return menu;
        }
    }
}
