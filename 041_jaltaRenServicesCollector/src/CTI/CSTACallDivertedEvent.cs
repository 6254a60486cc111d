/*
 * Maps a diverted event into a Diverted ConversationEvent. The diverted connection's call ID is
 * used for the originating call ID, the linkage ID and the main connection, which also carries the
 * connection's device and key. DeviceIds holds exactly two entries: the diverting device, then the
 * new destination. Errors are logged and the partial event is returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;

using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallDivertedEvent : CSTACallControlEvent {
        readonly CSTADivertedEvent mEvent;
        public CSTACallDivertedEvent(CSTADivertedEvent evt) {
            mEvent = evt;
        }
        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Diverted;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                // Dereferences Connection without a check, so a null connection throws here,
                // before Cause and the device list are set.
                convEvent.FreeSwitchOriginatingCallid = mEvent.Connection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // device-id of the diverting device
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.DivertingDevice, mEvent.DivertingDevice.DeviceID),
                                                              // device-id of the diverted-to device
                                                              new DeviceId(DeviceType.NewDestination, mEvent.NewDestination.DeviceID)};
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.Connection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.Connection.CallID.ToString(),
                    DeviceId = mEvent.Connection.DeviceID,
                    DevicePkey = mEvent.Connection.DevicePkey
                };
            } catch (System.Exception ex) {
                // The event is returned even after a failure, so callers may receive an event
                // whose fields are only partly set.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
