using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Framework.Common.WCF;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// Each service started in the console mode its own Main offers (or under mono-service), as the
    /// README says (projects/&lt;name&gt;/bin/&lt;Configuration&gt;/net48), with its machine settings in a
    /// private Mono registry (the enterprise server on 127.0.0.1, where nothing answers): the start
    /// path runs until the service's own handling of what this machine lacks (MSMQ, the enterprise
    /// server, the music folder) is written to its log.
    /// </summary>
    public class ServiceStartTests
    {
        private static string StartUntilLogged(string name, string args, string logFile, string expected, string input = null, bool monoService = false)
        {
            string dir = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            string keys = Path.Combine(dir, "LocalMachine", "software", "wow6432node", "jaltaren software inc", "zenvafen");
            Directory.CreateDirectory(Path.Combine(keys, "common"));
            Directory.CreateDirectory(Path.Combine(keys, "server"));
            File.WriteAllText(Path.Combine(keys, "common", "values.xml"),
                "<values>\n<value name=\"IsServer\"\ntype=\"string\">True</value>\n<value name=\"LogsDir\"\ntype=\"string\">" + dir + "</value>\n" +
                "<value name=\"EnterpriseIPAddress\"\ntype=\"string\">127.0.0.1</value>\n</values>\n");
            File.WriteAllText(Path.Combine(keys, "server", "values.xml"),
                "<values>\n<value name=\"InstallDir\"\ntype=\"string\">" + dir + "</value>\n</values>\n");

            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/<name>/bin/<Configuration>/net48
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", name, "bin", bin.Parent.Name, bin.Name, name + ".exe");
            // a Windows service without a console mode of its own runs under mono-service, as the README says
            var start = new ProcessStartInfo(monoService ? "mono-service" : "mono",
                (monoService ? "--no-daemon -l:\"" + Path.Combine(dir, "service.lock") + "\" -d:\"" + dir + "\" " : string.Empty) + "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = dir;
            var service = Process.Start(start);
            service.OutputDataReceived += (s, e) => { };
            service.BeginOutputReadLine();
            if (input != null)
                service.StandardInput.WriteLine(input);
            string log = string.Empty;
            try
            {
                for (int i = 0; i < 120 && !log.Contains(expected); i++)
                {
                    Thread.Sleep(500);
                    log = Read(Path.Combine(dir, logFile));
                }
                return log;
            }
            finally
            {
                if (!service.HasExited) { service.Kill(); service.WaitForExit(5000); }
                Directory.Delete(dir, true);
            }
        }

        private static string Read(string path)
        {
            if (!File.Exists(path))
                return string.Empty;
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void ConfigurationServiceRetriesItsConfigureLoopWhenAnAttemptFails()
        {
            string log = StartUntilLogged("ConfigService", "x", "ConfigService.log", "ConfigureService attempt 1 of");
            Assert.Contains("ConfigureService attempt 1 of", log);
        }

        [Fact]
        public void AlarmDispatcherLogsInToTheEnterpriseServerAndWaitsWhenItIsAway()
        {
            string log = StartUntilLogged("MaintenanceAlarmDispatcher", "x", "MaintenanceAlarmDispatcher.log", "LoginProcess - Failed with status ServerUnavailable");
            Assert.Contains("LoginProcess - Attempt 0 to localhost", log);
            Assert.Contains("LoginProcess - Failed with status ServerUnavailable", log);
        }

        [Fact]
        public void AlarmDispatcherLoginReachesTheConfigurationServicesSecurityHost()
        {
            // the SecurityService host as ConfigurationService opens it on its standard base address,
            // where the dispatcher's App.config (WCFTcpPort) points its clients
            var host = ServiceHostHelper.CreateService<ISecurityService, SecurityService>(new[] { new Uri("net.tcp://localhost:7003/") }, WCFBinding.NetTcpBinding);
            host.OpenHost();
            try
            {
                string log = StartUntilLogged("MaintenanceAlarmDispatcher", "x", "MaintenanceAlarmDispatcher.log", "ConfigureProxy - address: net.tcp://localhost:7003/MessagingService");
                Assert.Contains("ConfigureProxy - address: net.tcp://localhost:7003/SecurityService", log);
                // the host answered the login with Success: only then does the client build its
                // messaging proxy to register (nothing hosts the messaging service here)
                Assert.Contains("ConfigureProxy - address: net.tcp://localhost:7003/MessagingService", log);
            }
            finally
            {
                host.Teardown();
            }
        }

        [Fact]
        public void UpdaterServiceBeginsItsUpdateCycle()
        {
            // its logs go under the client install folder, here the working folder
            string log = StartUntilLogged("UpdaterService", "x", Path.Combine("Logs", "UpdaterService.log"), "Attempting to log into the enterprise service.");
            Assert.Contains("Begun updater setup", log);
            Assert.Contains("Attempting to log into the enterprise service.", log);
        }

        [Fact]
        public void UpdaterServiceGivesUpItsLoginAfterThreeTriesAndGoesOnWithItsUpdateCycle()
        {
            string log = StartUntilLogged("UpdaterService", "x", Path.Combine("Logs", "UpdaterService.log"), "Hooking up remote events");
            Assert.Contains("ConfigureProxy - address: net.tcp://127.0.0.1:7003/SecurityService", log);
            Assert.Equal(2, log.Split(new[] { "LoginProcess Failed with status ServerUnavailable waiting 15 seconds" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Login attempts exceeded maximum tries.  Continuing with update cycle.", log);
        }

        [Fact]
        public void StorageServiceStartsNothingWhenItCannotLogIn()
        {
            string log = StartUntilLogged("Storage", string.Empty, "Storage.log", "Unable to Login To server", monoService: true);
            Assert.Contains("ConfigureProxy - address: net.tcp://127.0.0.1:7003/SecurityService", log);
            Assert.Contains("Unable to Login To server 127.0.0.1!", log);
        }

        [Fact]
        public void SqlWriterBacksOffAndRetriesWhenItsQueuesCannotBeOpened()
        {
            string log = StartUntilLogged("SQLWriterService", "x", "SQLWriterService.log", "Configuration Failed. Backing off");
            Assert.Contains("Starting service Configuration", log);
            Assert.Contains("Configuration Failed. Backing off. Try again in 1 minute.", log);
            Assert.DoesNotContain("Service Configured", log);
        }

        [Fact]
        public void SipBroadcasterRetriesAFailedStartInThirtySeconds()
        {
            // "r" runs the service from its console loop
            string log = StartUntilLogged("SipBroadcaster", "/console", "SipBroadcaster.log", "will restart in [30] seconds", "r");
            Assert.Contains("Starting the MiContact Center Sip Broadcaster Service ...", log);
            Assert.Contains("The Elderix Sip Broadcaster will restart in [30] seconds.", log);
        }

        [Fact]
        public void IvrMusicStartsItsPlayerAndReportsTheMissingMusicFolder()
        {
            string log = StartUntilLogged("IvrMusic", "run", "IvrMusic.log", "Could not find registry for IVR folder");
            Assert.Contains("Play music thread started successfully", log);
            Assert.Contains("Could not find registry for IVR folder on the local box. No music can be played", log);
        }
    }
}
