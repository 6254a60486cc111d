/*
 * Maps an established (answered) event into an Established ConversationEvent. The established
 * connection's call ID keys the originating call ID, the linkage ID and the main connection, which
 * also gets that connection's device and key. Exceptions are logged, and whatever was filled
 * before the failure is returned.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallEstablishedEvent : CSTACallControlEvent {
        readonly CSTAEstablishedEvent mEvent;
        public CSTACallEstablishedEvent(CSTAEstablishedEvent evt) {
            mEvent = evt;
        }
        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Established;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.EstablishedConnection.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // Three entries in a fixed order: the answering device, then the called device,
                // then the calling device. None of the three is null-checked, so a missing one
                // throws and the linkage and connection stay unset.
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.AnsweringDevice, mEvent.AnsweringDevice.DeviceID),
                                                             new DeviceId(DeviceType.CalledDevice, mEvent.CalledDevice.DeviceID),
                                                             new DeviceId(DeviceType.CallingDevice, mEvent.CallingDevice.DeviceID) };
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.EstablishedConnection.CallID.ToString() };
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.EstablishedConnection.CallID.ToString(),
                    DeviceId = mEvent.EstablishedConnection.DeviceID,
                    DevicePkey = mEvent.EstablishedConnection.DevicePkey
                };
            } catch (System.Exception ex) {
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
