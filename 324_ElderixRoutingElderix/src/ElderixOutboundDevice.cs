/*
 * An outbound telephony port that keeps starting a fresh workflow whenever its audio prime line is
 * idle and continuous execution is enabled. Two Rx subscriptions are created in StartDevice: prime
 * line IDLE events can end the current workflow, and then they raise a start request. Workflow-end
 * callbacks and changes to the callflow's continuous setting also raise start requests. Start
 * requests are sampled once per second, and a sampled request runs a new workflow only when the
 * previous workflow has ended, continuous execution is on and the line is idle. Call events fill
 * the media record's variables for the running workflow.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Speech;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Elderix.Properties;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiAudioLib;
using Elderix.Routing.Elderix.Mitai;
using Elderix.Routing.Elderix.Configuration;
using jaltaRen.MiTAI.MiTAIEngineLib;
using System.Collections.Concurrent;
using Elderix.Routing.Elderix.MediaProvider;
using System.Activities;


namespace Elderix.Routing.Elderix
{
    /// <summary>
    /// Port that ignores incoming calls and repeatedly runs its callflow. Start decisions use the
    /// shared flags mWorkflowEnded, mContinuouslyExecute and mMiAudioState.
    /// </summary>
    public class ElderixOutboundDevice : ElderixBaseDevice
    {
        #region Attributes & Properties

        /// <summary>
        /// Subscription handles for the two Rx pipelines. They stay null until StartDevice
        /// subscribes and are released in Dispose.
        /// </summary>
        IDisposable mRXMiaudioIdle;
        IDisposable mRXStartWorkflow;

        /// <summary>
        /// Starts as true so that the first sampled start request after startup can launch a
        /// workflow. It is set to false when a run starts and back to true on a terminal workflow
        /// state or by the inactivity audit.
        /// </summary>
        bool mWorkflowEnded = true;
        /// <summary>
        /// Instance id of the last workflow whose end was handled. It stops repeated end
        /// notifications for one instance from triggering several restarts.
        /// </summary>
        Guid mPrevInstanceId = Guid.Empty;
        /// <summary>
        /// Set from the callflow and changed by SetContinuouslyExecute. When false, no start
        /// request launches a workflow.
        /// </summary>
        bool mContinuouslyExecute = false;

        public bool isExternal { get; set; }
        /// <summary>
        /// Used with isExternal only by SetLanguageToEmployeeLanguage to decide whether the
        /// language follows the connected employee.
        /// </summary>
        public string Destination { get; set; }
        /// <summary>
        /// Set each time a workflow is launched. PressPrimeLineCancel compares it with the audit
        /// interval.
        /// </summary>
        public DateTime LastWorkflowStartedAt { get; private set; }
        /// <summary>
        /// Private events that exist only as sources for the Rx pipelines built in
        /// ListenForMiAUDIOIdleEvents and ListenForOnStartWorkflowEvents.
        /// </summary>
        private event EventHandler<MiAudioIdleEventArgs> mMiAudioIdleEvent;
        private event EventHandler<ElderixOutboundStartWorkflowEventArgs> mStartWorkflow;

        #endregion

        #region Constructors
        public ElderixOutboundDevice(Action<string, eDigit> OnCollectedDigitReceivedCallBack, Action<string, Guid, List<SpeechResult>> OnSpeechDetectedCallBack, IMediaProvider mediaProvider, IRealtimeProvider realtimeProvider, IInqueueDataService inqueueDataService, IAlarmProvider alarmProvider, IRenvoVikDiagnostics renvoVikDiagnostics, jaltaRen.Configuration.BusinessObjects.Extension ext, int phoneID, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow callFlow)
            : base(OnCollectedDigitReceivedCallBack, OnSpeechDetectedCallBack, mediaProvider, realtimeProvider, inqueueDataService, alarmProvider, renvoVikDiagnostics, ext, phoneID)
        {
            // The port's initial continuous mode comes from the callflow it is associated with.
            // callFlow is dereferenced, so it must not be null.
            mContinuouslyExecute = callFlow.ContinuouslyExecute;
            Logger.Log(Level.Info, mLoggingToken, "{0} - Port Associated to Callflow {1} - ContinuouslyExecute = {2}", this, callFlow.Name, mContinuouslyExecute);
        }

        /// <summary>
        /// Applies a changed ContinuouslyExecute value and raises a start request. The request
        /// launches a workflow only if value is true and the other start conditions hold. cfName is
        /// used only in the log.
        /// </summary>
        public void SetContinuouslyExecute(string cfName, bool value)
        {
            mContinuouslyExecute = value;
            Logger.Log(Level.Info, mLoggingToken, "{0} - [Callflow] Received PropertyChanged [ContinuouslyExecute = {1}] on Callflow [{2}]", this, mContinuouslyExecute, cfName);

            // Start the Workflow if was not active.
            mStartWorkflow?.Invoke(this, new ElderixOutboundStartWorkflowEventArgs());
        }

        #endregion

        #region Overridden

        public override void StartDevice()
        {
            try
            {
                // Both subscriptions are attached before base.StartDevice, so that idle and start
                // events raised once the device runs have listeners. Any failure is logged and not
                // rethrown.
                ListenForMiAUDIOIdleEvents();
                ListenForOnStartWorkflowEvents();
                base.StartDevice();
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }

        public override void Dispose()
        {
            // The base device is disposed first, and then the Rx subscriptions. The null checks
            // cover a device that was never started or whose StartDevice failed before
            // subscribing.
            base.Dispose();

            if (mRXMiaudioIdle != null)
            {
                mRXMiaudioIdle.Dispose();
            }

            if (mRXStartWorkflow != null)
            {
                mRXStartWorkflow.Dispose();
            }
        }

        protected override void ProcessPrimeLineStateEvent(EventArgs evt)
        {
            try
            {
                // The cast throws if evt is not a prime line state event. That exception is caught
                // and logged below, so the stored state is left unchanged.
                MiAUDIOPrimeLineStateEventArgs args = (MiAUDIOPrimeLineStateEventArgs)evt;
                // The state is stored before the idle event is raised, so the start-request check
                // sees IDLE.
                mMiAudioState = (ePrimeLineState)args.PrimeLineState;
                Logger.Log(Level.Info, mLoggingToken, "{0} - Updated Current MiAUDIO state: [{1}]", this, mMiAudioState);

                if (mMiAudioIdleEvent != null && mMiAudioState == ePrimeLineState.IDLE)
                {
                    // The Rx subscription receives this synchronously. An optional workflow
                    // termination and the start request therefore happen before the port state
                    // update and the telephony response below.
                    mMiAudioIdleEvent(this, new MiAudioIdleEventArgs());
                }
                // Update Port State
                OnPortStateChanged();

                // Passes the new prime line state on to whatever is listening for telephony
                // responses.
                FireTelephonyResponse(new TelephonyResponseMiAudioPrimeLineStateArg(mMiAudioState));
            }
            catch (Exception exc)
            {
                Logger.Log(mLoggingToken, exc);
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void UpdateMiTAIState(CallEvent evt)
        {
            base.UpdateMiTAIState(evt);
        }

        protected override void HandleCallReceivedEvent(CallReceivedEvent callReceivedEvent)
        {
            try
            {
                // An outbound port does not take incoming calls, so this event is only logged.
                Logger.Log(Level.Info, mLoggingToken, "{0} - Ignoring callReceivedEvent.", this);
            }
            catch (Exception exc)
            {
                Logger.Log(mLoggingToken, exc);
            }
        }

        protected override void WorkflowStateChangedCallBack(WorkflowState cause, WorkflowApplicationEventArgs args)
        {
            // The base class handles the state change first. This override only adds the restart
            // logic for the three terminal causes.
            base.WorkflowStateChangedCallBack(cause, args);

            switch (cause)
            {
                case WorkflowState.TerminateAbort:
                case WorkflowState.TerminateCompleted:
                // Any of these causes counts as the end of the current run. Other causes do
                // nothing here.
                case WorkflowState.Unloaded:
                    {
                        // Start Next WF
                        if (mPrevInstanceId != args.InstanceId)
                        {
                            mWorkflowEnded = true;
                            // If one instance reports both TerminateCompleted and then Unloaded,
                            // only the first report sets mWorkflowEnded and raises a start
                            // request. The second report is logged as ignored.
                            mPrevInstanceId = args.InstanceId;

                            Logger.Log(Level.Info, mLoggingToken, "{0} - Workflow State Changed: [{1}] - InstanceId: [{2}]", this, cause.ToString(), args.InstanceId);
                            mStartWorkflow?.Invoke(this, new ElderixOutboundStartWorkflowEventArgs());
                        }
                        else
                        {
                            Logger.Log(Level.Warning, mLoggingToken, "{0} - Ingoring Workflow State Changed: [{1}] - InstanceId: [{2}] = PrevInstanceId: [{3}]", this, cause.ToString(), args.InstanceId, mPrevInstanceId);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// On origination, the media record receives the call id, global call id and initiation
        /// time. The reporting provider is then told that the workflow started, so reporting begins
        /// at call origination.
        /// </summary>
        protected override void HandleCallOriginatedEvent(CallOriginatedEvent callOriginatedEvent)
        {
            try
            {
                String eventInfo = string.Empty;
                Logger.Log(Level.Info, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - InUse: [{3}]", this, callOriginatedEvent.EventType.ToString(), callOriginatedEvent.EventCause.ToString(), InUse);

                // General Information
                eventInfo += String.Format("- CallID [{0}]", callOriginatedEvent.CallID.ID);

                // Update MediaRecord
                if (mMediaRecord != null)
                {
                    // CallID
                    mMediaRecord.UpdateVariableData("<<CallID>>", callOriginatedEvent.CallID.ID, false);
                    // GlobalCallID
                    ElderixHelper.UpdateGlobalCallID(callOriginatedEvent, ref mMediaRecord, mLoggingToken);
                    // InitialStateTime
                    ElderixHelper.UpdateCallInitiatedTime(callOriginatedEvent, ref mMediaRecord, mLoggingToken);

                    // Update Reporting Data for New Call
                    (ElderixMediaProvider as ElderixMediaProvider).ReportingProvider.WorkflowStarted(mMediaRecord);

                    // Logged only when a media record exists. Without one, the event is only
                    // logged at the top of the method.
                    Logger.Log(Level.Info, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - Updating MediaRecord {3} ", this, callOriginatedEvent.EventType.ToString(), callOriginatedEvent.EventCause.ToString(), eventInfo);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(LoggingToken, exc);
            }
        }

        /// <summary>
        /// Fills the media record from the called device when the outbound call is delivered.
        /// Unlike HandleCallOriginatedEvent, it uses mMediaRecord without a null check, so an
        /// exception here is caught and logged.
        /// </summary>
        protected override void HandleCallDeliveredEvent(CallDeliveredEvent callDeliveredEvent)
        {
            try
            {
                String eventInfo = string.Empty;

                // General Information
                eventInfo += String.Format("- CallID [{0}]", callDeliveredEvent.CallID.ID);
                mMediaRecord.UpdateVariableData("<<CallID>>", callDeliveredEvent.CallID.ID, false);

                // Caller
                String dn = callDeliveredEvent.CalledDevice.Dn;
                String callerName = callDeliveredEvent.CalledDevice.Name;
                // A name counts only if it is non-empty and differs from the DN. For example, a
                // name of "4010" on DN "4010" is treated as no name, and both variables are set to
                // empty.
                if (!String.IsNullOrEmpty(callerName) && (!callerName.Equals(dn)))
                {
                    eventInfo += String.Format(" - CallerName [{0}]", callerName);
                    mMediaRecord.UpdateVariableData("<<CallerName>>", callerName, false);
                    mMediaRecord.UpdateVariableData("<<Name>>", callerName, false);
                }
                else
                {
                    mMediaRecord.UpdateVariableData("<<CallerName>>", String.Empty, false);
                    mMediaRecord.UpdateVariableData("<<Name>>", String.Empty, false);
                }

                // ANI
                if (!String.IsNullOrEmpty(dn))
                {
                    // ANI and PhoneNumber take this port's own DN, not dn. A non-empty called DN
                    // only decides whether they are written.
                    String ani = mDevice.DN;
                    eventInfo += String.Format(" - Ani [{0}]", ani);
                    mMediaRecord.UpdateVariableData("<<ANI>>", ani, false);
                    mMediaRecord.UpdateVariableData("<<PhoneNumber>>", ani, false);
                }

                // DNIS
                if (!String.IsNullOrEmpty(callDeliveredEvent.CalledDevice.DialedDigits))
                {
                    eventInfo += String.Format(" - Dnis [{0}]", callDeliveredEvent.CalledDevice.DialedDigits);
                    mMediaRecord.UpdateVariableData("<<DNIS>>", callDeliveredEvent.CalledDevice.DialedDigits, false);
                }

                // Redirected
                if (!String.IsNullOrEmpty(callDeliveredEvent.OriginalDestinationDevice.Dn))
                {
                    eventInfo += String.Format(" - Redirect [{0}]", callDeliveredEvent.OriginalDestinationDevice.Dn);
                    // Set only when the event carries an original destination DN, that is, when
                    // the call was redirected.
                    mMediaRecord.UpdateVariableData("<<Redirect>>", callDeliveredEvent.OriginalDestinationDevice.Dn, false);
                }

                // GlobalCallID
                ElderixHelper.UpdateGlobalCallID(callDeliveredEvent, ref mMediaRecord, mLoggingToken);
                // InitialStateTime
                ElderixHelper.UpdateCallInitiatedTime(callDeliveredEvent, ref mMediaRecord, mLoggingToken);

                Logger.Log(Level.Info, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - Updating MediaRecord {3} ", this, callDeliveredEvent.EventType.ToString(), callDeliveredEvent.EventCause.ToString(), eventInfo);
            }
            catch (Exception exc)
            {
                Logger.Log(LoggingToken, exc);
            }
        }

        /// <summary>
        /// Same variable mapping as HandleCallDeliveredEvent, but based on the connected device. It
        /// also sets the language once the call is answered.
        /// </summary>
        protected override void HandleCallEstablishedEvent(CallEstablishedEvent callEstablishedEvent)
        {
            try
            {
                String eventInfo = string.Empty;

                // CallID
                eventInfo += String.Format("- CallID [{0}]", callEstablishedEvent.CallID.ID);
                mMediaRecord.UpdateVariableData("<<CallID>>", callEstablishedEvent.CallID.ID, false);

                // Caller
                String dn = callEstablishedEvent.ConnectedDevice.Dn;
                String callerName = callEstablishedEvent.ConnectedDevice.Name;
                if (!String.IsNullOrEmpty(callerName) && (!callerName.Equals(dn)))
                {
                    eventInfo += String.Format(" - CallerName [{0}]", callerName);
                    mMediaRecord.UpdateVariableData("<<CallerName>>", callerName, false);
                    mMediaRecord.UpdateVariableData("<<Name>>", callerName, false);
                }
                else
                {
                    mMediaRecord.UpdateVariableData("<<CallerName>>", String.Empty, false);
                    mMediaRecord.UpdateVariableData("<<Name>>", String.Empty, false);
                }

                // ANI
                if (!String.IsNullOrEmpty(dn))
                {
                    // As on delivery, ANI and PhoneNumber are this port's own DN, written only
                    // when the connected DN is non-empty.
                    String ani = mDevice.DN;
                    eventInfo += String.Format(" - Ani [{0}]", ani);
                    mMediaRecord.UpdateVariableData("<<ANI>>", ani, false);
                    mMediaRecord.UpdateVariableData("<<PhoneNumber>>", ani, false);
                }

                // DNIS
                if (!String.IsNullOrEmpty(callEstablishedEvent.ConnectedDevice.DialedDigits))
                {
                    eventInfo += String.Format(" - Dnis [{0}]", callEstablishedEvent.ConnectedDevice.DialedDigits);
                    mMediaRecord.UpdateVariableData("<<DNIS>>", callEstablishedEvent.ConnectedDevice.DialedDigits, false);
                }
                // GlobalCallID
                ElderixHelper.UpdateGlobalCallID(callEstablishedEvent, ref mMediaRecord, mLoggingToken);
                // InitialStateTime
                ElderixHelper.UpdateCallInitiatedTime(callEstablishedEvent, ref mMediaRecord, mLoggingToken);
                // The log includes the connected DN, so the connected party can be seen without
                // the event info text.
                Logger.Log(Level.Info, mLoggingToken, "{0} - CallEstablished with [{1}] - EventType: [{2}] - EventCause: [{3}] - Updating MediaRecord {4} ", this, dn, callEstablishedEvent.EventType.ToString(), callEstablishedEvent.EventCause.ToString(), eventInfo);

                // Language from extension
                SetLanguageToEmployeeLanguage(dn, mDevice.MediaId);
            }
            catch (Exception exc)
            {
                Logger.Log(mLoggingToken, exc);
            }
        }

        protected override void HandleDeviceDroppedEvent(DeviceDroppedEvent deviceDroppedEvent)
        {
            try
            {
                // Marks the port as free. Workflow restart is not triggered here; it comes from
                // the idle prime line state or the workflow end callback.
                InUse = false;
                Logger.Log(Level.Info, mLoggingToken, "{0} - Call Ended - EventType: [{1}] - EventCause: [{2}] - InUse: [{3}]", this, deviceDroppedEvent.EventType.ToString(), deviceDroppedEvent.EventCause.ToString(), InUse);
            }
            catch (Exception exc)
            {
                Logger.Log(LoggingToken, exc);
            }
        }
        /// <summary>
        /// Also frees the port, and logs a readable reason for why the call ended.
        /// </summary>
        protected override void HandleCallClearedEvent(CallClearedEvent callClearedEvent)
        {
            try
            {
                InUse = false;

                String reason = "Cleared by ";
                // HangUpPartyA gives "Cleared by other party" and HangUpPartyB gives "Cleared by
                // IVR system.". Any other cause leaves just "Cleared by ", and the raw cause is
                // still logged.
                if (callClearedEvent.EventCause == CallClearedCause.HangUpPartyA)
                {
                    reason += "other party";
                }
                else if (callClearedEvent.EventCause == CallClearedCause.HangUpPartyB)
                {
                    reason += "IVR system.";
                }

                Logger.Log(Level.Warning, mLoggingToken, "{0} - Call Ended - CallID: [{1}] - GlobalCallID: [{2}] - Reason: [{3}] - EventCause: [{4}] - InUse: [{5}]", this, mCallID.ID, callClearedEvent.GlobalCallId, reason, callClearedEvent.EventCause.ToString(), InUse);
            }
            catch (Exception exc)
            {
                Logger.Log(LoggingToken, exc);
            }
        }

        protected override void HandleCallFailedEvent(CallFailedEvent callFailedEvent)
        {
            try
            {
                Logger.Log(Level.Warning, mLoggingToken, "{0} - CallFailed Event Received with Cause: [{1}]", this, callFailedEvent.EventCause.ToString());
                // A failed call is answered by pressing the cancel button on the audio line.
                mMiAudio.PressCancelButton();
            }
            catch (Exception exc)
            {
                Logger.Log(LoggingToken, exc);
            }
        }

        protected override void SetLanguageToEmployeeLanguage(String dn, Guid mediaId)
        {
            try
            {
                // This relies on the media provider being an ElderixMediaProvider. A failed cast
                // or lookup ends in the catch below.
                var ConfigProvider = (ElderixMediaProvider as ElderixMediaProvider).ConfigProvider;
                // The hunt group check uses Destination, not dn. External destinations and hunt
                // group destinations leave the language as it is.
                if (!isExternal && (ConfigProvider.GetHuntGroup(Destination, mediaId) == null)) // Do not change language if Destination it is a HuntGroup
                {
                    // The current language is written to the record before the base class looks up
                    // the employee language for dn.
                    mMediaRecord.UpdateVariableData("<<Language>>", (int)mLanguage, false);
                    base.SetLanguageToEmployeeLanguage(dn, mediaId);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(mLoggingToken, exc);
            }
        }

        protected override void OnStartWorkflow()
        {
            try
            {
                // If RunWorkflow throws, the exception is logged and mWorkflowEnded stays false.
                // No new run starts until a terminal workflow state or the audit in
                // PressPrimeLineCancel sets it back.
                RunWorkflow();
            }
            catch (Exception exc)
            {
                Logger.Log(mLoggingToken, exc);
            }
        }

        public override void PressPrimeLineCancel()
        {
            // Patch to Audit Port if the Workflows the Workflow did not Cleared the Port. --- 
            // Reset mWorkflowEnded after X time from the last workflow start.
            if (DateTime.Now.Subtract(LastWorkflowStartedAt) >= TimeSpan.FromMinutes(Settings.Default.AuditInactivityPortTime))
            {
                // For example, with AuditInactivityPortTime set to 10 and the last start 12
                // minutes ago, the flag is forced to true, so the next sampled start request can
                // launch a workflow again. Before 10 minutes, the flag is left as it is.
                mWorkflowEnded = true;
            }
            // The audit runs before the base cancel, so the flag is already reset when any
            // resulting idle event raises a start request.
            base.PressPrimeLineCancel();
        }

        #endregion

        #region Methods

        void ListenForMiAUDIOIdleEvents()
        {
            try
            {
                // Converts the private idle event into an observable of its event args, so the
                // subscription runs for each IDLE state report.
                IObservable<MiAudioIdleEventArgs> mEventRx = Observable.FromEventPattern<MiAudioIdleEventArgs>(handler => mMiAudioIdleEvent += handler,
                                                                                          handler => mMiAudioIdleEvent -= handler).Select(evt => evt.EventArgs);

                // Start the Observable.
                mRXMiaudioIdle = mEventRx.Subscribe(evt =>
                {
                    // Terminate Current WF?
                    if (ElderixConfiguration.OutboundTerminateWorkflowOnIDLE)
                    {
                        // Ending the current workflow on IDLE is optional and controlled by
                        // configuration. The start request below is raised in either case.
                        TerminateWorkFlow("Port IDLE -> CallCleared");
                    }
                    Logger.Log(Level.Info, mLoggingToken, "{0} - RX - MiAUDIO state is: [{1}] - TerminateWorkflowOnIDLE = [{2}]", this, this.mMiAudioState, ElderixConfiguration.OutboundTerminateWorkflowOnIDLE);

                    // Start the Workflow if was not active.
                    mStartWorkflow?.Invoke(this, new ElderixOutboundStartWorkflowEventArgs());
                });
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }

        // Sample the start requests once per second, so the Workflow is started only once after the Busy State is IDLE.
        void ListenForOnStartWorkflowEvents()
        {
            try
            {
                // Sample passes on only the latest request from each one-second window, and
                // nothing when no request arrived. Requests from idle, workflow end and
                // SetContinuouslyExecute in the same second therefore lead to one check. The
                // handler runs on the sampling timer's thread, not on the thread that raised the
                // request.
                IObservable<ElderixOutboundStartWorkflowEventArgs> mEventRx = Observable.Sample(Observable.FromEventPattern<ElderixOutboundStartWorkflowEventArgs>(handler => mStartWorkflow += handler,
                                                                                          handler => mStartWorkflow -= handler), TimeSpan.FromSeconds(1)).Select(evt => evt.EventArgs);

                // Start the Observable.
                mRXStartWorkflow = mEventRx.Subscribe(evt =>
                {
                    try
                    {
                        // All three must hold. For example, an IDLE line with continuous mode on
                        // but mWorkflowEnded still false does nothing until the end callback or
                        // the audit resets the flag.
                        bool runOutboundWorkflow = (mWorkflowEnded == true && mContinuouslyExecute == true && mMiAudioState == ePrimeLineState.IDLE);
                        Logger.Log(Level.Info, mLoggingToken, "{0} - runOutboundWorkflow = [{1}] -> mWorkflowEnded = [{2}] - mContinuouslyExecute = [{3}] - mMiAudioState = [{4}]",
                            this, runOutboundWorkflow, mWorkflowEnded, mContinuouslyExecute, mMiAudioState.ToString());

                        if (runOutboundWorkflow)
                        {
                            LastWorkflowStartedAt = DateTime.Now;
                            // The flag is cleared before the workflow starts, so a request sampled
                            // during start-up fails the check instead of launching a second run.
                            // The media record is created before the workflow so that the call
                            // event handlers have a record to fill.
                            mWorkflowEnded = false;
                            CreateMediaRecord();
                            OnStartWorkflow();
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(mLoggingToken, exc);
                    }
                });
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }

        #endregion
    }
}
