using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;
using jaltaRen.Tests.RTClient;
using jaltaRen.WinForms.SoftPhone;
using Microsoft.ApplicationBlocks.UIProcess;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The softphone's Call Annotation button starts CallAnnotationTask (CallAnnotationDefinition): its
    // call notes window lists the annotations that the realtime server sends for the call, which reach
    // the window through the task's controller and state.
    public class CallAnnotationTaskTests
    {
        private static frmAnnotationInput StartCallAnnotationTask()
        {
            frmAnnotationInput[] before = System.Windows.Forms.Application.OpenForms.OfType<frmAnnotationInput>().ToArray();
            // As in LogViewerTaskTests: the task is read from this App.config, not from a web host's.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object hostConfigSystem = configSystem.GetValue(null);
            if (hostConfigSystem.GetType().Name == "HttpConfigurationSystem")
                configSystem.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            try
            {
                UIPManager.StartNavigationTask("CallAnnotationTask", new TaskArgumentsHolder(Guid.NewGuid(), "MainTask"));
            }
            finally
            {
                configSystem.SetValue(null, hostConfigSystem);
            }
            return System.Windows.Forms.Application.OpenForms.OfType<frmAnnotationInput>().Single(lView => !before.Contains(lView));
        }

        [Fact]
        public void TheServersAnnotationsOfTheCallShowInTheWindow()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IRealTimeClient client = RealTimeFactory.GetRealtimeClient();
            frmAnnotationInput window = StartCallAnnotationTask();
            try
            {
                Assert.IsType<CallAnnotationController>(window.Controller);
                client.UserName = "agent";
                client.Open(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(SpinWait.SpinUntil(listener.Pending, 20000));
                using (TcpClient socket = listener.AcceptTcpClient())
                {
                    NetworkStream stream = socket.GetStream();
                    NewRealtimeClientTests.Send(stream, new SrvrConnectionAckMsg(1, true));
                    var login = (ClientLoginMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Login);
                    NewRealtimeClientTests.Send(stream, new SrvrAckMsg(2, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    Assert.True(SpinWait.SpinUntil(client.IsLoggedIn, 20000));

                    NewRealtimeClientTests.Send(stream, new ClientCallAnnotationsServerMsg(Guid.NewGuid(), "4711",
                        new[] { new CallAnnotation(new DateTime(2024, 5, 1, 10, 30, 0), "Supervisor", "Customer asked for a refund") }));
                    Control list = window.Controls.Find("txtAnnotations", true).Single();
                    var wait = System.Diagnostics.Stopwatch.StartNew();
                    while (!list.Text.Contains("Customer asked for a refund") && wait.ElapsedMilliseconds < 20000)
                        System.Windows.Forms.Application.DoEvents();
                    Assert.Contains("Customer asked for a refund", list.Text);
                    Assert.Contains("By: Supervisor", list.Text);
                }
            }
            finally
            {
                window.Close();
                client.Close();
                listener.Stop();
            }
        }
    }
}
