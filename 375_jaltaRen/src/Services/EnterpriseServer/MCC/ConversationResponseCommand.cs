/*
 * Converts a conversation-response message into MCC call-event XML and feeds it into the
 * CallEvents stream of the agent's media server node. Handle resolves the conversation metadata,
 * the agent and, when metadata exists, the queue ID. It then requires the conversation to be in
 * the agent's inbox before generating anything. For an agent response it emits a hold-retrieve
 * event first if the inbox item is on hold, then an agent-response event; for a customer response
 * it emits a single customer-response event. Exceptions are logged and swallowed, and the
 * processed counter is incremented in finally on every path.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Server.Messaging;
using System;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class ConversationResponseCommand : MCCRouterCommand
    {
        /// <summary>
        /// Set once by the constructor; IsAgentResponse selects which events Handle generates.
        /// </summary>
        private ConversationReponse m_message;

        public ConversationResponseCommand(ConversationReponse message, EnterpriseServer enterpriseServer) : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "New ConversationResponseCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}], IsAgentResponse[{3}]"
                                         , m_message.MessageID
                                         , m_message.EventTime
                                         , m_message.AgentID
                                         , m_message.IsAgentResponse
                                     );
            }

        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "Handling ConversationResponseCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], IsAgentResponse[{3}]"
                                        , m_message.MessageID
                                        , m_message.EventTime
                                        , m_message.AgentID
                                        , m_message.IsAgentResponse);
            }

            try
            {
                ConvMetadata convMetadata = getMessage(m_message.MessageID);
                // The metadata may be null here; if no agent comes back, the Inbox access below
                // throws and the catch logs it.
                Agent agent = getAgent(m_message.AgentID, convMetadata);

                // Defaults to empty so events can still be generated without metadata, just with
                // no queue ID.
                string queueDeviceId = "";
                if (convMetadata != null)
                {
                    Queue queue = getQueue(convMetadata);
                    // If getQueue yields null, this throws and the whole response is dropped
                    // through the catch.
                    queueDeviceId = queue.ID;
                }
                else
                {
                    Logger.Log(Level.Warning, "Unable to find chat conversation handling ConversationResponseCommand.  Will not be able to get queue information: MessageID[{0}], EventTime[{1}], AgentID[{2}], IsAgentResponse[{3}]"
                                            , m_message.MessageID
                                            , m_message.EventTime
                                            , m_message.AgentID
                                            , m_message.IsAgentResponse);
                }

                // The inbox is indexed by conversation ID; a conversation the agent does not hold
                // yields null and stops processing below.
                IAgentInboxItem inboxItem = agent.Inbox[m_message.MessageID];

                if (inboxItem == null)
                {
                    Logger.Log(Level.Error, "Unable to find chat conversation in Agent's Inbox handling ConversationResponseCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], IsAgentResponse[{3}]"
                                          , m_message.MessageID
                                          , m_message.EventTime
                                          , m_message.AgentID
                                          , m_message.IsAgentResponse);
                    // Nothing is generated for a conversation missing from the inbox, but finally
                    // still counts the message.
                    return;
                }

                if (m_message.IsAgentResponse)
                {

                    // The retrieve event is pushed before the response event so the stream sees
                    // the conversation leave hold first. Example: an on-hold item produces
                    // HoldRetrieve then AgentResponse, while an item not on hold produces
                    // AgentResponse only.
                    if (Interfaces.EnumHelper.IsOnHold(inboxItem.State))
                    {
                        // Generate HoldRetrieveEvent Event
                        string xmlevent = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentHoldRetrieve(
                                                    m_message.EventTime.LocalDateTime
                                                   , agent.ID
                                                   , queueDeviceId
                                                   , string.Empty
                                                   , string.Empty
                                                   , m_message.MessageID);
                        // The generator and the receiving node are both chosen by the agent's
                        // media server ID, so every event goes to the node that owns that agent.
                        mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.CallEvents, xmlevent);

                    }

                    // Generate AgentResponse Event
                    string xml = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventConversationAgentResponse(
                                m_message.EventTime.LocalDateTime,
                                agent.ID,
                                queueDeviceId,
                                string.Empty,
                                string.Empty,
                                m_message.MessageID);
                    // All events share the same arguments: the message EventTime converted to
                    // local time, the agent ID, the queue device ID and the conversation ID.
                    mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.CallEvents, xml);
                }
                else
                {
                    // Generate CustomerResponse Event
                    string xml = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventConversationCustomerResponse(
                                m_message.EventTime.LocalDateTime,
                                agent.ID,
                                queueDeviceId,
                                string.Empty,
                                string.Empty,
                                m_message.MessageID);
                    // Customer responses never check hold state, so they never produce a retrieve
                    // event.
                    mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.CallEvents, xml);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling ConversationResponseCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], IsAgentResponse[{3}]"
                                        , m_message.MessageID
                                        , m_message.EventTime
                                        , m_message.AgentID
                                        , m_message.IsAgentResponse);
                // Logs the exception after the context line above.
                Logger.Log(ex);
            }
            finally
            {
                ++ServiceBusCounters.ServiceBusMessagesProcessed;
            }
        }
    }
}
