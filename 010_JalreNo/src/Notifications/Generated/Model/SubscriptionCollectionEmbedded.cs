namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// The subscriptions of a SubscriptionCollection page.
    /// </summary>
    public class SubscriptionCollectionEmbedded
    {
        public System.Collections.Generic.List<Subscription> Items { get; set; }
    }
}
