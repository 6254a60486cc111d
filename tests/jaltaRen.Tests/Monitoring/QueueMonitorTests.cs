using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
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
using QueueMonitor;
using Xunit;

namespace jaltaRen.Tests.Monitoring
{
    /// <summary>
    /// The queue monitor (376) as its Main form runs it: Connect with a Login, OpenQueue "P100" on
    /// node 1, then the realtime server's NOW row shown in the Queue Now grid of the queue's tab; and
    /// the device monitor's (038) realtime monitor actions. The realtime server is played on
    /// 127.0.0.1 with the stream's own serializers, as in ConsoleMonitorTests; the enterprise sign-in
    /// is handed in through Authentication's own seam.
    /// </summary>
    public class QueueMonitorTests
    {
        [Fact]
        public void A_queue_now_row_from_the_realtime_server_fills_the_open_queues_statistics_and_closing_the_tab_removes_its_monitor()
        {
            WithRealtimeServer((port, queuePkey, monitors, send) =>
            {
                Main main = new Main();
                IntPtr handle = main.Handle;
                try
                {
                    main.Connect(new DeviceMonitor.Login("127.0.0.1", port.ToString(), "supervisor", "secret"));
                    Assert.True(main.IsConnected);
                    Assert.True(main.OpenQueue("P100", "1"));
                    Assert.Equal(1, main.MonitoredQueueCount);
                    Assert.Equal(MonitorType.AddQueueNow, NextFor(monitors, queuePkey));

                    var grid = (DataGridView)main.Controls.Find("dataGridViewQueueNow", true).Single();
                    send(new SrvrStatMsg(3, SrvrMsgType.QNowStats, new QueueNowData(queuePkey) { CW = 4, AvailableAgents = 2 }));
                    Assert.True(Pump(() => Row(grid, "CallsWaiting") == 4, 60000));
                    Assert.Equal(2, Row(grid, "AvailableAgents"));

                    // Close Queue: the monitor is removed and the statistics go back to the empty list.
                    main.CloseQueue("P100", "10.1.1.1");
                    Assert.Equal(0, main.MonitoredQueueCount);
                    MonitorType removed;
                    while ((removed = NextFor(monitors, queuePkey)) != MonitorType.RemoveQueueNow)
                        Assert.NotEqual(MonitorType.AddQueueNow, removed);
                    Assert.True(Pump(() => Row(grid, "CallsWaiting") == null, 60000));
                }
                finally
                {
                    main.Disconnect();
                    Detach(main);
                    main.Dispose();
                }
            });
        }

        /// <summary>
        /// A visual queue snapshot and delta from the server that the form handles only after the user
        /// has closed the queue's tab (as when they were queued to the UI thread just before the
        /// close) are dropped without an exception, and the closed tab page is disposed.
        /// </summary>
        [Fact]
        public void Visual_queue_updates_handled_after_the_tab_closes_are_dropped_and_the_tab_is_disposed()
        {
            WithRealtimeServer((port, queuePkey, monitors, send) =>
            {
                Main main = new Main();
                IntPtr handle = main.Handle;
                try
                {
                    main.Connect(new DeviceMonitor.Login("127.0.0.1", port.ToString(), "supervisor", "secret"));
                    Assert.True(main.OpenQueue("P100", "1"));
                    var queue = (jaltaRen.CallControl.Toolkit.Queue)DeviceManager.Instance.GetDevice("P100", "1", DeviceType.Queue);
                    var snapshot = new BlockingCollection<VisualQueueSnapshotEventArgs>();
                    var delta = new BlockingCollection<VisualQueueDeltaEventArgs>();
                    queue.VisualQueueSnapshot += (s, e) => snapshot.Add(e);
                    queue.VisualQueueDelta += (s, e) => delta.Add(e);
                    send(new SrvrStatMsg(3, SrvrMsgType.VisualQueueSnapshot, new VisualQueueSnapShotData(queuePkey, new List<jaltaRen.CallControl.Events.BaseRecord>())));
                    send(new SrvrStatMsg(4, SrvrMsgType.VisualQueueDelta, new VisualQueueDeltaData(queuePkey, new List<jaltaRen.CallControl.Events.QueueCallEventArgs>())));
                    VisualQueueSnapshotEventArgs snapshotArgs;
                    VisualQueueDeltaEventArgs deltaArgs;
                    Assert.True(snapshot.TryTake(out snapshotArgs, 60000));
                    Assert.True(delta.TryTake(out deltaArgs, 60000));
                    var tabControl = (TabControl)main.Controls.Find("tabControl", true).Single();
                    TabPage tabPage = tabControl.TabPages[0];

                    main.CloseQueue("P100", "10.1.1.1");
                    Assert.True(tabPage.IsDisposed);
                    main.VisualQueueSnapshotWrapper(queue, snapshotArgs);
                    main.VisualQueueDeltaWrapper(queue, deltaArgs);
                    Assert.Equal(0, main.MonitoredQueueCount);
                }
                finally
                {
                    main.Disconnect();
                    Detach(main);
                    main.Dispose();
                }
            });
        }

        /// <summary>
        /// The device monitor's (038) Set / Remove Realtime Monitor actions on a queue: each asks the
        /// server once, and a second request for a monitor already set (or already removed) is refused.
        /// </summary>
        [Fact]
        public void The_device_monitor_sets_and_removes_a_queues_realtime_monitor_once()
        {
            WithRealtimeServer((port, queuePkey, monitors, send) =>
            {
                DeviceManager manager = DeviceManager.Instance;
                var loaded = new ManualResetEventSlim();
                EventHandler<EventArgs> onLoaded = (s, e) => loaded.Set();
                manager.ConfigurationLoaded += onLoaded;
                try
                {
                    Assert.True(manager.Connect("127.0.0.1", port, "supervisor", "secret"));
                    Assert.True(loaded.Wait(60000));
                    Device queue = manager.GetDevice("P100", "1", DeviceType.Queue);

                    Assert.True(DeviceMonitor.Action.SetRealtimeMonitor(queue, null));
                    Assert.Equal(MonitorType.AddQueueNow, NextFor(monitors, queuePkey));
                    Assert.False(DeviceMonitor.Action.SetRealtimeMonitor(queue, null));

                    Assert.True(DeviceMonitor.Action.RemoveRealtimeMonitor(queue, null));
                    MonitorType next;
                    while ((next = NextFor(monitors, queuePkey)) != MonitorType.RemoveQueueNow)
                        Assert.NotEqual(MonitorType.AddQueueNow, next);
                    Assert.False(DeviceMonitor.Action.RemoveRealtimeMonitor(queue, null));
                    Assert.False(queue.IsMonitored);
                }
                finally
                {
                    manager.ConfigurationLoaded -= onLoaded;
                    manager.Disconnect();
                }
            });
        }

        [Fact]
        public void A_queue_is_not_opened_before_the_monitor_is_connected()
        {
            using (Main main = new Main())
            {
                try
                {
                    Assert.False(main.IsConnected);
                    Assert.False(main.OpenQueue("P100", "1"));
                    Assert.Equal(0, main.MonitoredQueueCount);
                    Assert.Empty(main.CallsInCurrentQueue);
                }
                finally
                {
                    Detach(main);
                }
            }
        }

        /// <summary>
        /// The form joins the DeviceManager singleton's events and never leaves them (the program has
        /// one form for its life); a test's closed form leaves them here, so later tests' connects do
        /// not reach it.
        /// </summary>
        private static void Detach(Main main)
        {
            foreach (var name in new[] { "ConnectionStateChanged", "ConfigurationLoaded" })
            {
                var field = typeof(DeviceManager).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var handlers = (Delegate)field.GetValue(DeviceManager.Instance);
                if (handlers == null)
                    continue;
                foreach (Delegate handler in handlers.GetInvocationList().Where(d => d.Target == main))
                    typeof(DeviceManager).GetEvent(name).RemoveEventHandler(DeviceManager.Instance, handler);
            }
        }

        /// <summary>
        /// Plays the realtime server on 127.0.0.1 over a configuration cache with queue P100 on node 1
        /// (10.1.1.1): acknowledges the connection and the login, then hands the monitor requests it
        /// receives to the body, which may send statistics back.
        /// </summary>
        private static void WithRealtimeServer(Action<int, Guid, BlockingCollection<MonitorMsg>, Action<SrvrMsg>> body)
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
            var instance = typeof(Authentication).GetField("mInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object earlier = instance.GetValue(null);
            instance.SetValue(null, null);
            Authentication.SetInstance(new Authentication(new SignIn(), new Messaging()));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var monitors = new BlockingCollection<MonitorMsg>();
            var connected = new ManualResetEventSlim();
            TcpClient socket = null;
            NetworkStream stream = null;
            Task server = Task.Factory.StartNew(() =>
            {
                try
                {
                    socket = listener.AcceptTcpClient();
                    stream = socket.GetStream();
                    stream.ReadTimeout = 60000;
                    NewRealtimeClientTests.Send(stream, new SrvrConnectionAckMsg(1, true));
                    var login = (ClientLoginMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Login);
                    NewRealtimeClientTests.Send(stream, new SrvrAckMsg(2, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    connected.Set();
                    while (true)
                        monitors.Add((MonitorMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Monitor));
                }
                catch (Exception)
                {
                    // the client closed the connection
                }
            }, TaskCreationOptions.LongRunning);
            try
            {
                body(((IPEndPoint)listener.LocalEndpoint).Port, queueRow.Pkey, monitors, msg =>
                {
                    Assert.True(connected.Wait(60000));
                    NewRealtimeClientTests.Send(stream, msg);
                });
            }
            finally
            {
                if (socket != null)
                    socket.Close();
                listener.Stop();
                instance.SetValue(null, earlier);
            }
        }

        /// <summary>The next queue NOW monitor request for the queue.</summary>
        private static MonitorType NextFor(BlockingCollection<MonitorMsg> monitors, Guid queuePkey)
        {
            MonitorMsg monitor;
            do
            {
                Assert.True(monitors.TryTake(out monitor, 60000));
            }
            while (monitor.DevicePkey != queuePkey || (monitor.MonitorType != MonitorType.AddQueueNow && monitor.MonitorType != MonitorType.RemoveQueueNow));
            return monitor.MonitorType;
        }

        private static int? Row(DataGridView grid, string name)
        {
            var source = grid.DataSource as BindingSource;
            var rows = source == null ? null : source.List as BindingList<PropertyValue<int>>;
            var row = rows == null ? null : rows.FirstOrDefault(r => r.Name == name);
            return row == null ? (int?)null : row.Value;
        }

        /// <summary>Runs the form's queued updates until the condition holds.</summary>
        private static bool Pump(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(20);
            }
            return false;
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
