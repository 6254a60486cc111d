/*
 * Presence source category "acd" and the two source ids it uses.
 */
namespace CloudLinkProxy.Models
{
    public static class PresenceSource
    {
        public const string Category = "acd";

        public const string BusinessHoursSourceId = "businessHours";
        public const string QueueLimitSourceId = "queueLimit";
    }
}
