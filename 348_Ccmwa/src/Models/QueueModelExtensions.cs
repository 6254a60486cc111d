using System;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Ccmwa.Models;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Ccmwa.Models
{
    /// <summary>
    /// Queue configuration and real-time statistics turned into the queues API's DTOs.
    /// </summary>
    public static class QueueModelExtensions
    {
        /// <summary>
        /// A queue is named by its id, its name or its reporting number, case aside.
        /// </summary>
        public static bool IsFuzzyIdNameOrReportingMatch(this QueueBase queue, string identifier)
        {
            if (String.IsNullOrWhiteSpace(identifier))
            {
                return false;
            }
            identifier = identifier.Trim();
            Guid id;
            if (Guid.TryParse(identifier, out id))
            {
                return queue.ID == id;
            }
            return String.Equals(queue.Name, identifier, StringComparison.OrdinalIgnoreCase)
                || String.Equals(queue.Reporting, identifier, StringComparison.OrdinalIgnoreCase);
        }

        public static QueueDto ToQueueDto(this QueueBase queue)
        {
            return new QueueDto
            {
                Id = queue.ID,
                Name = queue.Name,
                Reporting = queue.Reporting,
                Dialable = queue.Dialable,
                MediaServerId = queue.MediaServerRefId
            };
        }

        /// <summary>
        /// No state yet (null) gives no statistics (null).
        /// </summary>
        public static QueueStatisticsDto ToQueueNowData(this QueueState state)
        {
            if (state == null)
            {
                return null;
            }
            return new QueueStatisticsDto
            {
                QueueId = state.QueueId,
                QueueName = state.QueueName,
                QueueReporting = state.QueueReporting,
                QueueStatus = state.QueueStatus,
                EstimatedWaitTime = state.EstimatedWaitTimeForNewConversations.TotalSeconds,
                AgentsAvailable = state.AgentsAvailable,
                AgentsIdle = state.AgentsIdle,
                AgentsUnavailable = state.AgentsUnavailable,
                AgentsLoggedOut = state.AgentsLoggedOut,
                WaitingConversations = state.WaitingConversations,
                LongestWaitingConversationDuration = state.LongestWaitingConversationDuration.TotalSeconds,
                OfferedConversationsToday = state.OfferedConversationsToday,
                AnsweredConversationsToday = state.AnsweredConversationsToday,
                AbandonedConversationsToday = state.AbandonedConversationsToday,
                ServiceLevelPercentageToday = state.ServiceLevelPercentageToday,
                TimeOfLastReceivedUpdate = state.TimeOfLastReceivedUpdate
            };
        }

        public static ConversationDto ToConversationDto(this QueuedConversation conversation)
        {
            return new ConversationDto
            {
                ConversationId = conversation.ConversationId,
                QueueId = conversation.QueueId,
                QueueName = conversation.QueueName,
                PositionInQueue = conversation.PositionInQueue,
                EstimatedWaitTime = conversation.EstimatedWaitTime.TotalSeconds,
                TimeOfferedToQueue = conversation.TimeOfferedToQueue,
                Priority = conversation.Priority
            };
        }
    }
}
