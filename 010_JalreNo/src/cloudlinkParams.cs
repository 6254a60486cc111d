/*
 * Per-service options: version, cloud, stage and url choose the endpoint, while http, store,
 * socket and notify supply services. ServiceRequester falls back to Config for an unset cloud or
 * http.
 */
using JalreNo.Notifications;
using JalreNo.Notifications.Websocket;
using JalreNo.Storage;

namespace JalreNo {
    public class CloudLinkParams {
        public string version { get; set; }
        public string cloud { get; set; }
        public Stage? stage { get; set; }
        public string url { get; set; }
        public IHttpMethod http { get; set; }
        public IStorageAsync store { get; set; }
        public IMqttSocket mqttSocket { get; set; }
        public NotificationsService notify { get; set; }
    }
}
