using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>
    /// The CCS server (projects/CCSServer) started under mono-service as the README says, its channel bound to
    /// 127.0.0.1 by the registry value EnterpriseIPAddress (a private Mono registry), called through 184's client layer.
    /// </summary>
    public sealed class CCSServerFixture : IDisposable
    {
        public const int Port = 42440; // tcpChannel in projects/CCSServer/App.config
        private readonly Process mServer;
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "ccs-server-" + Guid.NewGuid().ToString("N"));

        public CCSServerFixture()
        {
            string common = Path.Combine(mDir, "LocalMachine", "software", "wow6432node", "jaltaren software inc", "zenvafen", "common");
            Directory.CreateDirectory(common);
            File.WriteAllText(Path.Combine(common, "values.xml"),
                "<values>\n<value name=\"EnterpriseIPAddress\"\ntype=\"string\">127.0.0.1</value>\n</values>\n");

            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/CCSServer/bin/<Configuration>/net48
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exeDir = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "CCSServer", "bin", bin.Parent.Name, bin.Name);
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(mDir, "ccs.lock") + " -d:" + exeDir + " CCSServer.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = exeDir,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = mDir;
            mServer = Process.Start(start);

            for (int i = 0; i < 60; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(500); }
            }
            Dispose();
            throw new InvalidOperationException("CCSServer did not open its channel on 127.0.0.1:" + Port);
        }

        public void Dispose()
        {
            if (!mServer.HasExited) { mServer.Kill(); mServer.WaitForExit(5000); }
            Directory.Delete(mDir, true);
        }
    }

    public class CCSServerRemotingTests : IClassFixture<CCSServerFixture>
    {
        [Fact]
        public void A_scheduling_client_is_subscribed_and_signalled_back_to_send_the_update_it_queued()
        {
            var messenger = new ClientRemoteMessenger();
            Assert.True(messenger.ConnectToCCSServer(ClientType.CCSClient, "127.0.0.1", CCSServerFixture.Port, "127.0.0.1"));
            try
            {
                Assert.Equal(1, messenger.GetNumberOfClients());
                Assert.True(messenger.TestServerConnection("test", messenger.ClientID));
                Assert.False(messenger.TestServerConnection("test", Guid.NewGuid()));

                var signalled = new ManualResetEvent(false);
                Guid updateID = Guid.NewGuid(), received = Guid.Empty;
                messenger.SendChangesToDatabaseSignalled += id => { received = id; signalled.Set(); };
                messenger.EnqueueUpdateToServer(new UpdateParameters { UpdateID = updateID, ClientID = messenger.ClientID, TimeoutMilliseconds = 1000 });

                Assert.True(signalled.WaitOne(15000));
                Assert.Equal(updateID, received);
            }
            finally
            {
                messenger.DisconnectFromCCSServer();
            }
        }

        [Fact]
        public void Connecting_where_no_server_listens_fails_without_throwing()
        {
            var messenger = new ClientRemoteMessenger();
            try
            {
                Assert.False(messenger.ConnectToCCSServer(ClientType.CCSClient, "127.0.0.1", CCSServerFixture.Port + 7, "127.0.0.1"));
                Assert.False(messenger.IsConnected);
            }
            finally
            {
                messenger.DisconnectFromCCSServer();
            }
        }
        [Fact]
        public void The_logged_in_client_takes_in_a_schedule_that_another_client_deleted()
        {
            var schedules = SchedulingData.Instance.ConfigurationData.tblSchedule;
            Guid scheduleID = Guid.NewGuid();
            schedules.AddtblScheduleRow(scheduleID, "Night shifts", true, false, 1, DateTime.Today, Guid.Empty, Guid.Empty).AcceptChanges();
            string[] deletedNames = null;
            var synchronized = new ManualResetEvent(false);
            ServerUpdateManager.SchedulesDeletedSynchHandler onDeleted = names => { deletedNames = names; synchronized.Set(); };
            ServerUpdateManager.SchedulesDeletedSynch += onDeleted;
            var target = new Form();
            ServerUpdateManager.InvocationTarget = target;
            CallbackServer otherClient = null;
            try
            {
                // The login's step: the scheduling client joins the CCS server.
                Assert.True(ServerUpdateManager.ConnectToCCSServer(ClientType.CCSClient, "127.0.0.1", CCSServerFixture.Port, "127.0.0.1", 0));

                // Another scheduling client queues its update, is told to write it, and broadcasts it.
                var server = (IServerRemoteMessenger)Activator.GetObject(typeof(IServerRemoteMessenger), "tcp://127.0.0.1:" + CCSServerFixture.Port + "/CCSRemoteMessenger");
                Guid otherID = Guid.NewGuid();
                var signalled = new ManualResetEvent(false);
                otherClient = new CallbackServer(ClientType.CCSClient, otherID, server);
                otherClient.SendChangesToDatabaseSignalled += id => signalled.Set();
                var update = new DataRowUpdate(otherID, DataUpdateType.ScheduleConfiguration);
                update.AddDataRowOperation(new DataRowOperation(DataSetType.ConfigurationData, "tblSchedule", DataOperationType.Delete, new DataRowKey(scheduleID), null, null));
                server.EnqueueClientUpdate(new UpdateParameters { UpdateID = update.ID, ClientID = otherID, TimeoutMilliseconds = 10000 });
                Assert.True(signalled.WaitOne(15000));
                server.BroadcastClientUpdate(update);

                Assert.True(synchronized.WaitOne(15000));
                Assert.Equal(new[] { "Night shifts" }, deletedNames);
                Assert.Null(schedules.FindByScheduleID(scheduleID));
            }
            finally
            {
                ServerUpdateManager.SchedulesDeletedSynch -= onDeleted;
                ServerUpdateManager.InvocationTarget = null;
                if (otherClient != null) otherClient.Dispose();
                ServerUpdateManager.DisconnectFromCCSServer();
                target.Dispose();
                var left = schedules.FindByScheduleID(scheduleID);
                if (left != null) { left.Delete(); left.AcceptChanges(); }
            }
        }
    }

    public class CCSClientLicensingTests
    {
        [Fact]
        public void With_no_licence_held_the_login_grants_neither_adherence_nor_the_employee_portal()
        {
            ServerUpdateManager.UpdateLicensing(null);
            Assert.False(ServerUpdateManager.IsLicensedForAdherence);
            Assert.False(ServerUpdateManager.IsLicensedForEmployeePortal);

            ServerUpdateManager.UpdateLicensing(new LicenseInformation());
            Assert.False(ServerUpdateManager.IsLicensedForAdherence);
            Assert.False(ServerUpdateManager.IsLicensedForEmployeePortal);
        }
    }
}
