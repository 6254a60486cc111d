/*
 * Maps a held event into a Held ConversationEvent. The held connection's call ID supplies the
 * originating call ID, the linkage ID and the main connection, which also carries the connection's
 * device and key. Errors are logged and the partly filled event is still returned.
 */
using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallHeldEvent : CSTACallControlEvent {
        readonly CSTAHeldEvent mEvent;
        public CSTACallHeldEvent(CSTAHeldEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Held;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.HeldConnection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // Only the holding device is recorded, so DeviceIds has exactly one entry.
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.HoldingDevice, mEvent.HoldingDevice.DeviceID) };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.HeldConnection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.HeldConnection.CallID.ToString(),
                    DeviceId = mEvent.HeldConnection.DeviceID,
                    DevicePkey = mEvent.HeldConnection.DevicePkey
                };
            } catch (System.Exception ex) {
                // A null HeldConnection fails before any call ID is set, leaving only the type,
                // media, address and time.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
