namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// The body that creates a subscription (SubscriptionBuilder, NotificationsService).
    /// </summary>
    public class SubscriptionPostRequest
    {
        public Transports? Transport { get; set; }

        public string DeviceId { get; set; }

        public string Topic { get; set; }

        public string SubjectFilter { get; set; }

        public string MethodFilter { get; set; }

        public System.DateTime? ExpiryDateTime { get; set; }
    }
}
