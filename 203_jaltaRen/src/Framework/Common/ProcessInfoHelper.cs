/*
 * Builds a multi-line text snapshot of the running process for diagnostics. The snapshot covers
 * start time and uptime, virtual and private memory in megabytes, CPU time, thread and
 * loaded-assembly counts, and thread-pool worker limits. GetProcessInfo opens the current Process
 * once and hands it, with a single StringBuilder, to each Log helper in turn; each helper appends
 * its own tab-indented lines. Thread-pool figures are added after the Process is disposed.
 * CurrentProcessName separately resolves a display name through a chain of fallbacks.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common
{
    public class ProcessInfoHelper
    {
        /// <summary>
        /// Any exception while gathering the data is swallowed, and the method returns an empty
        /// string. retValue is assigned only after every section has been appended, so callers get
        /// either the whole report or nothing, never a partial one.
        /// </summary>
        public static string GetProcessInfo()
        {
            string retValue = string.Empty;
            try
            {
                //List the Process Name and Command
                StringBuilder logBuilder = new StringBuilder();

                logBuilder.AppendLine(@"Server Process info as of right now.");
                // The Process object is disposed before the thread-pool section, which reads only
                // static ThreadPool state and does not need it.
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    LogUptime(currentProcess, ref logBuilder);
                    LogVirtualMemorySize(currentProcess, ref logBuilder);
                    LogMemoryInformation(currentProcess, ref logBuilder);
                    LogCPUInformation(currentProcess, ref logBuilder);
                }

                //log thread pool info
                LogThreadPoolInformation(ref logBuilder);

                retValue = logBuilder.ToString();
            }
            catch (Exception)
            {
            }

            return retValue;
        }

        /// <summary>
        /// Hours are rebuilt as Days*24 + Hours so that CPU time over a day is not wrapped: 1 day 2
        /// h 3 min 4 s prints as 26h:03m:04s. The 00 format pads to at least two digits, so 5
        /// minutes shows as 05 and 120 hours stays 120.
        /// </summary>
        private static void LogCPUInformation(Process proc, ref StringBuilder sb)
        {
            //log CPU totals in hours, minutes, and seconds.
            sb.AppendLine(
                string.Format(
                    "\t\t\t\tProcess CPU Info. Total Processor Time {0:00}h:{1:00}m:{2:00}s. User Time: {3:00}h:{4:00}m:{5:00}s.",
                    proc.TotalProcessorTime.Hours + (proc.TotalProcessorTime.Days * 24),
                    proc.TotalProcessorTime.Minutes,
                    proc.TotalProcessorTime.Seconds,
                    proc.UserProcessorTime.Hours + (proc.UserProcessorTime.Days * 24),
                    proc.UserProcessorTime.Minutes,
                    proc.UserProcessorTime.Seconds
                )
            );

            //Log the Thread and Assembly counts
            sb.AppendLine(
                string.Format(
                    "\t\t\t\tProcess Thread Count {0}, Loaded Assemblies Count {1}",
                    proc.Threads.Count,
                    AppDomain.CurrentDomain.GetAssemblies().Length
                )
            );
        }

        /// <summary>
        /// Both byte counts are divided by 1024*1024 to get megabytes, shown to three decimals; for
        /// example, 52428800 bytes prints as 50.000 MB.
        /// </summary>
        private static void LogMemoryInformation(Process proc, ref StringBuilder sb)
        {
            //Meg of Memory using
            double sysmemusage = Convert.ToDouble( proc.PagedSystemMemorySize64 );
            sysmemusage = sysmemusage / (1024 * 1024);

            double memusage = Convert.ToDouble( proc.PrivateMemorySize64 );
            memusage = memusage / (1024 * 1024);
            sb.AppendLine(
                string.Format(
                    "\t\t\t\tProcess Memory Info. Current Private Memory Size {0:0.000} MB. Peak System Memory Size: {1:0.000} MB",
                    memusage,
                    sysmemusage
                )
            );
        }

        /// <summary>
        /// Applies the same byte-to-megabyte conversion as the private memory line, here to the
        /// current and peak virtual memory sizes.
        /// </summary>
        private static void LogVirtualMemorySize(Process proc, ref StringBuilder sb)
        {
            //Meg of Memory using
            double sysvirtualmemsize = Convert.ToDouble( proc.VirtualMemorySize64 );
            sysvirtualmemsize = sysvirtualmemsize / (1024 * 1024); //convert to MB

            //Meg of Memory using
            double virtualmemusage = Convert.ToDouble( proc.PeakVirtualMemorySize64 );
            virtualmemusage = virtualmemusage / (1024 * 1024);
            sb.AppendLine(
                string.Format(
                    "\t\t\t\tProcess Memory Info. Current Virtual Memory Size {0:0.000} MB. Peak VM Size: {1:0.000} MB",
                    sysvirtualmemsize,
                    virtualmemusage
                )
            );
        }

        /// <summary>
        /// Uptime is local now minus the process start time. Only whole days, hours and minutes are
        /// printed, so 26 h 30 min 50 s reads 1 day(s) 2 hour(s) 30 minute(s).
        /// </summary>
        private static void LogUptime(Process proc, ref StringBuilder sb)
        {
            // Process Uptime
            TimeSpan uptime;
            DateTime now = DateTime.Now;
            uptime = now.Subtract( proc.StartTime );
            sb.AppendLine(
                string.Format(
                    "\t\t\t\tStart Time: {0}. Uptime {1} day(s) {2} hour(s) {3} minute(s).",
                    proc.StartTime,
                    uptime.Days,
                    uptime.Hours,
                    uptime.Minutes
                )
            );
        }

        /// <summary>
        /// Reads the pool's minimum, maximum and currently available counts; only the worker-thread
        /// figures go into the report line.
        /// </summary>
        private static void LogThreadPoolInformation(ref StringBuilder sb)
        {
            int minWorkerThreads;
            int minIOCPThreads;
            int maxWorkerThreads;
            int maxIOCPThreads;
            int availWorkerThreads = 0;
            int availIOCPThreads;

            System.Threading.ThreadPool.GetMinThreads(out minWorkerThreads, out minIOCPThreads);
            System.Threading.ThreadPool.GetMaxThreads(out maxWorkerThreads, out maxIOCPThreads);
            System.Threading.ThreadPool.GetAvailableThreads(out availWorkerThreads, out availIOCPThreads);

            sb.AppendLine(
                string.Format(
                    "\t\t\t\tThread Pool. Min Worker Threads: {0}, Max Worker Threads: {1}, Available Worker Threads: {2}",
                    minWorkerThreads,
                    maxWorkerThreads,
                    availWorkerThreads
                )
            );
        }

        /// <summary>
        /// Never returns null or empty. It tries the process name, then the entry assembly's name,
        /// then the literal UNKNOWN. Each failing attempt is logged, and the next one is tried.
        /// </summary>
        public static string CurrentProcessName
        {
            get
            {
                string process = string.Empty;
                try
                {
                    // First try to get the name from the current process
                    using (Process currentProcess = Process.GetCurrentProcess())
                    {
                        process = currentProcess.ProcessName;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }

                if (string.IsNullOrEmpty(process))
                {
                    try
                    {
                        // fallback to the entry assembly
                        System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetEntryAssembly();
                        // GetEntryAssembly returns null when there is no managed entry point, and
                        // in that case the AppDomain's friendly name is used instead.
                        process = currentAssembly == null
                                      ? AppDomain.CurrentDomain.FriendlyName
                                      : currentAssembly.GetName().Name;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }

                if (string.IsNullOrEmpty(process))
                {
                    process = "UNKNOWN";
                }

                return process;
            }
        }
    }
}
