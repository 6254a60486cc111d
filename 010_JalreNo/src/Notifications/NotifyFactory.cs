/*
 * Builds a NotificationsService from a request, creates an MQTT socket only when websocket
 * settings are present, and stores the service in Config.Notifications. When AutoReconnect is
 * true, a background routine reestablishes subscriptions once at start, falls back to a retry
 * strategy if that fails, and restarts the retry each time diagnostics report a disconnect.
 */
using System;
using JalreNo.Notifications.Generated.Model;
using JalreNo.Notifications.Websocket;
using RestSharp;

namespace JalreNo.Notifications
{
    public class NotifyFactory
    {
        public static NotificationsService CreateNotify(CreateNotifyRequest createNotifyRequest)
        {
            var webSocketParam = createNotifyRequest.WebSocketParam;

            // Stays false without websocket settings. A null AutoReconnect also skips
            // reconnection, because only true passes the check below.
            bool? autoReconnect = false;

            if (webSocketParam != null)
            {
                autoReconnect = webSocketParam.AutoReconnect;
            }

            var mqttSocket = webSocketParam == null
                           ? null
                           : new MqttSocket(new MqttSocket.MqttSocketParam
                           {
                               ClientId = webSocketParam.DeviceId,
                               ClientFactory = webSocketParam.PahoMqtt
                           });

            var notificationsService = new NotificationsService(new CloudLinkParams
            {
                cloud = createNotifyRequest.Cloud,
                stage = createNotifyRequest.StageEnum,
                version = createNotifyRequest.Version,
                url = createNotifyRequest.Url,
                http = createNotifyRequest.Http,
                mqttSocket = mqttSocket
            });

            if (autoReconnect == true)
            {
                SetupMqttReconnect(notificationsService);
            }

            Config.Notifications = notificationsService;

            return notificationsService;
        }

        /// <summary>
        /// Declared async void, so CreateNotify does not wait for it, and exceptions raised after
        /// its first await do not reach the caller.
        /// </summary>
        private static async void SetupMqttReconnect(NotificationsService notify)
        {
            // The growth function maps i to i*i*1000, so 2 gives 4000 and 3 gives 9000. The
            // retried action is ReestablishMqttSubscriptions.
            var reconnectionStrategy = new Retry(new RetryRequest
            {
                JitterMilliseconds = 500,
                CeilingMilliseconds = 6000,
                GrowthFunction = i => i * i * 1000,

            RetryFunction = async () =>
            {
                var task = await notify.ReestablishMqttSubscriptions();
                return task;
            }

            });

            try
            {
                await notify.ReestablishMqttSubscriptions();
            }
            catch (Exception)
            {
                await reconnectionStrategy.Start();
            }

            // Registered only after the first attempt, or its retry, has finished. From then on,
            // each MQTT connectivity event whose status is Disconnected restarts the retry
            // strategy.
            notify.AsDiagnosticsObservable().Subscribe(async message =>
            {
                var event2 = message.Data as MqttSocket.ConnectivityEvent;
                if (event2 != null && event2.EventStatus == MqttSocket.EventStatus.Disconnected)
                {
                    await reconnectionStrategy.Start();
                }
            });
        }
    }

    public class CreateNotifyRequest
    {
        public string Version { get; set; }
        public string Cloud { get; set; }
        public Stage? StageEnum { get; set; }
        public string Url { get; set; }
        public IHttpMethod Http { get; set; }
        public WebSocketParam WebSocketParam { get; set; }
    }

    public class WebSocketParam
    {
        public string DeviceId { get; set; }
        public Func<string, string, IMqttAdapter> PahoMqtt { get; set; }
        public bool? AutoReconnect { get; set; }
    }
}
