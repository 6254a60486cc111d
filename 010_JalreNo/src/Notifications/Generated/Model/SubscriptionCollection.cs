namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// A page of subscriptions; NotificationsService.GetUserSubscriptions follows its Links.
    /// </summary>
    public class SubscriptionCollection
    {
        public SubscriptionCollectionEmbedded Embedded { get; set; }

        public NotificationCollectionLinks Links { get; set; }
    }
}
