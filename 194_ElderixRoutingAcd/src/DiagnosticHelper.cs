using System.Linq;
using Elderix.Routing.Acd.DeviceMgr;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Server.Messaging.Diagnostics;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;
using AgentEntity = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

namespace Elderix.Routing.Acd
{
    /// <summary>
    /// Turns the ACD router's live devices into the diagnostics messages' agents, agent groups,
    /// queues and conversations (the answers to the state requests that ConversationRouter consumes).
    /// </summary>
    internal class DiagnosticHelper
    {
        private readonly IPFDeviceMgr mDeviceMgr;
        private readonly IObservableEntityCache mEntityCache;

        public DiagnosticHelper(IPFDeviceMgr deviceMgr, IObservableEntityCache entityCache)
        {
            mDeviceMgr = deviceMgr;
            mEntityCache = entityCache;
        }

        /// <summary>An agent the router holds no device for is reported by its configured name, logged out.</summary>
        public Agent AgentEntityToAgent(AgentEntity agent, int nodeId)
        {
            var device = mDeviceMgr.GetAgentByPKey(agent.ID);
            if (device != null)
            {
                return AgentDeviceToAgent(device);
            }
            var node = mDeviceMgr.GetMedia(nodeId);
            return new Agent(agent.Name, agent.Reporting, node?.Name, nodeId);
        }

        public AgentGroup AgentGroupDeviceToAgentGroup(ELRARIOAgentGrpDevice agentGroup, bool includeAgents)
        {
            var result = new AgentGroup(agentGroup.Name, agentGroup.Reporting, agentGroup.Node?.Name, agentGroup.Node?.Id ?? 0)
            {
                NodeType = agentGroup.Node?.Type.ToString(),
                AreAgentsPresentInGroup = agentGroup.AreAgentsPresentInGroup,
                NumberOfIdleAgents = agentGroup.AvailableAgents
            };
            if (includeAgents)
            {
                result.IdleAgents.AddRange(agentGroup.GetAgents().Where(a => a.IsIdle).Select(AgentDeviceToAgent));
            }
            return result;
        }

        public Queue QueueDeviceToQueue(ELRARIOQueueDevice queue, bool includeStatistics, bool includeConversations)
        {
            var result = new Queue(queue.Name, queue.Reporting, queue.Node?.Name, queue.Node?.Id ?? 0)
            {
                NodeType = queue.Node?.Type.ToString(),
                Priority = queue.Priority,
                InterflowTime = queue.InterflowTime,
                HoldRecallTime = queue.HoldRecallTime,
                EmailAddress = queue.EmailAddress,
                PreferredAgentNotAvailableRequeueTime = queue.PreferredAgentNotAvailableRequeueTime
            };
            if (includeStatistics)
            {
                result.NumberOfAgentGrps = queue.NumberOfAgentGrps;
                result.NumberOfAgents = queue.NumberOfAgents;
                result.NumberOfWaitingCalls = queue.NumberOfWaitingCalls;
                foreach (var member in queue.AgentGroups.Values)
                {
                    var group = AgentGroupDeviceToAgentGroup(member.AgentGrp, true);
                    result.AgentGroups.Add(group);
                    result.AvailableAgents.AddRange(group.IdleAgents);
                }
                result.NumberOfIdleAgents = result.AvailableAgents.Count;
            }
            if (includeConversations)
            {
                result.Conversations.AddRange(queue.Conversations.Select(c => ConversationDeviceToConversation(c, false)));
            }
            return result;
        }

        /// <summary>include adds the conversation's queue and preferred agent.</summary>
        public Conversation ConversationDeviceToConversation(AcdConversation conversation, bool include)
        {
            if (conversation == null)
            {
                return null;
            }
            var result = new Conversation(conversation.ConversationId)
            {
                WorkflowId = conversation.WorkflowId,
                TimeCreated = conversation.TimeCreated,
                TimeQueued = conversation.TimeQueued,
                TimePicked = conversation.TimePicked,
                CaseID = conversation.CaseID,
                State = conversation.State.ToString(),
                TimeOfLastStateChange = conversation.TimeOfLastStateChange,
                NumberOfTimesQueued = conversation.NumberOfTimesQueued
            };
            if (include)
            {
                var queue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);
                result.Queue = queue == null ? null : QueueDeviceToQueue(queue, false, false);
                var preferred = mDeviceMgr.GetAgentByPKey(conversation.PreferredAgentId);
                result.PreferredAgent = preferred == null ? null : AgentDeviceToAgent(preferred);
            }
            return result;
        }

        private static Agent AgentDeviceToAgent(ELRARIOAgentDevice agent)
        {
            return new Agent(agent.Name, agent.Reporting, agent.Node?.Name, agent.Node?.Id ?? 0)
            {
                NodeType = agent.Node?.Type.ToString(),
                Available = agent.Available,
                IsLoggedIn = agent.IsLoggedIn
            };
        }
    }
}
