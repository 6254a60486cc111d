/*
 * Credits an agent's acceptance of a work item on non-offboard media. It builds an AgentAnswerACD
 * record and feeds it to the agent's media node as an MCC cached record. Handle filters out voice
 * conversations and offboard agents. HandleMCCAgentAccept then checks the agent's inbox, the
 * tracked call, the item's state and the agent's state, in that order, before building the record.
 * When the item is in the inbox but no call is tracked, it produces a record with empty queue
 * fields instead.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL;
using InboxItemState = jaltaRen.Interfaces.InboxItemState;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class AgentAcceptedWorkItemCommand : MCCRouterCommand
    {
        private AgentAcceptedWorkItem m_message;

        public AgentAcceptedWorkItemCommand(AgentAcceptedWorkItem message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            Logger.Log(Level.Debug, "New AgentAcceptedWorkItemCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
        }

        public override void Handle()
        {
            Logger.Log(Level.Debug, "Handling AgentAcceptedWorkItemCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);

            try
            {
                if (m_message.IsVoiceConversation())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(Level.Warning, "Ignoring AgentAcceptedWorkItemCommand for a VoiceAgent expecting MiTAI message to trigger agent accept: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
                    }
                    return;
                }

                var agent = getAgent(m_message.AgentID);

                if (agent != null)
                {
                    // Offboard agents are accepted by AgentAcceptRequestCommand; this is the
                    // reverse test.
                    if (!MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
                    {
                        HandleMCCAgentAccept(agent);
                    }
                }
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling AgentAcceptedWorkItemCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
                Logger.Log(ex);
            }

            finally
            {
                // Incremented on every exit path, including early returns and caught exceptions.
                ServiceBusCounters.ServiceBusMessagesProcessed += 1;
            }
        }

        private void HandleMCCAgentAccept(Agent agent)
        {
            var call = getMessage(m_message.MessageID);

            // The inbox check comes first, so even the no-call fallback below requires the item to
            // be in this agent's inbox.
            if (!agent.Inbox.Contains(m_message.MessageID))
            {
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, "Ignoring AgentAcceptedWorkItemCommand, Item not in Agent's Inbox: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
                }
                return;
            }

            // With no tracked call there is no queue to report, so the record carries three empty
            // strings for its queue fields. This path also returns before the state checks below.
            if (call == null)
            {
                string eventAgentAnswerAcd = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentAnswerACD(m_message.EventTime.LocalDateTime, agent.ID, string.Empty, string.Empty, string.Empty, m_message.MessageID);
                this.mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MccCachedRecord, eventAgentAnswerAcd);
                return;
            }

            // Only items in the Ringing or Offered state go on; any other state is logged as a
            // warning and ignored.
            if (agent.Inbox[m_message.MessageID].State != InboxItemState.Ringing && agent.Inbox[m_message.MessageID].State != InboxItemState.Offered)
            {
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(Level.Warning, "Ignoring AgentAcceptedWorkItemCommand, Item not in Ringing State: MessageID[{0}], EventTime[{1}], AgentID[{2}], State[{3}]", m_message.MessageID, m_message.EventTime, m_message.AgentID, agent.Inbox[m_message.MessageID].State);
                }
                return;
            }

            // If getQueue returns null, the queue.ID access below throws and Handle's catch logs
            // it.
            Queue queue = getQueue(call);
            string queueName = call.GetData(CallEventDetailType.CurrentWorkStation.ToString());

            // An agent whose current event state is LoggedIn is ignored, even when the item is in
            // the inbox and ringing or offered.
            if (agent.AgentNow.EventState == AgentStates.LoggedIn)
            {
                Logger.Log(Level.Info, "Ignoring AgentAcceptedWorkItemCommand. Message is not in agent's inbox: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
                return;
            }

            // Uses the request's event time converted to local time, and injects the record
            // through the node's record stream rather than sending it to a collector.
            string eventAgentAnswerAcdUnigue = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentAnswerACD(m_message.EventTime.LocalDateTime, agent.ID, queue.ID, queueName, "", m_message.MessageID);
            this.mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MccCachedRecord, eventAgentAnswerAcdUnigue);
        }
    }
}
