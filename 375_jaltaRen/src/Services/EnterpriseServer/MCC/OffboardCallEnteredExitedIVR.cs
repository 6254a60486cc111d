/*
 * Converts an IVR enter or exit notification from a media server into one conversation event.
 * Handle maps Entered to CallQueued; otherwise IsAborted picks IvrAbortExit, else IvrNormalExit.
 * It maps IsInbound to a call direction and looks up the media server by MediaID. It then returns
 * early for MCC_DM_ROD nodes, optionally marks the call's conversation metadata as HPiQ, and
 * generates the event.
 */
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class OffboardCallEnteredExitedIVR : MCCRouterCommand
    {
        private Server.Messaging.IVREnteredExitMessage m_message;

        public OffboardCallEnteredExitedIVR(Server.Messaging.IVREnteredExitMessage message, jaltaRen.Services.EnterpriseServer.EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            this.m_message = message;
            // The Verbose check skips building the log entry when that level is off.
            if (Logger.ShouldLog(Level.Verbose))
            {
                Logger.Log(Level.Verbose, "New IVREnteredExitMessage received: Message ID {0}", message.MessageID);
            }
        }

        public override void Handle()
        {
            EventType eventType = this.m_message.Entered ? EventType.CallQueued :
                                  (this.m_message.IsAborted ? EventType.IvrAbortExit : EventType.IvrNormalExit);
            var cdir = this.m_message.IsInbound ? CallDirection.Inbound : CallDirection.Outbound;

            // GetMedia is keyed by the string form of MediaID.
            BAL.DataAnalysis.Devices.MediaServer ms = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMedia(this.m_message.MediaID.ToString());
            // Don't generate conv events for audiolink
            if (ms.NodeType == NodeTypes.MCC_DM_ROD)
                return;

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug,
                    "Generating Conversation Event: ET {0}; Message ID {1}; MediaServer {2} IsHPiQConv {3}",
                    eventType, this.m_message.MessageID, ms.ID, m_message.IsHPiQConv);
            }

            if (m_message.IsHPiQConv)
            {
                // Metadata is looked up by MessageID, which acts as the call id. IsHPiQ is only
                // ever set to true here, never cleared, and the log line fires only on the first
                // change.
                var convMetaData = getMessage(this.m_message.MessageID);

                if (convMetaData != null && !convMetaData.IsHPiQ)
                {
                    convMetaData.IsHPiQ = true;
                    Logger.Log(Level.Info, "HPiQSipTrace - Setting ConvMetadata IsHPiQ = [{0}] for CallID: [{1}] - {2}", convMetaData.IsHPiQ, this.m_message.MessageID, convMetaData.ToString());
                }
            }

            // The event time comes from the message, converted to UTC, not from the current clock.
            // MessageID is passed as the call id, tying the event to the metadata above.
            GenerateConversationEvent(new DeviceId(DeviceType.SipEndpoint, this.m_message.Endpoint),
                                      null,
                                      eventType,
                                      EventCause.NormalCallingDeviceGenerated,
                                      this.m_message.EventTime.UtcDateTime,
                                      this.m_message.MessageID,
                                      ms.ID,
                                      "",
                                      string.Empty,
                                      null,
                                      cdir,
                                      "",
                                      false);
        }
    }
}
