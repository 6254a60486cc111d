using System;

namespace jaltaRen.Ccmwa.Models
{
    /// <summary>
    /// A queue's real-time statistics (QueueState) as sent to the queues API and the
    /// queueStatistics hub's clients. Durations are in seconds.
    /// </summary>
    public class QueueStatisticsDto
    {
        public Guid QueueId { get; set; }
        public string QueueName { get; set; }
        public string QueueReporting { get; set; }
        public string QueueStatus { get; set; }
        public bool QueueOpen { get; set; }
        public double EstimatedWaitTime { get; set; }
        public int AgentsAvailable { get; set; }
        public int AgentsIdle { get; set; }
        public int AgentsUnavailable { get; set; }
        public int AgentsLoggedOut { get; set; }
        public int WaitingConversations { get; set; }
        public double LongestWaitingConversationDuration { get; set; }
        public int OfferedConversationsToday { get; set; }
        public int AnsweredConversationsToday { get; set; }
        public int AbandonedConversationsToday { get; set; }
        public int ServiceLevelPercentageToday { get; set; }
        public DateTime TimeOfLastReceivedUpdate { get; set; }
    }
}
