/*
 * Drives a phone port that answers an incoming call itself, keeps the port in queue while a
 * callback is recorded on the call, and reports when its workflow ends. It reuses
 * ElderixUpiqDevice for workflow start-up and plugs its own WorkflowCompleted method into the
 * state-change callback that the base OnStartWorkflow passes to RunWorkflow. A received call is
 * stamped with device data and answered, which sets IsCallbackSetup; a later terminated workflow
 * state then raises OnWorkflowComplete once and clears the flag. RetreiveCallback is a separate
 * public step that copies a stored callback request into the media record, keyed by the
 * <<CallbackReferenceId>> variable that HandleCallDeliveredEvent also reads to decide whether the
 * port stays queued.
 */
namespace Elderix.Routing.Elderix
{
    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.Interfaces;
    using global::Elderix.Routing.Common.Providers;
    using global::Elderix.Routing.Common.Reporting;
    using global::Elderix.Routing.Common.Reporting.Data;
    using global::Elderix.Routing.Elderix.Mitai;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Realtime;
    using global::Elderix.Routing.Workflow.Common.Speech;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
    using System;
    using System.Activities;
    using System.Collections.Generic;

public class ElderixHPiQDevice : ElderixUpiqDevice
{
        #region Instance Fields, Instance Properties & Methods

        /// <summary>
        /// Indicates if the callback is setup. 
        /// </summary>
        public bool IsCallbackSetup
        {
            get;
            set;
        }

        /// <summary>
        /// Occurs when the workflow is complete. 
        /// </summary>
        public event EventHandler OnWorkflowComplete;

        /// <summary>
        /// Gets the Media Record. 
        /// 
        /// This is an overriden version of the base IMediaRecord within Common AbstractDevice primarily to avoid casting in the interface IInboundDevice implementation
        /// </summary>
        public new IMediaRecord MediaRecord { get { return mMediaRecord; } }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ElderixHPiQDevice class.
        /// </summary>
        /// <param name="OnCollectedDigitReceivedCallBack">
        /// The OnCollectedDigitReceivedCallBack to use
        /// </param>
        /// <param name="OnSpeechDetectedCallBack">
        /// The OnSpeechDetectedCallBack to use
        /// </param>
        /// <param name="mediaProvider">
        /// The IMediaProvider to use
        /// </param>
        /// <param name="realtimeProvider">
        /// The IRealtimeProvider to use
        /// </param>
        /// <param name="inqueueDataService">
        /// The IInqueueDataService to use
        /// </param>
        /// <param name="alarmProvider">
        /// The IAlarmProvider to use
        /// </param>
        /// <param name="renvoVikDiagnostics">
        /// The IRenvoVikDiagnostics to use
        /// </param>
        /// <param name="ext">
        /// The Extension Config to use
        /// </param>
        /// <param name="phoneID">
        /// The PhoneID to use
        /// </param>
        public ElderixHPiQDevice(
           Action<string, eDigit> OnCollectedDigitReceivedCallBack,
           Action<string, Guid, List<SpeechResult>> OnSpeechDetectedCallBack,
           IMediaProvider mediaProvider,
           IRealtimeProvider realtimeProvider,
           IInqueueDataService inqueueDataService,
           IAlarmProvider alarmProvider,
           IRenvoVikDiagnostics renvoVikDiagnostics,
           Extension ext,
           int phoneID,
           IObservableEntityCache entityCache)
            : base(
                OnCollectedDigitReceivedCallBack,
                OnSpeechDetectedCallBack,
                mediaProvider,
                realtimeProvider,
                inqueueDataService,
                alarmProvider,
                renvoVikDiagnostics,
                ext,
                phoneID,
                entityCache)
        {
            // The base OnStartWorkflow hands mWorkflowStateChangedCallBack to RunWorkflow, so
            // assigning it here routes every workflow state change of this port to
            // WorkflowCompleted; it must be in place before a workflow is started.
            mWorkflowStateChangedCallBack = this.WorkflowCompleted;
            // The flag is set true only once a call is answered, so WorkflowCompleted ignores
            // terminations that happen before any call has been answered on this device.
            IsCallbackSetup = false;
        }

        /// <summary>
        /// Retreives the callback. 
        /// </summary>
        public void RetreiveCallback()
        {
            // The direct cast assumes the media provider is a ElderixMediaProvider; any other type
            // gives null here and the property access throws outside the try block.
            IReportingProvider reportingProvider = (ElderixMediaProvider as MediaProvider.ElderixMediaProvider).ReportingProvider;

            // Requires mMediaRecord to be set; an empty reference id skips the lookup and only
            // logs, leaving the media record unchanged.
            if (mMediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
            {
                // The lookup sits outside the try block, so a failure in the proxy call propagates
                // to the caller instead of being logged here; a null result is caught below as
                // soon as its first field is read.
                tblAction_VWM_CallbackRequest callbackDBEntry = reportingProvider.CallbackApiProxy.Get(mMediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>"));
                try
                {
                    string callerId = mMediaRecord.GetVariableData<string>("<<CallID>>");

                    //Update the Media Record with data about the callback.
                    mMediaRecord.UpdateVariableData("<<CallbackMaxAttemptsClient>>", callbackDBEntry.MaxAttempsToContactClient);
                    // Variables are written one at a time, so an exception partway through leaves
                    // the earlier ones updated and the later ones unchanged.
                    mMediaRecord.UpdateVariableData("<<CallbackNextRequestInMinutes>>", callbackDBEntry.RequestTimeExpirationDuration);
                    mMediaRecord.UpdateVariableData("<<CallbackClientNumber>>", callbackDBEntry.CallerPhoneNumber);
                    mMediaRecord.UpdateVariableData("<<CallbackCurrentAttemptsAgent>>", callbackDBEntry.AttemptedCallsAgent);
                    mMediaRecord.UpdateVariableData("<<CallbackRequestExpiry>>", callbackDBEntry.RequestExpiry);
                    mMediaRecord.UpdateVariableData("<<CallbackCurrentAttemptsClient>>", callbackDBEntry.AttemptedCallsClient);
                    mMediaRecord.UpdateVariableData("<<CallbackTimeZone>>", callbackDBEntry.TimeZoneId);
                    mMediaRecord.UpdateVariableData("<<CallbackReasonCode>>", callbackDBEntry.Reason);
                    mMediaRecord.UpdateVariableData("<<CallbackType>>", callbackDBEntry.Type);
                    mMediaRecord.UpdateVariableData("<<CallbackOutboundWorkflowId>>", callbackDBEntry.OutboundWorkflowId);
                    mMediaRecord.UpdateVariableData("<<CallbackDestination>>", callbackDBEntry.DestinationNumber);
                    mMediaRecord.UpdateVariableData("<<CallbackClientRecording>>", callbackDBEntry.RecordedFileName);
                    mMediaRecord.UpdateVariableData("<<CallbackPriority>>", callbackDBEntry.Priority);
                    mMediaRecord.UpdateVariableData("<<CallbackTimeReceived>>", callbackDBEntry.TimeReceived);
                    mMediaRecord.UpdateVariableData("<<CallbackPreferredDateTime>>", callbackDBEntry.ClientAvailableFrom);
                    mMediaRecord.UpdateVariableData("<<CallbackCustomerLanguage>>", callbackDBEntry.LanguageType);
                    // Stores the media record saved with the callback request as a variable of the
                    // current record; it does not replace mMediaRecord itself.
                    mMediaRecord.UpdateVariableData("<<MediaRecord>>", callbackDBEntry.MediaRecord);
                    mMediaRecord.UpdateVariableData("<<CallbackClientName>>", callbackDBEntry.Name);

                    // Reads back the number just stored under <<CallbackClientNumber>>, so ANI and
                    // PhoneNumber receive the value as the media record holds it.
                    var callerNumber = mMediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
                    mMediaRecord.UpdateVariableData("<<ANI>>", callerNumber);
                    mMediaRecord.UpdateVariableData("<<PhoneNumber>>", callerNumber);

                    // The client name is copied the same way into both caller-name variables, so
                    // later steps see the callback client in place of the original caller.
                    var name = mMediaRecord.GetVariableData<string>("<<CallbackClientName>>");
                    mMediaRecord.UpdateVariableData("<<CallerName>>", name);
                    mMediaRecord.UpdateVariableData("<<Name>>", name);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged; the failure is swallowed and the
                    // caller gets no indication that the update was incomplete.
                    Logger.Log(
                        Level.High,
                        mLoggingToken,
                        "{0} - Unable to process callback from DB. Exception: {1}",
                        this,
                        ex.Message
                    );
                }          
            }
            else
	        {
                Logger.Log(
                        Level.High,
                        mLoggingToken,
                        "{0} - Unable to retreive callback, callback GUID is Empty",
                        this);		 
	        }             
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the CallReceived event
        /// </summary>
        /// <param name="callReceivedEvent">
        /// The CallReceivedEvent to handle
        /// </param>
        protected override void HandleCallReceivedEvent(jaltaRen.CallControl.Events.CallReceivedEvent callReceivedEvent)
        {
            try
            {
                // Unlike the ElderixUpiqDevice override, this one does not check mMediaRecord for
                // null; a null record throws here, the exception is logged below, and the call is
                // not answered.
                mMediaRecord.UpdateVariableData("<<MediaId>>", mDevice.MediaId);
                mMediaRecord.UpdateVariableData("<<PortDN>>", mDevice.DN);
                mMediaRecord.UpdateVariableData("<<TokenId>>", mDevice.Token);
                mMediaRecord.UpdateVariableData("<<NodeId>>", mDevice.NodeID);
                // TicketId is given the device DN, the same value as PortDN.
                mMediaRecord.UpdateVariableData("<<TicketId>>", mDevice.DN);
                // IsCallbackSetup is set only after AnswerCall returns without throwing, so a
                // failed answer never arms the workflow-complete notification.
                AnswerCall(callReceivedEvent.GlobalCallId.GlobalCallId);
                IsCallbackSetup = true;
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        /// <summary>
        /// Handles the CallFailed event
        /// </summary>
        /// <param name="callFailedEvent">
        /// The CallFailedEvent to handle
        /// </param>
        protected override void HandleCallFailedEvent(jaltaRen.CallControl.Events.CallFailedEvent callFailedEvent)
        {
            try
            {
                // The failure cause is logged first so it is recorded even if pressing cancel
                // throws.
                Logger.Log(Level.Medium, mLoggingToken, "{0} - CallFailed Event Received with Cause: [{1}]", this, callFailedEvent.EventCause.ToString());
                mMiAudio.PressCancelButton();
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        /// <summary>
        /// Runs when the call is delivered onward; the port is released through ClearCall unless a
        /// callback reference is stored on the call.
        /// </summary>
        protected override void HandleCallDeliveredEvent(jaltaRen.CallControl.Events.CallDeliveredEvent callDeliveredEvent)
        {
            try
            {                
                // The field is passed by ref so the helper can update or replace mMediaRecord;
                // this runs before the callback check so that check reads the updated record.
                ElderixHelper.UpdateGlobalCallID(callDeliveredEvent, ref mMediaRecord, mLoggingToken);
                                
                //Retrieve the Guid of the callback if there is one. If there is a callback we need to leave the port in queue.
                if (mMediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
                {
                    Logger.Log(Level.Low,
                        mLoggingToken,
                        "{0} - EventType: [{1}] - EventCause: [{2}].  HPiQ Caller has left the call and we have a Callback saved.  Port [{3}] staying in Queue",
                        this,
                        callDeliveredEvent.EventType.ToString(),
                        callDeliveredEvent.EventCause.ToString(),
                        callDeliveredEvent.DN);

                }
                else
                {
                    Logger.Log(Level.Low,
                        mLoggingToken,
                        "{0} - EventType: [{1}] - EventCause: [{2}].  HPiQ Caller has left the call and no Callback saved.  Port [{3}] leaving Queue",
                        this,
                        callDeliveredEvent.EventType.ToString(),
                        callDeliveredEvent.EventCause.ToString(),
                        callDeliveredEvent.DN);
                    // Without a saved callback the call is cleared, which frees the port; with
                    // one, the port stays in queue and no call is cleared here.
                    ClearCall();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        /// <summary>
        /// Handles the CallCleared event
        /// </summary>
        /// <param name="callClearedEvent">
        /// The CallClearedEvent to handle
        /// </param>
        protected override void HandleCallClearedEvent(jaltaRen.CallControl.Events.CallClearedEvent callClearedEvent)
        {
            try
            {                
                // Set before anything that could throw, so the port is marked free even if
                // termination or logging fails; the log line below therefore always shows InUse as
                // false.
                InUse = false;
                string cause = "Cleared by ";
                // Example: RemoteConnCleared gives "Cleared by other party", HangUp gives "Cleared
                // by IVR system.", and any other cause leaves just "Cleared by " with the raw
                // cause logged alongside.
                if (callClearedEvent.EventCause == jaltaRen.CallControl.Events.CallClearedCause.RemoteConnCleared)
                {
                    cause += "other party";
                }
                else if (callClearedEvent.EventCause == jaltaRen.CallControl.Events.CallClearedCause.HangUp)
                {
                    cause += "IVR system.";
                    // Only a hang-up terminates the workflow here; when the other party clears,
                    // the workflow keeps running.
                    TerminateWorkFlow(CommonHelper.HangUpReason,
                                      WorkflowTerminationType.TerminateStopCall);

							}
                
                Logger.Log(Level.Medium,
                    mLoggingToken,
                    "{0} - Call Ended - CallID: [{1}] - GlobalCallID: [{2}] - Reason: [{3}] - EventCause: [{4}] - InUse: [{5}]",
                    this,
                    mCallID.ID,
                    callClearedEvent.GlobalCallId,
                    cause,
                    callClearedEvent.EventCause.ToString(),
                    InUse);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }
        #endregion

        /// <summary>
        /// Event handler for the ElderixHPiQDevice when a workflow is completed. 
        /// </summary>
        /// <param name="cause">
        /// The workflow state change. 
        /// </param>
        /// <param name="args">
        /// The Workflow Arguments. 
        /// </param>
        protected virtual void WorkflowCompleted(
                                                WorkflowState cause, 
                                                WorkflowApplicationEventArgs args)
        {
            // Both conditions must hold. Example: a call is answered, so IsCallbackSetup becomes
            // true; the workflow then reports WorkflowTerminated, OnWorkflowComplete fires once
            // and the flag is cleared, so a repeated terminated notification is ignored. All other
            // states are ignored and not logged.
            if (cause == WorkflowState.WorkflowTerminated && IsCallbackSetup)
            {
                // The null check skips raising the event when nothing has subscribed, which would
                // otherwise throw.
                if (OnWorkflowComplete != null)
                {
                    OnWorkflowComplete(this, EventArgs.Empty);
                }

                // Clearing the flag after raising the event means subscribers still see
                // IsCallbackSetup as true while they handle it.
                IsCallbackSetup = false;
                Logger.Log(
                    Level.Low,
                    mLoggingToken,
                    "{0} - Workflow State Changed: [{1}]",
                    this,
                    cause.ToString()
                );
            }
        }
        #endregion
  }
}
