/*
 * Transfers and answers calls through a MiTAI call control node. Both transfer paths place a
 * consultation call to the destination and then block the calling thread on two auto-reset
 * handles: one is set by a matching call control event or a failing return code, the other when
 * the engine's return code for the request's tag arrives. Rx subscriptions to
 * CallControlEventReceived and MitaiReturnCodeReceived feed those handles and are disposed after a
 * wait of at most one minute. A connected or established event on the transferred call clears the
 * source line's call, which finishes the transfer. The blind path also takes a stored
 * OriginateConversation consume context out by the message's correlation ID and responds with the
 * outcome, while answer and cancel send their request and return at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using MassTransit;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Softphone;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;

namespace jaltaRen.MitaiProxyServer
{
    public partial class ServiceBusMessageHandler : Consumes<AgentAcceptRequest>.All,
        Consumes<AgentHoldWorkItem>.All,
        Consumes<AgentRemoveHoldOnWorkItem>.All,
        Consumes<WorkItemCompleteRequest>.All,
        Consumes<WorkItemTransferred>.All,
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<SetAccountCode>.All,
        Consumes<TagSilentMonitor>.Context,
        Consumes<PerformRequestHelp>.Context,
        Consumes<PerformConsultationCall>.All,
        Consumes<OriginateConversation>.Context,          // OriginateConversation
        Consumes<AddDeviceToConference>.Context,
        Consumes<CancelMessage>.All,
        Consumes<SwapHoldMessage>.All, Consumes<Dtmf>.All
    {
        /// <summary>
        /// Transfers msg.CallID by consulting msg.DestinationDN from msg.SourceLine, then clearing
        /// the source line's call once the transferred call connects. The outcome is only logged;
        /// the caller gets nothing back.
        /// </summary>
        private void PerformTransferCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                // Written inside the call event subscription, which runs on whatever thread raises
                // CallControlEventReceived, and read only after the wait below has returned.
                var isRequestSuccessful = false;
                // A fresh tag per request, passed to ConsultationCall and used to filter return
                // codes, so only the reply to this request can release waitForReturnCode.
                Guid correlationID = Guid.NewGuid();

                // Completion needs both handles signalled for WaitAll: a terminal call event (or a
                // failing return code) and the return code itself.
                EventWaitHandle waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                EventWaitHandle waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                //Check to make sure the CallControlEvent is relevant. DataConduitEvent
                //has a CallID on it but we don't want that one if we are waiting on the CallTransferred event.
                //We really just want the CallConnected event since that will signify that we have transferred successfully.
                var singleEventHandler = Observable
                .FromEventPattern<CallControlEventArgs>(
                    h => { CallControlEventReceived += h; },
                    h => { CallControlEventReceived -= h; })
                .Do(d =>
                    {
                        // Logs every call control event before filtering, including events for
                        // other calls, tagged with correlationID so they can be grouped per
                        // request.
                        if (d.EventArgs.CallControlEvent is CallEvent e)
                        {
                            if (e.CallID != null)
                                Logger.Log(this, Level.Info,
                                    "PerformTransferCall callControlEvtSource [{0}]  CallID [{2}] matching on callID [{1}] Tag [{3}]",
                                    d.EventArgs.CallControlEvent.ToString(), msg.CallID.ID, e.CallID.ID, correlationID);
                            else
                                Logger.Log(this, Level.Error, "PerformTransferCall callControlEvtSource CallID is NULL Tag: [{0}]", correlationID);
                        }
                        else
                        {
                            // For events that are not CallEvent, all call IDs are joined for
                            // logging, e.g. two IDs 12 and 34 give "12,34".
                            string dn =
                                string.Join(",",
                                    d.EventArgs.CallControlEvent.GetCallIDs()
                                        .ToArray()); //Conferenced Events don't have the callID in the CallEvent.CallID property, just in the string within the collection.
                            Logger.Log(this, Level.Info,
                                "PerformTransferCall is Not CallEvent callControlEvtSource [{0}] CallIDs [{2}]  matching on callID [{1}] Tag [{3}]",
                                d.EventArgs.CallControlEvent.ToString(), msg.CallID.ID, dn, correlationID);
                        }
                    }
                )
                .Where(evt =>
                    evt.EventArgs.CallControlEvent is CallEvent && ((CallEvent)evt.EventArgs.CallControlEvent).CallID != null
                                           && ((CallEvent)evt.EventArgs.CallControlEvent).CallID.ID == msg.CallID.ID);

                // Only CallEvents whose CallID.ID equals msg.CallID.ID reach this subscriber;
                // conference events that carry the ID only in GetCallIDs are logged above and
                // dropped by the filter.
                IDisposable callControlEvtSource = null;
                callControlEvtSource = singleEventHandler.Subscribe(evt =>
                {
                    Logger.Log(this, Level.Info, "PerformTransferCall - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] - Tag: [{3}]",
                        evt.EventArgs.CallControlEvent.EventType.ToString(), evt.EventArgs.CallControlEvent.DN, evt.EventArgs.CallControlEvent.GlobalCallId, correlationID);

                    // EventType is read through BaseEvent; events that are neither success nor
                    // disconnect fall to the default case and leave both handles untouched.
                    switch (((BaseEvent)evt.EventArgs.CallControlEvent).EventType)
                    {
                        // Any of these three counts as a completed transfer: the flag is set and
                        // the source line's call is cleared before the waiting thread is released.
                        case EventType.CallConnected:
                        case EventType.CallEstablished:
                        case EventType.ConferenceEstablished:
                            isRequestSuccessful = true;
                            node.MitaiEngine.ClearCall(correlationID, mMitaiCompletionCallBack, msg.SourceLine);
                            waitForMitaiEvt.Set();
                            break;
                        //Call Failure or Disconnect
                        case EventType.CallDisconnected:
                        // A disconnect releases the event handle without setting the flag, so the
                        // method ends in the failure log.
                        case EventType.DataDisconnected:
                            waitForMitaiEvt.Set();
                            break;
                        default:
                            Logger.Log(this, Level.Verbose, "PerformTransferCall - Default Case [{0}] Tag [{1}]",
                                ((BaseEvent)evt.EventArgs.CallControlEvent).EventType, correlationID);
                            break;
                    }
                });
                

                //Set up the MiTai Return Code Event Handling
                var mitaiReturnCodeEvtSource = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(
                    h => { MitaiReturnCodeReceived += h; },
                    h => { MitaiReturnCodeReceived -= h; })
                .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID);

                var mRXMitaiReturnCodeHandler = mitaiReturnCodeEvtSource.Subscribe(
                    // onNext
                    evt =>
                    {
                        // A failing return code also releases the event handle, since no call
                        // event may follow; the return code handle is set in every case so WaitAll
                        // can finish either way.
                        var reason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);
                        if(reason != OriginateResponseReason.RequestSucceeded)
                        {
                            //Unleash our blocked thread
                            waitForMitaiEvt.Set();
                        }
                        waitForReturnCode.Set();
                    });

                Logger.Log(this, Level.Info, "PerformTransferCall - DN [{0}] Destination [{1}] CallID [{2}] Tag [{3}]", msg.SourcePrimeLine, msg.DestinationDN, msg.CallID.ID, correlationID);

                // msg.CallID.ID names the existing call to transfer; the two trailing arguments
                // are passed as empty strings.
                node.MitaiEngine.ConsultationCall(
                    correlationID, 
                    mMitaiCompletionCallBack, 
                    msg.SourceLine,
                    msg.DestinationDN, 
                    msg.CallID.ID, 
                    string.Empty, 
                    string.Empty);

                // On timeout only an error is logged; execution continues and the outcome is
                // whatever the flag holds, false unless a success event arrived.
                if (!WaitHandle.WaitAll(new WaitHandle[] { waitForMitaiEvt, waitForReturnCode }, 
                    new TimeSpan(0, 1, 0)))
                    Logger.Log(this, Level.Error, "PerformTransferCall - Operation Command timed out - tag ID: [{0}]", correlationID);

                // Subscriptions are disposed before the handles, so no further callbacks are
                // delivered to Set them after this point.
                mRXMitaiReturnCodeHandler.Dispose();
                callControlEvtSource.Dispose();
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();
                
                // With no return value, a failed transfer is visible only in this log entry.
                if (!isRequestSuccessful)
                {
                    Logger.Log(this, Level.Error,
                        "PerformTransferCall - Failed to TransferCall - Source: [{0}] - Dest: [{1}] - CallID: [{2}] - Tag: [{3}]",
                        msg.SourceLine, msg.DestinationDN, msg.CallID.ID, correlationID);
                    return;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one from ConsultationCall or a null msg.CallID, is
                // logged and swallowed.
                Logger.Log(this, exc);
            }
        }

        /// <summary>
        /// Same consultation and wait pattern as PerformTransferCall, but it records a reason and
        /// answers the waiting OriginateConversation request. Returns Unknown if nothing sets a
        /// reason, e.g. a timeout with no events.
        /// </summary>
        private OriginateResponseReason PerformBlindTransfer(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            // Used only as the tag for ClearCall on success and in log lines; the consultation
            // call and the return code filter use consultID from the message instead.
            Guid correlationID = Guid.NewGuid();

            OriginateResponseReason blindTransferResponse = OriginateResponseReason.Unknown;
            try
            {
                //Remove the MassTransit message context from our collection
                Guid consultID = new Guid(msg.CorrelationID);
                // msg.CorrelationID must parse as a Guid, otherwise the constructor throws, the
                // exception is caught below and no response is sent. The removed context is cast
                // to the OriginateConversation consume context.
                IConsumeContext<OriginateConversation> context = (IConsumeContext<OriginateConversation>)RemoveServiceBusMessageContext(consultID);

                // Same two-handle rule as the transfer path: both must be signalled, or the
                // one-minute wait expires.
                EventWaitHandle waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                EventWaitHandle waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                //Set up a CallEvent Handler
                var callControlEvtSource = Observable
                .FromEventPattern<CallControlEventArgs>(
                    h => { CallControlEventReceived += h; },
                    h => { CallControlEventReceived -= h; })
                .Do(d =>
                    {
                        if (d.EventArgs.CallControlEvent is CallEvent e)
                        {
                            if (e.CallID != null)
                                Logger.Log(this, Level.Info,
                                    "PerformBlindTransfer callControlEvtSource [{0}]  CallID [{2}] matching on callID [{1}] Tag [{3}]", 
                                    d.EventArgs.CallControlEvent.ToString(), msg.CallID.ID, e.CallID.ID, correlationID);
                            else
                                Logger.Log(this, Level.Error, "PerformBlindTransfer callControlEvtSource CallID is NULL Tag [{0}]", correlationID);
                        }
                        else
                        {
                            string dn =
                                string.Join(",",
                                    d.EventArgs.CallControlEvent.GetCallIDs()
                                        .ToArray()); //Conferenced Events don't have the callID in the CallEvent.CallID property, just in the string within the collection.
                            Logger.Log(this, Level.Info,
                                "PerformBlindTransfer is Not CallEvent callControlEvtSource [{0}] CallIDs [{2}]  matching on callID [{1}] Tag [{3}]",
                                d.EventArgs.CallControlEvent.ToString(), msg.CallID.ID, dn, correlationID);
                        }
                    }
                )
                .Where(evt =>
                    evt.EventArgs.CallControlEvent is CallEvent &&((CallEvent)evt.EventArgs.CallControlEvent).CallID != null
                                            && ((CallEvent)evt.EventArgs.CallControlEvent).CallID.ID == msg.CallID.ID);

                IDisposable callControlEvtSource2 = null;
                callControlEvtSource2 = callControlEvtSource.Subscribe(evt =>
                {
                    Logger.Log(this, Level.Info, "PerformBlindTransfer - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] Tag: [{3}]",
                        evt.EventArgs.CallControlEvent.EventType.ToString(), evt.EventArgs.CallControlEvent.DN, evt.EventArgs.CallControlEvent.GlobalCallId, correlationID);
                    switch (((BaseEvent)evt.EventArgs.CallControlEvent).EventType)
                    {
                        // Success: the reason is recorded, the source line's call is cleared with
                        // the local tag and the event handle is released.
                        case EventType.CallConnected:
                        case EventType.CallEstablished:
                        case EventType.ConferenceEstablished:
                            blindTransferResponse = OriginateResponseReason.RequestSucceeded; //RequestSucceeded
                            node.MitaiEngine.ClearCall(correlationID, mMitaiCompletionCallBack, msg.SourceLine);
                            waitForMitaiEvt.Set();
                            break;
                        case EventType.CallDisconnected:
                        case EventType.DataDisconnected:
                            // Disconnect events on this path are cast to CallFailedEvent, and
                            // ProcessCallFailedEvent turns them into the reason reported back.
                            CallFailedEvent e = (CallFailedEvent)evt.EventArgs.CallControlEvent;
                            blindTransferResponse = ProcessCallFailedEvent(e);
                            waitForMitaiEvt.Set();
                            break;
                        default:
                            Logger.Log(this, Level.Verbose, "PerformBlindTransfer - Default Case [{0}] Tag [{1}]",
                                ((BaseEvent)evt.EventArgs.CallControlEvent).EventType, correlationID);
                            break;
                    }
                });

                //Set up the MiTai Return Code Event Handling
                var mitaiReturnCodeEvtSource = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(
                    h => { MitaiReturnCodeReceived += h; },
                    h => { MitaiReturnCodeReceived -= h; })
                .Where(evt => evt.EventArgs.MiTaiReturn.Tag == consultID);

                // Matches on consultID because that is the tag ConsultationCall is sent with
                // below. A failing code becomes the reported reason and also releases the event
                // handle.
                var mRXMitaiReturnCodeHandler = mitaiReturnCodeEvtSource.Subscribe(evt =>
                    {
                        var reason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);
                        if (reason != OriginateResponseReason.RequestSucceeded)
                        {
                            blindTransferResponse = reason;
                            waitForMitaiEvt.Set();
                        }
                        waitForReturnCode.Set();
                    });

                Logger.Log(this, Level.Info, "PerformBlindTransfer - DN [{0}] Destination [{1}] CallID [{2}] CorrelationID [{3}]", msg.SourcePrimeLine, msg.DestinationDN, msg.CallID.ID, consultID);
                // Tagged with consultID, the ID taken from the incoming message, so the return
                // code ties back to the stored context.
                node.MitaiEngine.ConsultationCall(
                    consultID,
                    mMitaiCompletionCallBack,
                    msg.SourceLine,
                    msg.DestinationDN,
                    msg.CallID.ID,
                    string.Empty,
                    string.Empty);

                // After a timeout the reason stays Unknown unless one of the subscribers already
                // set it.
                if (!WaitHandle.WaitAll(new WaitHandle[] { waitForMitaiEvt, waitForReturnCode }, 
                    new TimeSpan(0, 1, 0)))
                    Logger.Log(this, Level.Error, "PerformBlindTransfer - Operation Command timed out - Correlation ID: [{0}]", consultID);

                mRXMitaiReturnCodeHandler.Dispose();
                callControlEvtSource2.Dispose();
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();

                // Any non-success outcome, including Unknown after a timeout, clears the source
                // line's call with no callback, passing msg.SourceLine twice, to take the call
                // back.
                if (blindTransferResponse != OriginateResponseReason.RequestSucceeded)
                {
                    Logger.Log(this, Level.Error, "PerformBlindTransfer - Operation failed - Correlation ID: [{0}] - DN: [{1}] - CallID: [{2}]",
                        consultID, msg.SourceLine, msg.CallID.ID);
                    
                    //We have timed out or failed so let's ensure that our ClearCall() is executed
                    Logger.Log(this, Level.Info, "PerformBlindTransfer -Clearing the call to retrieve the call back - Correlation ID: [{0}] - DN: [{1}] - CallID: [{2}]",
                        consultID, msg.SourceLine, msg.CallID.ID);
                    node.MitaiEngine.ClearCall(consultID, null, msg.SourceLine, msg.SourceLine);
                }

                Logger.Log(this, Level.Verbose, "PerformBlindTransfer - Publishing MassTransit OriginateConversationResponse - Correlation ID: [{0}] Reason: [{1}]", 
                    consultID, blindTransferResponse.ToString());

                // The response carries the original message's CorrelationId and MessageID and is
                // sent for success and failure alike; it is skipped only when an exception occurs
                // earlier in the try block.
                context.Respond(new OriginateConversationResponse(context.Message.CorrelationId, context.Message.MessageID, blindTransferResponse));
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            // Returned even after a caught exception, holding the last reason assigned before it.
            return blindTransferResponse;
        }
        
        /// <summary>
        /// Sends the cancel for msg.CallID on the source line and returns without waiting; any
        /// result comes only through mMitaiCompletionCallBack.
        /// </summary>
        private void PerformCancelConsultationCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                Guid correlationID = Guid.NewGuid();
                Logger.Log(this, Level.Info, "PerformCancelConsultationCall - SourceLine: [{0}] - CallID: [{1}] - Tag: [{2}]",
                    msg.SourceLine, msg.CallID.ID, correlationID);

                node.MitaiEngine.CancelConsCall(correlationID, mMitaiCompletionCallBack, msg.SourceLine,
                    msg.CallID.ID);
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }

        /// <summary>
        /// Sends the answer and returns at once; the return code is handled asynchronously by a
        /// one-shot subscription.
        /// </summary>
        private void PerformAnswerCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                Guid correlationID = Guid.NewGuid();
                Logger.Log(this, Level.Info, "PerformAnswerCall - SourceLine: [{0}] - CallID: [{1}] - Tag: [{2}]",
                    msg.SourceLine, msg.CallID.ID, correlationID);

                //Set up the MiTai Return Code Event Handling
                var mitaiReturnCodeEvtSource = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(
                    h => { MitaiReturnCodeReceived += h; },
                    h => { MitaiReturnCodeReceived -= h; })
                .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID);

                // Declared before Subscribe so the handler can dispose its own subscription. The
                // assignment is done before AnswerCall is issued, so it is set when the reply
                // arrives.
                IDisposable mRXMitaiReturnCodeHandler = null;
                mRXMitaiReturnCodeHandler = mitaiReturnCodeEvtSource.Subscribe(evt =>
                        {
                            var reason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);
                            // For these two reasons the message is stored under msg.DeviceId, and
                            // a device snapshot is requested with mProcessSnapShotOnAnswerFailed
                            // as its callback.
                            if (reason == OriginateResponseReason.NoAgentSpecified
                                || reason == OriginateResponseReason.InvalidAgentSpecified)
                            {
                                //Store the device control message in the map
                                mClientDeviceCtrlMessageCollection.TryAdd(msg.DeviceId, msg);

                                //Call GetSnapshot on the device to ensure that we have the correct destination
                                node.MitaiEngine.SnapShotInfoDevice(msg.DeviceId, mProcessSnapShotOnAnswerFailed, msg.SourceLine);
                            }

                            // Disposed after the first matching return code, whatever its reason;
                            // if no return code ever arrives, the subscription stays attached.
                            mRXMitaiReturnCodeHandler.Dispose();
                        });

                // Issued only after the subscription exists, so the return code for correlationID
                // cannot arrive unobserved.
                node.MitaiEngine.AnswerCall(correlationID, mMitaiCompletionCallBack, msg.SourceLine);
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }
    }
}
