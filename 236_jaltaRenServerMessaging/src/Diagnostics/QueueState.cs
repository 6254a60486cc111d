/*
 * Request and response for the current state of queues on a node. The request checks only that the
 * node id is not negative and records whether conversations should be included. The response holds
 * a list of Queue objects, and Message turns them into readable text. On success it writes one
 * block per queue with its settings, agent groups, available agents and conversations; otherwise
 * it returns the word Error.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
#endregion


namespace jaltaRen.Server.Messaging.Diagnostics
{
	[Serializable()] 
	public class QueueStateRequest : RequestMessage  
	{
		public QueueStateRequest(string queueId, int nodeId, bool includeConversations)
		{
			// Zero passes; only negative node ids throw, and queueId is stored unchecked.
			if (nodeId < 0)
				throw new ArgumentOutOfRangeException("nodeId");

			QueueId = queueId;
			NodeId = nodeId;
			IncludeConversations = includeConversations;
		}
	
		public string QueueId
		{ get; set; }

		public int NodeId
		{ get; set; }

		public bool IncludeConversations
		{ get; set; }
	
	}

	/// <summary>
	/// Queue State Response. Current state of queues.
	/// </summary>

	[Serializable()]
	public class QueueStateResponse : ResponseMessage 
	{
		public QueueStateResponse(Guid correlationId) : base(correlationId)
		{ }
		
		public List<Queue> Queues
		{ get; set; }


		/// <summary>
		/// On success, an empty Queues list yields an empty string.
		/// </summary>
		public string Message()
		{
			if (Success == true)
			{
				StringBuilder queueStateMessage = new StringBuilder();
				// Queues must be non-null here, and so must each queue's AgentGroups,
				// AvailableAgents and Conversations and each agent's ConversationsPending, or the
				// loops throw.
				foreach (Queue queue in Queues)
				{
					// Example: a queue named Sales with reporting 10, on node 3 named Main, prints
					// Queue [Sales - 10] NodeType [...] Node [Main - 3].
					queueStateMessage.AppendFormat("Queue [{0} - {1}] NodeType [{2}] Node [{3} - {4}]", queue.Name, queue.Reporting, queue.NodeType, queue.NodeName, queue.NodeId).AppendLine();
					queueStateMessage.AppendFormat("Priority: {0}", queue.Priority).AppendLine();
					queueStateMessage.AppendFormat("InterflowTime: {0}", queue.InterflowTime).AppendLine();
					queueStateMessage.AppendFormat("HoldRecallTime: {0}", queue.HoldRecallTime).AppendLine();
					queueStateMessage.AppendFormat("EmailAddress: {0}", queue.EmailAddress).AppendLine();
					queueStateMessage.AppendFormat("PreferredAgentNotAvailableRequeueTime: {0}", queue.PreferredAgentNotAvailableRequeueTime).AppendLine();
					queueStateMessage.AppendFormat("NumberOfAgentGrps: {0}", queue.NumberOfAgentGrps).AppendLine();
					queueStateMessage.AppendFormat("NumberOfAgents: {0}", queue.NumberOfAgents).AppendLine();
					queueStateMessage.AppendFormat("NumberOfIdleAgents: {0}", queue.NumberOfIdleAgents).AppendLine();
					queueStateMessage.AppendFormat("NumberOfWaitingCalls: {0}", queue.NumberOfWaitingCalls).AppendLine();
					// Blank lines set the sections apart, and the two at the end separate one
					// queue from the next.
					queueStateMessage.AppendLine();
					queueStateMessage.Append("AgentGroups:").AppendLine();
					foreach (AgentGroup agentGroup in queue.AgentGroups)
					{
						queueStateMessage.AppendFormat("AgentGroup [{0} - {1}] NodeType [{2}] Node [{3} - {4}] AgentsPresentInGroup [{5}] IdleAgents [{6}]", agentGroup.Name, agentGroup.Reporting, agentGroup.NodeType, agentGroup.NodeName, agentGroup.NodeId, agentGroup.AreAgentsPresentInGroup, agentGroup.NumberOfIdleAgents).AppendLine();
					}
					queueStateMessage.AppendLine();
					queueStateMessage.Append("AvailableAgents:").AppendLine();
					foreach (Agent agent in queue.AvailableAgents)
					{
						// ConversationsPending contributes only its count.
						queueStateMessage.AppendFormat("[{0} - {1}] IsLoggedIn: {2}, Available: {3}, ConversationsPending: {4}", agent.Name, agent.Reporting, agent.IsLoggedIn, agent.Available, agent.ConversationsPending.Count).AppendLine();
					}
					queueStateMessage.AppendLine();
					queueStateMessage.Append("Conversations:").AppendLine();
					foreach (Conversation conversation in queue.Conversations)
					{
						// Times pass through LocalDateTime and the default ToString, so the text
						// follows the host's time zone and culture.
						queueStateMessage.AppendFormat("[{0}] State [{1}] LastStateChange [{2}] Created [{3}] Queued [{4}]", conversation.ConversationId, conversation.State, conversation.TimeOfLastStateChange.LocalDateTime.ToString(), conversation.TimeCreated.LocalDateTime.ToString(), conversation.TimeQueued.LocalDateTime.ToString()).AppendLine();
					}
					queueStateMessage.AppendLine();
					queueStateMessage.AppendLine();
				}
				return queueStateMessage.ToString();
			}
			else
				return "Error";
		}
	}
}
