namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// A notifications subscription, as NotificationsService and TopicFocusedNotify read it back.
    /// </summary>
    public class Subscription
    {
        public string SubscriptionId { get; set; }

        public string DeviceId { get; set; }

        public Transports? Transport { get; set; }

        public string Topic { get; set; }

        public string SubjectFilter { get; set; }

        public string MethodFilter { get; set; }

        public System.DateTime? ExpiryDateTime { get; set; }

        public string UserId { get; set; }
    }
}
