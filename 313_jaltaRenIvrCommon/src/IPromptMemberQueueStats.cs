/*
 * A dynamic prompt part that also carries a queue statistics provider.
 */
namespace jaltaRen.Ivr.Common
{
    public interface IPromptMemberQueueStats : IPromptMemberDynamic
    {
        IQueueStatsProvider QueueStatsProvider { get; set; }
    }
}
