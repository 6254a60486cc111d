using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace jaltaRen.Tests.Services
{
    /// <summary>
    /// The services started as the README says (projects/&lt;name&gt;/bin/&lt;Configuration&gt;/net48),
    /// with their machine settings in a private Mono registry: each start path runs until the
    /// service's own handling of what this machine lacks is written to its log.
    /// </summary>
    public class ServiceStartCommonSettingsTests
    {
        private static string StartUntilLogged(string name, string args, string logFile, string expected, bool monoService, bool withFlexDir = true)
        {
            string dir = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            string common = Path.Combine(dir, "LocalMachine", "software", "wow6432node", "jaltaren software inc", "zenvafen", "common");
            Directory.CreateDirectory(common);
            File.WriteAllText(Path.Combine(common, "values.xml"),
                "<values>\n<value name=\"LogsDir\"\ntype=\"string\">" + dir + "</value>\n" +
                (withFlexDir ? "<value name=\"FlexDir\"\ntype=\"string\">" + dir + "</value>\n" : string.Empty) +
                "<value name=\"EnterpriseIPAddress\"\ntype=\"string\">127.0.0.1</value>\n</values>\n");

            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/<name>/bin/<Configuration>/net48
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", name, "bin", bin.Parent.Name, bin.Name, name + ".exe");
            var start = new ProcessStartInfo(monoService ? "mono-service" : "mono",
                (monoService ? "--no-daemon -l:\"" + Path.Combine(dir, "service.lock") + "\" -d:\"" + dir + "\" " : string.Empty) + "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = dir;
            // the MiTAI proxy names its log file with a backslash
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var service = Process.Start(start);
            service.OutputDataReceived += (s, e) => { };
            service.BeginOutputReadLine();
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
        public void ReportingServiceLogsInAsAProcessAndRetriesWhenTheServerIsAway()
        {
            string log = StartUntilLogged("ReportingService", "x", "ReportingService.log", "failed with status ServerUnavailable", false);
            Assert.Contains("Login to 127.0.0.1 failed with status ServerUnavailable", log);
        }

        [Fact]
        public void ReportingServiceWithoutAReportsFolderSettingLogsTheSetupErrorInsteadOfCrashing()
        {
            // Setup creates the Excel folder (the FlexDir setting) on its own thread: an error there is
            // logged, not left to end the process
            string log = StartUntilLogged("ReportingService", "x", "ReportingService.log", "ReportingService.Setup", false, false);
            Assert.Contains("ReportingService.Setup System.Argument", log);
            Assert.DoesNotContain("unhandled exception", log);
        }

        [Fact]
        public void CollectorServiceStartsItsCollectorWhichRetriesWhenNoSiteConfigurationLoads()
        {
            string log = StartUntilLogged("Collector", string.Empty, "Collector.log", "Will try again in 2 minutes", true);
            Assert.Contains("GetDSYoursiteUsingConfigService - LoginProcess failed", log);
            Assert.Contains("Initialisation failed because the configuration could not be loaded", log);
            Assert.Contains("Initialization failed. Will try again in 2 minutes", log);
        }

        [Fact]
        public void MitaiProxyServiceStartsItsWorkersAndItsConfigServiceLoginRetries()
        {
            string log = StartUntilLogged("MitaiProxyService", string.Empty, "MiTAIProxyServerLog.log", "Login error!", true);
            Assert.Contains("Starting main worker thread", log);
            Assert.Contains("ConfigureProxy - address: net.tcp://127.0.0.1:7003/SecurityService", log);
            Assert.Contains("Login error!", log);
        }

        [Fact]
        public void DataSynchronizationServiceStartsTheSyncServiceUpToItsMessageQueue()
        {
            // ServiceMain.OnStart builds 152's SynchronizationService, whose job manager opens the MSMQ sync queue:
            // with no MSMQ here the service ends in its unhandled-exception handler at that queue
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "DataSynchronizationService", "bin", bin.Parent.Name, bin.Name, "DataSynchronizationService.exe");
            string dir = Path.Combine(Path.GetTempPath(), "DataSynchronizationService-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:\"" + Path.Combine(dir, "service.lock") + "\" -d:\"" + dir + "\" \"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = dir,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = dir;
            var service = Process.Start(start);
            var output = service.StandardOutput.ReadToEndAsync();
            var error = service.StandardError.ReadToEndAsync();
            try
            {
                Assert.True(service.WaitForExit(60000));
                string text = output.Result + error.Result;
                Assert.Contains("SynchronizationJobManager..ctor", text);
                Assert.Contains("MisyncQueue..ctor", text);
            }
            finally
            {
                if (!service.HasExited) service.Kill();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WatchDogKillsTheServiceThatAsksItTo()
        {
            // the host as the README starts it, and a process of its own under a name nothing else has
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string host = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "WatchDog", "bin", bin.Parent.Name, bin.Name, "WatchDog.exe");
            string name = "wd" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string sleeper = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", sleeper);
            var watchDog = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            var service = Process.Start(new ProcessStartInfo(sleeper, "60") { UseShellExecute = false });
            var client = jaltaRen.WatchDog.WatchDogClient.GetInstance();
            string serviceName = client.ServiceName;
            try
            {
                var listening = System.Threading.Tasks.Task.Run(() =>
                {
                    for (string line = string.Empty; line != null && !line.Contains("WatchDog listening"); line = watchDog.StandardOutput.ReadLine()) { }
                });
                Assert.True(listening.Wait(20000));
                client.ServiceName = name;
                client.KillMe();
                Assert.True(service.WaitForExit(20000));
            }
            finally
            {
                client.ServiceName = serviceName;
                if (!service.HasExited) service.Kill();
                watchDog.Kill();
                watchDog.WaitForExit(5000);
                File.Delete(sleeper);
            }
        }
    }
}
