/*
 * Maps a transferred event into a Transfer ConversationEvent. The linkage keeps both the primary
 * and the secondary old call IDs. The main connection is taken from the primary call unless its ID
 * is "0", in which case the secondary call is used. The originating call ID is copied from
 * whichever connection was chosen. DeviceIds holds the transferring device and the transferred-to
 * device. ConnectionIDs gets one entry per transferred connection.
 */
using System.Collections.Generic;
using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    public class CSTACallTransferredEvent : CSTACallControlEvent {
        readonly CSTATransferredEvent mEvent;
        public CSTACallTransferredEvent(CSTATransferredEvent evt) {
            mEvent = evt;
        }

        public override ConversationEvent ToConversationEvent() {

            ConversationEvent convEvent = new ConversationEvent();
            try {
                // Unlike the other converters, this one builds the linkage before setting the type
                // and time. An exception here therefore returns an event without even an
                // EventType.
                convEvent.CallLinkageData = new ConversationLinkageData() {
                    PrimaryCallId = mEvent.PrimaryOldCall.CallID.ToString(),
                    SecondaryCallId = mEvent.SecondaryOldCall.CallID.ToString()
                };
                // A primary CallID of 0 is treated as absent. For example, with primary 0 and
                // secondary 57, a warning is logged and the main connection becomes CallId "57"
                // with the secondary call's device. No DevicePkey is set on either branch.
                if (convEvent.CallLinkageData.PrimaryCallId != "0") {
                    convEvent.ConnectionID = new ConnectionId() {
                        CallId = mEvent.PrimaryOldCall.CallID.ToString(),
                        DeviceId = mEvent.PrimaryOldCall.DeviceID
                    };
                } else {
                    Logger.Log(this, Level.Warning, "PrimaryCallId is blank using the SecondaryCallId - [{0}]", mEvent.SecondaryOldCall.CallID.ToString());
                    convEvent.ConnectionID = new ConnectionId() {
                        CallId = mEvent.SecondaryOldCall.CallID.ToString(),
                        DeviceId = mEvent.SecondaryOldCall.DeviceID
                    };
                }
                convEvent.IsNative = true;
                convEvent.Media = MediaFamilyType.Voice;
                convEvent.EventType = EventType.Transfer;
                convEvent.OriginatingIPAddress = mEvent.Pbx;
                convEvent.Time = System.DateTime.Now;

                // This line must stay after the branch above so that it copies the call ID of
                // whichever old call was chosen.
                convEvent.FreeSwitchOriginatingCallid = convEvent.ConnectionID.CallId;
                convEvent.Cause = GenerateConvCause(mEvent.Cause);
                // device-id of the transferring device
                convEvent.DeviceIds = new List<DeviceId>() { new DeviceId(DeviceType.TransferringDevice, mEvent.TransferringDevice.DeviceID),
                                                              // device-id of the transferred device
                                                              new DeviceId(DeviceType.TransferredToDevice, mEvent.TransferredDevice.DeviceID)
                                                            };
                // ConnectionIDs gets one entry per transferred connection, taking each party's
                // call ID, device and key. An empty collection gives an empty list.
                convEvent.ConnectionIDs = new List<ConnectionId>(mEvent.TransferredConnections.Count);
                foreach (Connection conn in mEvent.TransferredConnections) {
                    // device-ids of all the transfer connections
                    convEvent.ConnectionIDs.Add(new ConnectionId() {
                        CallId = conn.Party.CallID.ToString(),
                        DeviceId = conn.Party.DeviceID,
                        DevicePkey = conn.Party.DevicePkey
                    });
                }
            } catch (System.Exception ex) {
                // Failures are logged only. Everything assigned before the failing line remains on
                // the returned event.
                Logger.Log(ex);
            }
            return convEvent;
        }
    }
}
