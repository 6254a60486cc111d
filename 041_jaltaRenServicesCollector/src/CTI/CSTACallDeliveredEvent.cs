/*
 * Maps a delivered (ringing) event into a Delivered ConversationEvent. The delivered connection's
 * call ID keys the originating call ID, the linkage ID and the main connection. The called,
 * alerting, calling and last-redirection devices are each recorded under their own DeviceType.
 * Exceptions are logged and the partial event is still returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallDeliveredEvent : CSTACallControlEvent {
        readonly CSTADeliveredEvent mEvent;
        public CSTACallDeliveredEvent(CSTADeliveredEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Delivered;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.Connection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // There are always four entries in this order. Only LastRedirectionDevice is
                // checked for null; when it is missing, its entry is still added with an empty
                // string. A missing called, alerting or calling device throws, and the catch below
                // handles it.
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.CalledDevice, mEvent.CalledDevice.DeviceID),
                                                              new DeviceId(DeviceType.AlertingDevice, mEvent.AlertingDevice.DeviceID),
                                                              new DeviceId(DeviceType.CallingDevice, mEvent.CallingDevice.DeviceID),
                                                              new DeviceId(DeviceType.LastRedirectionDevice, (mEvent.LastRedirectionDevice != null ) ? mEvent.LastRedirectionDevice.DeviceID : string.Empty) };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.Connection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.Connection.CallID.ToString(),
                    DeviceId = mEvent.Connection.DeviceID,
                    DevicePkey = mEvent.Connection.DevicePkey
                };
            } catch (System.Exception ex) {
                // Reached, for example, when CalledDevice is null: the event keeps its type, cause
                // and call ID but has no DeviceIds, linkage or main connection.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
