/*
 * Wraps an MQTTnet client behind IMqttAdapter. Client events are forwarded to two subjects created
 * in the constructor, and those events are hooked exactly once per adapter. Connect turns
 * ConnectParam, together with the url and client id given at construction, into MQTTnet client
 * options. Subscribe uses QoS at-most-once and throws if the broker rejects the filter. Observers
 * get messages and connectivity changes from the two observable methods for as long as this
 * adapter's client raises events.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Client;
using MqttVersionEnum = MQTTnet.Serializer.MqttProtocolVersion;

namespace JalreNo.Notifications.Websocket
{
    public class MqttAdapter : IMqttAdapter, IDisposable
    {
        private string WebSocketUrl { get; set; }

        private string ClientId { get; set; }

        public MqttSocket.Context Context { get; set; }

        private IMqttClient mqttClient;

        private Subject<ResponseObject> connectivitySubject;

        private Subject<Message> messageArrivedSubject;

        /// <summary>
        /// Creates its own MQTTnet client through MqttFactory.
        /// </summary>
        public MqttAdapter(string webSocketUrl, string clientId) : this(webSocketUrl, clientId, null)
        {
        }

        public MqttAdapter(string webSocketUrl, string clientId, IMqttClient mqttClient)
        {
            connectivitySubject = new Subject<ResponseObject>();
            messageArrivedSubject = new Subject<Message>();
            WebSocketUrl = webSocketUrl;
            ClientId = clientId;
            // A supplied client is used as given and gets the same event hooks; otherwise a
            // default one is created.
            this.mqttClient = mqttClient ?? new MqttFactory().CreateMqttClient();
            // Handlers are attached once here, so a single adapter keeps emitting across several
            // Connect and Disconnect calls.
            HookEvents();
        }

        public string GetClientId()
        {
            return ClientId;
        }

        public async Task Connect(ConnectParam param)
        {
            var optionBuilder = new MqttClientOptionsBuilder();
            if (ClientId != null)
            {
                optionBuilder.WithClientId(ClientId);
            }

            if (WebSocketUrl != null)
            {
                optionBuilder.WithWebSocketServer(WebSocketUrl);
            }

            // Credentials are added only when both username and password are non-null; otherwise
            // none are sent.
            if (param.Username != null && param.Password != null)
            {
                optionBuilder.WithCredentials(param.Username, param.Password);
            }


            if (param.WillMessage != null)
            {
                optionBuilder.WithWillMessage(new MqttApplicationMessage
                {
                    Topic = param.WillMessage.Topic,
                    Payload = param.WillMessage.PayloadBytes,
                    QualityOfServiceLevel = (MQTTnet.Protocol.MqttQualityOfServiceLevel) param.WillMessage.Qos,
                    Retain = param.WillMessage.Retained
                });
            }

            if (param.UseSSL)
            {
                optionBuilder.WithTls();
            }

            // When CleanSession is false, the builder's default session setting is left in place.
            if (param.CleanSession)
            {
                optionBuilder.WithCleanSession(true);
            }

            // KeepAliveInterval and Timeout are in seconds. For example, 60 gives a 60-second
            // keep-alive.
            optionBuilder.WithKeepAlivePeriod(TimeSpan.FromSeconds(param.KeepAliveInterval));

            optionBuilder.WithCommunicationTimeout(TimeSpan.FromSeconds(param.Timeout));

            optionBuilder.WithProtocolVersion(param.MqttVersion);

            var options = optionBuilder.Build();
            // ServicePointManager.MaxServicePointIdleTime is process-wide. It is set to -1,
            // meaning no idle timeout, only while connecting, and the finally block restores it
            // even if ConnectAsync throws.
            var defaultIdleTime = ServicePointManager.MaxServicePointIdleTime;
            try
            {
                ServicePointManager.MaxServicePointIdleTime = -1;
                await mqttClient.ConnectAsync(options);
            }
            finally
            {
                ServicePointManager.MaxServicePointIdleTime = defaultIdleTime;
            }
        }

        public async Task Disconnect()
        {
            await mqttClient.DisconnectAsync();
        }

        public async Task Subscribe(string filter)
        {
            var response = await mqttClient.SubscribeAsync(new TopicFilter(
                filter, MQTTnet.Protocol.MqttQualityOfServiceLevel.AtMostOnce));
            ((List<MqttSubscribeResult>) response).ForEach((mqttSubscribeResult) =>
            {
                if (mqttSubscribeResult.ReturnCode == MQTTnet.Protocol.MqttSubscribeReturnCode.Failure)
                {
                    throw new Exception("Subscribing to topic [" + mqttSubscribeResult.TopicFilter + "] failed");
                }
            });
        }

        public async Task Unsubscribe(string filter)
        {
            await mqttClient.UnsubscribeAsync(filter);
        }

        /// <summary>
        /// Disposes the client only. The subjects are not completed, so their observers get no
        /// completion signal.
        /// </summary>
        public void Dispose()
        {
            mqttClient.Dispose();
        }

        public IObservable<ResponseObject> ConnectivityObservable()
        {
            return connectivitySubject;
        }

        public IObservable<Message> MessageObservable()
        {
            return messageArrivedSubject;
        }

        private void HookEvents()
        {
            // The payload is exposed both as a string and as raw bytes, and QoS is cast to int.
            mqttClient.ApplicationMessageReceived += (s, e) =>
            {
                messageArrivedSubject.OnNext(new Message
                {
                    Topic = e.ApplicationMessage.Topic,
                    PayloadString = e.ApplicationMessage.ConvertPayloadToString(),
                    PayloadBytes = e.ApplicationMessage.Payload,
                    Qos = (int) e.ApplicationMessage.QualityOfServiceLevel,
                    Retained = e.ApplicationMessage.Retain
                });
            };

            mqttClient.Connected += (s, e) =>
            {
                connectivitySubject.OnNext(new ResponseObject
                {
                    IsConnected = true,
                    IsSessionPresent = e.IsSessionPresent,
                });
            };

            // Disconnect events carry whether the client had been connected and any exception that
            // caused the drop.
            mqttClient.Disconnected += (s, e) =>
            {
                connectivitySubject.OnNext(new ResponseObject
                {
                    IsConnected = false,
                    ClientWasConnected = e.ClientWasConnected,
                    Exception = e.Exception
                });
            };
        }
    }

    public class ConnectParam
    {
        public bool UseSSL { get; set; }
        public int Timeout { get; set; }
        public int KeepAliveInterval { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public Message WillMessage { get; set; }
        /// <summary>
        /// A public field rather than a property. MqttSocket sets it to V311.
        /// </summary>
        public MqttVersionEnum MqttVersion;
        public bool CleanSession { get; set; }
    }
    
    public class ResponseObject
    {
        public bool IsConnected { get; set; }

        /// <summary>
        /// MqttSocket sets this to its Context so that listeners can tell which adapter instance an
        /// event came from.
        /// </summary>
        public object InvocationContext
        {
            set;
            get;
        }

        public bool ClientWasConnected { get; set; }

        public bool IsSessionPresent { get; set; }

        public Exception Exception { get; set; }
    }

    public class Message
    {
        public string Topic { get; set; }

        public byte[] PayloadBytes { get; set; }

        public string PayloadString { get; set; }

        public int Qos { get; set; }

        public bool Retained { get; set; }
    }
}
