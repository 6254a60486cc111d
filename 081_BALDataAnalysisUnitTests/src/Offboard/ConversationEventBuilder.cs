/*
 * Builds serialized conversation events for unit tests. Each public method picks an event type, a
 * cause and a fixed list of typed devices, then hands them to the private BuildEvent. BuildEvent
 * fills a ConversationEvent, converts the time to UTC, marks it as a snapshot update and returns
 * its JSON text. Callers therefore get strings ready to feed into the code under test, not event
 * objects. Call-leg events (channel create, call state, call received, the long Queued overload)
 * share one three-device layout and pass setDefaults so that extra fields are filled in.
 */
using System;
using System.Collections.Generic;
using Elderix.PlatformGateway.Messaging;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public class ConversationEventBuilder
    {
        /// <summary>
        /// Shared assembly step for every public builder. Optional parts are added only when given:
        /// a null globalCallId leaves CallLinkageData unset, while an empty string still creates it
        /// with an empty id. The connection object appears if either connection field is non-null.
        /// StreamState is snapshotUpdate for every event, whatever the caller passes.
        /// </summary>
        private static string BuildEvent(DateTime time, EventType eventType,
            EventCause cause = EventCause.EC_NONE, string globalCallId = null, string connectionCallId = null, string connectionDeviceId = null,
            List<DeviceId> deviceIds = null, DeviceState deviceState = DeviceState.DS_NONE, CallDirection callDirection = CallDirection.NONE,
            string mediaServerIp = null, bool setDefaults = false)
        {
            ConversationEvent conversationEvent = new ConversationEvent();
            // ToUniversalTime treats a DateTime of Unspecified kind as local time, so tests that
            // build times without a kind get a shift by the machine's UTC offset.
            conversationEvent.Time = time.ToUniversalTime();
            conversationEvent.EventType = eventType;
            conversationEvent.Cause = cause;
            if (globalCallId != null)
            {
                conversationEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = globalCallId };
            }
            // Only one of the two values needs to be set for the ConnectionId to be created; the
            // other member is then stored as null.
            if (connectionCallId != null || connectionDeviceId != null)
            {
                conversationEvent.ConnectionID = new ConnectionId() { CallId = connectionCallId, DeviceId = connectionDeviceId };
            }
            conversationEvent.DeviceIds = deviceIds;
            conversationEvent.DeviceState = deviceState;
            conversationEvent.CallDirection = callDirection;
            conversationEvent.OriginatingIPAddress = mediaServerIp;
            // Only the call-leg builders pass true. The others leave these fields at whatever
            // ConversationEvent sets by default.
            if (setDefaults) {
                conversationEvent.FreeSwitchOriginatingCallid = "";
                conversationEvent.OtherLoopbackLegUuid = "";
                conversationEvent.MediaType = MediaType.CONTACT_CENTER;
            }
            conversationEvent.StreamState = StreamState.snapshotUpdate;
            string s = conversationEvent.ToJson();

            return s;
        }     

        public static string BuildTimestampEvent(DateTime time)
        {
            // Carries only a type and a time, with no linkage, connection or devices, so it can
            // mark the starting clock of a sequence.
            return BuildEvent(time, EventType.Timestamp);
        }

        public static string BuildAgentLoginEvent(DateTime time, string agentDeviceId, EventCause eventCause = EventCause.normalClearing)
        {
            // Empty strings, not nulls, are passed for the global and connection call ids, so both
            // the linkage and the connection objects exist with empty ids. The agent is the
            // connection device.
            return BuildEvent(time, EventType.AgentLogin, eventCause, "", "", agentDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.AGENTDEVICE, Id = agentDeviceId, CLID = "", DeviceCallid = "" }
                });
        }
              

        /// <summary>
        /// The device list is path device (caller, with its name as CLID), route point (called
        /// side), then a park entry that reuses the calling device id with the initiating call id.
        /// State is always INITIATED.
        /// </summary>
        public static string BuildChannelCreateEvent(DateTime time, string globalCallId, string connectionCallId, string callingDeviceId, string callingDeviceName, 
            string callingDeviceCallId, string calledDeviceId, string calledDeviceCallId, string initiatingDeviceCallId, string connectionDeviceId, 
            CallDirection callDirection, string mediaServerIp, EventCause eventCause = EventCause.normalClearing)
        {
            // The route point entry sets no CLID, unlike the other two entries.
            return BuildEvent(time, EventType.ChannelCreate, eventCause, globalCallId, connectionCallId, connectionDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.PATHDEVICE, Id = callingDeviceId, CLID = callingDeviceName, DeviceCallid = callingDeviceCallId },
                    new DeviceId() { DeviceType = DeviceType.ROUTEPOINTDEVICE, Id = calledDeviceId, DeviceCallid = calledDeviceCallId },
                    new DeviceId() { DeviceType = DeviceType.MEDIASERVERPARKDEVICE, Id = callingDeviceId, CLID = "", DeviceCallid = initiatingDeviceCallId }
                },
                DeviceState.INITIATED, callDirection, mediaServerIp, true);
        }

        /// <summary>
        /// Same three-device layout as BuildChannelCreateEvent, but the caller chooses the device
        /// state. This lets one sequence report OFFERED, RINGING, RINGBACK or HELD for the same
        /// leg.
        /// </summary>
        public static string BuildCallStateEvent(DateTime time, string globalCallId, string connectionCallId, string callingDeviceId, string callingDeviceName,
            string callingDeviceCallId, string calledDeviceId, string calledDeviceCallId, string initiatingDeviceCallId, string connectionDeviceId,
            string mediaServerIp, DeviceState deviceState, CallDirection callDirection, EventCause eventCause = EventCause.normalClearing)
        {
            return BuildEvent(time, EventType.CallState, eventCause, globalCallId, connectionCallId, connectionDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.PATHDEVICE, Id = callingDeviceId, CLID = callingDeviceName, DeviceCallid = callingDeviceCallId },
                    new DeviceId() { DeviceType = DeviceType.ROUTEPOINTDEVICE, Id = calledDeviceId, DeviceCallid = calledDeviceCallId },
                    new DeviceId() { DeviceType = DeviceType.MEDIASERVERPARKDEVICE, Id = callingDeviceId, CLID = "", DeviceCallid = initiatingDeviceCallId }
                },
                deviceState, callDirection, mediaServerIp, true);
        }

        /// <summary>
        /// The called device doubles as the connection device. The path and park entries both take
        /// globalCallId as their call id, and state and direction are fixed at OFFERED and Inbound.
        /// </summary>
        public static string BuildCallReceivedEvent(DateTime time, string globalCallId, string connectionCallId, string callingDeviceId, string callingDeviceName,
            string calledDeviceId, string mediaServerIp, EventCause eventCause = EventCause.ORIGINATOR)
        {
            return BuildEvent(time, EventType.CallReceived, eventCause, globalCallId, connectionCallId, calledDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.PATHDEVICE, Id = callingDeviceId, CLID = callingDeviceName, DeviceCallid = globalCallId },
                    new DeviceId() { DeviceType = DeviceType.ROUTEPOINTDEVICE, Id = calledDeviceId, DeviceCallid = "" },
                    new DeviceId() { DeviceType = DeviceType.MEDIASERVERPARKDEVICE, Id = callingDeviceId, CLID = "", DeviceCallid = globalCallId }
                },
                DeviceState.OFFERED, CallDirection.Inbound, mediaServerIp, true);
        }

        /// <summary>
        /// The IVR id is entered as an AGENTDEVICE entry. No media server address is passed and
        /// setDefaults stays false.
        /// </summary>
        public static string BuildCallEnteredIVREvent(DateTime time, string globalCallId, string connectionCallId, string ivrDeviceId, EventCause eventCause = EventCause.normalClearing)
        {
            return BuildEvent(time, EventType.CallEnteredIVR, eventCause, globalCallId, connectionCallId, ivrDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.AGENTDEVICE, Id = ivrDeviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.Inbound);
        }

        /// <summary>
        /// Mirrors BuildCallEnteredIVREvent with only the event type changed.
        /// </summary>
        public static string BuildCallExitedIVREvent(DateTime time, string globalCallId, string connectionCallId, string ivrDeviceId, EventCause eventCause = EventCause.normalClearing)
        {
            return BuildEvent(time, EventType.CallExitedIVR, eventCause, globalCallId, connectionCallId, ivrDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.AGENTDEVICE, Id = ivrDeviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.Inbound);
        }

        /// <summary>
        /// Long overload: the three-device call-leg layout with RINGBACK state and Inbound
        /// direction. The connection device is passed separately from the called device.
        /// </summary>
        public static string BuildQueuedEvent(DateTime time, string globalCallId, string connectionCallId, string callingDeviceId, string callingDeviceName,
            string calledDeviceId, string connectionDeviceId, string mediaServerIp, EventCause eventCause)
        {
            return BuildEvent(time, EventType.Queued, eventCause, globalCallId, connectionCallId, connectionDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.PATHDEVICE, Id = callingDeviceId, CLID = callingDeviceName, DeviceCallid = globalCallId },
                    new DeviceId() { DeviceType = DeviceType.ROUTEPOINTDEVICE, Id = calledDeviceId, DeviceCallid = "" },
                    new DeviceId() { DeviceType = DeviceType.MEDIASERVERPARKDEVICE, Id = callingDeviceId, CLID = "", DeviceCallid = globalCallId }
                },
                DeviceState.RINGBACK, CallDirection.Inbound, mediaServerIp, true);
        }

        /// <summary>
        /// Short overload: a single QUEUEDEVICE entry with no state or direction. Overload choice
        /// therefore decides whether the queued event looks like a leg update or a queue-level
        /// notice.
        /// </summary>
        public static string BuildQueuedEvent(DateTime time, string globalCallId, string connectionCallId, string queueDeviceId, EventCause eventCause)
        {
            return BuildEvent(time, EventType.Queued, eventCause, globalCallId, connectionCallId, queueDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.QUEUEDEVICE, Id = queueDeviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.NONE);
        }

        /// <summary>
        /// The cause defaults to ORIGINATOR, and the agent is both the connection device and the
        /// only device entry.
        /// </summary>
        public static string BuildOfferedEvent(DateTime time, string globalCallId, string connectionCallId, string agentDeviceId, EventCause eventCause = EventCause.ORIGINATOR)
        {
            return BuildEvent(time, EventType.Offered, eventCause, globalCallId, connectionCallId, agentDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.AGENTDEVICE, Id = agentDeviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.NONE);
        }

        /// <summary>
        /// The queue is the connection device. The agent id is listed as a ROUTEPOINTDEVICE entry,
        /// not an AGENTDEVICE.
        /// </summary>
        public static string BuildConnectionClearedEvent(DateTime time, string globalCallId, string connectionCallId, string queueDeviceId, string agentDeviceId, EventCause eventCause = EventCause.NONSPECIFIC_CAUSE)
        {
            return BuildEvent(time, EventType.ConnectionCleared, eventCause, globalCallId, connectionCallId, queueDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.QUEUEDEVICE, Id = queueDeviceId, CLID = "", DeviceCallid = "" },
                    new DeviceId() { DeviceType = DeviceType.ROUTEPOINTDEVICE, Id = agentDeviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.NONE);
        }
        /// <summary>
        /// The order is reversed from BuildConnectionClearedEvent: the agent is the connection
        /// device and comes first in the list. The cause defaults to TIMER_EXPIRED.
        /// </summary>
        public static string BuildCallClearedEvent(DateTime time, string globalCallId, string connectionCallId, string agentDeviceId, string queueDeviceId, EventCause eventCause = EventCause.TIMER_EXPIRED)
        {
            return BuildEvent(time, EventType.CallCleared, eventCause, globalCallId, connectionCallId, agentDeviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = DeviceType.AGENTDEVICE, Id = agentDeviceId, CLID = "", DeviceCallid = "" },
                    new DeviceId() { DeviceType = DeviceType.QUEUEDEVICE, Id = queueDeviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.NONE);
        }
        /// <summary>
        /// The overload takes the device type from the caller, so one method can clear either the
        /// queue or the agent side with a single-entry list.
        /// </summary>
        public static string BuildConnectionClearedEvent(DateTime time, string globalCallId, string connectionCallId, DeviceType deviceType, string deviceId, EventCause eventCause = EventCause.NONSPECIFIC_CAUSE)
        {
            return BuildEvent(time, EventType.ConnectionCleared, eventCause, globalCallId, connectionCallId, deviceId,
                new List<DeviceId>()
                {
                    new DeviceId() { DeviceType = deviceType, Id = deviceId, CLID = "", DeviceCallid = "" }
                },
                DeviceState.DS_NONE, CallDirection.NONE);
        }
    }
}
