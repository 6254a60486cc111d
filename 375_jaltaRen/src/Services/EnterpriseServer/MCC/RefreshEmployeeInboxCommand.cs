/*
 * Refreshes the inbox of each agent on a call when a RefreshEmployeeInbox message arrives. The
 * constructor only captures and logs the message. Handle looks up the call's metadata and its
 * participant map by the message ID and resolves each participant key to a device. It maps
 * employees to their active voice agent and agents to themselves. Participants that resolve to any
 * other device type, or to no device at all, are logged and skipped.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using MassTransit;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class RefreshEmployeeInboxCommand : MCCRouterCommand
    {
        #region Private Members

        // Message
        private RefreshEmployeeInbox mMessage;

        #endregion Private Members

        #region Construction

        /// <summary>
        /// Constructs an RefreshEmployeeInboxCommand Router command for RefreshEmployeeInbox
        /// </summary>
        /// <param name="message"> New message from the server to the client</param>
        /// <param name="enterpriseServer">reference to the Enterprise Server</param>
        public RefreshEmployeeInboxCommand(IConsumeContext<RefreshEmployeeInbox> message, EnterpriseServer enterpriseServer) :
            base(enterpriseServer)
        {
            mMessage = message.Message;

            Logger.Log(Level.Debug, "New RefreshEmployeeInboxCommand received: MessageID[{0}] ", mMessage.MessageID);
        }

        #endregion Construction
            
        #region Public Methods

        public override void Handle()
        {
            // Both lookups use the message ID as the call ID; if either lookup misses, the whole
            // refresh is skipped with a warning about participants, even when only the metadata is
            // absent.
            ConvMetadata lMetaData = getMessage(mMessage.MessageID);
            var participants = getParticipants(mMessage.MessageID);
            if (lMetaData != null && participants != null)
            {
                // Dumps the call info map as XML for tracing before any inbox is touched.
                Logger.Log(Level.Debug, "RefreshEmployeeInbox::CallId {0} CallInfoMap {1} ", mMessage.MessageID, ConvMetadata.CreateXMLDataFromKeyValueData(lMetaData.CallInfoMap));
                foreach (var participant in participants)
                {
                    Agent lAgent = null;
                    // Participant keys are device primary keys.
                    Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(participant.Key);
                    if (device is Employee)
                    {
                        // An employee with no active voice agent yields null and is then handled
                        // like any non-agent participant.
                        lAgent = (device as Employee).ActiveVoiceAgent;
                    }
                    else if (device is Agent)
                    {
                        lAgent = device as Agent;
                    }

                    if (lAgent != null) // only interested in Agent DeviceType
                    {
                        Logger.Log(Level.Debug, "RefreshEmployeeInbox:: Refreshing Agent Inbox For - {0}", lAgent.Name);
                        lAgent.Inbox.RefreshCallInfo(mMessage.MessageID);
                    }
                    else
                        Logger.Log(Level.Debug, "RefreshEmployeeInbox:Participant {0} is of devicetype {1}", participant, device?.ToString());
                }
            }
            else
                Logger.Log(Level.Warn, "Could not find any participants handling conversationId {0}", mMessage.MessageID);
        }
        #endregion Public Methods
    }
}
