/*
 * Snapshot of an open media conversation: its state, its place in a queue, the queue and agent
 * identities with their reporting names, and when it was offered to the system, the queue and the
 * agent.
 */
using System;

namespace Elderix.RenvoVik.Models.OpenMedia
{
  using ConversationState = Elderix.RenvoVik.Models.ConversationState;

  public class OpenMediaConversationModel : Resource
  {
    public string Id { get; set; }
    public ConversationState ConversationState { get; set; }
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
