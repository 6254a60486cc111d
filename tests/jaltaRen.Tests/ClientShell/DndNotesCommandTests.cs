using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTStream;
using jaltaRen.Tests.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A supervisor sets an employee on do-not-disturb from a monitor (268 EmployeeSetDndDeviceControlCommand):
    // the notes typed in the DND notes dialog go to the realtime server with the DND code; a cancelled
    // dialog still sets DND, with no notes.
    public class DndNotesCommandTests
    {
        private static void Answer(string notes, bool ok)
        {
            // Messages that earlier tests' forms left queued are handled before the dialog exists.
            var settle = System.Diagnostics.Stopwatch.StartNew();
            while (settle.ElapsedMilliseconds < 300) System.Windows.Forms.Application.DoEvents();
            var seen = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = System.Windows.Forms.Application.OpenForms.OfType<DNDNotesDialog>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                // Answered on the tick after the dialog is first seen shown: Mono can run a tick while
                // ShowDialog is still setting up, and a result given then is lost.
                if (!seen) { seen = true; return; }
                timer.Stop();
                timer.Dispose();
                ((TextBox)dialog.Controls.Find("txtNotes", true).Single()).Text = notes;
                ((Button)(ok ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void TheNotesTypedInTheDialogGoToTheServerWithTheDndCode()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IRealTimeClient client = RealTimeFactory.GetRealtimeClient();
            try
            {
                client.UserName = "supervisor";
                client.Open(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(SpinWait.SpinUntil(listener.Pending, 20000));
                using (TcpClient socket = listener.AcceptTcpClient())
                {
                    NetworkStream stream = socket.GetStream();
                    stream.ReadTimeout = 60000;
                    NewRealtimeClientTests.Send(stream, new SrvrConnectionAckMsg(1, true));
                    var login = (ClientLoginMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Login);
                    NewRealtimeClientTests.Send(stream, new SrvrAckMsg(2, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    Assert.True(SpinWait.SpinUntil(client.IsLoggedIn, 20000));

                    Guid employee = Guid.NewGuid(), code = Guid.NewGuid();
                    Answer("At the dentist", true);
                    new EmployeeSetDndDeviceControlCommand(employee, MediaFamilyTypes.Voice, code, true).Execute();
                    var set = (EmployeeDeviceCtrlMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.EmployeeDeviceCtrl);
                    Assert.Equal(DeviceCtrlActionType.ExtnSetDND, set.ActionType);
                    Assert.Equal(employee, set.EmployeePkey);
                    Assert.Equal(code.ToString(), set.Code);
                    Assert.Equal("At the dentist", set.Extn);

                    Answer("never sent", false);
                    new EmployeeSetDndDeviceControlCommand(employee, MediaFamilyTypes.Voice, code, true).Execute();
                    set = (EmployeeDeviceCtrlMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.EmployeeDeviceCtrl);
                    Assert.Equal(DeviceCtrlActionType.ExtnSetDND, set.ActionType);
                    Assert.Equal(string.Empty, set.Extn);
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
        }
    }
}
