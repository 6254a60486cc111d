/*
 * Manages the MQTT connection for one client id. Each connect replaces the adapter, and adapter
 * events are republished through subjects that outlive any single adapter, so observers that
 * subscribe once keep receiving events across reconnects. Connect uses connectionPromise to refuse
 * overlapping attempts. StartConnection disconnects an existing connection, then PahoConnect
 * builds a new adapter through the factory, tags it with a numbered Context, emits Connecting and
 * connects. isPahoConnected follows the adapter's connectivity events. Subscribe and Unsubscribe
 * map a subscription id to an MQTT topic, and they fail when the socket is not connected.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using JalreNo.Notifications.Generated.Model;
using MQTTnet;
using MQTTnet.Client;
using MqttVersionEnum = MQTTnet.Serializer.MqttProtocolVersion;

namespace JalreNo.Notifications.Websocket
{
    public class MqttSocket : IMqttSocket
    {
        private readonly string clientId;
        /// <summary>
        /// Called with (url, clientId) each time a connection starts.
        /// </summary>
        private readonly Func<string, string, IMqttAdapter> clientFactory;
        /// <summary>
        /// Increases by one per adapter created, so the first adapter gets InstanceId 1.
        /// </summary>
        private int pahoClientInstance = 0;

        private IMqttAdapter pahoClient;

        private bool isPahoConnected;

        /// <summary>
        /// Non-null only while a connection attempt is running; StartConnection's finally block
        /// sets it back to null.
        /// </summary>
        private Task<object> connectionPromise;

        private IDisposable connectivitySubscription;
        private IDisposable messageSubscription;

        private Subject<ConnectivityEvent> connectivitySubject;
        private Subject<Message> messageArrivedSubject;
        private Subject<string> websocketSubject;

        public class MqttSocketParam
        {
            public string ClientId { get; set; }
            public Func<string, string, IMqttAdapter> ClientFactory { get; set; }
        }

        public MqttSocket(MqttSocketParam mqttSocketParam)
        {
            clientId = mqttSocketParam.ClientId;
            clientFactory = mqttSocketParam.ClientFactory;
            connectivitySubject = new Subject<ConnectivityEvent>();
            messageArrivedSubject = new Subject<Message>();
            websocketSubject = new Subject<string>();
        }

        public string GetClientId()
        {
            return clientId;
        }

        public class MqttConnectParam
        {
            public string Url { get; set; }
        }

        public async Task<object> Connect(MqttConnectParam param)
        {
            if (connectionPromise != null)
            {
                // A second Connect during a pending one fails at once instead of waiting for the
                // first.
                throw new Exception("Cannot connect when a connection is in progress.");
            }

            // Stored before awaiting, so an overlapping call sees it and throws.
            connectionPromise = StartConnection(param.Url);
            return await connectionPromise;
        }

        public async Task<object> StartConnection(string url)
        {
            if (IsConnected())
            {
                await Disconnect();
            }

            try
            {
                var pahoConnect = PahoConnect(url);
                await pahoConnect;
                isPahoConnected = true;
                // The completed task itself is returned, so the caller's object result is a Task
                // and not a connection value.
                return pahoConnect;
            }
            finally
            {
                // Cleared after both success and failure, so Connect can be called again.
                connectionPromise = null;
            }
        }

        private async Task PahoConnect(string webSocketUrl)
        {
            await Task.Run(async () =>
            {
                // A new adapter is made on every connect; the old one and its subscriptions to
                // this socket's subjects are released first.
                connectivitySubscription?.Dispose();
                messageSubscription?.Dispose();
                (pahoClient as IDisposable)?.Dispose();
                pahoClient = clientFactory(webSocketUrl, clientId);
                var context = new Context
                {
                    InstanceId = pahoClientInstance += 1
                };

                pahoClient.Context = context;
                ListenToEvents(pahoClient);
                // Listeners are attached before Connecting is emitted, so the adapter's own
                // Connected or Disconnected events follow it.
                connectivitySubject.OnNext(new ConnectivityEvent()
                {
                    EventStatus = EventStatus.Connecting,
                    Data = new ResponseObject
                    {
                        InvocationContext = context
                    }
                });
                // Always uses TLS, a 5-second timeout, a 60-second keep-alive and MQTT 3.1.1, with
                // no credentials or will message.
                await pahoClient.Connect(new ConnectParam
                {
                    UseSSL = true,
                    Timeout = 5,
                    KeepAliveInterval = 60,
                    MqttVersion = MqttVersionEnum.V311
                });
            });
        }

        public bool IsConnected()
        {
            // isPahoConnected reflects the last connectivity event from the current adapter, or
            // the success set in StartConnection.
            return pahoClient != null && isPahoConnected;
        }

        public bool IsConnecting()
        {
            return connectionPromise != null && !connectionPromise.IsCompleted;
        }

        public class MqttSocketSubscriptionParam
        {
            public string SubscriptionId { get; set; }
        }

        public Task Subscribe(MqttSocketSubscriptionParam subscription)
        {
            if (!IsConnected())
            {
                // The failure is returned as a faulted task rather than thrown, so callers see it
                // only when they await the task.
                return Task.FromException(new Exception("not connected"));
            }

            // Topics are "<clientId>/<subscriptionId>". The returned task completes with the
            // MQTT subscribe, so its failures reach the caller.
            return Task.Run(() => pahoClient.Subscribe(GetPahoClientId() + "/" + subscription.SubscriptionId));
        }

        public Task Unsubscribe(NotificationsService.UnsubscriptionParams unsubscriptionParams)
        {
            if (!IsConnected())
            {
                return Task.FromException<Subscription>(new Exception("not connected"));
            }

            // Uses the same "<clientId>/<subscriptionId>" topic as Subscribe, so both calls must
            // receive the same id.
            return Task.Run(() =>
                pahoClient.Unsubscribe(GetPahoClientId() + "/" + unsubscriptionParams.SubscriptionId));
        }

        private string GetPahoClientId()
        {
            // Reads the id from the current adapter, so this works only after a connect has
            // created one.
            return pahoClient.GetClientId();
        }

        public class Context
        {
            public int InstanceId { get; set; }
        }

        public Task Disconnect()
        {
            return Task.Run(async () =>
            {
                // The filtered subscription has no handler and is disposed as soon as the
                // disconnect call returns.
                using (Observable.Where(connectivitySubject, (eventParam) =>
                {
                    return eventParam.EventStatus == EventStatus.Disconnected;
                }).Subscribe())
                {
                    // Awaited, so the task finishes after the client has disconnected.
                    await pahoClient.Disconnect();
                }
            });
        }

        private void ListenToEvents(IMqttAdapter pahoClient)
        {
            // Each adapter response updates isPahoConnected and becomes a Connected or
            // Disconnected event with the response attached.
            connectivitySubscription = pahoClient.ConnectivityObservable().Subscribe((response) =>
            {
                isPahoConnected = response.IsConnected;
                connectivitySubject.OnNext(new ConnectivityEvent()
                {
                    EventStatus = response.IsConnected ? EventStatus.Connected : EventStatus.Disconnected,
                    Data = response
                });
            });

            // Messages are forwarded unchanged into the long-lived subject, so AsMessageObservable
            // subscribers survive adapter replacement.
            messageSubscription = pahoClient.MessageObservable().Subscribe((message) => { messageArrivedSubject.OnNext(message); });
        }


        public IObservable<Message> AsMessageObservable()
        {
            return messageArrivedSubject;
        }

        public enum EventStatus
        {
            Connecting,
            Connected,
            Disconnected,
            Error,
        }

        /// <summary>
        /// Data carries the adapter's response. For Connecting it holds only the InvocationContext
        /// with the new instance id.
        /// </summary>
        public class ConnectivityEvent
        {
            public EventStatus EventStatus { get; set; }
            public ResponseObject Data { get; set; }
        }

        public IObservable<ConnectivityEvent> AsConnectivityObservable()
        {
            return connectivitySubject;
        }

        public IObservable<string> AsWebsocketObservable()
        {
            return websocketSubject;
        }
    }
}
