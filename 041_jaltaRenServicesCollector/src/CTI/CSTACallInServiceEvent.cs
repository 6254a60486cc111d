/*
 * Maps a device in-service event into an InService ConversationEvent that has no call context:
 * there is no call ID, no linkage and no DeviceIds.
 */
using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallInServiceEvent : CSTACallControlEvent {
        readonly CSTAInServiceEvent mEvent;
        public CSTACallInServiceEvent(CSTAInServiceEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.InService;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // CallId is not assigned. Only the device ID and key identify which device
                // returned to service.
                convEvent.ConnectionID = new ConnectionId() {
                    DeviceId = mEvent.Connection.DeviceID,
                    DevicePkey = mEvent.Connection.DevicePkey
                };
            } catch (System.Exception ex) {
                // Logged failures still return the event, which may then lack a ConnectionID.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
