/*
 * Maps a service-initiated event into a ServiceInitiated ConversationEvent. The initiated
 * connection's call ID keys the originating call ID, the linkage ID and the main connection, which
 * also carries that connection's device and key. Exceptions are logged and the partial event is
 * returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallServiceInitiatedEvent : CSTACallControlEvent {
        readonly CSTAServiceInitiatedEvent mEvent;
        public CSTACallServiceInitiatedEvent(CSTAServiceInitiatedEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.ServiceInitiated;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.InitiatedConnection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // The initiating connection's own device is recorded as the single Monitored
                // device, so the list has exactly one entry.
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.Monitored, mEvent.InitiatedConnection.DeviceID) };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.InitiatedConnection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.InitiatedConnection.CallID.ToString(),
                    DeviceId = mEvent.InitiatedConnection.DeviceID,
                    DevicePkey = mEvent.InitiatedConnection.DevicePkey
                };
            } catch (System.Exception ex) {
                // If InitiatedConnection is null, the failure comes before any call ID is
                // assigned.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
