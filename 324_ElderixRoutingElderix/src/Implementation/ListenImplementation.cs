/*
 * Keeps an action open on a call until silence is detected, the call is no longer talking, or both
 * audio channels stay closed. The constructor subscribes to the device's telephony responses, and
 * Execute starts silence detection with the stored duration. ProcessOnTelephonyResponse completes
 * the action, on the Success branch in every case, while WaitOne blocks until that happens. Closed
 * audio channels are handled through a three-second timer, which WaitOne or Dispose cancels.
 */
namespace Elderix.Routing.Elderix.Implementation
{
    using System;
    using jaltaRen.Framework.Common.Logging;
    using System.Reactive.Linq;
    using System.Reactive.Concurrency;
    using jaltaRen.CallControl.Events;
    using global::Elderix.Routing.Workflow.Common.Telephony;

    internal class ListenImplementation : ActionImplementation, IDisposable
    {
        #region Fields

        private IDisposable mRXTelephoneResponse;
        private ElderixBaseDevice mElderixBaseDevice;
        /// <summary>
        /// Grace timer started when both audio channels close; it stays null until the first
        /// closure.
        /// </summary>
        private IDisposable mRXUserHangUp;
        /// <summary>
        /// Passed unchanged to ListenForSilence and shown in the logs as seconds.
        /// </summary>
        private int mSilenceDuration;

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribing before Execute runs means responses triggered by ListenForSilence are not
        /// missed.
        /// </summary>
        public ListenImplementation(ElderixBaseDevice elderixBaseDevice, int actionTimeout, int silenceDuration)
            : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mSilenceDuration = silenceDuration;
            mElderixBaseDevice = elderixBaseDevice;

            //setup our rx subscription
            this.mRXTelephoneResponse = Observable.FromEventPattern<TelephonyResponseArg>(
                handler => mElderixBaseDevice.OnTelephonyResponse += handler,
                handler => mElderixBaseDevice.OnTelephonyResponse -= handler)
                    .Select(evt => evt.EventArgs)
                    .Subscribe(evt => ProcessOnTelephonyResponse(evt));
        }

        #endregion

        #region Methods

        /// <see cref="ActionImplementation"/>
        public override void WaitOne()
        {
            //Wait for an active EventRecord or timeout
            mCompletionSignal.WaitOne();

            // The wait above has no time limit, so the action timeout given to the base is not
            // applied here. Once signalled, the pending hang-up timer is disposed so it cannot
            // call SetComplete again.
            if (this.mRXUserHangUp != null)
            {
                this.mRXUserHangUp.Dispose();
            }
        }

        /// <see cref="IDisposable"/>
        public void Dispose()
        {
            // Covers the case where Dispose runs without WaitOne having already released the
            // timer.
            if (this.mRXUserHangUp != null)
            {
                this.mRXUserHangUp.Dispose();
            }

            if (this.mRXTelephoneResponse != null)
            {
                this.mRXTelephoneResponse.Dispose();
            }

            Logger.Log(
                Level.Verbose,
                this.mElderixBaseDevice.LoggingToken,
                "{0} - Execution Completed.",
                this);
        }

        /// <see cref="IActivityAction"/>
        public void Execute()
        {
            try
            {
                Logger.Log(
                           Level.Verbose,
                           this.mElderixBaseDevice.LoggingToken,
                           "{0} - Executing...",
                           this);

                // Starts silence detection; completion comes from the responses handled below.
                this.mElderixBaseDevice.ListenForSilence(this.mSilenceDuration);
            }
            catch (Exception e)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, e);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Handles the expected responses.
        /// </summary>
        /// <param name="evt"></param>
        private void ProcessOnTelephonyResponse(TelephonyResponseArg evt)
        {
            try
            {
                #region TelephonyResponseMiTAICallEventArg

                // Talking and Answered call events pass through this block without effect. Because
                // they are not media or audio-channel responses either, they are ignored.
                if (evt is TelephonyResponseMiTAICallEventArg)
                {
                    var le = evt as TelephonyResponseMiTAICallEventArg;

                    //The line is not in a TALKING/ANSWERED state - move on without waiting
                    if (le.MiTAICallEvt.EventType != EventType.Talking && le.MiTAICallEvt.EventType != EventType.Answered)
                    {
                        Logger.Log(
                            Level.Info,
                            this.mElderixBaseDevice.LoggingToken,
                            "{0} - Line is not in a TALKING state - Received [{1}].",
                            this,
                            le.MiTAICallEvt.EventType.ToString());

                        //No point waiting for timeout
                        this.SetComplete(ActionImplementation.eBranchType.Success);
                        // Returning skips the remaining type checks for this response.
                        return;
                    }
                }

                #endregion TelephonyResponseMiTAICallEventArg

                #region TelephonyResponseMediaArg

                // Every media event completes the action, not only SilenceDetected; the silence
                // check only decides whether to log.
                if (evt is TelephonyResponseMediaArg)
                {
                    //Only avline can detect silence
                    if(((TelephonyResponseMediaArg)evt).MediaEvt == eMediaEvent.SilenceDetected)
                    {
                        Logger.Log(
                            Level.Verbose,
                            this.mElderixBaseDevice.LoggingToken,
                            "{0} - Silence Detected - SilenceDuration is [{1}] secs.",
                            this, this.mSilenceDuration);
                    }

                    //Need to safe guard drop call for soft off agents.
                    //We dont always get the MiTAIPathEvenetArg-Dropped events when we elect
                    //to drop a call on line due to the dic like hold/ret scenario.
                    //If we drop all Queues and dont receive the path events we loop
                    //and polute somthing silly.
                    this.SetComplete(ActionImplementation.eBranchType.Success);
                    return;
                }

                #endregion TelephonyResponseMediaArg

                #region TelephonyResponseAudioChannelArg

                // Only a closure of both channels counts; an event with either channel still open
                // is ignored.
                if (evt is TelephonyResponseAudioChannelArg)
                {
                    var le = evt as TelephonyResponseAudioChannelArg;

                    //The caller hung up - not expected
                    if (le.TxOpened == false && le.RxOpened == false)
                    {
                        Logger.Log(
                            Level.Verbose,
                            this.mElderixBaseDevice.LoggingToken,
                            "{0} - Audio Channel TX/RX Closed.",
                            this);

                        // A 3-second grace timer; each closure replaces the stored timer, disposing
                        // an earlier one first.
                        if (this.mRXUserHangUp != null)
                        {
                            this.mRXUserHangUp.Dispose();
                        }

                        // Example: closures at 0 s and 1 s leave only the second timer running, so
                        // completion comes at 4 s unless another response completes the action
                        // first. The callback runs on the thread pool, not on the thread that
                        // raised the response.
                        this.mRXUserHangUp = Observable.Timer(TimeSpan.FromSeconds(3.0))
                            .ObserveOn(ThreadPoolScheduler.Instance)
                            .Subscribe(
                                e =>
                                {
                                    Logger.Log(
                                        Level.Info,
                                        this.mElderixBaseDevice.LoggingToken,
                                        "{0} userHangUpTimer Timed out - Moving on to the next activity.",
                                        this);

                                    //User hung up - move to next activity
                                    this.SetComplete(ActionImplementation.eBranchType.Success);
                                });

                        return;
                    }
                }

                #endregion AudioChannel
            }
            catch (Exception e)
            {
                // Handler errors are logged and swallowed; since WaitOne has no timeout, only a
                // later response can then end the wait.
                Logger.Log(this.mElderixBaseDevice.LoggingToken, e);
            }
        }

        #endregion
    }
}
