using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Freeswitch.FSSocket;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// A call parked on the switch for a routing number reaches that number's SIP endpoint as an
    /// inbound call session: the event comes over the event socket (the test plays the switch on
    /// 127.0.0.1), the platform connection turns it into a conversation event, and the endpoint
    /// keeps only the calls for its own number.
    /// </summary>
    public class FreeswitchSipEndpointTests
    {
        static string ParkEvent(string callId, string destination, string caller)
        {
            return "Event-Name: CHANNEL_PARK\nCaller-Unique-ID: " + callId + "\nChannel-Call-UUID: " + callId +
                   "\nCaller-Direction: inbound\nCaller-Destination-Number: " + destination +
                   "\nCaller-Caller-ID-Number: " + caller + "\nCaller-Orig-Caller-Name: Caller\nfreeswitch-ipv4: 127.0.0.1\n\n";
        }

        /// <summary>Asks for and accepts the login, then sends the events once the connection has started.</summary>
        static void PlaySwitch(TcpListener listener, ManualResetEventSlim started, params string[] events)
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                var reader = new StreamReader(stream, Encoding.UTF8);
                writer.Write("Content-Type: auth/request\n\n");
                ReadCommand(reader);
                writer.Write("Content-Type: command/reply\nReply-Text: +OK accepted\n\n");
                // As a switch does, every later command (the event subscriptions sent after the login)
                // gets its reply; unanswered, they time out and the connection drops its socket.
                Task.Run(() =>
                {
                    try
                    {
                        while (client.Connected)
                        {
                            ReadCommand(reader);
                            lock (writer) writer.Write("Content-Type: command/reply\nReply-Text: +OK\n\n");
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                started.Wait(TimeSpan.FromSeconds(15));
                foreach (var body in events)
                {
                    lock (writer) writer.Write("Content-Length: " + Encoding.UTF8.GetByteCount(body) + "\nContent-Type: text/event-plain\n\n" + body);
                }
                Thread.Sleep(3000);
            }
        }

        static void ReadCommand(StreamReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null && line.Length > 0)
            {
            }
        }

        // With debug logging on, the endpoint's Do step also looks at each inbound event (a call for
        // another number has no device-id-server entry): the stream goes on to the next call.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void A_call_parked_for_the_routing_number_becomes_an_inbound_session(bool debugLogging)
        {
            var level = jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel;
            if (debugLogging)
                jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = jaltaRen.Framework.Common.Logging.Level.Debug;
            try { ParkedCallBecomesAnInboundSession(); }
            finally { jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = level; }
        }

        private static void ParkedCallBecomesAnInboundSession()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var started = new ManualResetEventSlim();
            var fakeSwitch = Task.Run(() => PlaySwitch(listener, started, ParkEvent("call-9", "4100", "5551234"), ParkEvent("call-1", "4000", "5559876")));

            var connection = new FSSocketPlatformConnection("127.0.0.1", port.ToString(), "ClueCon") { IsStarted = true };
            var endpoint = new FreeswitchSipEndpoint(connection, "4000", "Routing", new List<string>());
            var calls = new List<IAudioVideoCallSession>();
            var received = new ManualResetEventSlim();
            using (endpoint.ObserveIncomingCalls().Subscribe(call => { calls.Add(call); received.Set(); }))
            {
                connection.StartFSEventSocket();
                connection.mFSEventSocket.Connect();
                connection.Start().Wait();
                started.Set();

                Assert.True(received.Wait(TimeSpan.FromSeconds(15)), "no inbound call reached the endpoint");
                connection.Stop().Wait();
            }
            listener.Stop();

            var session = Assert.IsType<FreeswitchInboundAudioVideoCallSession>(Assert.Single(calls));
            Assert.Equal("call-1", session.CallId);
            Assert.Equal("5559876", session.FromUri);
            Assert.Equal("127.0.0.1", session.FromHostIP);
            Assert.Equal("Delivered", session.CustomHeaders["EventType"]);
        }
    }
}
