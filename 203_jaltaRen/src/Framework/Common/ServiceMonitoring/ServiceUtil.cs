using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Properties;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Framework.Common.ServiceMonitoring
{
    /// <summary>
    /// Helpers for locating, killing and inspecting a service's processes; the image name and start
    /// value come from the service's registry key.
    /// </summary>
    public static class ServiceUtil
    {
        public enum StartupType { Boot = 0x0, System = 0x1, Automatic = 0x2, Manual = 0x3, Disabled = 0x4 }

        /// <summary>
        /// Kills every process whose name starts with the service's image name, not only the one
        /// running the service, so sibling or helper processes with that prefix die too.
        /// </summary>
        public static void KillProcess(this ServiceController aController)
        {
            Log("Killing service {0}", aController.ServiceName);

            //note that when a service is running in a dedicated process (as is most often the case)
            //the commandline for the process is the full command that runs the service
            //(e.g. c:\foo\Service.exe /opt:bar)
            //Rather than matching the full command, we cast a wider net and knock off
            //related processes by matching off the image name of the service,
            //which is read from the registry.
            string lProcessName = aController.GetProcessName();
            Log("Searching for processes with starting name {0}", lProcessName);
            foreach (Process lProcess in aController.GetRelatedProcesses())
            {

                string lProcessInfo
                    = String.Format(
                        "{0}-{1}",
                        lProcess.Id,
                        lProcess.ProcessName);
                Log(
                    "Issuing kill to process {0}",
                    lProcessInfo);
                // Kill is asynchronous; the wait below gives each process up to PostKillSleep to
                // exit before moving on, and a timeout is only logged, never retried.
                try
                {
                    lProcess.Kill();
                }
                catch (InvalidOperationException e)
                {
                    Log(Level.Warning, "Kill to {0} failed: {1}", lProcessInfo, e.Message);
                    continue;
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    Log(Level.Warning, "Kill to {0} failed: {1}", lProcessInfo, e.Message);
                    continue;
                }

                //wait for process to exit
                if (!lProcess.WaitForExit((int)Settings.Default.PostKillSleep.TotalMilliseconds))
                {
                    Log(
                        Level.Warning,
                        "Kill to {0} exceeded timeout of {1}",
                        lProcessInfo,
                        Settings.Default.PostKillSleep);
                }
            }
        }

        /// <summary>
        /// Quotes are stripped before taking the file name, so "\"C:\foo\Service.exe\" /opt" and
        /// C:\foo\Service.exe both yield Service. Throws if the key or ImagePath value is absent.
        /// </summary>
        public static string GetProcessNameFrom(string aServiceName)
        {
            //we want to know what actual image (exe) is being ran behind this service so that
            //we can terminate it directly instead
            //would be better to do this in via WMI but due to x64's <-> x86 arch issues, its much easier to just grab the registry
            using (RegistryKey lKey = OpenServiceKey(aServiceName))
            {
                return Path.GetFileNameWithoutExtension(lKey.GetValue("ImagePath").ToString().Replace("\"", string.Empty));
            }
        }

        public static StartupType GetStartupType(this ServiceController aController)
        {
            using (RegistryKey lKey = OpenServiceKey(aController.ServiceName))
            {
                // The registry DWORD is cast directly, so a Start value outside 0 to 4 gives an
                // unnamed enum value; a missing value throws on the unboxing cast.
                return (StartupType)lKey.GetValue("Start");
            }
        }

        public static ICollection<Process> GetRelatedProcesses(this ServiceController aController)
        {
            string lProcessName = aController.GetProcessName();
            // Prefix match and case sensitive: image name Agent also matches AgentHost. The
            // returned Process objects are not disposed here.
            return Process.GetProcesses().Where(aProcess => aProcess.ProcessName.StartsWith(lProcessName)).ToList();
        }

        public static bool IsServiceInstalled(string serviceName)
        {

            // Exact, case-sensitive comparison against the service name.
            return ServiceController.GetServices().Any(sc => sc.ServiceName.Equals(serviceName));
        }

        private static RegistryKey OpenServiceKey(string aServiceName)
        {
            // Opens the 32-bit registry view so the lookup matches from both x86 and x64
            // processes.
            return RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\" + aServiceName);
        }

        //return the image (application) name that the service controller is managing
        private static string GetProcessName(this ServiceController aController)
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
    }
}
