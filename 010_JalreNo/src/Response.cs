/*
 * Holds the notification collection links that accompany a response.
 */
using JalreNo.Notifications.Generated.Model;

namespace JalreNo {
    public class Response {
        public NotificationCollectionLinks Links { get; set; }
    }
}
