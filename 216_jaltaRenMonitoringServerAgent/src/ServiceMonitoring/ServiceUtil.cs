/*
 * Extension helpers over ServiceController that read a service's settings from the 32-bit registry
 * view under SYSTEM\CurrentControlSet\Services: the executable name from ImagePath and the startup
 * type from Start. GetRelatedProcesses uses that executable name to find matching processes.
 * KillProcess kills each of them in turn and waits up to PostKillSleep for each to exit.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.IO;
using Properties = jaltaRen.Monitoring.ServerAgent.Properties;

namespace jaltaRen.Monitoring.ServerAgent.ServiceMonitoring
{
    public static  class ServiceUtil
    {
        public static void KillProcess(this System.ServiceProcess.ServiceController aController)
        {
            Log("Killing service {0}", aController.ServiceName);
            string processName = GetProcessName(aController);
            Log("Searching for processes with starting name {0}", processName);
            ICollection<Process> processes = GetRelatedProcesses(aController);
            foreach(var process in processes)
            {
                string processDescription = string.Format("{0}-{1}", process.Id, process.ProcessName);
                Log("Issuing kill to process {0}", processDescription);
                process.Kill();
                // The default PostKillSleep of 0.2 s gives a 200 ms wait; a timeout only logs a
                // warning and the loop goes on to the next process.
                if (!process.WaitForExit((int) Properties.Settings.Default.PostKillSleep.TotalMilliseconds))
                {
                    Log(Level.Warn, "Kill to {0} exceeded timeout of {1}", processDescription,
                        Properties.Settings.Default.PostKillSleep);
                }
            }
        }

        public static string GetProcessNameFrom(string serviceName)
        {
            using(RegistryKey serviceKey = OpenServiceKey(serviceName))
            {
                string imagePath = serviceKey.GetValue("ImagePath").ToString();
                string executable = PathConvert.ExtractFileName(imagePath);
                // The extension is dropped because Process.ProcessName has none, which lets
                // GetRelatedProcesses compare names directly.
                return Path.GetFileNameWithoutExtension(executable);
            }
        }

        public static StartupType GetStartupType(this System.ServiceProcess.ServiceController aController)
        {
            using (RegistryKey serviceKey = OpenServiceKey(aController.ServiceName))
            {
                // The registry Start value is cast straight to the enum, whose members carry the
                // same codes.
                return (StartupType)serviceKey.GetValue("Start");
            }
        }

        public static ICollection<Process> GetRelatedProcesses(this System.ServiceProcess.ServiceController aController)
        {
            string processName = GetProcessName(aController);
            string processNameVshost = processName + ".vshost";
            // Matches by name without regard to case, so every process running that executable is
            // included, plus its ".vshost" variant.
            ICollection<Process> processes = Process.GetProcesses().Where(aProcess => aProcess.ProcessName.Equals(processName, System.StringComparison.InvariantCultureIgnoreCase) ||
                                aProcess.ProcessName.Equals(processNameVshost, System.StringComparison.InvariantCultureIgnoreCase)).ToList();
            return processes;
        }

        private static RegistryKey OpenServiceKey(string aServiceName)
        {
            return Registry.LocalMachine.OpenSubKey32Bit("SYSTEM\\CurrentControlSet\\Services\\" + aServiceName);
        }

        private static string GetProcessName(this System.ServiceProcess.ServiceController aController)
        {
            return GetProcessNameFrom(aController.ServiceName);
        }

        private static void Log(string aMessage, params object[] aParams)
        {
            Log(Level.Info, aMessage, aParams);
        }

        private static void Log(Level aLogLevel, string aMessage, params object[] aParams)
        {
            Logger.Log(aLogLevel, new Token(typeof(ServiceUtil)), aMessage, aParams);
        }

        /// <summary>
        /// Values equal the registry Start codes, for example 4 for Disabled.
        /// </summary>
        public enum StartupType
        {
            Boot  = 0,
            System = 1,
            Automatic = 2,
            Manual = 3,
            Disabled = 4
        }
    }
}
