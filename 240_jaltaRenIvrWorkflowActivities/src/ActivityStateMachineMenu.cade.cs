/*
 * Runs a menu activity as an attempt-counting state machine whose root state plays the instruction
 * prompt and loops back to itself on Callback. ProcessMessage filters telephony messages before
 * passing them to the base machine. A playback-complete event sets a flag, and DTMF digits are
 * accepted only when barge-in is on or that flag is set. Accepted digits are added to
 * CollectedDigits and mirrored into the call record variable <<LastMenuCollectedDigits>>. Timeouts
 * clear the digits, count an attempt and may set the parent activity's return code to Failure or
 * Timeout. The flag is cleared whenever the root play state starts executing, and Reset restores
 * the prompt timeout and clears the digit variable.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateMachineMenu : ActivityStateMachineAttempts
    {
        #region members
        /// <summary>
        /// Defaults to 1000 until SetProperties copies the menu activity's InBetweenDigitDelay.
        /// </summary>
        private int m_inBetweenDigitDelay = 1000;
        #endregion

        #region properties
        public int InBetweenDigitDelay
        {
            get { return m_inBetweenDigitDelay; }
            set { m_inBetweenDigitDelay = value; }
        }
        public int OriginalTimeout { get; set; }
        public bool BargeInEnabled { get; set; }
        /// <summary>
        /// Set on playback completion of the root prompt, or of any prompt when barge-in is on, and
        /// cleared when the root play state starts. While barge-in is off, digits are dropped until
        /// this is true. Reads and writes both go through SyncLock.
        /// </summary>
        private bool m_bPlaybackComplete;
        private bool PlaybackComplete
        {
            get
            {
                bool val = false;
                lock (SyncLock)
                {
                    val = m_bPlaybackComplete;
                }

                return val;
            }
            set
            {
                lock (SyncLock)
                {
                    m_bPlaybackComplete = value;
                }
            }
        }

        private ActivityStateBase InstructionsState { get; set; }
        public jaltaRen.Ivr.Common.CallRecord CallRecord { get; set; }
        /// <summary>
        /// Digits accepted since the last clean-up, in arrival order.
        /// </summary>
        public List<eDigit> CollectedDigits { get; set; }
        #endregion

        #region construction
        public ActivityStateMachineMenu()
        {
            CollectedDigits = new List<eDigit>();
        }

        public ActivityStateMachineMenu(ActivityExecutionContext context, int maxAttempts, bool bargeInEnabled)
            : base(context, maxAttempts)
        {
            BargeInEnabled = bargeInEnabled;
            CollectedDigits = new List<eDigit>();
        }

        #endregion

        /// <summary>
        /// The values of the ActivityMenu in the context replace the barge-in flag and attempt
        /// count given to the constructor. OriginalTimeout keeps the prompt timeout so Reset can
        /// restore it.
        /// </summary>
        public override void SetProperties(ActivityExecutionContext executionContext)
        {
            base.SetProperties(executionContext);

            ActivityMenu activity = ActivityHelper.GetActivity<ActivityMenu>(executionContext);
            BargeInEnabled = activity.BargeEnabled;
            this.MaxAttempts = activity.Attempts;
            InBetweenDigitDelay = activity.InBetweenDigitDelay;
            OriginalTimeout = activity.Timeout;
        }

        /// <summary>
        /// Builds one play state for the instruction prompt, and only when the menu activity exists
        /// and has a DeviceID; otherwise returns null. The state is its own Callback child, so a
        /// Callback result replays the instructions. The build time is logged at Verbose level
        /// under the performance token.
        /// </summary>
        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            ActivityStateBase state = null;
            DateTime dtStart = DateTime.Now;
            ActivityMenu activity = ActivityHelper.GetActivity<ActivityMenu>(context);
            if (activity != null && activity.DeviceID != null)
            {
                state = new ActivityStatePlay(context, this, "Instr", activity.InstructionPromptRefID, activity.Timeout);
                state.SetChild(state, eActivityReturns.Callback);
            }

            Logger.Log(Level.Verbose, LoggingTokens.Performance, string.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s", this, DateTime.Now.Subtract(dtStart).TotalSeconds));

            return state;
        }
        
        /// <summary>
        /// Returns whether the base machine handled the message. Once the machine is complete,
        /// messages are not forwarded and only clear the collected digits. CollectedDigits and
        /// CallRecord are created or fetched here if they are still null.
        /// </summary>
        public override bool ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            bool handled = false;

            if (CollectedDigits == null)
            {
                CollectedDigits = new List<eDigit>();
            }

            if (CallRecord == null)
            {
                CallRecord = TelephonyActivityHelper.GetCallRecord(executionContext);
            }

            // Check if we have completed our execution
            if (!IsComplete)
            {
                if (response is TelephonyResponseMedia)
                {
                    TelephonyResponseMedia mediaResponse = (TelephonyResponseMedia)response;

                    switch (mediaResponse.MediaRequest)
                    {
                        case eMediaEvent.PlaybackComplete:
                            // The flag is set only when barge-in is on or the instruction state is
                            // current; the media message is passed to the base either way.
                            if (BargeInEnabled || (CurrentState == RootState))
                            {
                                // if we're playing the greeting...
                                PlaybackComplete = true;
                            }
                            break;
                    }

                    handled = base.ProcessMessage(executionContext, response);
                }
                else if (response is TelephonyResponseDTMFDigit)
                {
                    // With barge-in off, digits pressed while the instructions are still playing
                    // are logged and dropped, and handled stays false.
                    if (BargeInEnabled || PlaybackComplete)
                    {
                        IActivityAsyncTelephony activity = ActivityHelper.GetActivity<IActivityAsyncTelephony>(executionContext);
                        eDigit digit = (response as jaltaRen.Ivr.Common.Messages.TelephonyResponseDTMFDigit).Digit;
                        CollectedDigits.Add(digit);
                        // The variable is rebuilt from the whole list on each digit, so after 1
                        // then 2 it holds the converted form of both digits, not just the last.
                        CallRecord.UpdateVariableData("<<LastMenuCollectedDigits>>", TelephonyHelper.ConvertDigitListToString(CollectedDigits));

                        handled = base.ProcessMessage(executionContext, response);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Barge-in Disabled! Not Processing Message [{1}].", this, response));
                    }
                }
                else if (response is ActivityTimeoutEventArgs)
                {
                    // No timeout should allow Touch-tone Collection ...
                    CleanUpVariables();

                    // The attempt is counted before the timeout is forwarded, so the max-attempts
                    // check below sees the updated count.
                    if (!this.IsMaxAttemptsReached())
                    {
                        // Dispatch timeouts and see if any states do something (such as; check queue support)
                        IActivityAsyncTelephony activity = ActivityHelper.GetActivity<IActivityAsyncTelephony>(executionContext);
                        this.IncrementAttempt();
                        handled = base.ProcessMessage(executionContext, response);
                    }

                    // if we just finished the timeout... do more...
                    IActivityAsyncTelephony parentActivity = ActivityHelper.GetActivity<IActivityAsyncTelephony>(executionContext);

                    // MAX attempts should be Incomplete (and not reset attempts)
                    if (parentActivity != null && parentActivity is IActivityReturnCode)
                    {
                        // Once attempts are used up, a parent return code that is already
                        // Incomplete is left as it is. Any other code becomes Failure, prompts are
                        // stopped and the machine is reset.
                        if (this.IsMaxAttemptsReached())
                        {
                            if (((IActivityReturnCode)parentActivity).ReturnCode != eActivityReturns.Incomplete)
                            {
                                Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Maximum attempts has been reached [{1}].", this, this.MaxAttempts));
                                IActivityReturnCode activityrc = (IActivityReturnCode)parentActivity;
                                activityrc.ReturnCode = eActivityReturns.Failure;
                                WFPromptHelper.Stop(Guid.NewGuid(), executionContext);
                                Reset(executionContext);
                            }
                        }
                        else if ((int)((IActivityReturnCode)parentActivity).ReturnCode == -1)
                        {
                            IActivityReturnCode activityrc = (IActivityReturnCode)parentActivity;
                            activityrc.ReturnCode = eActivityReturns.Timeout;
                            WFPromptHelper.Stop(Guid.NewGuid(), executionContext);
                        }
                    }
                    else
                    {
                        //STATE MACHINE COMPLETE
                        FireCompletedEvent(new StateMachineCompletedEventArgs(), executionContext);
                    }
                }
                else
                {
                    handled = base.ProcessMessage(executionContext, response);
                }
            }
            else
            {
                CleanUpVariables();
            }

            return handled;
        }

        protected override void OnCurrentStateExecuting(object sender, EventArgs eventArgs)
        {
            // Clearing the flag each time the instruction state starts means digits are gated
            // again on every replay when barge-in is off.
            if (CurrentState is ActivityStatePlay && CurrentState == RootState)
            {
                PlaybackComplete = false;
            }
        }

        public override void Reset(ActivityExecutionContext context)
        {
            // Restores the root prompt's timeout and empties the collected digits. It also clears
            // <<LastMenuCollectedDigits>> from the call record, fetching the record first if it
            // has not been fetched yet.
            base.Reset(context);

            if (CurrentState is ActivityStatePlay && CurrentState == RootState)
            {
                CurrentState.Timeout = this.OriginalTimeout;
            }

            CleanUpVariables();

            if (CallRecord == null)
                CallRecord = TelephonyActivityHelper.GetCallRecord(context);

            if (CallRecord != null)
            {
                CallRecord.ClearVariableData("<<LastMenuCollectedDigits>>");
            }
        }

        /// <summary>
        /// Empties only the in-memory list; the call record variable stays until Reset clears it.
        /// </summary>
        public void CleanUpVariables()
        {
            CollectedDigits.Clear();
        }
    }
}
