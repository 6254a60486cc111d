/*
 * Provides the shared event handling for playback actions, whose concrete types supply Execute.
 * The constructor subscribes to the device's telephony responses, and ProcessOnTelephonyResponse
 * turns them into completion. Completion comes from a MiTAI call event outside the configured
 * ignore list, any media event, a DTMF digit with barge-in on, an interrupt-audio event, or a
 * 3-second timer started when both audio channels close. WaitOne blocks until one of these sets
 * the completion signal and then stops that timer. Dispose releases every subscription field that
 * is set.
 */
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Elderix.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;

namespace Elderix.Routing.Elderix.Implementation
{
    internal abstract class PlayImplementation : ActionImplementation, IDisposable
    {
        /// <summary>
        /// When true, a DTMF digit stops playback and completes the action; when false, digits are
        /// only logged and counted.
        /// </summary>
        protected bool mBargeInEnabled;
        protected IDisposable mRXTelephoneResponse;
        protected IDisposable mRXAudioTXChannelState;
        protected ElderixBaseDevice mElderixBaseDevice;
        /// <summary>
        /// Holds the 3-second timer started after both audio channels close; WaitOne and Dispose
        /// both dispose it.
        /// </summary>
        protected IDisposable mRXUserHangUp;

        /// <summary>
        /// The wait for the audio channel in milliseconds, as the log lines read it.
        /// </summary>
        protected const int cWaitIntervalMs = 500;
        protected int mRetry = 6;
        protected IMediaRecord mMediaRecord;
        protected IReportingProvider mReportingProvider;
        protected CallLeg mCallLeg;

        public PlayImplementation(ElderixBaseDevice elderixBaseDevice, IMediaRecord mediaRecord, IReportingProvider reportingProvider, CallLeg callLeg,
            int actionTimeout, bool bargeInEnabled) : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mElderixBaseDevice = elderixBaseDevice;
            mMediaRecord = mediaRecord;
            mReportingProvider = reportingProvider;
            mCallLeg = callLeg;
            mBargeInEnabled = bargeInEnabled;
            var rxTelephoneResponse = Observable.FromEventPattern<TelephonyResponseArg>(
                handler => mElderixBaseDevice.OnTelephonyResponse += handler,
                handler => mElderixBaseDevice.OnTelephonyResponse -= handler)
                .Select(evt => evt.EventArgs);
            mRXTelephoneResponse = rxTelephoneResponse.Subscribe(evt => ProcessOnTelephonyResponse(evt));
        }

        public override void WaitOne()
        {
            // Unlike the timed waits of other actions, this waits without a limit until
            // SetComplete is called. Disposing the hang-up timer afterwards stops it from firing
            // once the action has moved on.
            mCompletionSignal.WaitOne();
            if (mRXUserHangUp != null)
                mRXUserHangUp.Dispose();
        }

        public void Dispose()
        {
            if (mRXUserHangUp != null)
                mRXUserHangUp.Dispose();
            
            if (mRXTelephoneResponse != null)
                mRXTelephoneResponse.Dispose();

            if (mRXAudioTXChannelState != null)
                mRXAudioTXChannelState.Dispose();
            
            Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this);
        }

        public abstract void Execute();

        /// <summary>
        /// Virtual so that a concrete playback action can replace or extend the handling; every
        /// branch here that completes uses the Success branch.
        /// </summary>
        protected virtual void ProcessOnTelephonyResponse(TelephonyResponseArg evt)
        {
            try
            {
                if (evt is TelephonyResponseMiTAICallEventArg)
                {
                    TelephonyResponseMiTAICallEventArg miTAIEvt = (TelephonyResponseMiTAICallEventArg)evt;
                    
                    // With a null or empty list, MiTAI call events never complete the action.
                    // Otherwise the event type's name is looked up in the list: a listed type is
                    // ignored and any other type completes. For example, with a list holding one
                    // type name, an event of that type is skipped and an event of any other type
                    // ends the playback.
                    var ignoreEvents = ElderixConfiguration.OnPlayIgnoreMitaiEvents;
                    if (ignoreEvents != null && ignoreEvents.Count > 0)
                    {
                        var eventType = miTAIEvt.MiTAICallEvt.EventType.ToString();
                        if (!ignoreEvents.Contains(eventType))
                        {
                            Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Line is not in a TALKING state - Received [{1}].", this, eventType);
                            SetComplete(eBranchType.Success);
                        }
                    }
                }
                else if (evt is TelephonyResponseMediaArg)
                {
                    TelephonyResponseMediaArg mediaArg = (TelephonyResponseMediaArg)evt;
                    // Every media event completes the action, whether playback finished, failed or
                    // was something else; the event type only changes what is logged and recorded.
                    if (mediaArg.MediaEvt == eMediaEvent.ePLAYBACK_COMPLETE)
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Wave Playback Completed. {1}", this, mediaArg.ToString());
                    }
                    else if (mediaArg.MediaEvt == eMediaEvent.ePLAYBACK_ERROR)
                    {
                        Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Wave Playback Error. {1}", this, mediaArg.ToString());
                        // After a playback error on an idle prime line, the idle state is written
                        // to the record's LastDeviceState variable.
                        if (mElderixBaseDevice.MiAUDIOPrimeLineState == ePrimeLineState.IDLE)
                        {
                            mMediaRecord.UpdateVariableData("<<LastDeviceState>>", eLineState.eLSIDLE.ToString(), false);
                            Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Setting LastDeviceState is IDLE", this);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Ignoring {1}", this, mediaArg.ToString());
                    }
                    SetComplete(eBranchType.Success);
                }
                else if (evt is TelephonyResponseDTMFDigitArg)
                {
                    TelephonyResponseDTMFDigitArg digitArg = (TelephonyResponseDTMFDigitArg)evt;
                    if (mBargeInEnabled)
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Barge-in Enabled - DTMF Digit pressed, stopping Playback.", this);
                        mElderixBaseDevice.StopPlayback();
                        SetComplete(eBranchType.Success);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Barge-in Disabled - Ignoring DTMF Digit.", this);
                    }

                    // The digit is reported as one unit of sent data whether or not barge-in
                    // stopped the playback.
                    if (mReportingProvider != null)
                    {
                        mReportingProvider.DataSent(mMediaRecord, 1); // one DTMF digit
                    }
                }
                else if (evt is TelephonyResponseAudioChannelArg)
                {
                    var audioChannelState = (TelephonyResponseAudioChannelArg)evt;
                    // Only a state with both TX and RX closed starts the timer; a state with
                    // either side open is ignored.
                    if (!audioChannelState.TxOpened && !audioChannelState.RxOpened)
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Audio Channel TX/RX Closed.", this);
                        // Runs on the thread pool so the completion is not set on the
                        // event-raising thread. A second close event disposes the earlier timer
                        // before replacing this field.
                        if (mRXUserHangUp != null)
                            mRXUserHangUp.Dispose();
                        mRXUserHangUp = Observable.Timer(TimeSpan.FromSeconds(3))
                                .ObserveOn(ThreadPoolScheduler.Instance)
                                    .Subscribe(e =>
                                    {
                                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} userHangUpTimer Timed out - Moving on to the next activity.", this);
                                        SetComplete(eBranchType.Success);
                                    });
                    }
                }
                else if (evt is TelephonyResponseInterruptAudioArg)
                {
                    Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Interrupt audio received.", this);
                    SetComplete(eBranchType.Success);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure while handling one event
                // leaves the action waiting for the next.
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
            }
        }
    }
}
