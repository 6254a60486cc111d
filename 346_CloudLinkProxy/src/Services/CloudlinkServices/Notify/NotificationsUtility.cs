using JalreNo;
using JalreNo.Notifications;
using JalreNo.Notifications.Websocket;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Notify
{
    /// <summary>
    /// Holds one process-wide notifications connection shared by all callers.
    /// </summary>
    public static class NotificationsUtility
    {
        private static bool mIsConfigured;
        private static ISubscriptionService mSubscriptionService;

        private static NotificationsService mNotificationsService;

        /// <summary>
        /// Configured means ConfigureNotifications has run and a subscription service is present.
        /// </summary>
        public static bool IsConfigured() => mIsConfigured && SubscriptionService != null;

        public static ISubscriptionService SubscriptionService { get => mSubscriptionService; set => mSubscriptionService = value; }

        /// <summary>
        /// Lazily falls back to Config.Notifications on first read and caches it, so setting this
        /// to null makes the next read consult Config again.
        /// </summary>
        public static NotificationsService NotificationsService { get => mNotificationsService ?? (mNotificationsService = JalreNo.Config.Notifications); set => mNotificationsService = value; }

        /// <summary>
        /// Returns whether WebSocket is connected
        /// </summary>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsConnected() => NotificationsService?.GetMqttSocket().IsConnected() ?? false;

        /// <summary>
        /// Returns whether the WebSocket is trying to connect
        /// </summary>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsConnecting() => NotificationsService?.GetMqttSocket().IsConnecting() ?? false;

        /// <summary>
        /// Terminates the WebSocket connection if it is connected
        /// </summary>
        public async static Task Disconnect()
        {
            if (IsConfigured())
            {
                Logger.Log(Level.Info, "Disconnecting WebSocket.");
                // The flag is cleared before the awaited disconnect, so IsConfigured reports false
                // while the socket is still closing and a second call does nothing.
                mIsConfigured = false;
                await NotificationsService.GetMqttSocket().Disconnect();
                // Both the config copy and the cached field are cleared; otherwise the
                // NotificationsService getter would hand back the disconnected service from
                // Config.
                JalreNo.Config.Notifications = null;
                NotificationsService = null;
            }
        }


        /// <summary>
        /// Configure the notifications service to receive CloudLink notifications over an MQTT WebSocket.
        /// </summary>
        /// <param name="cloudlinkParams">Host info and stage of the CloudLink backend</param>
        /// <param name="subscriptionService">Subscriptioner, in charge of sending notifications</param>
        /// <param name="principalId">Principal used to build the device id</param>
        public static void ConfigureNotifications(CloudLinkParams cloudlinkParams, ISubscriptionService subscriptionService, string principalId)
        {
            NotificationsService = NotifyFactory.CreateNotify(
                new CreateNotifyRequest
                {
                    Cloud = cloudlinkParams.cloud,
                    Http = cloudlinkParams.http,
                    StageEnum = cloudlinkParams.stage,
                    WebSocketParam = new WebSocketParam
                    {
                        DeviceId = $"MiCCB-{Environment.MachineName}-{principalId}",
                        PahoMqtt = (websocketUrl, clientId) =>
                        {
                            return new MqttAdapter(websocketUrl, clientId);
                        }
                    }
                });
            SubscriptionService = subscriptionService;
            mIsConfigured = true;
            // Every publication on the shared stream is logged at trace level from here on.
            NotificationsService.AsMessageObservable().Subscribe(LogPub);
        }

        private static void LogPub(Publication publication)
        {
            Logger.Log(Level.Trace, LoggingTokens.WebsocketPublications,
                "Topic[{0}] - Subject[{1}] - Method[{2}]",
                publication.Topic, publication.Subject, publication.Method);
        }

        /// <summary>
        /// Convert a ProxySubscription into an observable that emits the notifications published for its subscription.
        /// </summary>
        /// <param name="aSubscription">ProxySupscription to observe</param>
        public static IObservable<Publication> NotificationsObservable(this ProxySubscription aSubscription)
        {
            // A null subscription yields a null observable rather than an empty one, so callers
            // must check before subscribing.
            if(aSubscription == null)
            {
                return null;
            }
            // Emits only publications whose subscription id equals this subscription's id; other
            // subscriptions on the same shared stream are dropped.
            return NotificationsService.AsMessageObservable().Where(publication => publication.subscription.SubscriptionId == aSubscription.Subscription.SubscriptionId);
        }
    }
}
