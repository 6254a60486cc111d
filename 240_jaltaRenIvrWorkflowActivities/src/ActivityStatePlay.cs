/*
 * Plays either a list of prompt GUIDs or a single file name, then waits for playback to finish,
 * for DTMF digits, or for a timeout, and uses these to pick the next state. Execute can switch the
 * active language for the duration of the play call, chooses a prompt type based on the hosting
 * activity, and starts a stopwatch. It arms the timeout itself only when playback did not start.
 * Media responses store the elapsed play time and arm the timeout once playback completes or
 * fails. Digits that arrive while barge-in is on stop playback and build up in CollectedDigits.
 * HandleTimeoutMessage then reads those digits to choose repeat, end, DTMF or failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Diagnostics;
using jaltaRen.Ivr.Common;

using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;

using jaltaRen.Ivr.Workflow;

using jaltaRen.Interfaces.Activities;

using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStatePlay : ActivityStateTelephony
    {
        private const string cStateName = "stPlay";
        /// <summary>
        /// Timeout delay passed to the base by the GUID constructors that take no delay. The
        /// file-name constructors use 50 instead.
        /// </summary>
        private const int cPostPlaybackDelayMs = 500;

        /// <summary>
        /// Created and started just before each play call in Execute, and stopped on the next media
        /// response. Being NonSerialized, it is null after the activity is deserialized, which
        /// ProcessMessage handles by logging a warning instead of writing a duration.
        /// </summary>
        [NonSerialized]
        private Stopwatch m_lastWaveTimer;
        /// <summary>
        /// Defaults to true, but every leaf constructor overwrites it with its bargeInEnabled
        /// argument.
        /// </summary>
        private bool m_bargeInEnabled = true;
        
        private bool m_bPlaybackComplete;

        private object m_lockSync = new object();

        /// <summary>
        /// Reads and writes go through m_lockSync. HandleMediaMessage sets it to true on both
        /// PlaybackComplete and PlaybackError.
        /// </summary>
        private bool PlaybackComplete
        {
            get
            {
                bool result = false;
                lock (m_lockSync)
                {
                    result = m_bPlaybackComplete;
                }
                return result;
            }
            set
            {
                lock (m_lockSync)
                {
                    m_bPlaybackComplete = value;
                }
            }
        }

        /// <summary>
        /// Used by Execute only when PromptIDs is null, empty, or holds nothing but Guid.Empty.
        /// </summary>
        protected string FileName
        {
            get;
            set;
        }

        protected Guid[] PromptIDs
        {
            get;
            set;
        }

        [DefaultValue("false")]
        internal bool AppendBeep
        {
            get;
            set;
        }

        /// <summary>
        /// Barge In property
        /// </summary>
        protected bool BargeInEnabled
        {
            get { return m_bargeInEnabled; }
            set{m_bargeInEnabled = value;}            
        }

        /// <summary>
        /// State's LanguageType.
        /// </summary>
        public Languages? LanguageType
        {
            get;
            set;
        }

        /// <summary>
        /// The file-name constructors and Execute create this list; the GUID constructors leave it
        /// null until Execute runs. Execute clears it on each run, and HandleTimeoutMessage clears
        /// it after an unmatched entry.
        /// </summary>
        public List<eDigit> CollectedDigits
        {
            get;
            set;
        }

        #region Constructors
        /// <summary>
        /// Every GUID constructor chains down to the seven-argument GUID[] constructor. Omitted
        /// values default to an empty state name, cPostPlaybackDelayMs (500), barge-in on and no
        /// beep.
        /// </summary>
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid promptId) : this(context, stateMachine, string.Empty, promptId)            
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid promptId, Languages languageType)
            : this(context, stateMachine, string.Empty, promptId)
        {
            LanguageType = languageType;                
        }


        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid promptId)
            : this(context, stateMachine, stateName, promptId, ActivityStatePlay.cPostPlaybackDelayMs)
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid promptId, int timeoutDelay)
            : this(context, stateMachine, stateName, promptId, true, timeoutDelay, false)
        {            
        }

        /// <summary>
        /// A single prompt GUID is wrapped into a one-element array, so Execute only ever deals
        /// with PromptIDs as an array.
        /// </summary>
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid promptId, bool bargeInEnabled, int timeoutDelay)
            : this(context, stateMachine, stateName, new Guid[] { promptId }, bargeInEnabled, timeoutDelay, false)
        {
        }
    
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid promptId, bool bargeInEnabled, int timeoutDelay, bool appendBeep)
            : this(context, stateMachine, stateName, new Guid[] { promptId }, bargeInEnabled, timeoutDelay, appendBeep)
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid[] promptIds)
            : this(context, stateMachine, string.Empty, promptIds)
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid[] promptIds)
            : this(context, stateMachine, stateName, promptIds, ActivityStatePlay.cPostPlaybackDelayMs)
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid[] promptIds, int timeoutDelay)
            : this(context, stateMachine, stateName, promptIds, true, timeoutDelay)
        {
        }
        
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid[] promptIDs, bool bargeInEnabled, int timeoutDelay)
            : this(context, stateMachine, stateName, promptIDs, bargeInEnabled, timeoutDelay, false)            
            {
        }
    
        /// <summary>
        /// Leaf constructor for prompt GUIDs. It does not create CollectedDigits, which Execute
        /// does before any digit or timeout can be handled.
        /// </summary>
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, Guid[] promptIDs, bool bargeInEnabled, int timeoutDelay, bool appendBeep)
            : base(context, stateName, stateMachine, timeoutDelay)
        {
            this.PromptIDs = promptIDs;
            m_bargeInEnabled = bargeInEnabled;
            this.AppendBeep = appendBeep;
        }

        #endregion

        #region Filename Constructors

        /// <summary>
        /// File-name constructors chain to the seven-argument leaf constructor with an empty state
        /// name, timeout delay 50, barge-in on and no beep.
        /// </summary>
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string filename)
            : this(context, stateMachine, string.Empty, filename)
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, string filename)
            : this(context, stateMachine, stateName, filename, 50)
        {
        }

        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, string filename, int timeoutDelay)
            : this(context, stateMachine, stateName, filename, true, timeoutDelay, false)
        {
        }

        /// <summary>
        /// Leaf constructor for file playback. Unlike the GUID leaf constructor, it also creates
        /// CollectedDigits.
        /// </summary>
        public ActivityStatePlay(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, string filename, bool bargeInEnabled, int timeoutDelay, bool appendBeep)
            : base(context, stateName, stateMachine, timeoutDelay)
        {
            CollectedDigits = new List<eDigit>();            

            this.FileName = filename;
            m_bargeInEnabled = bargeInEnabled;
            this.AppendBeep = appendBeep;
        }
        #endregion

        #region Abstract Public Methods
        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        /// <summary>
        /// Play_Success, Timeout and Digit_DTMF all lead straight to the shared end state. Other
        /// return codes used below, such as Digit_RepeatMenu or Failure, lead to a state only if
        /// one is mapped for them.
        /// </summary>
        public override void Initialize()
        {
            this.SetChild(ActivityStateEnd.Instance,
                        eActivityReturns.Play_Success,
                        eActivityReturns.Timeout,
                        eActivityReturns.Digit_DTMF);
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            // The base result is returned unchanged; the playback outcome only decides whether the
            // timeout is armed at the end.
            ActivityStateExecutionResult result = base.Execute(executionContext);
            
            bool waveFilePlaybackStarted = false;         

            // Stays null when LanguageType is unset, so the restore step further down is skipped
            // and the active language is never touched.
            Languages? currentLanguage = null;
            if (LanguageType != null)
            {
                currentLanguage = TelephonyActivityHelper.GetActiveLanguage(executionContext);
                TelephonyActivityHelper.SetActiveLanguage(executionContext, LanguageType.Value);                
            }

            // The prompt branch runs only if at least one GUID is non-empty. For example, {Empty,
            // Empty} gives 2 empty out of 2, so it falls through to the FileName check, while
            // {Empty, X} gives 1 of 2 and plays.
            if ((PromptIDs != null) && (PromptIDs.Length > 0) && (PromptIDs.ToList().FindAll(bP => bP == Guid.Empty).Count != PromptIDs.Length))
            {
                // The timeout is disarmed so it cannot fire during playback. It is armed again by
                // HandleMediaMessage on completion or error, or further down if the play call did
                // not start.
                UnregisterForTimeoutEvent(executionContext);

                this.m_lastWaveTimer = new Stopwatch();
                this.m_lastWaveTimer.Start();

                // Check for the play type of the clip.
                if (executionContext.Activity is ActivityPlay)
                {
                    // Menu and play activities pass their own PromptType. Any other activity uses
                    // the overload without a prompt type.
                    waveFilePlaybackStarted = WFPromptHelper.Play(executionContext, AppendBeep, (executionContext.Activity as ActivityPlay).PromptType, PromptIDs);
                }
                else if (executionContext.Activity is ActivityMenu)
                {
                    waveFilePlaybackStarted = WFPromptHelper.Play(executionContext, AppendBeep, (executionContext.Activity as ActivityMenu).PromptType, PromptIDs);
                }
                else if (executionContext.Activity is ActivityCollectDigits)
                {
                    // Check if this is a confirmation prompt.
                    if ((executionContext.Activity as ActivityCollectDigits).ConfirmationPromptRefID == PromptIDs.First())
                    {
                        // A prompt counts as the confirmation prompt only when the first GUID
                        // equals ConfirmationPromptRefID; later GUIDs in the array are not
                        // compared.
                        waveFilePlaybackStarted = WFPromptHelper.Play(executionContext, AppendBeep, (executionContext.Activity as ActivityCollectDigits).ConfirmationPromptType, PromptIDs);
                    }
                    else
                    {
                        waveFilePlaybackStarted = WFPromptHelper.Play(executionContext, AppendBeep, PromptIDs);
                    }
                }
                else
                {
                    waveFilePlaybackStarted = WFPromptHelper.Play(executionContext, AppendBeep, PromptIDs);
                }
            }
            else if (!string.IsNullOrEmpty(FileName))
            {
                {
                    // Same sequence as the prompt branch: disarm the timeout, restart the
                    // stopwatch, then play the file.
                    UnregisterForTimeoutEvent(executionContext);

                    this.m_lastWaveTimer = new Stopwatch();
                    this.m_lastWaveTimer.Start();

                    waveFilePlaybackStarted = WFPromptHelper.Play(executionContext, AppendBeep, FileName);
                }
            }

            // The language is restored right after the play call returns, not when playback ends,
            // so only the play request itself sees LanguageType.
            if (currentLanguage != null)
            {
                TelephonyActivityHelper.SetActiveLanguage(executionContext, currentLanguage.Value);
            }

            // When there was nothing to play, or Play reported false, no media event will arm the
            // timeout, so it is armed here. That lets HandleTimeoutMessage move the state on
            // through Play_Success.
            if (waveFilePlaybackStarted == false)
            {
                RegisterForTimeoutEvent(executionContext);
            }

            // Digits from a previous run of this state are dropped here, so timeout handling only
            // sees digits entered during this playback.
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
        #endregion

        /// <summary>
        /// The base handler runs first. This class inspects line-state and media responses only
        /// when the base returns no next state.
        /// </summary>
        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase nextState = base.ProcessMessage(executionContext, response);

            if (nextState == null)
            {
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;            

                    switch (lineState.LineState)
                    {
                        // On a line ERROR, current playback is stopped and Execute is run again to
                        // restart it. The result of Execute is discarded and nextState stays null,
                        // so the machine remains in this state.
                        case eLineState.ERROR:
                            {
                                WFPromptHelper.Stop(Guid.NewGuid(), executionContext);
                                this.Execute(executionContext);

                            }break;
                    }
                }
                else if (response is TelephonyResponseMedia)
                {                    
                    // HandleMediaMessage in this class always returns null; only an override can
                    // make a media event change state here.
                    nextState = HandleMediaMessage(executionContext, response as TelephonyResponseMedia);

                    // The stopwatch is stopped on any media response, not only PlaybackComplete.
                    // The elapsed time in seconds, e.g. "3.25", is written into the call record
                    // under <<LastWavePlayedDuration>>.
                    if (this.m_lastWaveTimer != null)
                    {
                        this.m_lastWaveTimer.Stop();

                        TelephonyActivityHelper.GetCallRecord(executionContext).UpdateVariableData("<<LastWavePlayedDuration>>",
                            this.m_lastWaveTimer.Elapsed.TotalSeconds.ToString());
                    }
                    else
                    {
                        Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Last wave file played duration timer has not been started.", this));
                    }
                }


                // Disarms the timeout whenever this state is about to be left, so a pending
                // timeout cannot fire into the next state.
                if (nextState != null)
                {
                    UnregisterForTimeoutEvent(executionContext);
                }
            }

            return nextState;
        }

        /// <summary>
        /// Handle Timeout Messages
        /// </summary>
        /// <param name="executionContext"></param>
        /// <param name="responseTimeout"></param>
        /// <returns></returns>
        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {
            // With no digits, the timeout means playback has ended and the state moves on. With
            // digits, the digits decide the outcome, and only for activities that hold digits;
            // otherwise null is returned.
            ActivityStateBase nextState = null;

            if (CollectedDigits.Any() == false)
            {
                // Only this state's own timeout maps to Play_Success. Other timeout items, or a
                // missing Play_Success child, fall back to the base handler.
                if (responseTimeout.TimeoutItem == this)
                {
                    nextState = this.GetChild(eActivityReturns.Play_Success);
                }

                // Make sure the state has no child defined before handling the timeout.
                if (nextState == null)
                {
                    nextState = base.HandleTimeoutMessage(executionContext, responseTimeout);
                }
            }
            else
            {
                // nextState stays null when the hosting activity is not an async telephony
                // activity that also holds digits.
                IActivityAsyncTelephony asyncActivity = ActivityHelper.GetActivity<IActivityAsyncTelephony>(executionContext);
                if ((asyncActivity != null) && (asyncActivity is IActivityDigitsContainer))
                {
                    IActivityDigitsContainer digitContainer = (IActivityDigitsContainer)asyncActivity;
                    IActivityMenu menuActivity = asyncActivity as IActivityMenu;

                    // Play_Success is the default outcome. It stays that way for the repeat and
                    // matched-branch cases and is overwritten only for unmatched input.
                    digitContainer.ReturnCode = eActivityReturns.Play_Success;

                    WFPromptHelper.Stop(Guid.NewGuid(), executionContext, 1000);

                    // A branch pattern is looked up only for menu activities; for other digit
                    // containers, matchingCollectionCode is always null.
                    ActivityBranchPatterns matchingCollectionCode = (menuActivity != null) ? menuActivity.GetActivityMatchingBranchDigits(CollectedDigits) : null;

                    // Only the first collected digit is tested for repeat. For example, if the
                    // repeat digits include 9, then [9, 1] repeats the menu after clearing the
                    // menu state machine's variables.
                    if ((menuActivity != null) && CollectedDigits.Any() && menuActivity.GetRepeatInstructionDigits().Contains(CollectedDigits.First()))
                    {
                        if (StateMachine.RootState.GetStateMachine() is ActivityStateMachineMenu)
                        {
                            (StateMachine.RootState.GetStateMachine() as ActivityStateMachineMenu).CleanUpVariables();
                            Logger.Log(Level.DEBUG, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Clearing  NameLastMenuCollectedDigits variable", this));
                        }

                        nextState = this.GetChild(eActivityReturns.Digit_RepeatMenu);
                    }
                    else if (menuActivity != null && matchingCollectionCode != null)
                    {
                        // A matched branch ends the state with ReturnCode Play_Success and leaves
                        // CollectedDigits as entered.
                        nextState = ActivityStateEnd.Instance;
                    }
                    else
                    {
                        // Unmatched input returns Digit_DTMF, or Failure once the menu state
                        // machine reports the maximum number of attempts. That value is also the
                        // return code used to look up the child.
                        digitContainer.ReturnCode = eActivityReturns.Digit_DTMF;

                        if (menuActivity != null && StateMachine.RootState.GetStateMachine() is ActivityStateMachineMenu)
                        {
                            ActivityStateMachineMenu stateMachine = StateMachine.RootState.GetStateMachine() as ActivityStateMachineMenu;
                            if (stateMachine.IsMaxAttemptsReached())
                            {
                                digitContainer.ReturnCode = eActivityReturns.Failure;
                            }
                        }

                        string digits = CollectedDigits.LastOrDefault().ToString();

                        if (matchingCollectionCode != null && matchingCollectionCode.MaskBranchResult)
                        {
                            digits = global::Elderix.Routing.Common.Reporting.ReportingProvider.MaskCharacters;
                        }

                        Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext),
                            string.Format("{0} - DTMF Digit is Invalid", this));

                        // Cleared so that the next timeout in this state does not evaluate the
                        // same invalid digits again.
                        CollectedDigits.Clear();

                        // Call the generic Message child accordingly.
                        nextState = this.GetChild(digitContainer.ReturnCode);
                    }
                }
            }

            return nextState;
        }

        /// <summary>
        /// Handle anything extra Media messages. Do not call GetChild for 'End' state.
        /// Return returncode here for Async activities.        
        /// </summary>
        /// <param name="context"></param>
        /// <param name="mediaResponse"></param>
        protected virtual ActivityStateBase HandleMediaMessage(ActivityExecutionContext context, TelephonyResponseMedia mediaResponse)
        {
            // Both handled events arm the timeout and mark playback as complete, so the state
            // advances later through HandleTimeoutMessage rather than here. All other media events
            // are ignored and null is returned.
            ActivityStateBase nextState = null;

            switch (mediaResponse.MediaRequest)
            {
                case eMediaEvent.PlaybackComplete:
                    {
                        Logger.Log(Level.DEBUG, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Wave Playback Completed. [{1}]", this, mediaResponse.MediaRequest.ToString()));
                        RegisterForTimeoutEvent(context);
                        PlaybackComplete = true;
                    }
                    break;

                case eMediaEvent.PlaybackError:
                    {
                        Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Wave Playback Error. [{1}]", this, mediaResponse.MediaRequest.ToString()));
                        RegisterForTimeoutEvent(context);
                        PlaybackComplete = true;
                    }break;
            }

            return nextState;
        }

        /// <summary>
        /// With barge-in on, every digit stops playback. Digit-holding activities collect the digit
        /// and restart the timeout. Any other activity leaves the state at once through
        /// Play_Success.
        /// </summary>
        protected override ActivityStateBase HandleDigitMessage(ActivityExecutionContext executionContext, TelephonyResponseDTMFDigit digitResponse)
        {
            ActivityStateBase nextState = null;

            if (BargeInEnabled)
            {
                Logger.Log(Level.DEBUG, TelephonyActivityHelper.GetLoggingToken(executionContext),
                            string.Format("{0} - DTMF Received .", this));

                IActivityAsyncTelephony asyncActivity = ActivityHelper.GetActivity<IActivityAsyncTelephony>(executionContext);

                WFPromptHelper.Stop(Guid.NewGuid(), executionContext);

                if ((asyncActivity != null) && (asyncActivity is IActivityDigitsContainer))
                {

                    // Digits build up across several messages; HandleTimeoutMessage judges them
                    // once the inter-digit timeout fires.
                    CollectedDigits.Add(digitResponse.Digit);

                    if (asyncActivity is IActivityMenu)
                    {
                        // The inter-digit delay is clamped to at least 1. For example,
                        // InBetweenDigitDelay 0 gives ResetTimeout(…, 1), and 3 stays 3.
                        ResetTimeout(executionContext, System.Math.Max(1, ((ActivityMenu)asyncActivity).InBetweenDigitDelay));
                    }
                    else if (asyncActivity is ActivityCollectDigits)
                    {
                        ResetTimeout(executionContext, System.Math.Max(1, ((ActivityCollectDigits)asyncActivity).InBetweenDigitDelay));
                    }
                    else
                    {
                        // Digit containers that are neither menus nor ActivityCollectDigits
                        // restart the timeout with its default delay.
                        ResetTimeout(executionContext);
                    }
                }
                else
                {
                    // The timeout is disarmed only if a Play_Success child exists; otherwise the
                    // state stays put with the timeout still armed.
                    nextState = this.GetChild(eActivityReturns.Play_Success);
                    if (nextState != null)
                    {
                        UnregisterForTimeoutEvent(executionContext);
                    }
                }
            }
            else
            {
                // With barge-in off, the digit is logged and ignored: playback is not stopped and
                // the timeout is unchanged.
                Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext),
                    string.Format("{0} - DTMF Received, but Barge-In is disallowed .", this));                
            }

            return nextState;
        }
    }

}
