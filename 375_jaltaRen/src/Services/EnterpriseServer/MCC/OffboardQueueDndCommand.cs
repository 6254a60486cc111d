/*
 * Turns an offboard queue DND control message into a conversation event for the queue. The
 * constructor maps the action to the event type, and Handle resolves the media server from
 * Message.Node before raising one event. Queue set DND gives qdnd, and queue remove DND gives
 * qnormal.
 */
using System;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Services.EnterpriseServer.Offboard;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class OffboardQueueDndCommand : OffBoardDeviceCtrlCommand
    {
        // Public constructor
        public OffboardQueueDndCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            // Actions other than QueueSetDND and QueueRemDND leave Event as it was after the base
            // constructor.
            if (message.Action == jaltaRen.RTStream.DeviceCtrlActionType.QueueSetDND)
            {
                Event = EventType.qdnd;
            }
            else if (message.Action == jaltaRen.RTStream.DeviceCtrlActionType.QueueRemDND)
            {
                Event = EventType.qnormal;
            }
            Logger.Log(Level.Detailed, "New OffboardQueueDndCommand received: Queue[{0}] MediaId[{1}] Type[{2}] - Triggered by Name[{3}] IP[{4}]",
                       Message.ID, Message.Node, Message.Action.ToString(), Message.Name, Message.ClientIP);
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed, "Handling OffboardQueueDndCommand: Queue[{0}] MediaId[{1}] Type[{2}] - Triggered by Name[{3}] IP[{4}]",
                   Message.ID, Message.Node, Message.Action.ToString(), Message.Name, Message.ClientIP);

            // The media is looked up by the node value converted to a string, and its ID becomes
            // the event's media ID.
            var media = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMedia(Message.Node.ToString());

            // The queue is the origin as a Group device, and the requester name is the alerting
            // Extension. For example, a name of "QueueControl" gives cause Subscriber, while any
            // other name gives Feature. No call ID is attached.
            GenerateConversationEvent(
                oOriginDeviceId: new DeviceId(DeviceType.Group, Message.ID),
                oAlertingDevice: new DeviceId(DeviceType.Extension, Message.Name),
                eEventType: Event,
                eEventCause: Message.Name == "QueueControl" ? EventCause.Subscriber : EventCause.Feature,
                dtTimeEvent: Message.TimeOfferedToQueue,
                sCallId: string.Empty,
                sMcmId: media.ID);
        }
    }
}
