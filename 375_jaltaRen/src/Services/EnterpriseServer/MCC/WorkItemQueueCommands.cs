/*
 * Turns queue entry and exit notifications from the service bus into this server's own queue
 * events. Each command stores its message when built and does all the work in Handle. Handle looks
 * up the queue device by key and picks a path from the device's media type or class. On that path
 * it either builds event XML with MCCEventGenerator and hands it to the media server's node, or
 * calls GenerateConversationEvent with a cause produced by one of the private mapping switches.
 * Every Handle logs exceptions instead of rethrowing them and counts the message as processed in
 * finally. The request command also answers the sender through its MassTransit consume context,
 * but only when it handles an offboard queue.
 */
using System;
using MassTransit;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.RTStream;
using jaltaRen.Server.Messaging;
using global::Elderix.PlatformGateway.Messaging;
using DeviceType = global::Elderix.PlatformGateway.Messaging.DeviceType;
using EventType = global::Elderix.PlatformGateway.Messaging.EventType;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Handles a work item entering a queue: it stamps queue times on the tracked call record, then
    /// emits a delivered event for exchange media or a QueueIn conversation event for offboard
    /// media.
    /// </summary>
    public class WorkItemEnqueuedCommand : MCCRouterCommand
    {
        /// <summary>
        /// Set once in the constructor and read by Handle and by the warning in
        /// ConvertInCauseToSipEventCause's default branch.
        /// </summary>
        private WorkItemEnqueued m_message;

        public WorkItemEnqueuedCommand(WorkItemEnqueued message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            // The verbose check comes first, so the log call and its arguments are skipped when
            // verbose logging is off.
            if (Logger.ShouldLog(Level.VERBOSE))
            {
                Logger.Log(Level.VERBOSE, "New WorkItemEnqueuedCommand received: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                            m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
            }
        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.VERBOSE))
            {
                Logger.Log(Level.VERBOSE, "Handling WorkItemEnqueuedCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                             m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
            }
            try
            {
                // The call record is found by MessageID and may be null; the null case only skips
                // the time stamping below, and queue handling still runs.
                var record = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(m_message.MessageID);
                // Resubscribe and Keepalive causes leave the record's queue times alone, so only
                // the other causes set them.
                if (record != null && m_message.Cause != InQueueEventCause.Resubscribe && m_message.Cause != InQueueEventCause.Keepalive)
                {
                    // The event time goes into the call info as a local-time string, in the
                    // default DateTime string format.
                    record.UpdateCallInfo("TimeEnteredQueue", m_message.EventTime.LocalDateTime.ToString(), true, false);
                    // Two different timestamps are kept: the reporting time comes from EventTime,
                    // while TimeOfferedToQueue comes from the message's TimeInQueue.
                    record.TimeOfferedToQueueForReporting = m_message.EventTime.LocalDateTime;
                    record.TimeOfferedToQueue = m_message.TimeInQueue.LocalDateTime;
                }
                // The "as" cast gives null both for an unknown key and for a device that is not a
                // Queue; either way the error branch below is reached.
                var queue = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.QueueID) as Queue;
                // Exchange media is tested before offboard media, so a queue whose node type fits
                // neither test falls through to the error log.
                if (queue != null && MediaTypeHelper.IsExchangeMedia(queue.MediaServer.NodeType))
                {
                    // The converted handled status is passed in two argument positions, and
                    // FromAddress is passed twice, once as the sender and once alongside FromName.
                    var eventXml = MCCEventGenerator.GetMCCEventGenerator(queue.MediaServer.ID)
                                       .MakeEventQueueDelivered(m_message.EventTime.LocalDateTime, queue.ID,
                                                                m_message.TimeInQueue.LocalDateTime, queue.Dialable,
                                                                m_message.FromAddress, "0", m_message.MessageID,
                                                                ConvertInEventCauseToHandledStatus(m_message.Cause),
                                                                string.Empty,
                                                                ConvertInEventCauseToHandledStatus(m_message.Cause),
                                                                PFNode_DeviceType.Queue, string.Empty, m_message.FromName,
                                                                m_message.FromAddress, m_message.ToName, m_message.ToAddress,
                                                                m_message.Subject, m_message.TimeInSystem.LocalDateTime, m_message.ScreenPopOnRingingUrl);

                    // The XML is handed to the node for the queue's media server as an Event
                    // stream record, the same way the dequeued command does it.
                    mEnterpriseServer.NodeMgr.GetNode(queue.MediaServer.ID).OnNewRecordReceived(StreamTypes.Event, eventXml);
                    // The hold timer entry for this message is removed only on the exchange path;
                    // the offboard branch leaves the timer untouched.
                    mEnterpriseServer.MCCHoldTimer.Remove(m_message.MessageID);
                }
                else if (queue != null && MediaTypeHelper.IsOffboardMedia(queue.MediaServer.NodeType))
                {
                    if (Logger.ShouldLog(Level.VERBOSE))
                    {
                        Logger.Log(Level.VERBOSE, "WorkItemEnqueuedCommand for Offboard queue [{0}] received.", m_message.QueueID);
                    }
                    // Both ends are the queue's dialable; the destination also carries
                    // CalIdOfQueue twice and new Guid(), which is Guid.Empty. This path sends the
                    // UTC event time, whereas the exchange path uses local time.
                    GenerateConversationEvent(new DeviceId(DeviceType.Queue, queue.Dialable), new DeviceId(DeviceType.Queue, queue.Dialable, m_message.CalIdOfQueue, m_message.CalIdOfQueue, new Guid()),
                                                  EventType.QueueIn, ConvertInCauseToSipEventCause(m_message.Cause), m_message.EventTime.UtcDateTime, m_message.MessageID,
                                                  queue.MediaServer.ID, m_message.MediaSpecificInfo, "", null, global::Elderix.PlatformGateway.Messaging.CallDirection.Unknown, "", m_message.IsCallback);
                }
                else
                {
                    // Reached when the queue is missing, is not a Queue, or has a media type that
                    // fits neither branch.
                    Logger.Log(Level.ERROR, "Could not find MCC queue {0}", m_message.QueueID);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Exception handling WorkItemEnqueuedCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                      m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
                // The exception is logged and swallowed, so the caller of Handle never sees the
                // failure.
                Logger.Log(e);
            }
            finally
            {
                // Runs on every path, including failures and the error branch, so the counter
                // counts messages handled, not messages that succeeded.
                ServiceBusCounters.ServiceBusMessagesProcessed++;
            }
        }

        /// <summary>
        /// Maps an inbound cause to the handled status placed in the delivered event. Example:
        /// Forward gives Completed, and CallbackOn gives Abandoned. Any cause not listed gives
        /// Unknown, with no log.
        /// </summary>
        private static jaltaRen.CallControl.Events.PFNode_HandledStatus ConvertInEventCauseToHandledStatus(InQueueEventCause inQueueEventCause)
        {
            switch (inQueueEventCause)
            {
                case InQueueEventCause.Keepalive:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueKeepAlive;
                case InQueueEventCause.ConnectionDrop:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.MediaCleared;
                case InQueueEventCause.AgentOn:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueAgentOn;
                case InQueueEventCause.AgentOff:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueAgentOff;
                case InQueueEventCause.Transfer:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueDetailTransfer;
                case InQueueEventCause.Resubscribe:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueResubscribe;
                case InQueueEventCause.Forward:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Completed;
                case InQueueEventCause.CallbackOn:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Abandoned;
                default:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Unknown;
            }
        }

        /// <summary>
        /// This is an instance method because its default branch logs m_message.MessageID. Example:
        /// CallbackOn has no case here, so it logs a warning and returns
        /// URSpecifiedClearConnection, while the handled-status mapping turns the same cause into
        /// Abandoned.
        /// </summary>
        private EventCause ConvertInCauseToSipEventCause(InQueueEventCause inCause)
        {
            switch (inCause)
            {
                case InQueueEventCause.Keepalive:
                    return EventCause.URSpecifiedCall;
                case InQueueEventCause.ConnectionDrop:
                    return EventCause.MediaCleared;
                case InQueueEventCause.AgentOn:
                    return EventCause.AgentReady;
                case InQueueEventCause.AgentOff:
                    return EventCause.AgentReady;
                case InQueueEventCause.Resubscribe:
                    return EventCause.URSpecifiedConsultTransfer;
                case InQueueEventCause.Forward:
                    return EventCause.RemoteStageRequest;
                case InQueueEventCause.Transfer:
                    return EventCause.ConversationReduced;
                default:
                    Logger.Log(Level.WARN, "WorkItemDequeuedCommand::ConvertOutCauseToSipEventCause::incase - Unknown event cause. Cause[{0}] MessageId[{1}]", inCause.ToString(), m_message.MessageID);
                    return EventCause.URSpecifiedClearConnection;
            }
        }//ConvertInCauseToSipEventCause

    }

    /// <summary>
    /// Handles a work item leaving a queue. The device's runtime class picks the path: VoiceQueue
    /// posts a control message, MCCQueue emits a cleared event, and ConvQueue emits a QueueOut
    /// conversation event.
    /// </summary>
    public class WorkItemDequeuedCommand : MCCRouterCommand
    {
        /// <summary>
        /// Set once in the constructor and read by Handle and by the warning in
        /// ConvertOutCauseToSipEventCause.
        /// </summary>
        private WorkItemDequeued m_message;

        public WorkItemDequeuedCommand(WorkItemDequeued message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.VERBOSE))
            {
                Logger.Log(Level.VERBOSE, "New WorkItemDequeuedCommand received: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                            m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
            }
        }

        public override void Handle()
        {
            // Unlike the other two commands, this handling log is written at DEBUG without a level
            // check first.
            Logger.Log(Level.DEBUG, "Handling WorkItemDequeuedCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                         m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
            try
            {
                var device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.QueueID);
                // The target device is looked up before any branch and may be null; the MCCQueue
                // and ConvQueue paths both allow for that.
                var destinationDevice = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.TargetDevice);

                // The type tests run in order, and the first one that matches decides the path.
                if (device is jaltaRen.BAL.DataAnalysis.Statistics.Queues.VoiceQueue)
                {
                    // The queue key comes from the tracked call record, not from
                    // m_message.QueueID. If no record exists for MessageID, this line throws, and
                    // the catch below logs it.
                    var qPkey = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(m_message.MessageID).GetQueuePkey();

                    // MessageID is passed as both identifiers, with -1 and PostWorkItemCtrl as the
                    // leading target and action.
                    var msg = new VisualQueueCtrlMsg(-1, qPkey, m_message.MessageID, m_message.MessageID, DeviceCtrlActionType.PostWorkItemCtrl, null);
                    // The control message is handed to the realtime message manager with fixed
                    // arguments 0, "localhost" and an empty string.
                    mEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(msg, 0, "localhost", String.Empty);
                }
                else if (device is MCCQueue)
                {
                    var queue = device as MCCQueue;

                    // The local event time is passed twice along with MessageID and the server;
                    // the result fills the queued-time argument of the cleared event.
                    var eventReceived = Utility.getDateTimeQueued(m_message.EventTime.LocalDateTime, m_message.MessageID, m_message.EventTime.LocalDateTime, mEnterpriseServer);

                    // The destination ID is empty when the target device was not found; the
                    // destination type comes from the message's TargetDeviceType, not from the
                    // looked-up device.
                    var eventXml = MCCEventGenerator.GetMCCEventGenerator(queue.MediaServer.ID)
                                       .MakeEventQueueCleared(m_message.EventTime.LocalDateTime, queue.ID,
                                                              eventReceived, queue.Dialable,
                                                              String.Empty, "0", m_message.MessageID,
                                                              ConvertOutEventCauseToHandledStatus(m_message.Cause), GetDestinationDeviceType(m_message.TargetDeviceType),
                                                              (destinationDevice != null) ? destinationDevice.ID : String.Empty);


                    // Delivered to the media server's node as an Event stream record, the same as
                    // in the enqueued command.
                    mEnterpriseServer.NodeMgr.GetNode(queue.MediaServer.ID).OnNewRecordReceived(StreamTypes.Event, eventXml);
                }
                else if (device is ConvQueue)
                {
                    Logger.Log(Level.DEBUG, "WorkItemDequeuedCommand received for Offboard queue [{0}]", m_message.QueueID);
                    var queue = device as ConvQueue;
                    // The destination is an EndPoint built from the target device's ID, or null
                    // when no target was found. The callback flag is always false here.
                    GenerateConversationEvent(new DeviceId(DeviceType.Queue, queue.Dialable), (destinationDevice != null) ? new DeviceId(DeviceType.EndPoint, destinationDevice.ID) : null,
                                                               EventType.QueueOut, ConvertOutCauseToSipEventCause(m_message.Cause), m_message.EventTime.UtcDateTime, m_message.MessageID,
                                                                 queue.MediaServer.ID, m_message.MediaSpecificInfo, "", null, global::Elderix.PlatformGateway.Messaging.CallDirection.Unknown, "", false);
                }
                else
                {
                    // Reached for an unknown key or for a device of any other class; nothing is
                    // emitted.
                    Logger.Log(Level.ERROR, "Could not find MCC queue {0}", m_message.QueueID);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Exception handling WorkItemDequeuedCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                      m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
                Logger.Log(e);
            }
            finally
            {
                ServiceBusCounters.ServiceBusMessagesProcessed++;
            }
        }

        /// <summary>
        /// Example: DeviceTypes.Agent gives PFNode_DeviceType.Agent, Queue gives Queue, and every
        /// other value gives Unknown. The initial value is overwritten in every branch.
        /// </summary>
        private static PFNode_DeviceType GetDestinationDeviceType(jaltaRen.Lookup.DeviceTypes deviceType)
        {
            PFNode_DeviceType destination = PFNode_DeviceType.Unknown;

            switch (deviceType)
            {
                case jaltaRen.Lookup.DeviceTypes.Agent:
                    destination = PFNode_DeviceType.Agent;
                    break;
                case jaltaRen.Lookup.DeviceTypes.Queue:
                    destination = PFNode_DeviceType.Queue;
                    break;
                default:
                    destination = PFNode_DeviceType.Unknown;
                    break;
            }
            return destination;
        }

        /// <summary>
        /// Maps an outbound cause to the handled status in the cleared event. Example: Abandoned
        /// gives Disconnected, while Parked gives Abandoned. Transferred and NotifyFalse give the
        /// same status, and unlisted causes such as Failure give Unknown without a warning.
        /// </summary>
        private static jaltaRen.CallControl.Events.PFNode_HandledStatus ConvertOutEventCauseToHandledStatus(OutQueueEventCause outQueueEventCause)
        {
            switch (outQueueEventCause)
            {
                case OutQueueEventCause.TakeoverAccepted:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueTakeoverRequestAccepted;
                case OutQueueEventCause.TakeoverOffer:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueTakeoverRequestOffered;
                case OutQueueEventCause.TakeoverRejected:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueTakeoverRequestRejected;
                case OutQueueEventCause.Abandoned:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Disconnected;
                case OutQueueEventCause.Connected:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Connected;
                case OutQueueEventCause.Talking:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.MediaConnected;
                case OutQueueEventCause.Transferred:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueWakeUpRequestFail;
                case OutQueueEventCause.Forwarded:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueWakeUpRequestSuccess;
                case OutQueueEventCause.Suspended:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Suspended;
                case OutQueueEventCause.Stolen:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueStolen;
                case OutQueueEventCause.Bumped:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueBumped;
                case OutQueueEventCause.ResumeTalking:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueWakeUpRequest;
                case OutQueueEventCause.NotifyFalse:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.QueueWakeUpRequestFail;
                case OutQueueEventCause.Parked:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Abandoned;
                default:
                    return jaltaRen.CallControl.Events.PFNode_HandledStatus.Unknown;
            }
        }

        /// <summary>
        /// Maps an outbound cause to the event cause for the conversation event. Causes without a
        /// case, such as Connected, Suspended, Stolen, NotifyFalse and Parked, log a warning and
        /// return URSpecifiedClearConnection. Example: Failure gives URSpecifiedRelayConference.
        /// </summary>
        private EventCause ConvertOutCauseToSipEventCause(OutQueueEventCause outCause)
        {
            switch (outCause)
            {
                case OutQueueEventCause.TakeoverAccepted:
                    return EventCause.ConsultConnectionCleared;
                case OutQueueEventCause.Transferred:
                    return EventCause.UnsupportedMedia;
                case OutQueueEventCause.TakeoverRejected:
                    return EventCause.URSpecifiedDatavoiceConvertDataToVoice;
                case OutQueueEventCause.ResumeTalking:
                    return EventCause.URSpecifiedClearConference;
                case OutQueueEventCause.Failure:
                    return EventCause.URSpecifiedRelayConference;
                case OutQueueEventCause.Abandoned:
                    return EventCause.Cleared;
                case OutQueueEventCause.TakeoverOffer:
                    return EventCause.URSpecifiedDatavoiceConvertDataToVoice;
                case OutQueueEventCause.Talking:
                    return EventCause.URSpecifiedCampaignCallNotInQueueRejected;
                case OutQueueEventCause.Bumped:
                    return EventCause.MediaCleared;
                case OutQueueEventCause.Forwarded:
                    return EventCause.URSpecifiedConsultConference;
                default:
                    Logger.Log(Level.WARN, "WorkItemDequeuedCommand::ConvertOutCauseToSipEventCause - Unknown event cause. Cause[{0}] MessageId[{1}]", outCause.ToString(), m_message.MessageID);
                    return EventCause.URSpecifiedClearConnection;
            }
        }//ConvertOutCauseToSipEventCause

    }

    /// <summary>
    /// The request and response form of the dequeue: it handles offboard ConvQueue devices only and
    /// acknowledges to the requester once the QueueOut event has been generated.
    /// </summary>
    public class WorkItemDequeuedRequestCommand : MCCRouterCommand
    {
        private WorkItemDequeuedRequest m_message;
        /// <summary>
        /// Kept so that PublishAck can respond on the same context the request arrived on.
        /// </summary>
        private IConsumeContext<WorkItemDequeuedRequest> mMessageContext;

        public WorkItemDequeuedRequestCommand(IConsumeContext<WorkItemDequeuedRequest> message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessageContext = message;
            // The message is taken from the context once, and every later read uses this copy.
            m_message = mMessageContext.Message;
            if (Logger.ShouldLog(Level.VERBOSE))
            {
                Logger.Log(Level.VERBOSE, "New WorkItemDequeuedRequestCommand received: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                            m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
            }
        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.VERBOSE))
            {
                Logger.Log(Level.VERBOSE, "Handling WorkItemDequeuedRequestCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                             m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
            }
            try
            {
                var device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.QueueID);
                var destinationDevice = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.TargetDevice);

                // Only ConvQueue devices are handled; for any other device, or an unknown key, an
                // error is logged and no response is sent to the requester.
                if (device is ConvQueue)
                {
                    Logger.Log(Level.DEBUG, "WorkItemDequeuedRequestCommand received for Offboard queue [{0}]", m_message.QueueID);
                    var queue = device as ConvQueue;
                    DeviceId destinationId = null;
                    if (destinationDevice != null)
                    {
                        string destinationDeviceIdentifier = destinationDevice.ID;
                        // For an Employee target, the endpoint is addressed by LineUri instead of
                        // the device ID, unlike the dequeued command, which always uses the ID.
                        if (destinationDevice is Employee)
                        {
                            destinationDeviceIdentifier = (destinationDevice as Employee).LineUri;
                        }
                        destinationId = new DeviceId(DeviceType.EndPoint, destinationDeviceIdentifier);
                    }
                    // The arguments match those of the dequeued command's offboard branch, apart
                    // from the destination identifier chosen above.
                    GenerateConversationEvent(new DeviceId(DeviceType.Queue, queue.Dialable), destinationId,
                                              EventType.QueueOut, ConvertOutCauseToSipEventCause(m_message.Cause), m_message.EventTime.UtcDateTime, m_message.MessageID,
                                              queue.MediaServer.ID, m_message.MediaSpecificInfo, "", null, global::Elderix.PlatformGateway.Messaging.CallDirection.Unknown, "", false);
                    // The acknowledgement comes after the event; if generating the event throws,
                    // control jumps to the catch and no acknowledgement is sent.
                    PublishAck();
                }
                else
                {
                    Logger.Log(Level.ERROR, "Could not find queue {0}", m_message.QueueID);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Exception handling WorkItemDequeuedRequestCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], Cause[{3}]",
                                                      m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.Cause);
                Logger.Log(e);
            }
            finally
            {
                ServiceBusCounters.ServiceBusMessagesProcessed++;
            }
        }


        /// <summary>
        /// Builds a WorkItemDequeuedResponse and sends it back through the stored consume context,
        /// so the reply goes to the requester.
        /// </summary>
        private void PublishAck()
        {
            if (Logger.ShouldLog(Level.VERBOSE))
            {
                Logger.Log(Level.VERBOSE, "Publishing ACK for WorkItemDequeueRequestCommand: MessageID[{0}], EventTime[{1}], QueueID[{2}], CorrelationId[{3}]]",
                           m_message.MessageID, m_message.EventTime, m_message.QueueID, m_message.CorrelationId);
            }

            // The request's CorrelationId is echoed so the requester can match the reply; the
            // timestamp is the current local time with its offset.
            var ackMsg = new WorkItemDequeuedResponse(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now);

            mMessageContext.Respond(ackMsg);
        }

        /// <summary>
        /// Holds the same cause table as WorkItemDequeuedCommand's converter, with its own warning
        /// text; both must change together or the two dequeue paths will report different causes
        /// for the same input.
        /// </summary>
        private EventCause ConvertOutCauseToSipEventCause(OutQueueEventCause outCause)
        {
            switch (outCause)
            {
                case OutQueueEventCause.TakeoverAccepted:
                    return EventCause.ConsultConnectionCleared;
                case OutQueueEventCause.Transferred:
                    return EventCause.UnsupportedMedia;
                case OutQueueEventCause.TakeoverRejected:
                    return EventCause.URSpecifiedDatavoiceConvertDataToVoice;
                case OutQueueEventCause.ResumeTalking:
                    return EventCause.URSpecifiedClearConference;
                case OutQueueEventCause.Failure:
                    return EventCause.URSpecifiedRelayConference;
                case OutQueueEventCause.Abandoned:
                    return EventCause.Cleared;
                case OutQueueEventCause.TakeoverOffer:
                    return EventCause.URSpecifiedDatavoiceConvertDataToVoice;
                case OutQueueEventCause.Talking:
                    return EventCause.URSpecifiedCampaignCallNotInQueueRejected;
                case OutQueueEventCause.Bumped:
                    return EventCause.MediaCleared;
                case OutQueueEventCause.Forwarded:
                    return EventCause.URSpecifiedConsultConference;
                default:
                    Logger.Log(Level.WARN, "WorkItemDequeuedRequestCommand::ConvertOutCauseToSipEventCause - Unknown event cause. Cause[{0}] MessageId[{1}]", outCause.ToString(), m_message.MessageID);
                    return EventCause.URSpecifiedClearConnection;
            }
        }//ConvertOutCauseToSipEventCause
    }
}
