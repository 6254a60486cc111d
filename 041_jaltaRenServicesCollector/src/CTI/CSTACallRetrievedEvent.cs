/*
 * Maps a retrieved (taken off hold) event into a Retrieved ConversationEvent. The retrieved
 * connection's call ID keys the originating call ID, the linkage ID and the main connection, which
 * also gets that connection's device and key. Errors are logged and the partial event is returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallRetrievedEvent : CSTACallControlEvent {
        readonly CSTARetrievedEvent mEvent;
        public CSTACallRetrievedEvent(CSTARetrievedEvent evt) {
            mEvent = evt;
        }
        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Retrieved;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.RetrievedConnection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // Only the retrieving device is recorded, so this list always has exactly one
                // entry.
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.RetrievingDevice, mEvent.RetrievingDevice.DeviceID) };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.RetrievedConnection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.RetrievedConnection.CallID.ToString(),
                    DeviceId = mEvent.RetrievedConnection.DeviceID,
                    DevicePkey = mEvent.RetrievedConnection.DevicePkey
                };
            } catch (System.Exception ex) {
                // A null RetrievingDevice throws here, which leaves both the linkage and the main
                // connection unset.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
