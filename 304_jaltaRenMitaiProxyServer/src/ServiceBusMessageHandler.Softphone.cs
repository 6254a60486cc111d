/*
 * Handles two supervisor requests from a softphone device against one telephony node: request
 * help, which listens to a call and may then coach, and silent monitor, which places a call and
 * waits for the result. Each method takes the service bus consume context held for the message's
 * correlation ID, subscribes Rx observers to the class's call control and return code events, then
 * issues an engine command tagged with that correlation ID. The calling thread then blocks on
 * auto-reset wait handles for up to a minute while the observers set them. The observers and the
 * blocked thread share a local response reason. The subscriptions are created before the command
 * is sent, so events that arrive right away are still seen.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Softphone;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.RTStream;
using jaltaRen.RTStream.Softphone;
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.Reactive.Linq;
using MassTransit;
using System.Threading;
using jaltaRen.Framework.Common;
using Newtonsoft.Json;
using System.Reactive;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;

namespace jaltaRen.MitaiProxyServer
{
    public partial class ServiceBusMessageHandler
    {
        #region Supervisory Features

        // message received from Softphone Device to server, request help
        // listen to agent, coach agent
        private void PerformRequestHelp(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            // Any exception, such as a bad correlation ID string or a failed cast, is only logged
            // here, and the catch sends no reply of its own.
            try
            {
                // The observers below write this value on whatever thread raises the events, and
                // this thread reads it after each wait. It starts as Unknown, so a wait that times
                // out leaves a non-success result.
                OriginateResponseReason respReason = OriginateResponseReason.Unknown;
                // new Guid throws a FormatException when msg.CorrelationID is not a GUID string,
                // and the catch below handles it.
                var correlationID = new Guid(msg.CorrelationID);

                // The cast expects the context under this ID to come from a PerformRequestHelp
                // message. Any other message type throws InvalidCastException, and a null context
                // makes the later Respond calls throw.
                var ctx =
                    (IConsumeContext<PerformRequestHelp>)
                    RemoveServiceBusMessageContext(correlationID);

                // The agent and the supervisor must be on the same node. With node 3, an
                // OtherDeviceNodeId of 3 skips this block, -1 logs and carries on with the agent's
                // node, and 5 is rejected.
                if (node.NodeID != msg.OtherDeviceNodeId)
                {
                    if (msg.OtherDeviceNodeId == -1)
                    {
                        Logger.Log(this, Level.Info,
                            "PerformRequestHelp - Supervisor: [{0}] NodeID is NOT set, will use Agent Node: [{1},{2}] - Correlation ID: [{3}]",
                            msg.DestinationDN, msg.SourceLine, msg.NodeID, correlationID);
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning,
                            "PerformRequestHelp - is NOT supported for Agt/Supervisor that reside on diff nodes - Supervisor: [{0},{1}] - Agent: [{2},{3}] - Correlation ID: [{4}]",
                            msg.DestinationDN, msg.OtherDeviceNodeId, msg.SourceLine, msg.NodeID, correlationID);

                        // The method returns before any handle or subscription exists, so nothing
                        // needs disposing on this path.
                        ctx.Respond(new PerformSilentMonitorResponse(correlationID, string.Empty,
                            Guid.Empty, string.Empty, SilentMonitorLevel.None, string.Empty,
                            OriginateResponseReason.InvalidOperation));
                        return;
                    }
                }

                // One handle waits for the engine's return code for ListenCall. The other waits
                // for the bridge event that shows the listener has joined.
                var waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);
                var waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);

                // Only events from this node for the agent line (SourceLine) reach the observer.
                var evtMonitorCallControl = Observable.FromEventPattern<CallControlEventArgs>(
                    handler => CallControlEventReceived += handler, 
                    handler => CallControlEventReceived -= handler).
                    Where(evt => evt.EventArgs.NodeID == node.NodeID
                            && evt.EventArgs.AgentDN == msg.SourceLine)
                    .Subscribe(evt =>
                    {
                        Logger.Log(this, Level.Verbose,
                            "PerformRequestHelp - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] - CorrelationID: [{3}]",
                            evt.EventArgs.CallControlEvent.EventType.ToString(),
                            evt.EventArgs.CallControlEvent.DN,
                            evt.EventArgs.CallControlEvent.GlobalCallId,
                            correlationID);

                        // DN - Line - Call must be in conversation, bridged
                        if (evt.EventArgs.CallControlEvent.EventType == EventType.BridgeFeatureEvent &&
                            (int)((BridgeFeatureEvent) evt.EventArgs.CallControlEvent).BridgeStatus ==
                            (int) BridgeStatus.BridgedConferenceActiveMembers)
                        {
                            // Only the BridgedConferenceActiveMembers status counts. Other bridge
                            // statuses and event types are just logged, so the handle stays unset
                            // until the timeout.
                            respReason = OriginateResponseReason.Success;
                            waitForMitaiEvt.Set();
                        }
                    });

                // Subscribe to ReturnCode Event sinec we do not know from who until we listen to destination
                var evtMonitorReturnCodeEvt = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(
                    handler => MitaiReturnCodeReceived += handler, 
                    handler => MitaiReturnCodeReceived -= handler)
                    .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID)
                    .Subscribe(evt =>
                    {
                        // Return codes are matched by Tag to the correlation ID passed to
                        // ListenCall. The converted result overwrites respReason.
                        respReason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);

                        // The requester's reply comes from here, on success or failure, before any
                        // bridge event. Nothing later reports the coach outcome.
                        ctx.Respond(new PerformSilentMonitorResponse(correlationID, string.Empty,
                            Guid.Empty, string.Empty, SilentMonitorLevel.None, string.Empty,
                            respReason));
                        // This lets the main thread's first wait return.
                        waitForReturnCode.Set();
                    });

                // Both subscriptions already exist here, so a return code raised quickly by
                // ListenCall is not lost.
                Logger.Log(this, Level.Verbose, 
                    "PerformRequestHelp - DN [{0}] Listen to Destination [{1}] - CorrelationID [{2}]",
                    msg.DestinationDN, msg.SourceLine, correlationID);
                // start listing to the destination DN
                // originate will connect both extensions....
                node.MitaiEngine.ListenCall(correlationID, mMitaiCompletionCallBack, msg.SourcePrimeLine, msg.DestinationDN,
                    msg.CallID.ID);

                // The wait lasts up to one minute. On a timeout a reply with OperationTimedOut is
                // sent and respReason is still Unknown, so the failure branch below runs.
                if (!WaitHandle.WaitAll(new WaitHandle[] { waitForReturnCode }, new TimeSpan(0, 1, 0)))
                {
                    Logger.Log(this, Level.Warning, 
                        "PerformRequestHelp - waitForReturnCode Operation Command timed out - Correlation ID: [{0}]",
                        correlationID);
                    ctx.Respond(new PerformSilentMonitorResponse(correlationID, string.Empty,
                        Guid.Empty, string.Empty, SilentMonitorLevel.None, string.Empty,
                        OriginateResponseReason.OperationTimedOut));
                }

                // We unsubscribe here as soon as we havea return code, because it has occured 
                // it should have occured immediately after the ListenCall, best to get rid fo this
                // sooner than later. We still need to listen for MiTai Events though, and if we need
                // to tag silent monitor
                evtMonitorReturnCodeEvt.Dispose();

                // At this point respReason holds the return code result, or Unknown after a
                // timeout.
                if (respReason != OriginateResponseReason.Success)
                {
                    // The MT Evt will never be triggered if the original ListenCall fails
                    waitForMitaiEvt.Set();

                    Logger.Log(this, Level.Warning, 
                        "PerformRequestHelp - Operation failed - Correlation ID: [{0}] - DN: [{1}]", correlationID,
                        msg.SourceLine);
                    // No coaching is tried on failure. The call control subscription is dropped
                    // because nothing will wait for the bridge event.
                    evtMonitorCallControl.Dispose();
                }
                else
                {
                    // Reset the respReason since we just used it for the Return Code result.
                    // If we get a MiTai return error a few lines down, the wrong value will be used in our response
                    respReason = OriginateResponseReason.Unknown;
                    // A timeout here is only logged. Coaching is still tried if the device check
                    // below passes.
                    if (!WaitHandle.WaitAll(new WaitHandle[] {waitForMitaiEvt}, new TimeSpan(0, 1, 0)))
                    {
                        Logger.Log(this, Level.Warning, 
                            "PerformRequestHelp - waitForMitaiEvt Operation Command timed out - Correlation ID: [{0}]",
                            correlationID);
                    }

                    // coach only agents or hard phone users
                    if (ValidateDeviceMonitor(msg.DestinationDN, node, DeviceTypes.AgentWithPhone))
                    {
                        // CoachCall reuses the correlation ID, but the return code subscription is
                        // already disposed, so its return code is not observed or awaited here.
                        node.MitaiEngine.CoachCall(correlationID, mMitaiCompletionCallBack, msg.DestinationDN,
                            1, msg.CallID.ID);
                    }

                    //We unsubscribe this evenet ONLY after we have a return (failure or success)
                    evtMonitorCallControl.Dispose();
                }
                // Both subscriptions are disposed by now on either branch, so no observer can call
                // Set on a disposed handle.
                waitForReturnCode.Dispose();
                waitForMitaiEvt.Dispose();
            }catch(Exception err){
            	// The exception is logged, and no reply is sent from here.
            	Logger.Log(this,err);
            }
        }

        // message received from Softphone Device to server, perform silent monitoring
        private void PerformSilentMonitor(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            // Exceptions here are logged and swallowed in the same way, without a reply.
            try
            {
                // The call control and return code observers share this value. The last writer
                // before the wait ends decides the reply.
                OriginateResponseReason respReason = OriginateResponseReason.Unknown;
                var correlationID = new Guid(msg.CorrelationID);

                // The context is expected to come from a TagSilentMonitor message. Its Message
                // supplies the CorrelationId and MessageID used in the final reply.
                var x = (IConsumeContext<TagSilentMonitor>)RemoveServiceBusMessageContext(correlationID);

                // there are race conditions we need to deal with, e.g. the line may 
                // become speed call, and then speed dial, so we need to deal with 
                // failed call control event which come BEFORE speed call ctrl event.
                // In this particular case we actually want to ignore the fail call ctrl event
                #region DealWithRaceCondition

                var waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                // WaitAll below returns only when both this handle and waitForMitaiEvt have been
                // set.
                var waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                // This uses the same node and agent line filter as PerformRequestHelp.
                var evtMonitorCallControl = Observable.FromEventPattern<CallControlEventArgs>(
                    handler => CallControlEventReceived += handler, 
                    handler => CallControlEventReceived -= handler).
                    Where(evt => evt.EventArgs.NodeID == node.NodeID
                            && evt.EventArgs.AgentDN == msg.SourceLine)
                    .Subscribe(evt =>
                    {
                        Logger.Log(this, Level.Verbose,
                            "PerformMakeSilentCall - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] - CorrelationID: [{3}]",
                            evt.EventArgs.CallControlEvent.EventType.ToString(),
                            evt.EventArgs.CallControlEvent.DN,
                            evt.EventArgs.CallControlEvent.GlobalCallId,
                            correlationID);

                        // Each event type either ends the wait with a result, is ignored, or falls
                        // through to the configured ignore list.
                        switch (evt.EventArgs.CallControlEvent.EventType)
                        {
                            // DN - Line - Call must be in conversation, bridged
                            case EventType.CallConnected:
                                // A connected call on the agent line counts as success.
                                respReason = OriginateResponseReason.Success;
                                waitForMitaiEvt.Set();                                
                                break;

                            case EventType.BridgeFeatureEvent:                                
                                // As in PerformRequestHelp, only an active-members bridge status
                                // means success.
                                if ((int)((BridgeFeatureEvent)evt.EventArgs.CallControlEvent).BridgeStatus ==
                                            (int)BridgeStatus.BridgedConferenceActiveMembers)
                                {
                                    respReason = OriginateResponseReason.Success;
                                    waitForMitaiEvt.Set();
                                }
                                break;
                            case EventType.CallFailed:
                                var failedEvent = ((CallFailedEvent)evt.EventArgs.CallControlEvent);
                                // ProcessCallFailedEvent turns the failure into a response reason,
                                // and the wait ends with it.
                                respReason = ProcessCallFailedEvent(failedEvent);
                                waitForMitaiEvt.Set();
                                break;

                            // Pending conference and the three Giraffe conference events are
                            // ignored. The wait stays open for a later event or the timeout.
                            case EventType.PendingConferenceEvent:
                                break;

                            case EventType.GiraffeConfEvent:
                                break;

                            case EventType.ConfMemGiraffeConfEvent:
                                break;

                            case EventType.GiraffeConfFailureEvent:
                                break;

                            default:

                                // This is a case-insensitive substring test against the configured
                                // text. Because it uses Contains, an event type whose name is part
                                // of a longer listed name also matches.
                                if (IgnoreMitaiEvtOnPerformSilentMonitor.ToLower().Contains( 
                                    evt.EventArgs.CallControlEvent.EventType.ToString().ToLower()))
                                {
                                    Logger.Log(this, Level.Verbose, "PerformMakeSilentCall - Default Case [{0}]"
                                        + " - Setting Reason = Unknown - Ignoring Event CorrelationID [{1}]",
                                        evt.EventArgs.CallControlEvent.EventType, correlationID);
                                    
                                    // Returning without Set leaves the wait open, so a later event
                                    // can still decide the outcome.
                                    return;
                                }

                                Logger.Log(this, Level.Warning, "PerformMakeSilentCall - Default Case [{0}]"
                                    + " - Setting Reason = Unknown. CorrelationID [{1}]",
                                    evt.EventArgs.CallControlEvent.EventType, correlationID);
                                // Any event type that is not listed ends the wait with Unknown,
                                // and the line is then cleared below.
                                respReason = OriginateResponseReason.Unknown;
                                waitForMitaiEvt.Set();
                                break;
                        }
                    });

                // Subscribe to ReturnCode Event sinec we do not know from who until we listen to destination
                var evtMonitorReturnCodeEvt = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(
                    handler => MitaiReturnCodeReceived += handler, 
                    handler => MitaiReturnCodeReceived -= handler)
                    .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID)
                    .Subscribe(evt =>
                    {
                        // A successful return code does not set waitForMitaiEvt, so the call
                        // control event decides the outcome. A failure sets both handles so
                        // WaitAll returns at once.
                        var tmpResp = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);
                        if (tmpResp != OriginateResponseReason.Success)
                        {
                            respReason = tmpResp;
                            waitForMitaiEvt.Set();
                        }
                        
                        // This is set for every return code, so success or failure alone never
                        // keeps WaitAll blocked.
                        waitForReturnCode.Set();
                    });
                #endregion

                // The subscriptions are in place before MakeCall, so early events and return codes
                // are caught.
                Logger.Log(this, Level.Verbose, "PerformMakeSilentCall - DN [{0}] Calling Destination [{1}] - CorrelationID [{2}]",
                    msg.SourcePrimeLine, msg.DestinationDN, correlationID);
                node.MitaiEngine.MakeCall(correlationID, mMitaiCompletionCallBack, msg.SourcePrimeLine, msg.SourceLine,
                    msg.DestinationDN, string.Empty, string.Empty);

                // On a timeout respReason keeps whatever an observer last wrote, Unknown if
                // nothing decisive came, and the code carries on to the failure handling.
                if (!WaitHandle.WaitAll(new WaitHandle[] { waitForMitaiEvt, waitForReturnCode }, new TimeSpan(0, 1, 0)))
                {
                    Logger.Log(this, Level.Warning, 
                        "PerformMakeSilentCall - Operation Command timed out - Correlation ID: [{0}]",
                        correlationID);
                }
                
                // The subscriptions are disposed before the handles, so no observer can set a
                // disposed handle. After this point respReason can no longer change.
                evtMonitorCallControl.Dispose();
                evtMonitorReturnCodeEvt.Dispose();
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();
                
                // Any non-success result, including a timeout with Unknown, clears the call on
                // SourceLine without a completion callback.
                if (respReason != OriginateResponseReason.Success)
                {
                    Logger.Log(this, Level.Warning, 
                        "PerformMakeSilentCall - Operation failed - ClearingLine - Correlation ID: [{0}] - DN: [{1}]",
                        correlationID, msg.SourceLine);
                    node.MitaiEngine.ClearCall(correlationID, null, msg.SourceLine, msg.SourceLine);
                }

                // Only one reply is sent on this path, whatever the outcome.
                Logger.Log(this, Level.Info,
                    "PerformMakeSilentCall - Publishing MassTransit OriginateConversationResponse - Correlation ID: [{0}] Reason: [{1}]",
                    correlationID, respReason);

                // The reply uses the IDs from the original message and always reports
                // SilentMonitorLevel.Full. respReason carries the actual result.
                x.Respond(new PerformSilentMonitorResponse(x.Message.CorrelationId, x.Message.MessageID,
                    Guid.Empty, msg.SourceLine, SilentMonitorLevel.Full, string.Empty, respReason));

            }catch(Exception err){
            	// This also catches failures from ClearCall or Respond, and no reply is sent then.
            	Logger.Log(this,err);
            }
        }

        #endregion
    }
}
