using System;

namespace jaltaRen.Ccmwa.Models
{
    /// <summary>
    /// A conversation waiting in a queue (QueuedConversation). EstimatedWaitTime is in seconds.
    /// </summary>
    public class ConversationDto
    {
        public string ConversationId { get; set; }
        public Guid QueueId { get; set; }
        public string QueueName { get; set; }
        public int PositionInQueue { get; set; }
        public double EstimatedWaitTime { get; set; }
        public DateTime TimeOfferedToQueue { get; set; }
        public int Priority { get; set; }
    }
}
