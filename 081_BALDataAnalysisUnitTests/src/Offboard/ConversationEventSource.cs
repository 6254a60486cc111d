/*
 * Scripts one call's lifecycle as ordered batches of serialized events for tests: agent login,
 * call into IVR, transfer to queue, offer to agent, rejection, requeue and hang-up. The public
 * fields must be set before use. Every method reads them and moves the shared timestamp forward by
 * fixed offsets before building each event through ConversationEventBuilder. Because the clock
 * carries over from one call to the next, the times in each batch depend on which methods ran
 * before it and in what order. A null globalCallId1 would leave call linkage out of every
 * call-related event.
 */
using System;
using System.Collections.Generic;
using Elderix.PlatformGateway.Messaging;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public class ConversationEventSource
    {
        public string globalCallId1;
        public string globalCallId2;
        public string mediaServerIp;
        public string agentId;
        public string agentDn;
        public string agentName;
        public string ivrDn;
        public string queueDn;
        /// <summary>
        /// The running clock for the whole scenario. Each Get method changes it in place and leaves
        /// it at the time of its last event.
        /// </summary>
        public DateTime timestamp;

        public List<string> GetEventsForAgentLogin()
        {
            List<string> events = new List<string>();

            // Adding zero leaves the clock unchanged, so the timestamp event carries the starting
            // time itself.
            timestamp = timestamp.AddSeconds(0.000);
            events.Add(ConversationEventBuilder.BuildTimestampEvent(timestamp));

            timestamp = timestamp.AddSeconds(57.8308337);
            events.Add(ConversationEventBuilder.BuildAgentLoginEvent(timestamp, agentId));

            return events;
        }

        /// <summary>
        /// The channel-create, OFFERED state and call-received events share one instant. The caller
        /// side uses agentDn and the IVR is the called and connection device, all on leg
        /// globalCallId1.
        /// </summary>
        public List<string> GetEventsForCallToIvr()
        {
            List<string> events = new List<string>();

            timestamp = timestamp.AddSeconds(46.5661973);
            events.Add(ConversationEventBuilder.BuildChannelCreateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, ivrDn, "", globalCallId1, ivrDn,
                    CallDirection.Inbound, mediaServerIp));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, ivrDn, "", globalCallId1, ivrDn, mediaServerIp,
                    DeviceState.OFFERED, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallReceivedEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, ivrDn, mediaServerIp));

            // The two offsets, 0.9934221 and 0.0065779, sum to exactly 1.0 s. The RINGING and
            // RINGBACK events are therefore stamped one second after channel creation.
            timestamp = timestamp.AddSeconds(0.9934221);
            events.Add(ConversationEventBuilder.BuildCallEnteredIVREvent(timestamp, globalCallId1, globalCallId1, ivrDn));

            timestamp = timestamp.AddSeconds(0.0065779);
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, ivrDn, "", globalCallId1, ivrDn, mediaServerIp,
                    DeviceState.RINGING, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, ivrDn, "", globalCallId1, ivrDn, mediaServerIp,
                DeviceState.RINGBACK, CallDirection.Inbound));

            return events;
        }

        public List<string> GetEventsForIvrTransferToQueue()
        {
            List<string> events = new List<string>();

            timestamp = timestamp.AddSeconds(3.3290332);
            events.Add(ConversationEventBuilder.BuildCallExitedIVREvent(timestamp, globalCallId1, globalCallId1, ivrDn));

            // A negative offset moves the clock back. The net step from the prior batch is
            // 3.3290332 − 0.0090332 = 3.32 s, so these call-state events come about 9 ms before
            // the exit-IVR event already added.
            timestamp = timestamp.AddSeconds(-0.0090332);
            // The connection device is now queueDn while the called device stays ivrDn.
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, ivrDn, "", globalCallId1, queueDn, mediaServerIp,
                    DeviceState.OFFERED, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, ivrDn, "", globalCallId1, queueDn, mediaServerIp,
                DeviceState.RINGBACK, CallDirection.Inbound));

            timestamp = timestamp.AddSeconds(1.501);
            // This uses the long overload with ivrDn as the called device and queueDn as the
            // connection. The two short-overload Queued events that follow come 76.8 ms and then
            // 2.0 ms later.
            events.Add(ConversationEventBuilder.BuildQueuedEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, ivrDn, queueDn, mediaServerIp, EventCause.INVALID_ROUTING_DESTINATION));
            timestamp = timestamp.AddSeconds(0.0767883);
            events.Add(ConversationEventBuilder.BuildQueuedEvent(timestamp, globalCallId1, globalCallId1, queueDn, EventCause.ORIGINATOR));
            timestamp = timestamp.AddSeconds(0.0020018);
            events.Add(ConversationEventBuilder.BuildQueuedEvent(timestamp, globalCallId1, globalCallId1, queueDn, EventCause.ORIGINATOR));

            return events;
        }

        public List<string> GetEventsForOfferToAgent()
        {
            List<string> events = new List<string>();

            // The offer goes to agentId, not agentDn, which elsewhere is used as the calling
            // device.
            timestamp = timestamp.AddSeconds(3.0251547);
            events.Add(ConversationEventBuilder.BuildOfferedEvent(timestamp, globalCallId1, globalCallId1, agentId));

            timestamp = timestamp.AddSeconds(0.0480342);
            events.Add(ConversationEventBuilder.BuildConnectionClearedEvent(timestamp, globalCallId1, globalCallId1, queueDn, agentId));

            timestamp = timestamp.AddSeconds(0.008021);
            // A long literal string takes the connectionDeviceId position in place of queueDn, so
            // this OFFERED event carries it as the connection device id.
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1,
                "continue_on_fail=true,set:hangup_after_bridge=true,set:transfer_ringback=file_string://C:/program files (x86)/ExampleVendor/MiContact Center/Ivr/Media/Songs,bridge:sofia/internal/2000,park:",
                mediaServerIp,
                DeviceState.OFFERED, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1, queueDn, mediaServerIp,
                DeviceState.RINGBACK, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1, queueDn, mediaServerIp,
                DeviceState.RINGING, CallDirection.Inbound));
            // Opens a second leg. The connection and calling-device call ids become globalCallId2
            // while the global id stays globalCallId1, and the called device is agentId with
            // globalCallId1 as its call id. The direction is Outbound.
            events.Add(ConversationEventBuilder.BuildChannelCreateEvent(timestamp, globalCallId1, globalCallId2, agentDn, agentName, globalCallId2, agentId, globalCallId1, "", agentDn,
                                    CallDirection.Outbound, mediaServerIp));

            timestamp = timestamp.AddSeconds(0.139);
            // The OFFERED state for the second leg is marked Inbound, although its channel-create
            // event was Outbound.
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId2, agentDn, agentName, globalCallId2, agentId, globalCallId1, "", agentDn, mediaServerIp,
                    DeviceState.OFFERED, CallDirection.Inbound));

            return events;
        }

        public List<string> GetEventsForAgentRejectsCall()
        {
            List<string> events = new List<string>();

            timestamp = timestamp.AddSeconds(6.7903352);
            // No cause is passed, so the builder's default cause of TIMER_EXPIRED is used.
            events.Add(ConversationEventBuilder.BuildCallClearedEvent(timestamp, globalCallId1, globalCallId1, agentId, queueDn));

            return events;
        }

        public List<string> GetEventsForCallRequeued()
        {
            List<string> events = new List<string>();

            timestamp = timestamp.AddSeconds(0.0400309);
            // Uses the short single-queue overload. Only the cause, NO_DEST_ROUTE_RECEIVED, sets
            // it apart from the earlier queue notices.
            events.Add(ConversationEventBuilder.BuildQueuedEvent(timestamp, globalCallId1, globalCallId1, queueDn, EventCause.NO_DEST_ROUTE_RECEIVED));

            return events;
        }

        public List<string> GetEventsForHangUp()
        {
            List<string> events = new List<string>();

            // This steps back about 10 ms, stamping the batch before the requeue event. The first
            // event puts the second leg in HELD, and the first leg then cycles RINGBACK, OFFERED,
            // RINGBACK at the same instant.
            timestamp = timestamp.AddSeconds(-0.0103661);
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId2, agentDn, agentName, globalCallId2, agentId, globalCallId1, "", agentDn, mediaServerIp,
                    DeviceState.HELD, CallDirection.Outbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1, queueDn, mediaServerIp,
                   DeviceState.RINGBACK, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1, queueDn, mediaServerIp,
                   DeviceState.OFFERED, CallDirection.Inbound));
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1, queueDn, mediaServerIp,
                   DeviceState.RINGBACK, CallDirection.Inbound));

            timestamp = timestamp.AddSeconds(1.52);
            // Here queueDn serves as both the called device and the connection device.
            events.Add(ConversationEventBuilder.BuildQueuedEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, queueDn, queueDn, mediaServerIp, EventCause.INVALID_ROUTING_DESTINATION));

            // The call waits 436.261 s in the queue before the first leg goes to HELD with cause
            // REQUEST_ABORTED.
            timestamp = timestamp.AddSeconds(436.261);
            events.Add(ConversationEventBuilder.BuildCallStateEvent(timestamp, globalCallId1, globalCallId1, agentDn, agentName, globalCallId1, queueDn, "", globalCallId1, queueDn, mediaServerIp,
                DeviceState.HELD, CallDirection.Inbound, EventCause.REQUEST_ABORTED));
            
            timestamp = timestamp.AddSeconds(0.3621754);
            events.Add(ConversationEventBuilder.BuildConnectionClearedEvent(timestamp, globalCallId1, globalCallId1, DeviceType.QUEUEDEVICE, queueDn, EventCause.UNALLOCATED));

            // The agent's clear is stamped about 4 ms before the queue's clear even though it is
            // added after it. Both use cause UNALLOCATED through the typed-device overload.
            timestamp = timestamp.AddSeconds(-0.0040031);
            events.Add(ConversationEventBuilder.BuildConnectionClearedEvent(timestamp, globalCallId1, globalCallId1, DeviceType.AGENTDEVICE, agentId, EventCause.UNALLOCATED));

            return events;
        }
    }
}
