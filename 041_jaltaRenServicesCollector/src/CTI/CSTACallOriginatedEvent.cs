/*
 * Maps an originated event into an Originated ConversationEvent. The originated connection's call
 * ID keys the originating call ID, the linkage ID and the main connection. DeviceIds lists the
 * calling side, then the called device. Failures are logged, and the partly set event is returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallOriginatedEvent : CSTACallControlEvent {
        readonly CSTAOriginatedEvent mEvent;
        public CSTACallOriginatedEvent(CSTAOriginatedEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Originated;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.OriginatedConnection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // The calling device's ID is taken from the originated connection itself, not from
                // a separate calling-device field. That makes the first entry always equal to
                // ConnectionID.DeviceId.
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.CallingDevice, mEvent.OriginatedConnection.DeviceID),
                                                             new DeviceId(DeviceType.CalledDevice,mEvent.CalledDevice.DeviceID)
                                                             };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.OriginatedConnection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.OriginatedConnection.CallID.ToString(),
                    DeviceId = mEvent.OriginatedConnection.DeviceID,
                    DevicePkey = mEvent.OriginatedConnection.DevicePkey
                };
            } catch (System.Exception ex) {
                // A null CalledDevice throws before the linkage and connection are set, so the
                // returned event has no ConnectionID.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
