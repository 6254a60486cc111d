using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.CallControl.Toolkit;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Realtime;
using jaltaRen.RTStream;
using jaltaRen.Tests.RTClient;
using Xunit;
using Queue = jaltaRen.CallControl.Toolkit.Queue;

namespace jaltaRen.Tests.CallControl
{
    /// <summary>
    /// The console queue monitor (110) as its Main joins the toolkit: DeviceManager.Connect, then the
    /// configuration, then a queue argument "P100/1" turned into a monitored Queue whose events the
    /// program prints. The realtime server is played here on 127.0.0.1 with the stream's own
    /// serializers; the enterprise sign-in is handed in through Authentication's own seam, and the
    /// test begins behind the realtime login's licence answer by giving it.
    /// </summary>
    public class ConsoleMonitorTests
    {
        [Fact]
        public void A_login_with_an_empty_name_finds_no_employee()
        {
            var ds = DSYourSite.CreateDralelioYourSite();
            ds.CreateEmployee("Doe, Jane", "100").CreateUserRow().Password = "secret";
            var manager = (DeviceManager)Activator.CreateInstance(typeof(DeviceManager), true);
            typeof(DeviceManager).GetField("dsYourSite", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(manager, ds);

            Assert.Equal(Guid.Empty, manager.GetEmployeePrimaryKeyByLogin("", "wrong"));
        }

        [Fact]
        public void A_queue_now_row_from_the_realtime_server_is_printed_by_the_queue_monitor()
        {
            var ds = DSYourSite.CreateDralelioYourSite();
            ds.Enterprise.ServerIPAddress = "127.0.0.1";
            ds.Enterprise.Version = "9.0";
            ds.Enterprise.SuperAdvisorPort = 5024;
            ds.Enterprise.SuperAuditorPort = 5025;
            ds.Enterprise.MiTAIProxyServerPort = 5026;
            ds.Enterprise.IsScreenPopOn = false;
            var node = ds.Create3300MediaServer("Atlanta");
            node.IPAddress = "10.1.1.1";
            node.NodeID = 1;
            var queueRow = ds.CreateQueue("Sales", "100", "P100", node.Pkey);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ds.WriteXml(Path.Combine(dir, "DSYourSite.cache.xml"), XmlWriteMode.WriteSchema);
            Global.CacheLoad = CacheOption.Always;
            Global.CacheSave = CacheOption.Never;
            Global.CachePath = dir;
            Global.CacheFile = "DSYourSite.cache.xml";
            // Authentication keeps the first instance it is given; another test may have read it already.
            var instance = typeof(Authentication).GetField("mInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object earlier = instance.GetValue(null);
            instance.SetValue(null, null);
            Authentication.SetInstance(new Authentication(new SignIn(), new Messaging()));

            var printed = new StringWriter();
            TextWriter console = Console.Out;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            DeviceManager manager = DeviceManager.Instance;
            var loaded = new ManualResetEventSlim();
            EventHandler<EventArgs> onLoaded = (s, e) => loaded.Set();
            manager.ConfigurationLoaded += onLoaded;
            TcpClient socket = null;
            try
            {
                Task<bool> connect = Task.Factory.StartNew(() => manager.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "supervisor", "secret"), TaskCreationOptions.LongRunning);
                Assert.True(SpinWait.SpinUntil(listener.Pending, 60000));
                socket = listener.AcceptTcpClient();
                {
                    NetworkStream stream = socket.GetStream();
                    stream.ReadTimeout = 60000;
                    NewRealtimeClientTests.Send(stream, new SrvrConnectionAckMsg(1, true));
                    var login = (ClientLoginMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Login);
                    Assert.Equal(jaltaRen.RTStream.ClientType.eAPIToolkit, login.ClientType);
                    NewRealtimeClientTests.Send(stream, new SrvrAckMsg(2, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    Assert.True(connect.Wait(60000) && connect.Result);
                    Assert.True(loaded.Wait(60000));

                    // Main: each "<queue>/<node>" argument gives a Queue, monitored before its events are joined.
                    var queue = manager.GetDevice("P100", "1", DeviceType.Queue) as Queue;
                    Assert.NotNull(queue);
                    Assert.True(queue.SetMonitor());
                    queue.QueueNow += ProgramHandler<QueueNowEventArgs>("device_QueueNow");
                    var add = (MonitorMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Monitor);
                    while (add.MonitorType != MonitorType.AddQueueNow)
                        add = (MonitorMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Monitor);
                    Assert.Equal(queueRow.Pkey, add.DevicePkey);

                    Console.SetOut(printed);
                    // Console.Out wraps the writer in a synchronized one, which locks itself while the monitor writes.
                    TextWriter synced = Console.Out;
                    NewRealtimeClientTests.Send(stream, new SrvrStatMsg(3, SrvrMsgType.QNowStats, new QueueNowData(queueRow.Pkey) { CW = 4, AvailableAgents = 2 }));
                    Assert.True(SpinWait.SpinUntil(() => { lock (synced) return printed.ToString().Contains("------"); }, 60000));
                }
            }
            finally
            {
                Console.SetOut(console);
                manager.ConfigurationLoaded -= onLoaded;
                try
                {
                    manager.Disconnect();
                }
                finally
                {
                    if (socket != null)
                        socket.Close();
                    listener.Stop();
                    instance.SetValue(null, earlier);
                }
            }
            string output = printed.ToString();
            Assert.Contains("QUEUE [P100] NOW", output);
            Assert.Contains("AA:2, CW:4,", output);
        }

        private static EventHandler<T> ProgramHandler<T>(string name) where T : EventArgs
        {
            Type program = Type.GetType("ConsoleQueueMonitor.Program, ConsoleQueueMonitor", true);
            return (EventHandler<T>)Delegate.CreateDelegate(typeof(EventHandler<T>), program.GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static));
        }

        /// <summary>The enterprise security service's side of a user login.</summary>
        private class SignIn : ISecurityService
        {
            public LoginResponse Login(LoginRequest request) { return new LoginResponse { Status = LoginStatus.Success, Identity = new UserIdentity { Name = request.Username } }; }
            public LogoutResponse Logout(LogoutRequest request) { return new LogoutResponse(); }
            public GetAuthorizationDataResponse GetAuthorizationData(GetAuthorizationDataRequest request) { throw new NotSupportedException(); }
        }

        /// <summary>The enterprise messaging service: the login registers the client's endpoint.</summary>
        private class Messaging : IMessagingService
        {
            public RegisterServiceResponse RegisterService(RegisterServiceRequest request) { return new RegisterServiceResponse(); }
            public UnRegisterServiceResponse UnRegisterService(UnRegisterServiceRequest request) { return new UnRegisterServiceResponse(); }
            public SubscribeResponse Subscribe(SubscribeRequest request) { throw new NotSupportedException(); }
            public UnSubscribeResponse UnSubscribe(UnSubscribeRequest request) { throw new NotSupportedException(); }
            public FireEventResponse FireEvent(FireEventRequest request) { throw new NotSupportedException(); }
            public SendMessageResponse SendMessage(SendMessageRequest request) { throw new NotSupportedException(); }
            public PingResponse Ping(PingRequest request) { throw new NotSupportedException(); }
            public BroadcastMessageResponse BroadcastMessage(BroadcastMessageRequest request) { throw new NotSupportedException(); }
            public GetRegisteredServicesResponse GetRegisteredServices(GetRegisteredServicesRequest request) { throw new NotSupportedException(); }
            public CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request) { throw new NotSupportedException(); }
        }
    }
}
