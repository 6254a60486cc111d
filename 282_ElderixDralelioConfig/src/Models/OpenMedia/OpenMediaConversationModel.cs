/*
 * A snapshot of one open media conversation. It holds a string id, a queue position, the queue and
 * agent it belongs to (id, name and reporting text) and the times it was offered to the system,
 * the queue and the agent. Every field except the ids and names can be null.
 */
namespace Elderix.DralelioConfig.Models.OpenMedia
{
    using System;

    public class OpenMediaConversationModel : Resource
    {
        public string Id { get; set; }
        public int? PositionInQueue { get; set; }
        public Guid? QueueId { get; set; }
        public string QueueName { get; set; }
        public string QueueReporting { get; set; }
        public string AgentName { get; set; }
        public Guid? AgentId { get; set; }
        public string AgentReporting { get; set; }
        public DateTimeOffset? TimeOfferedToAgent { get; set; }
        public DateTimeOffset? TimeOfferedToQueue { get; set; }
        public DateTimeOffset? TimeOfferedToSystem { get; set; }
    }
}
