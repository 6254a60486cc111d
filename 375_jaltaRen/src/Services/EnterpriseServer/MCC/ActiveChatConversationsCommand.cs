/*
 * Audits every non-historical chat agent's inbox against the list of active conversation IDs
 * carried by the incoming message. Inbox items missing from that list are treated as stale and
 * completed as expired, unless they are ringing, reserved or closed. The constructor only stores
 * and logs the message, and Handle runs the audit inside a try/catch that logs any exception. The
 * audit gathers all completion commands during the scan and runs them only after every inbox has
 * been enumerated.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Lookup;
using jaltaRen.Interfaces;
using jaltaRen.BAL;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class ActiveChatConversationsCommand : MCCRouterCommand
    {
        /// <summary>
        /// Set once by the constructor; the audit reads ActiveConversations from it as the set of
        /// conversations to keep.
        /// </summary>
        private ActiveChatConversations m_message;

        public ActiveChatConversationsCommand(ActiveChatConversations message, EnterpriseServer enterpriseServer) : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.Info))
            {
                // The null-conditional count logs 0 when the message carries no list at all.
                Logger.Log(Level.Info, "New ActiveChatConversationsCommand: Chat Count[{0}], EventTime[{1}] | Auditing all chats.", m_message.ActiveConversations?.Count() ?? 0, m_message.EventTime);
            }

        }

        public override void Handle()
        {

            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "Handling ActiveChatConversationsCommand: Chat Count[{0}], EventTime[{1}] | Auditing all chats.", m_message.ActiveConversations?.Count() ?? 0, m_message.EventTime);
            }

            try
            {
                SyncAllAgentInboxWithActiveChats();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error ActiveChatConversationsCommand. There was an Error auditing active chats | Message {0} | StackTrace {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                // Runs in finally, so the processed counter rises whether the audit succeeds or
                // throws.
                ++ServiceBusCounters.ServiceBusMessagesProcessed;
            }

        }

        private void SyncAllAgentInboxWithActiveChats()
        {
            // Completions are deferred to this list so they are handled only after the loops over
            // the Inbox.Items collections have finished.
            var msgsToHandle = new List<WorkItemCompletedCommand>();
            var agents = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAllAgentsOfType(jaltaRen.BAL.NodeTypes.Chat);
            foreach (var agent in agents)
            {
                // Entries whose value is not an MCCAgent become null here and are skipped, as are
                // historical agents.
                var chatAgent = agent.Value as MCCAgent;
                if (chatAgent != null  && !chatAgent.IsHistorical)
                {
                    foreach (var item in chatAgent.Inbox.Items)
                    {
                        // A null list counts as "nothing active", so every eligible item is stale.
                        // Example: list {A, B} and inbox items A and C, both InCall; only C is
                        // completed.
                        if (m_message.ActiveConversations == null || !m_message.ActiveConversations.Contains(item.MessageID))
                        {
                            // Ringing, Reserved and Closed items are left in place even when the
                            // conversation is absent from the list.
                            if (item.State != InboxItemState.Ringing && item.State != InboxItemState.Reserved && item.State != InboxItemState.Closed)
                            {
                                var agentId = chatAgent.ID ?? "Unknown";
                                Logger.Log(Level.Debug, "ActiveChatConversationsCommand: Chat Message {0} is stale. Removing it from Agent [{1}] Inbox.", item.MessageID, agentId);
                                // The completion is stamped with the current time, not the
                                // message's EventTime, and uses the Expired reason.
                                WorkItemCompleted message = new WorkItemCompleted(item.MessageID, WorkItemCompletedReason.Expired, jaltaRen.Lookup.NodeTypes.Chat, DateTimeOffset.Now);                           
                                // The command is addressed by the agent's PKey; the ID above is
                                // used only for logging.
                                message.AgentID = chatAgent.PKey;
                                msgsToHandle.Add(new WorkItemCompletedCommand(message, mEnterpriseServer));
                            }
                        }
                    }
                }
            }

            foreach (var msg in msgsToHandle)
            {
                // There is no per-command try, so an exception here skips the remaining
                // completions and is logged by Handle's catch.
                msg.Handle();
            }
        }
    }
}
