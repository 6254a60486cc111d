/*
 * Converts a conference event from the call source into a ConversationEvent of type Conferenced,
 * marked native and voice and stamped with the local clock at the moment of conversion rather than
 * a time from the source event. The primary old call's ID is used as the originating call ID, the
 * global linkage ID and the main connection. The device key passed to the constructor fills in
 * that connection's DevicePkey. DeviceIds lists the conference controller, then the added party,
 * then one Unknown entry per conference connection. ConnectionIDs gets one entry per conference
 * connection.
 */
using System.Collections.Generic;

using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallConferenceEvent : CSTACallControlEvent {
        readonly CSTAConferenceEvent mEvent;
        /// <summary>
        /// Key stored with the main connection, since that connection is built from the primary old
        /// call's ID and device but not its key.
        /// </summary>
        readonly System.Guid mPrimaryOldCallDevicePkey;
        public CSTACallConferenceEvent(CSTAConferenceEvent evt, System.Guid primaryOldCallDevicePkey) {
            mEvent = evt;
            mPrimaryOldCallDevicePkey = primaryOldCallDevicePkey;
        }

        public override ConversationEvent ToConversationEvent() {
            ConversationEvent convEvent = new ConversationEvent();
            try {
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Conferenced;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;
                convEvent.FreeSwitchOriginatingCallid = mEvent.PrimaryOldCall.CallID.ToString();
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                convEvent.CallLinkageData = new ConversationLinkageData() { GlobalCallId = mEvent.PrimaryOldCall.CallID.ToString() };
                convEvent.ConnectionIDs = new List<ConnectionId>(mEvent.ConferenceConnections.Count);
                convEvent.DeviceIds = new List<DeviceId>(mEvent.ConferenceConnections.Count + 1);

                // device-id of the call that was conferenced
                convEvent.ConnectionID = new ConnectionId() {
                    CallId = mEvent.PrimaryOldCall.CallID.ToString(),
                    DeviceId = mEvent.PrimaryOldCall.DeviceID,
                    DevicePkey = mPrimaryOldCallDevicePkey
                };
                // the conference controller
                convEvent.DeviceIds.Add(new DeviceId(DeviceType.Monitored, mEvent.ConferenceController.DeviceID));
                // new party added to conf call
                convEvent.DeviceIds.Add(new DeviceId(DeviceType.AddedParty, mEvent.AddedParty.DeviceID));

                // Both lists grow in step, so ConnectionIDs[i] and DeviceIds[i + 2] describe the
                // same conference party.
                foreach (Connection conn in mEvent.ConferenceConnections) {
                    // connection-ids of all the conference connections
                    convEvent.ConnectionIDs.Add(new ConnectionId() {
                        CallId = conn.Party.CallID.ToString(),
                        DeviceId = conn.Party.DeviceID,
                        DevicePkey = conn.Party.DevicePkey
                    });
                    // device-ids of all the conference connections
                    convEvent.DeviceIds.Add(new DeviceId(DeviceType.Unknown, conn.Party.DeviceID));
                }
            } catch (System.Exception ex) {
                // Failures are only logged, and the event is returned as far as it was filled. For
                // example, a null ConferenceController leaves ConnectionID set but DeviceIds
                // empty.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
