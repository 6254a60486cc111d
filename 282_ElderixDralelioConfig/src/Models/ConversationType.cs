/*
 * Conversation kinds, with Queued as the zero default value.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum ConversationType
    {
        Queued = 0,
        Acd,
        Ivr
    }
}
