/*
 * Extended presentity keys; LastUpdate is stored as "lastUpdated".
 */
namespace CloudLinkProxy.Models
{
    public static class PresentityExtended
    {
        public const string QueueName = "queueName";
        public const string LastUpdate = "lastUpdated";
    }
}
