/*
 * Carries out a consultation-call invite through the MiTAI engine and reports the outcome back
 * over MassTransit, using the consume context stored for the request's correlation ID.
 * PerformInvite takes that context out of mServiceBusMessageContextCollection and subscribes Rx
 * observers to two events: call-control events raised by MonitoredDevice callbacks, and MiTAI
 * return codes. It then blocks until both a deciding call event and the return code have arrived,
 * or a minute has passed. Failures are mapped to OriginateResponseReason values, the consultation
 * call is cancelled and a response is sent; a success without transfer puts the context back and
 * continues with PerformConferenceCall.
 */
using System;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;

using MassTransit;

using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.CallControl.Softphone;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Lookup;
using jaltaRen.MitaiProxyServer.Properties;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;

using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.MitaiProxyServer
{
    public partial class ServiceBusMessageHandler : 
        Consumes<AgentAcceptRequest>.All, 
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
        #region Message Handlers

        #region Agent Actions - CSTA Device Control

        /// <summary>
        /// Runs synchronously and can hold the calling thread for up to one minute. The consume
        /// context must already be stored under msg.CorrelationID.
        /// </summary>
        private void PerformInvite(ClientDeviceControlMessage msg, MitaiCallControlNode node)
        {
            try
            {
                // Both locals are written from the event subscribers. Because reason starts as
                // Unknown, a timeout with no events at all ends on the failure path below.
                bool isCallTransferred = false;
                OriginateResponseReason reason = OriginateResponseReason.Unknown;

                Guid correlationID = new Guid(msg.CorrelationID);
                // Removing the context means a second invite with the same correlation ID finds
                // nothing and throws, unless the success path below has stored the context again.
                IConsumeContext<AddDeviceToConference> x = (IConsumeContext<AddDeviceToConference>)RemoveServiceBusMessageContext(correlationID);

                // Auto-reset handles: waitForMitaiEvt marks that the outcome is decided (a final
                // call event or a failing return code), and waitForReturnCode marks that MiTAI
                // answered the command at all.
                EventWaitHandle waitForMitaiEvt = new EventWaitHandle(false, EventResetMode.AutoReset);
                EventWaitHandle waitForReturnCode = new EventWaitHandle(false, EventResetMode.AutoReset);

                // The subscriptions are made before ConsultationCall is issued, so events raised
                // straight after the command are not missed.
                IDisposable callControlEventSub = Observable.FromEventPattern<CallControlEventArgs>(
                    handler => CallControlEventReceived += handler,
                    handler => CallControlEventReceived -= handler)
                        .Where(evt =>
                        {
                            // Only CallEvent instances pass, and they are matched on call ID
                            // alone. Events from any monitored device that carry this call ID
                            // reach the subscriber.
                            return (evt.EventArgs.CallControlEvent is CallEvent) &&
                                   (((CallEvent)evt.EventArgs.CallControlEvent).CallID.ID == msg.CallID.ID);

                        }).Subscribe(evt =>
                        {
                            Logger.Log(this, Level.Info, "PerformInvite - Received: [{0}] on DN: [{1}] - GlobalCallID: [{2}] - CorrelationID: [{3}]",
                                evt.EventArgs.CallControlEvent.EventType.ToString(),
                                evt.EventArgs.CallControlEvent.DN,
                                evt.EventArgs.CallControlEvent.GlobalCallId,
                                correlationID);

                            // Originated and Transferred both count as success, but Transferred
                            // also sets isCallTransferred, which later skips the conference step.
                            // Failed is translated by ProcessCallFailedEvent.
                            switch (evt.EventArgs.CallControlEvent.EventType)
                            {
                            case EventType.Originated:
                            {
                                reason = OriginateResponseReason.Success;
                                waitForMitaiEvt.Set();
                                break;
                            }

                            case EventType.Failed:
                            {
                                CallFailedEvent callFailedEvt = (CallFailedEvent)evt.EventArgs.CallControlEvent;
                                reason = ProcessCallFailedEvent(callFailedEvt);

                                waitForMitaiEvt.Set();
                                break;
                            }

                            case EventType.Transferred:
                            {
                                isCallTransferred = true;
                                reason = OriginateResponseReason.Success;
                                waitForMitaiEvt.Set();
                                break;
                            }

                            // Progress events leave the wait open; only the cases that call Set
                            // end it.
                            case EventType.ServiceInitiated:
                            case EventType.Delivered:
                            case EventType.Held:
                            case EventType.NetworkReached:
                            {
                                break;
                            }

                            // Any other event type ends the wait with Unknown, which the code
                            // below handles as a failure.
                            default:
                            {
                                reason = OriginateResponseReason.Unknown;
                                waitForMitaiEvt.Set();
                                break;
                            }
                            }
                        });

                // Return codes are matched by Tag against the correlation ID passed as the first
                // argument to ConsultationCall.
                IDisposable mitaiReturnSub = Observable.FromEventPattern<MitaiReturnCodeEventArgs>(
                    handler => MitaiReturnCodeReceived += handler,
                    handler => MitaiReturnCodeReceived -= handler)
                    .Where(evt => evt.EventArgs.MiTaiReturn.Tag == correlationID
                    ).Subscribe(evt =>
                    {
                        OriginateResponseReason mitaiReason = GetResponseReasonFromMiTai(evt.EventArgs.MiTaiReturn);

                        // A successful return code does not release waitForMitaiEvt, so the
                        // outcome still has to come from a call event. A failing code decides the
                        // outcome at once, and WaitAll can finish without any call event.
                        if (mitaiReason != OriginateResponseReason.Success)
                        {
                            reason = mitaiReason;
                            waitForMitaiEvt.Set();
                        }

                        waitForReturnCode.Set();
                    });

                Logger.Log(this, Level.Info, "PerformInvite - DN [{0}] Calling Destination [{1}] - CallID: [{2}] - CorrelationId: [{3}]", msg.SourcePrimeLine, msg.DestinationDN, msg.CallID.ID, correlationID);

                node.MitaiEngine.ConsultationCall(
                    correlationID, 
                    mMitaiCompletionCallBack, 
                    msg.SourceLine, 
                    msg.DestinationDN, 
                    msg.CallID.ID, 
                    string.Empty,
                    string.Empty);

                // WaitAll needs both handles to be set. On timeout the failure is only logged, and
                // the current value of reason decides what follows. Example: the return code is OK
                // but no Originated event arrives within the minute, so reason is still Unknown
                // and the line is cancelled.
                if (!WaitHandle.WaitAll(new WaitHandle[] { waitForMitaiEvt, waitForReturnCode }, new TimeSpan(0, 1, 0)))
                {
                    Logger.Log(this, Level.Error, "PerformInvite - Operation Command timed out - Correlation ID: [{0}]", correlationID);
                }

                // The handlers are detached from both events before the wait handles they call Set
                // on are disposed.
                callControlEventSub.Dispose();
                mitaiReturnSub.Dispose();            
                waitForMitaiEvt.Dispose();
                waitForReturnCode.Dispose();

                // Any non-success outcome, including a timeout, cancels the consultation call on
                // the source line.
                if (reason != OriginateResponseReason.Success)
                {
                    Logger.Log(this, Level.Error, "PerformInvite - Operation failed - ClearingLine - Correlation ID: [{0}] - DN: [{1}]", correlationID, msg.SourceLine);
                    node.MitaiEngine.CancelConsCall(correlationID, null, msg.SourceLine, msg.CallID.ID);
                }

                // A transfer or any failure ends the invite with a response to the requester. Only
                // a success without transfer goes on.
                if (isCallTransferred || reason != OriginateResponseReason.Success)
                {
                    Logger.Log(this, Level.Debug, "PerformInvite - Publishing MassTransit OriginateConversationResponse - Correlation ID: [{0}] Reason: [{1}]", correlationID, reason.ToString());
                    x.Respond(new OriginateConversationResponse(x.Message.CorrelationId, x.Message.MessageID, reason));
                }
                else
                {
                    // The context is stored again under the requesting message's correlation ID
                    // before PerformConferenceCall is invoked with the same message and node.
                    AddServiceBusMessageContext(x.Message.CorrelationId, x);
                    PerformConferenceCall(msg, node);
                }
            }
            catch (Exception ex)
            {
                // Every exception, including a missing context, is logged and swallowed, and the
                // requester gets no response in that case.
                Logger.Log(this, ex);
            }
        }

        #endregion

        /// <summary>
        /// TryAdd leaves an existing entry in place, so a duplicate key keeps the first context and
        /// the new one is dropped without notice.
        /// </summary>
        private void AddServiceBusMessageContext(Guid key, IMessageContext context)
        {
            mServiceBusMessageContextCollection.TryAdd(key, context);
        }

        /// <summary>
        /// Lookup and removal are one step on the concurrent dictionary, so each stored context can
        /// be taken by only one caller. A missing key throws InvalidOperationException.
        /// </summary>
        private IMessageContext RemoveServiceBusMessageContext(Guid key)
        {
            IMessageContext context = null;

            if (!mServiceBusMessageContextCollection.TryRemove(key, out context))
            {
                throw new InvalidOperationException(string.Format("Could not find ServiceBusMessage Context for correlationID: {0}", key.ToString()));
            }

            return context;
        }

        /// <summary>
        /// Maps a call-failed cause to an originate reason by checking the causes in order; the
        /// first match wins. Two causes are compared by raw integer value, and any cause not listed
        /// yields Unknown.
        /// </summary>
        private OriginateResponseReason ProcessCallFailedEvent(CallFailedEvent callFailedEvt)
        {
            OriginateResponseReason reason;

            if (callFailedEvt.EventCause == CallFailedCause.DestinationNotObtained) // EventCause 100 
            {
                reason = OriginateResponseReason.InvalidDestination;
            }
            else if ((int)callFailedEvt.EventCause == 388 ||
                     callFailedEvt.EventCause == CallFailedCause.FacilityRejected) // EventCause 108
            {
                reason = OriginateResponseReason.NetworkCongestion;
            }
            else if (callFailedEvt.EventCause == CallFailedCause.TreatmentInvalid) // EventCause 124
            {
                reason = OriginateResponseReason.FacilityRestriction;
            }
            else if (callFailedEvt.EventCause == CallFailedCause.InCompatibleDestination) // EventCause 104
            {
                reason = OriginateResponseReason.OutgoingBlocked;
            }
            else if ((int)callFailedEvt.EventCause == 128)
            {
                reason = OriginateResponseReason.StationBusy;
            }
            else if (callFailedEvt.EventCause == CallFailedCause.BearerCapabilityNotAvailable) // EventCause 120
            {
                reason = OriginateResponseReason.FacilityNotSubscribed;
            }
            else
            {
                reason = OriginateResponseReason.Unknown;
            }

            return reason;
        }

        /// <summary>
        /// Publishes a completion notice with reason Agent, node type AgentConsole, the current
        /// local time with offset and IsConference false. It uses the bus held by
        /// Controller.Instance.
        /// </summary>
        private void PublishWorkItemCompleted(string callId, Guid agentId, string releasingDevice, string mediaSpecificInfo)
        {
            IServiceBus bus = Controller.Instance.ServiceBus;
            WorkItemCompleted workItemCompletedMsg =
                new WorkItemCompleted(callId, WorkItemCompletedReason.Agent, NodeTypes.AgentConsole, DateTimeOffset.Now)
                {
                    AgentID = agentId,
                    IsConference = false,
                    ReleasingDevice = releasingDevice,
                    MediaSpecificInfo = mediaSpecificInfo
                };

            bus.Publish<WorkItemCompleted>(workItemCompletedMsg);
        }

        #endregion

        /// <summary>
        /// Payload of the static CallControlEventReceived event: the parsed event plus the DN and
        /// node that reported it.
        /// </summary>
        private class CallControlEventArgs : EventArgs
        {
            public int NodeID;
            public string AgentDN;
            public BaseCallControlEvent CallControlEvent;

            public CallControlEventArgs(string dn, int nodeId, BaseCallControlEvent callControlEvent)
            {
                this.AgentDN = dn;
                this.NodeID = nodeId;
                this.CallControlEvent = callControlEvent;
            }
        }

        /// <summary>
        /// Payload of MitaiReturnCodeReceived, carrying the engine's return, whose Tag identifies
        /// the command it answers.
        /// </summary>
        private class MitaiReturnCodeEventArgs : EventArgs
        {
            public IMiTAIReturn MiTaiReturn;

            public MitaiReturnCodeEventArgs(IMiTAIReturn miTaiReturn)
            {
                this.MiTaiReturn = miTaiReturn;
            }
        }

        /// <summary>
        /// Per-device record. Its callback turns raw MiTAI event strings into call-control events
        /// and raises them on the handler's static event, which feeds the PerformInvite
        /// subscriptions.
        /// </summary>
        private class MonitoredDevice
        {
            public readonly int NodeID;
            public readonly string DeviceID;

            public MonitoredDevice(string dn, int nodeId)
            {
                this.NodeID = nodeId;
                this.DeviceID = dn;
            }

            public void MitaiEventCallbackHandler(string rawCallControlEvent)
            {
                // Strings that are not call-control events are ignored without logging.
                if (PipeDelimitedFormatter.IsCallControlEvent(rawCallControlEvent))
                {
                    try
                    {
                        // Deserialize is given this device's NodeID. A parse failure is caught and
                        // logged, so it does not escape the callback.
                        BaseCallControlEvent @event = PipeDelimitedFormatter.Deserialize(rawCallControlEvent, this.NodeID);

                        // The event is raised with this device's DN and node, so subscribers can
                        // tell which device reported it.
                        if (ServiceBusMessageHandler.CallControlEventReceived != null)
                        {
                            ServiceBusMessageHandler.CallControlEventReceived.Invoke(this, new CallControlEventArgs(this.DeviceID, this.NodeID, @event));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                }
            }
        }
        /// <summary>
        /// Read-only pair of caller ID and caller name display strings. The string.Empty
        /// initialisers are replaced by whatever the constructor receives, including null.
        /// </summary>
        private class OutboundCLIPInfo
        {
            public readonly string CallerIdDisplay = string.Empty;
            public readonly string CallerNameDisplay = string.Empty;

            public OutboundCLIPInfo(string callerIdDisplay, string callerNameDisplay)
            {
                this.CallerIdDisplay = callerIdDisplay;
                this.CallerNameDisplay = callerNameDisplay;
            }
        }
    }
}
