/*
 * Turns an originate request into a MiTAI MakeCall or ConsultationCall command, then turns the
 * telephony events that follow into one OriginateConversationResponse on the service bus. Both
 * command methods take the stored consume context for the correlation ID and subscribe to two
 * event streams: call control events and MiTAI return codes. They then issue the command and block
 * the current thread on two auto-reset wait handles until a deciding call event and the return
 * code have both arrived, or a timeout expires. After that they dispose the subscriptions and
 * handles, clear or cancel a failed attempt on the line, and respond. The local reason variable is
 * written by the event callbacks and read after the wait.
 */
using System;
using MassTransit;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiTAI.MiTAIEngineLib;
using System.Threading;
using jaltaRen.Server.Messaging;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.RTStream.Softphone;
using jaltaRen.CallControl.Softphone;
using jaltaRen.CallControl.Events;
using System.Reactive.Linq;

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
                                                    Consumes<OriginateConversation>.Context,
                                                    Consumes<AddDeviceToConference>.Context,
                                                    Consumes<CancelMessage>.All,
                                                    Consumes<SwapHoldMessage>.All,
                                                    Consumes<Dtmf>.All
    {
        #region Service Bus Messages
        /// <summary>
        /// Perform a MakeCall MiTAI Command via TalkPath/Voice - 
        /// See MiTAI Manual - 11.42 MakeCall
        /// </summary>
        /// <param name="msg"> ClientDeviceControlMessage </param>
        private void PerformMakeCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            // Any exception, such as a malformed correlation ID string or a failed cast of the
            // stored context, is logged and not rethrown.
            try
            {
                // convert from string version of the guid to a guid
                Guid correlationID = new Guid(msg.CorrelationID);

                // Ordinarily we'd be running under a SB thread context, but we're on the
                // MiTai Thread right now, so we need to set the SB context ourselves
                OriginateResponseReason reason = OriginateResponseReason.Unknown;
                                
                // The cast assumes the context stored under this correlation ID came from an
                // OriginateConversation message; it is later used to respond to that request.
                var ctx = (IConsumeContext<OriginateConversation>)RemoveServiceBusMessageContext(correlationID);

                // WaitAll below needs both handles signalled: one for a deciding call event, one
                // for the MiTAI return code of this command.
                var waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                var waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                // Only events from this node on the agent's SourceLine DN get through; there is no
                // correlation ID filter, so any call event on that DN can decide the outcome.
                var callControlEventReceived = Observable.FromEventPattern<CallControlEventArgs>(handler => CallControlEventReceived += handler,
                                                                                                    handler => CallControlEventReceived -= handler)
                                                            .Where(evt => evt.EventArgs.NodeID == node.NodeID && evt.EventArgs.AgentDN == msg.SourceLine);

                // Set from the event callback and read after the wait, so the response is never
                // sent twice.
                bool hasResponseBeenSent = false;

                var callControlSubscription = callControlEventReceived
                    .Subscribe(evt =>
                    {
                        Logger.Log(this, Level.Trace, "PerformMakeCall - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] - CallerIdDisplay: [{3}] - CallerNameDisplay: [{4}] - CorrelationID: [{5}]",
                                                          evt.EventArgs.CallControlEvent.EventType.ToString(), evt.EventArgs.CallControlEvent.DN, evt.EventArgs.CallControlEvent.GlobalCallId,
                                                          msg.CallerIdDisplay, msg.CallerNameDisplay, correlationID);

                        // Proceeding sends an early success response but does not signal, so the
                        // wait goes on until Connect, Failed, Cleared or an unexpected event ends
                        // it.
                        switch (evt.EventArgs.CallControlEvent.EventType)
                        {
                            case EventType.Proceeding:
                                reason = OriginateResponseReason.Success;
                                SendOriginateConversationResponse (ctx, reason);
                                hasResponseBeenSent = true;
                                return;
                            case EventType.Connect:
                                reason = OriginateResponseReason.Success;
                                waitForMitaiEvt.Set();
                                return;
                            // The failure event is mapped to a response reason and ends the wait
                            // on the event side.
                            case EventType.Failed:
                                var callFailedEvent = (CallFailedEvent)evt.EventArgs.CallControlEvent;
                                reason = ProcessCallFailedEvent(callFailedEvent);
                                waitForMitaiEvt.Set();
                                return;
                            case EventType.Cleared:
                                // Only this clear cause is turned into success; any other cause
                                // leaves reason as it was. For example, Proceeding then Cleared
                                // with another cause keeps Success, so the line is not cleared and
                                // no second response goes out.
                                if ((evt.EventArgs.CallControlEvent as CallClearedEvent).EventCause == CallClearedCause.CallsPlanMaximumCopyOperationsrLimitExceeded )
                                {
                                    reason = OriginateResponseReason.Success;
                                }
                                waitForMitaiEvt.Set();
                                return;
                            // Progress and routing events are ignored without signalling, so they
                            // never end the wait.
                            case EventType.CallProgress:
                            case EventType.Ringback:
                            case EventType.LocalRingback:
                                break;
                            case EventType.Preserved:
                            case EventType.Queued:
                            case EventType.Bridged:
                                break;
                            case EventType.Transfered:
                                break;

                            case EventType.Delivered:
                            case EventType.ConnectionActivity:
                            default:
                                // The check is a case-insensitive substring match against the
                                // configured string, so an event type whose name appears anywhere
                                // in it is ignored.
                                if (IgnoreMitaiEvtOnPerformMakeCall.ToLower().Contains(evt.EventArgs.CallControlEvent.EventType.ToString().ToLower()))
                                {
                                    Logger.Log(this, Level.Trace, "PerformMakeCall - Default Case [{0}] - Setting Reason = Unknown - Ignoring Event CorrelationID [{1}]", evt.EventArgs.CallControlEvent.EventType, correlationID);
                                    return;
                                }

                                // Any other event ends the wait with Unknown, which after the wait
                                // causes the line to be cleared.
                                Logger.Log(this, Level.Error, "PerformMakeCall - Default Case [{0}] - Setting Reason = Unknown. CorrelationID [{1}]", evt.EventArgs.CallControlEvent.EventType, correlationID);
                                reason = OriginateResponseReason.Unknown;
                                waitForMitaiEvt.Set();
                                break;

                        }
                    });

                // Return codes are matched by the command's tag, which is the correlation ID
                // passed to MakeCall.
                var callReturnCodeRecieved = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(handler => MitaiReturnCodeReceived += handler,
                                                                                                    handler => MitaiReturnCodeReceived -= handler)
                                                       .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID)
                                                       .Subscribe(evt =>
                                                           {
                                                               var respReason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);
                                                               // A non-success code signals both handles, so the
                                                               // wait ends even if no call event ever arrives; a
                                                               // success code signals only its own handle.
                                                               if (respReason != OriginateResponseReason.Success)
                                                               {
                                                                   reason = respReason;
                                                                   waitForMitaiEvt.Set();
                                                               }
                                                               waitForReturnCode.Set();
                                                           });
                // Hit MiTAI
                Logger.Log(this, Level.Trace, "PerformMakeCall - DN [{0}] Calling Destination [{1}] CorrelationID [{2}]", msg.SourcePrimeLine, msg.DestinationDN, correlationID);
                // The command is issued only after both subscriptions exist, so events that arrive
                // quickly are not missed.
                node.MitaiEngine.MakeCall(correlationID, mMitaiCompletionCallBack, msg.SourcePrimeLine, msg.SourceLine,
                                                  msg.DestinationDN, msg.CallerIdDisplay, msg.CallerNameDisplay);

                // this has to be greater than when the agent gives up on the request so that we
                // clean up any zombie calls that are originating long after the agent is dead.
                if (!EventWaitHandle.WaitAll(new WaitHandle[] { waitForMitaiEvt, waitForReturnCode }, new TimeSpan(2, 0, 0)))
                {
                    // A timeout overwrites reason, even a Success set on Proceeding, but the check
                    // below leaves a timed-out call uncleared.
                    reason = OriginateResponseReason.Timeout;
                    Logger.Log(this, Level.Error, "PerformMakeCall - Operation Command timed out - Correlation ID: [{0}]", correlationID);
                }
                // Subscriptions are disposed first, so later events no longer reach the callbacks
                // that signal the handles disposed next.
                callControlSubscription.Dispose();
                callReturnCodeRecieved.Dispose();
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();

                // Clears the agent's line for any explicit failure or Unknown outcome; Success and
                // Timeout leave the call in place.
                if (reason != OriginateResponseReason.Success && reason != OriginateResponseReason.Timeout)
                {
                    Logger.Log(this, Level.Error, "PerformMakeCall - Operation failed - ClearingLine - Correlation ID: [{0}] - DN: [{1}]", correlationID, msg.SourceLine);
                    // clear the call
                    node.MitaiEngine.ClearCall(correlationID, null, msg.SourceLine, msg.SourceLine);
                }

                // Send the Response unless it was already sent from the event handler.
                if (!hasResponseBeenSent)
                {
                    // When Proceeding already answered, the final reason is only logged through
                    // the failure path and is not sent again.
                    SendOriginateConversationResponse(ctx, reason);                    
                }
            }
            catch (Exception vicArgh)
            {
                // The requester gets no response from here if the exception happened before one
                // was sent.
                Logger.Log(this, vicArgh);
            }
        }

        /// <summary>
        /// Builds the response from the original message's CorrelationId and MessageID, so the
        /// requester can match it to its request. It is called both from the event callback thread
        /// and at the end of PerformMakeCall.
        /// </summary>
        private void SendOriginateConversationResponse(IConsumeContext<OriginateConversation> ctx, OriginateResponseReason reason)
        {
            Logger.Log(this, Level.Debug, "PerformMakeCall - Publishing MassTransit OriginateConversationResponse - Correlation ID: [{0}] Reason: [{1}]",
                                                ctx.Message.CorrelationId, reason.ToString());

            var response = new OriginateConversationResponse(ctx.Message.CorrelationId, ctx.Message.MessageID, reason);
            ctx.Respond(response);
        }


        /// <summary>
        /// Perform a Consult call
        /// </summary>
        /// <param name="msg"> ClientDeviceControlMessage </param>
        private OriginateResponseReason PerformConsultationCall(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            // Declared outside the try so it is still returned after an exception, as Unknown
            // unless a callback had already changed it.
            var reason = OriginateResponseReason.Unknown;
                                    
            try
            {
                // convert from string version of the guid to a guid
                var correlationID = new Guid(msg.CorrelationID);

                // Ordinarily we'd be running under a SB thread context, but we're on the
                // MiTai Thread right now, so we need to set the SB context ourselves
                var ctx = (IConsumeContext<OriginateConversation>)RemoveServiceBusMessageContext(correlationID);
                
                // As in PerformMakeCall, the wait needs both a deciding call event and the return
                // code.
                var waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                var waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                // The Do step logs every call control event before filtering, including the ones
                // that the CallID filter below drops.
                var callControlEventReceived = Observable.FromEventPattern<CallControlEventArgs>(handler => CallControlEventReceived += handler,
                                                                                                    handler => CallControlEventReceived -= handler)
                                                  .Do(d =>
                                                  {
                                                      // Only CallEvent instances carry a single CallID;
                                                      // other events are logged with all their call IDs
                                                      // joined by commas.
                                                      if (d.EventArgs.CallControlEvent is CallEvent)
                                                      {
                                                          var callEvt = (CallEvent)d.EventArgs.CallControlEvent;
                                                          if (callEvt.CallID != null)
                                                          {

                                                              Logger.Log(this, Level.Trace, "PerformConsultationCall callControlEvtSource [{0}]  CallID [{2}] matching on callID [{1}] CorrelationID [{3}]",
                                                              d.EventArgs.CallControlEvent.ToString(), msg.CallID.ID, callEvt.CallID.ID, correlationID);
                                                          }
                                                          else
                                                          {
                                                              Logger.Log(this, Level.Error, "PerformConsultationCall callControlEvtSource CallID is NULL CorrelationID [{0}]", correlationID);
                                                          }
                                                      }
                                                      else
                                                      {
                                                          String callId = String.Join(",", d.EventArgs.CallControlEvent.GetCallIDs());

                                                          Logger.Log(this, Level.Trace, "PerformConsultationCall is Not CallEvent callControlEvtSource [{0}] CallIDs [{2}]  matching on callID [{1}] CorrelationID [{3}]",
                                                          d.EventArgs.CallControlEvent.ToString(), msg.CallID.ID, callId, correlationID);
                                                      }
                                                  })
                                                  .Where(evt => (evt.EventArgs.CallControlEvent is CallEvent) && 
                                                  ((CallEvent)evt.EventArgs.CallControlEvent).CallID != null &&
                                                  ((CallEvent)evt.EventArgs.CallControlEvent).CallID.ID == msg.CallID.ID);
                
                IDisposable callControlSubscription = null;

                callControlSubscription = callControlEventReceived.Subscribe(evt =>
                {
                    Logger.Log(this, Level.Trace, "PerformConsultationCall - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] - CorrelationID: [{3}]",
                                                      evt.EventArgs.CallControlEvent.EventType.ToString(), evt.EventArgs.CallControlEvent.DN, evt.EventArgs.CallControlEvent.GlobalCallId, correlationID);

                    // Proceeding, Connect, Preserved and Held all count as success at once, and
                    // there is no early response; the response is always sent after the wait.
                    switch (evt.EventArgs.CallControlEvent.EventType)
                    {
                        case EventType.Proceeding:
                        case EventType.Connect:                       
                        case EventType.Preserved:
                        case EventType.Held:
                            reason = OriginateResponseReason.Success;
                            waitForMitaiEvt.Set();
                            return;
                        // Both event types go through ProcessCallFailedEvent to get the failure
                        // reason.
                        case EventType.Failed:
                        case EventType.MediaCodec:

                            var callFailedEvent = (CallFailedEvent)evt.EventArgs.CallControlEvent;
                            reason = ProcessCallFailedEvent(callFailedEvent);
                            waitForMitaiEvt.Set();
                            return;
                        // Progress events neither signal nor change reason.
                        case EventType.CallProgress:
                        case EventType.LocalRingback:
                            return;
                        // Unlike PerformMakeCall, an unexpected event here is only logged and
                        // never ends the wait.
                        default:
                            // Log the unhandled event type
                            Logger.Log(this, Level.Debug, "PerformConsultationCall - Default Case [{0}] CorrelationID [{1}]",
                                                              evt.EventArgs.CallControlEvent.EventType, correlationID);
                            return;

                    }
                });

                // Same return code handling as in PerformMakeCall: a failure signals both handles,
                // a success only the return code handle.
                var callReturnCodeRecieved = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(handler => MitaiReturnCodeReceived += handler,
                                                                                                    handler => MitaiReturnCodeReceived -= handler)
                                                .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID)
                                                .Subscribe(evt =>
                                                           {
                                                               var respReason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);
                                                               if (respReason != OriginateResponseReason.Success)
                                                               {
                                                                   reason = respReason;
                                                                   waitForMitaiEvt.Set();
                                                               }
                                                               waitForReturnCode.Set();
                                                           });

                // Hit MiTAI
                Logger.Log(this, Level.Trace, "PerformConsultationCall - DN [{0}] Consulting Destination [{1}] CallID [{2}] CorrelationID [{3}]", msg.SourcePrimeLine, msg.DestinationDN, msg.CallID.ID, correlationID);
                // The consultation is placed from SourceLine to DestinationDN against the existing
                // call's ID, with empty strings for the last two arguments.
                node.MitaiEngine.ConsultationCall(correlationID, mMitaiCompletionCallBack, msg.SourceLine,
                                                                  msg.DestinationDN, msg.CallID.ID, string.Empty, string.Empty);

                // use the same timeout (60 seconds) as the Service Bus Response timer on the agent
                if (!EventWaitHandle.WaitAll(new WaitHandle[] { waitForMitaiEvt, waitForReturnCode }, new TimeSpan(0, 1, 0)))
                {
                    // The timeout does not change reason. If no deciding event arrived within the
                    // minute, reason is still Unknown, so the consultation is cancelled and
                    // Unknown is returned.
                    Logger.Log(this, Level.Error, "PerformConsultationCall - Operation Command timed out - Correlation ID: [{0}]", correlationID);
                }
                callControlSubscription.Dispose();
                callReturnCodeRecieved.Dispose();
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();

                // Any outcome other than Success, including a timeout with no events, cancels the
                // consultation on the existing call.
                if (reason != OriginateResponseReason.Success)
                {
                    //
                    // If the cons call is not in a success state, cancel it.
                    //
                    Logger.Log(this, Level.Error, "PerformConsultationCall - Operation failed - ClearingLine - Correlation ID: [{0}] - DN: [{1}] - CallID: [{2}]", correlationID, msg.SourceLine, msg.CallID.ID);
                    node.MitaiEngine.CancelConsCall(correlationID, null, msg.SourceLine, msg.CallID.ID);                                        
                }

                Logger.Log(this, Level.Debug, "PerformConsultationCall - Publishing MassTransit OriginateConversationResponse - Correlation ID: [{0}] Reason: [{1}]",
                                                    correlationID, reason.ToString());
                // The response is sent once, here, using the context taken at the start.
                var response = new OriginateConversationResponse(ctx.Message.CorrelationId, ctx.Message.MessageID, reason);
                ctx.Respond(response);                 
                
            }
            catch (Exception vicArgh)
            {
                Logger.Log(this, vicArgh);
            }

            // The caller gets the same reason that was sent in the response, or Unknown if an
            // exception stopped the method before any event set it.
            return reason;
        }
        #endregion
    }                                   
}
