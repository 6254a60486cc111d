/*
 * Maps a connection-cleared event into a ConnectionCleared ConversationEvent. The dropped
 * connection's call ID is used for the originating call ID, the linkage ID and the main
 * connection, which also carries that connection's device and key. Any exception is logged and the
 * partly built event is returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallConnectionClearedEvent : CSTACallControlEvent {
        readonly CSTAConnectionClearedEvent mEvent;
        public CSTACallConnectionClearedEvent(CSTAConnectionClearedEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.ConnectionCleared;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.DroppedConnection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // The order is fixed: the dropped connection's device comes first, tagged
                // CalledDevice, and the releasing device second. A null ReleasingDevice throws
                // here, so DeviceIds, CallLinkageData and ConnectionID are all left unset.
                convEvent.DeviceIds = new List<DeviceId>() {
                    new DeviceId(DeviceType.CalledDevice, mEvent.DroppedConnection.DeviceID),
                    new DeviceId(DeviceType.ReleasingDevice, mEvent.ReleasingDevice.DeviceID)
                };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.DroppedConnection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.DroppedConnection.CallID.ToString(),
                    DeviceId = mEvent.DroppedConnection.DeviceID,
                    DevicePkey = mEvent.DroppedConnection.DevicePkey
                };
            } catch (System.Exception ex) {
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
