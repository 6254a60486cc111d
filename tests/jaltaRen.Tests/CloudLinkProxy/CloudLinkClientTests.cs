using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Subjects;
using System.Text;
using System.Threading.Tasks;
using JalreNo;
using JalreNo.Notifications;
using JalreNo.Notifications.Generated.Model;
using JalreNo.Notifications.Websocket;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The CloudLink client library (010) that the proxy talks through, against a loopback server:
    /// where a POST puts its query values, and how the notifications service reads subscription pages.
    /// </summary>
    public class CloudLinkClientTests
    {
        [Fact]
        public async Task APostSendsItsQueryValuesInTheUrlBesideItsJsonBody()
        {
            string query = null, body = null;
            await Serve(context =>
            {
                query = context.Request.QueryString["$top"];
                using (var reader = new StreamReader(context.Request.InputStream))
                    body = reader.ReadToEnd();
                return "{}";
            }, async url =>
            {
                var request = new HttpMethodRequest { Path = url + "/subscriptions", PostBody = "{\"topic\":\"chat\"}" };
                request.QueryParams.Add("$top", "5");
                await new Http { RequestTimeoutProvider = timeout => 20000 }.Post<object>(request);
            });

            Assert.Equal("5", query);
            Assert.Equal("{\"topic\":\"chat\"}", body);
        }

        [Fact]
        public async Task ReestablishingAfterAReconnectResubscribesTheDevicesSubscriptions()
        {
            var socket = new ConnectedSocket("device-1");
            await Serve(context => "{\"embedded\":{\"items\":[" +
                "{\"subscriptionId\":\"s1\",\"deviceId\":\"device-1\"},{\"subscriptionId\":\"s2\",\"deviceId\":\"device-2\"}]}}",
                async url => await Notifications(url, socket).ReestablishMqttSubscriptions());

            Assert.Equal(new[] { "s1" }, socket.Subscribed);
        }

        [Fact]
        public async Task AnEmptySubscriptionsPageEndsTheListing()
        {
            Subscription[] subscriptions = null;
            await Serve(context => "", async url => subscriptions = await Notifications(url, null).GetUserSubscriptions());

            Assert.Empty(subscriptions);
        }

        [Fact]
        public void AResourceObserverSeesOnlyThatResourcesPublications()
        {
            var messages = new Subject<Message>();
            var notify = new TopicFocusedNotify<string>(new TopicFocusedNotifyRequest
            {
                Notify = Notifications("http://127.0.0.1:9", new ConnectedSocket("device-1", messages)),
                Topic = "chat"
            });
            var seen = new List<object>();
            notify.AsChangedObservable(new TopicFocusedNotify<string>.ObservableRequest { Resource = "users" }).Subscribe(seen.Add);

            messages.OnNext(new Message { PayloadString = "{\"topic\":\"chat\",\"method\":\"PUT\",\"subject\":\"/groups/7\",\"content\":\"group\"}" });
            messages.OnNext(new Message { PayloadString = "{\"topic\":\"chat\",\"method\":\"PUT\",\"subject\":\"/users/42\",\"content\":\"user\"}" });

            Assert.Equal(new object[] { "user" }, seen);
        }

        [Fact]
        public void AMessageBodyThatLooksLikeADateIsReadAsItsText()
        {
            var message = (JalreNo.Chat.Generated.Model.Message)Utils.ReadJson("{\"body\":\"2020-01-02T03:04:05Z\"}", typeof(JalreNo.Chat.Generated.Model.Message));

            Assert.Equal("2020-01-02T03:04:05Z", message.Body);
        }

        [Fact]
        public void ANullLifetimeIsReadAsNull()
        {
            var token = (JalreNo.Authentication.Generated.Model.Token)Utils.ReadJson("{\"accessToken\":\"a\",\"expiresIn\":null}", typeof(JalreNo.Authentication.Generated.Model.Token));

            Assert.Null(token.ExpiresIn);
        }

        private static NotificationsService Notifications(string url, IMqttSocket socket)
        {
            return new NotificationsService(new CloudLinkParams
            {
                url = url,
                http = new Http { RequestTimeoutProvider = timeout => 20000 },
                mqttSocket = socket
            });
        }

        /// <summary>Answers every request with the handler's JSON until the client is done.</summary>
        private static async Task Serve(Func<HttpListenerContext, string> handler, Func<string, Task> client)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var http = new HttpListener();
            http.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            http.Start();
            var server = Task.Run(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext context;
                    try { context = http.GetContext(); }
                    catch (Exception) { return; }
                    var bytes = Encoding.UTF8.GetBytes(handler(context));
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            try
            {
                await client(string.Format("http://127.0.0.1:{0}", port));
            }
            finally
            {
                http.Close();
            }
        }

        private class ConnectedSocket : IMqttSocket
        {
            private readonly string clientId;
            private readonly Subject<Message> messages;
            public readonly List<string> Subscribed = new List<string>();

            public ConnectedSocket(string clientId, Subject<Message> messages = null) { this.clientId = clientId; this.messages = messages ?? new Subject<Message>(); }

            public string GetClientId() { return clientId; }
            public Task<object> Connect(MqttSocket.MqttConnectParam param) { return Task.FromResult<object>(this); }
            public bool IsConnected() { return true; }
            public bool IsConnecting() { return false; }
            public Task Subscribe(MqttSocket.MqttSocketSubscriptionParam subscription)
            {
                lock (Subscribed) Subscribed.Add(subscription.SubscriptionId);
                return Task.FromResult(0);
            }
            public Task Unsubscribe(NotificationsService.UnsubscriptionParams unsubscriptionParams) { return Task.FromResult(0); }
            public Task Disconnect() { return Task.FromResult(0); }
            public IObservable<Message> AsMessageObservable() { return messages; }
            public IObservable<MqttSocket.ConnectivityEvent> AsConnectivityObservable() { return new Subject<MqttSocket.ConnectivityEvent>(); }
            public IObservable<string> AsWebsocketObservable() { return new Subject<string>(); }
        }
    }
}
