/*
 * Extends the generated notifications client so callers can create, remove and list subscriptions,
 * and so messages from an optional MQTT socket reach callers as Publication objects. The
 * constructor routes every socket stream into one diagnostics subject and parses each socket
 * payload as JSON onto the message subject. A websocket subscription is first created over the
 * REST API with the socket's client id as device id. The socket is then connected, and concurrent
 * callers share one pending connection task, before it subscribes to the new id. Listing pages
 * through all of the user's subscriptions, and device queries filter that full list by device id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using JalreNo.Notifications.Generated.Model;
using JalreNo.Notifications.Generated;
using JalreNo.Notifications.Websocket;
using System.Reactive.Subjects;
using System.Linq;

namespace JalreNo.Notifications
{
    public class NotificationsService : Generated.NotificationsService
    {
        public class UnsubscriptionParams
        {
            public string SubscriptionId { get; set; }
        }

        /// <summary>
        /// One entry on the diagnostics stream. Category and Type name the source that produced it,
        /// IsError is true when it came from that source's error channel or from a failed delivery,
        /// and Data holds the raw item or exception.
        /// </summary>
        public class DiagnosticEvent
        {
            public DiagnosticCategory Category { get; set; }
            public DiagnosticType Type { get; set; }
            public bool IsError { get; set; }
            public object Data { get; set; }
        }

        public enum DiagnosticCategory
        {
            MobileNotify,
            MqttSocket,
            Notify,
        };

        public enum DiagnosticType
        {
            TokenChange,
            Connectivity,
            Message,
            Resubscribe,
            Websocket,
        };

        /// <summary>
        /// Null when no websocket settings were given. In that case GetMqttSocket throws for
        /// websocket operations, and device lookups use an empty id list.
        /// </summary>
        private readonly IMqttSocket mqttSocket;

        private readonly Subject<DiagnosticEvent> diagnosticsObservable;
        private readonly Subject<Publication> messageObservable;

        /// <summary>
        /// Pending connect task shared by concurrent callers of ConnectMqttSocket.
        /// StartMqttConnection sets it back to null once the connect succeeds or fails, so a later
        /// call can start a fresh attempt.
        /// </summary>
        private Task<IMqttSocket> mqttConnectionPromise;

        public NotificationsService(CloudLinkParams param): base(param)
        {
            mqttSocket = param.mqttSocket;

            diagnosticsObservable = new Subject<DiagnosticEvent>();
            messageObservable = new Subject<Publication>();

            // Every Publication pushed to message subscribers is also mirrored onto diagnostics as
            // a Notify/Message event.
            DiagnosticSubscription(DiagnosticCategory.Notify, DiagnosticType.Message, messageObservable);

            if (mqttSocket != null)
            {
                DiagnosticSubscription(DiagnosticCategory.MqttSocket, DiagnosticType.Connectivity, mqttSocket.AsConnectivityObservable());
                DiagnosticSubscription(DiagnosticCategory.MqttSocket, DiagnosticType.Message, mqttSocket.AsMessageObservable());
                DiagnosticSubscription(DiagnosticCategory.MqttSocket, DiagnosticType.Websocket, mqttSocket.AsWebsocketObservable());

                // Each raw MQTT payload is deserialized into a Publication before PushRxEvent is
                // called, so a parse exception is raised here and not caught inside PushRxEvent.
                mqttSocket.AsMessageObservable().Subscribe(message => PushRxEvent(
                    messageObservable,
                    JsonConvert.DeserializeObject<Publication>(message.PayloadString),
                    DiagnosticCategory.MqttSocket,
                    DiagnosticType.Message
                ));
            }
        }

        public virtual async Task<Subscription> Subscribe(SubscriptionPostRequest param)
        {
            // Websocket requests take the socket path, which fills in DeviceId itself; every other
            // transport needs the caller to name a device.
            if (param.Transport == Transports.WebsocketEnum)
            {
                return await SubscribeToWebSocket(param);
            }
            else {
                if (param.DeviceId == null)
                {
                    throw new Exception("Non-device transports must specify a targetDevice.");
                }
                return await SubscribeToTransport(param);
            }
        }

        public virtual async Task<Subscription> UpdateSubscription(UpdateSubscriptionRequest param)
        {
            // Calls the generated two-argument overload with null as the second argument and
            // unwraps the response body.
            var result = await UpdateSubscription(param, null);
            return result.Body;
        }

        /// <summary>
        /// Looks the subscription up first to learn its transport, drops the MQTT topic only for a
        /// websocket subscription on a connected socket, then deletes it on the server. A 404 from
        /// either call is treated as already removed: the result is the fetched subscription, or an
        /// empty one if the lookup itself 404'd, with the requested id set. Other API errors
        /// propagate.
        /// </summary>
        public virtual async Task<Subscription> Unsubscribe(UnsubscriptionParams param)
        {
            var firstRequest = new GetSubscriptionRequest();
            var subscription = new Subscription();

            try
            {
                firstRequest.subscriptionId = param.SubscriptionId;
                var getSubscriptionResponse = await GetSubscription(firstRequest, null);
                subscription = getSubscriptionResponse.Body;

                if (subscription.Transport == Transports.WebsocketEnum && mqttSocket != null && mqttSocket.IsConnected())
                {
                    await mqttSocket.Unsubscribe(param);
                }

                var secondRequest = new DeleteSubscriptionRequest
                {
                    subscriptionId = firstRequest.subscriptionId
                };

                await DeleteSubscription(secondRequest, null);

                return subscription;
            }
            catch (ApiException e)
            {
                if (e.ErrorCode == 404)
                {
                    subscription.SubscriptionId = param.SubscriptionId;
                    return subscription;
                }
                else {
                    throw;
                };
            }
        }

        /// <summary>
        /// Unsubscribes one subscription at a time in list order. An error other than 404 ends the
        /// loop and propagates, so results gathered so far are not returned.
        /// </summary>
        public async Task<Subscription[]> UnsubscribeDevice()
        {
            var deviceSubscriptions = await GetDeviceSubscriptions();

            List<Subscription> subscriptionsTempList = new List<Subscription>();

            foreach (var subscription in deviceSubscriptions)
            {
                var temp = await Unsubscribe(new UnsubscriptionParams { SubscriptionId = subscription.SubscriptionId });
                subscriptionsTempList.Add(temp);
            }

            Subscription[] subscriptionsToBeReturned = subscriptionsTempList.ToArray();

            return subscriptionsToBeReturned;
        }

        /// <summary>
        /// Without a socket the id list is empty, so the filter in GetSubscriptionsForDevices
        /// matches nothing and an empty array comes back.
        /// </summary>
        public async Task<Subscription[]> GetDeviceSubscriptions()
        {
            var deviceIds = new List<string>();

            if (mqttSocket != null)
            {
                deviceIds.Add(mqttSocket.GetClientId());
            }

            return await GetSubscriptionsForDevices(deviceIds.ToArray());
        }

        /// <summary>
        /// Reads the server's subscriptions for this socket's client id, makes sure the socket is
        /// connected, then subscribes the socket to each id again. Throws when there is no socket.
        /// </summary>
        public async Task<object> ReestablishMqttSubscriptions()
        {
            var mqttSocket = GetMqttSocket();
            var mqttSubscriptions = await GetSubscriptionsForDevice(mqttSocket.GetClientId());
            await ConnectMqttSocket();

            // All MQTT subscribes are started and awaited before the completed tasks are returned.
            var subscribeTasks = mqttSubscriptions.Select(async (subscription) => await mqttSocket.Subscribe(new MqttSocket.MqttSocketSubscriptionParam
            {
                SubscriptionId = subscription.SubscriptionId,
            })).ToArray();
            await Task.WhenAll(subscribeTasks);
            // The returned object is the array of completed subscribe tasks, not their results.
            return subscribeTasks;
        }

        /// <summary>
        /// Follows next links until none remain, copying skip, skipToken, top and filter from each
        /// next link into the same request before the following call. Example: pages of 2 and 1
        /// items, with a next link only on the first, give an array of 3.
        /// </summary>
        public async Task<Subscription[]> GetUserSubscriptions()
        {
            var allSubscriptionsList = new List<Subscription>();

            var request = new GetSubscriptionsRequest();

            Odata nextOdata;

            do
            {
                var result = (await GetSubscriptions(request, null)).Body;

                // A null body or a missing embedded section counts as an empty page rather than an
                // error.
                var subscriptions = (result == null || result.Embedded == null)
                                ? new List<Subscription>()
                                : result.Embedded.Items;

                foreach (var subscription in subscriptions)
                {
                    allSubscriptionsList.Add(subscription);
                }

                // An empty page has no next link.
                nextOdata = result == null ? null : Utils.GetOdataNext(new Response { Links = result.Links });

                if (nextOdata != null)
                {
                    request.skip = nextOdata.Skip;
                    request.skipToken = nextOdata.SkipToken;
                    request.top = nextOdata.Top;
                    request.filter = nextOdata.Filter;
                }
            }
            while (nextOdata != null);

            return allSubscriptionsList.ToArray();
        }

        public IObservable<DiagnosticEvent> AsDiagnosticsObservable()
        {
            return diagnosticsObservable;
        }

        public IObservable<Publication> AsMessageObservable()
        {
            return messageObservable;
        }

        private async Task<Subscription> SubscribeToTransport(SubscriptionPostRequest param)
        {
            var response = (await CreateSubscription(
                new CreateSubscriptionRequest { body = param }, null
            )).Body;

            return response;
        }

        private async Task<Subscription[]> GetSubscriptionsForDevice(string deviceId)
        {
            return await GetSubscriptionsForDevices(new string[] { deviceId });
        }

        /// <summary>
        /// Fetches every user subscription and keeps those whose DeviceId equals any given id. With
        /// ids {a} and subscriptions on devices a, b, a, the result holds the two on a.
        /// </summary>
        private async Task<Subscription[]> GetSubscriptionsForDevices(string[] deviceIds)
        {
            var allSubscriptions = await GetUserSubscriptions();

            var specifiedSubscriptions = allSubscriptions
                .Where(subscription => deviceIds.Any(devideId => subscription.DeviceId == devideId))
                .ToArray();

            return specifiedSubscriptions;
        }

        /// <summary>
        /// The order matters: the server subscription is created first so its id is known, the
        /// socket is connected next, and only then is the socket subscribed to that id. The
        /// caller's request object is modified in place.
        /// </summary>
        private async Task<Subscription> SubscribeToWebSocket(SubscriptionPostRequest param)
        {
            var mqttSocket = GetMqttSocket();

            param.Transport = Transports.WebsocketEnum;
            param.DeviceId = mqttSocket.GetClientId();

            var response = await SubscribeToTransport(param);

            await ConnectMqttSocket();

            await mqttSocket.Subscribe(new MqttSocket.MqttSocketSubscriptionParam
            {
                SubscriptionId = response.SubscriptionId,
            });

            return response;
        }

        /// <summary>
        /// If no task is pending and the socket is neither connected nor connecting, a new
        /// connection is started and its task is returned. Otherwise the pending task is returned,
        /// or, when nothing is pending, the socket is returned at once, even if it is still
        /// connecting outside this service.
        /// </summary>
        private Task<IMqttSocket> ConnectMqttSocket()
        {
            var socket = GetMqttSocket();

            if (mqttConnectionPromise == null && !socket.IsConnected() && !socket.IsConnecting())
            {
                mqttConnectionPromise = StartMqttConnection(socket);
            }

            if (mqttConnectionPromise != null)
            {
                return mqttConnectionPromise;
            }
            else {
                return Task.FromResult(socket);
            }
        }

        /// <summary>
        /// Asks the server for a websocket connection to get its URL, then connects the socket to
        /// that URL. The shared task field is cleared on both success and failure, and a failure is
        /// rethrown to every awaiter.
        /// </summary>
        private async Task<IMqttSocket> StartMqttConnection(IMqttSocket mqttSocket)
        {
            try
            {
                var connectionPostRequest = new ConnectionPostRequest { Transport = ConnectionPostRequest.TransportEnum.WebsocketEnum };
                var createConnectionRequest = new CreateConnectionRequest { body = connectionPostRequest };
                var result = (await CreateConnection(createConnectionRequest, null)).Body;
                var param = new MqttSocket.MqttConnectParam { Url = result.WebsocketUrl };

                await mqttSocket.Connect(param);
                mqttConnectionPromise = null;

                return mqttSocket;
            }
            catch
            {
                mqttConnectionPromise = null;

                throw;
            }
        }

        public IMqttSocket GetMqttSocket()
        {
            if (mqttSocket == null)
            {
                throw new Exception("mqttSocket is null");
            }

            return mqttSocket;
        }

        /// <summary>
        /// Forwards each item and each error of the source onto diagnostics, tagged with the given
        /// category and type; IsError tells the two channels apart. Completion of the source is not
        /// forwarded.
        /// </summary>
        private void DiagnosticSubscription(DiagnosticCategory category, DiagnosticType type, IObservable<object> observable)
        {
            observable.Subscribe(
                eventParam => PushRxEvent(
                    diagnosticsObservable,
                    new DiagnosticEvent
                    {
                        Category = category,
                        Type = type,
                        IsError = false,
                        Data = eventParam
                    }, category, type),
                errorParam => PushRxEvent(
                    diagnosticsObservable,
                    new DiagnosticEvent
                    {
                        Category = category,
                        Type = type,
                        IsError = true,
                        Data = errorParam
                    }, category, type)
            );
        }

        /// <summary>
        /// Catches exceptions thrown by the subject's subscribers during delivery. A failure on the
        /// diagnostics subject is reported on that same subject as an error event; a failure on any
        /// other subject is dropped.
        /// </summary>
        private void PushRxEvent<T>(Subject<T> subject, T anonymousEvent, DiagnosticCategory category, DiagnosticType type)
        {
            try
            {
                subject.OnNext(anonymousEvent);
            }
            catch (Exception error)
            {
                if ((object)subject == diagnosticsObservable)
                {
                    var diagnosticsEvent = new DiagnosticEvent
                    {
                        Category = category,
                        Type = type,
                        IsError = true,
                        Data = error,
                    };

                    diagnosticsObservable.OnNext(diagnosticsEvent);
                }
            }
        }
    }
}
