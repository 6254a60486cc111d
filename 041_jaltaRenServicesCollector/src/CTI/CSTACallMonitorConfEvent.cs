/*
 * Maps a monitor confirmation into a MonitorConfirmation ConversationEvent for one monitored
 * device. The Set flag decides whether the confirmation means monitoring started or stopped, and
 * that flag chooses both the text in UserData and the cause.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallMonitorConfEvent : CSTACallControlEvent {
        readonly CSTAMonitorConfEvent mEvent;
        public CSTACallMonitorConfEvent(CSTAMonitorConfEvent evt) {
            mEvent = evt;
        }
        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.MonitorConfirmation;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.Monitored, mEvent.DeviceID) };
                convEvent.UserData = (mEvent.Set ? "MonitorSet" : "MonitorRemoved");
                // The cause comes straight from the Set flag, not from GenerateConvCause. For
                // example, Set = true gives "MonitorSet" in UserData and EventCause.MonitorSet as
                // the cause.
                convEvent.Cause = (mEvent.Set ? global::Elderix.PlatformGateway.Messaging.EventCause.MonitorSet : global::Elderix.PlatformGateway.Messaging.EventCause.MonitorRemoved);
                // No call is involved, so CallId is an empty string and only the monitored device
                // ID is given. No DevicePkey is set.
                convEvent.ConnectionID = new ConnectionId() {
                    CallId =string.Empty,
                    DeviceId= mEvent.DeviceID
                };
            } catch (System.Exception ex) {
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
