/*
 * Logs a periodic snapshot of process memory, CLR heap sizes, available system memory and thread
 * count at debug level from a background thread. StartMonitoringThread raises a run flag and
 * launches the thread. Run creates every counter once, then reads and formats them each round
 * until StopMonitoring clears the flag, sleeping the configured interval between rounds. Each
 * counter created is kept in a per-thread list that Run disposes when it exits. A counter that
 * cannot be created becomes null and prints as "0 Bytes" or -1 rather than stopping the trace.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using ConfigService.Properties;

namespace ConfigService
{
    public static class MemoryMonitor
    {
        /// <summary>
        /// Run checks this before every round, so after StopMonitoring the thread ends within about
        /// one sleep interval.
        /// </summary>
        private static bool mIsRunning;

        // Counters created by the monitor thread, released when its Run method exits.
        [ThreadStatic]
        private static List<PerformanceCounter> mCounters;

        /// <summary>
        /// The flag is set before the thread starts so that Run's first loop check sees true.
        /// Calling this again starts another thread, which builds its own counter list because the
        /// list is thread-static.
        /// </summary>
        public static void StartMonitoringThread()
        {
            mIsRunning = true;
            new Thread(Run) { Name = "Memory Monitor Thread", IsBackground = true }.Start();
        }

        /// <summary>
        /// Only clears the flag and returns without waiting. The thread finishes its current sleep,
        /// leaves the loop and disposes its counters in Run's finally block.
        /// </summary>
        public static void StopMonitoring()
        {
            mIsRunning = false;
        }

        private static void Run()
        {
            Token logToken = new Token(typeof(MemoryMonitor));

            try
            {
                // The process name serves as the instance name for both the CLR memory and Process
                // categories.
                string lInstance = Process.GetCurrentProcess().ProcessName;
                //CLR level memory counters
                PerformanceCounter lLargeObjectHeap = CreateClrMemCounter("Large Object Heap size", lInstance);
                PerformanceCounter lGen2Heap = CreateClrMemCounter("Gen 2 heap size", lInstance);
                PerformanceCounter lGen1Heap = CreateClrMemCounter("Gen 1 heap size", lInstance);
                PerformanceCounter lGen0Heap = CreateClrMemCounter("Gen 0 heap size", lInstance);
                PerformanceCounter lByteInAllHeaps = CreateClrMemCounter("# Bytes in all Heaps", lInstance);

                //Process level memory counters
                PerformanceCounter lWorkingSetPeak = CreateProcessCounter("Working Set Peak", lInstance);
                PerformanceCounter lWorkingSetPrivate = CreateProcessCounter("Working Set - Private", lInstance);
                PerformanceCounter lWorkingSet = CreateProcessCounter("Working Set", lInstance);
                PerformanceCounter lVirtualBytesPeak = CreateProcessCounter("Virtual Bytes Peak", lInstance);
                PerformanceCounter lVirtualBytes = CreateProcessCounter("Virtual Bytes", lInstance);
                PerformanceCounter lPrivateBytes = CreateProcessCounter("Private Bytes", lInstance);

                //System level counters
                PerformanceCounter lAvailableBytes = CreateCounter("Memory", "Available Bytes", "");

                //Thread counters
                PerformanceCounter lThreadCount = CreateProcessCounter("Thread Count", lInstance);

                while (mIsRunning)
                {
                    // Counters are read only when debug logging is enabled. Otherwise each round
                    // just sleeps, so the counters stay created but idle.
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        // A failure while reading or formatting is logged, and the loop carries on
                        // to the next round instead of ending the thread.
                        try
                        {
                            Logger.Log(Level.DEBUG, logToken, @"MEMORY TRACE:
                                *** Process Memory ***
                                Private Bytes: {0}
                                Virtual Bytes: {1}
                                Virtual Bytes Peak: {2}
                                Working Set: {3}
                                Working Set - Private: {4}
                                Working Set Peak: {5}
                                *** .NET Memory ***
                                Bytes in all Heaps: {6}
                                Gen 0 heap size: {7}
                                Gen 1 heap size: {8}
                                Gen 2 heap size: {9}
                                Large Object Heap size: {10}
                                *** System Memory ***
                                Available Bytes: {11}
                                *** Threads ***
                                Thread count: {12}
                                ",
                                GetFormattedCounterBytes(lPrivateBytes),
                                GetFormattedCounterBytes(lVirtualBytes),
                                GetFormattedCounterBytes(lVirtualBytesPeak),
                                GetFormattedCounterBytes(lWorkingSet),
                                GetFormattedCounterBytes(lWorkingSetPrivate),
                                GetFormattedCounterBytes(lWorkingSetPeak),
                                GetFormattedCounterBytes(lByteInAllHeaps),
                                GetFormattedCounterBytes(lGen0Heap),
                                GetFormattedCounterBytes(lGen1Heap),
                                GetFormattedCounterBytes(lGen2Heap),
                                GetFormattedCounterBytes(lLargeObjectHeap),
                                GetFormattedCounterBytes(lAvailableBytes),
                                GetCounterValue(lThreadCount));
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, logToken, "LogMemoryInformation - MEMORY TRACE is not working. This is not a critical problem however the performance counter on this machine are not functioning correctly.  Error: {0}", ex);
                        }
                    }

                    // The configured setting is passed straight to Thread.Sleep, so it sets the
                    // gap between snapshots and the worst-case delay before a stop takes effect.
                    Thread.Sleep(Settings.Default.MemoryTraceLoggingInterval);
                }
            }
            catch (Exception ex)
            {
                // Reached when setup before the loop throws, for example while getting the process
                // name. The thread then ends without retrying.
                Logger.Log(Level.ERROR, logToken, "There was a problem setting up the MEMORY TRACE.  This is not a critical problem.  Error is: {0}", ex);
            }
            finally
            {
                // This runs on the monitor thread, so it sees the list that this thread's
                // CreateCounter calls filled. The list is still null if no counter was ever
                // created.
                if (mCounters != null)
                {
                    foreach (PerformanceCounter lCounter in mCounters)
                        lCounter.Dispose();
                    mCounters = null;
                }
            }
        }

        /// <summary>
        /// Accepts any counter despite the parameter name. A null counter gives -1, which
        /// FormatBytes prints as "0 Bytes".
        /// </summary>
        private static string GetFormattedCounterBytes(PerformanceCounter lPrivateBytes)
        {
            return FormatBytes(GetCounterValue(lPrivateBytes));
        }

        private static PerformanceCounter CreateClrMemCounter(string aCounterName, string aInstanceName)
        {
            return CreateCounter(".NET CLR Memory", aCounterName, aInstanceName);
        }

        private static PerformanceCounter CreateProcessCounter(string aCounterName, string aInstanceName)
        {
            return CreateCounter("Process", aCounterName, aInstanceName);
        }

        /// <summary>
        /// On failure it logs the category and counter name and returns null, so one unavailable
        /// counter does not stop the others. Only counters that were created are added to the
        /// thread-static list for later disposal.
        /// </summary>
        private static PerformanceCounter CreateCounter(string aCategory, string aCounterName, string aInstanceName)
        {
            try
            {
                PerformanceCounter lCounter = new PerformanceCounter(aCategory, aCounterName, aInstanceName);
                (mCounters ?? (mCounters = new List<PerformanceCounter>())).Add(lCounter);
                return lCounter;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, new Token(typeof(MemoryMonitor)), "Performance counter unavailable - {0} - {1}:\n{2}",
                    aCategory, aCounterName, ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the counter's raw sample. -1 marks a counter that could not be created, and the
        /// thread count shows it as-is.
        /// </summary>
        private static long GetCounterValue(PerformanceCounter aCounter)
        {
            if (aCounter == null)
                return -1;

            return aCounter.RawValue;
        }

        // Converts from bytes(long) to other formats(String) used for memory
        private static string FormatBytes(long aBytes)
        {
            string lFormattedStr;

            // Thresholds are powers of 1024, tested from largest to smallest. The "##.##" format
            // keeps at most two decimals and drops a trailing point. For example, 1572864 fails
            // the GB test and passes the MB test, giving 1572864 / 1048576 = 1.5, shown as "1.5
            // MB".
            if (aBytes >= 1073741824L)
            {
                lFormattedStr = string.Format("{0:##.##} GB", Decimal.Divide(aBytes, 1073741824L));
            }
            else if (aBytes >= 1048576L)
            {
                lFormattedStr = string.Format("{0:##.##} MB", Decimal.Divide(aBytes, 1048576L));
            }
            else if (aBytes >= 1024L)
            {
                lFormattedStr = string.Format("{0:##.##} KB", Decimal.Divide(aBytes, 1024L));
            }
            else if (aBytes > 0 && aBytes < 1024L)
            {
                lFormattedStr = string.Format("{0:##.##} Bytes", (decimal)aBytes);
            }
            else
            {
                // Zero and negative values end up here, including the -1 returned for a missing
                // counter.
                lFormattedStr = "0 Bytes";
            }

            return lFormattedStr;
        }
    }
}
