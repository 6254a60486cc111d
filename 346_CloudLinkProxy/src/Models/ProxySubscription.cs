/*
 * Pairs a notification Subscription with a flag saying whether to renew it.
 */
using JalreNo.Notifications.Generated.Model;

namespace CloudLinkProxy.Models
{
    public class ProxySubscription
    {
        public bool RenewSubscription { get; set; }

        public Subscription Subscription { get; set; }
    }
}
