/*
 * The shape into which NotificationsService deserializes each MQTT message payload before
 * publishing it to message subscribers. Content is dynamic, so its structure follows whatever the
 * payload carries.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalreNo.Notifications.Generated.Model;

namespace JalreNo.Notifications
{
    public class Publication
    {
        public string Topic { get; set; }
        public string Method { get; set; }
        public string Subject { get; set; }
        public dynamic Content { get; set; }
        public Publisher publisher { get; set; }
        public PublicationSubscription subscription { get; set; }

        public class Publisher
        {
            public string AccountId { get; set; }
            public string PrincipalId { get; set; }
        }
    }

    public class PublicationSubscription
    {
        public string SubscriptionId { get; set; }
        public Transports Transport { get; set; }
    }
}
