/*
 * Maintains performance counters for one MiTAI engine node: monitor count, pending command count,
 * thread count and command rates, plus a one-hour sliding-window count of congestion errors. The
 * static constructor installs the counters and registers the alarm counters once per process. Each
 * instance creates a counter set named after the host service and node. Its On... handlers take
 * the monitor, thread and command-queue event arguments and adjust the matching counters. If the
 * counter set cannot be created, isValid is cleared and those handlers do nothing.
 */
using System;
using System.Reflection;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Framework.Common.Diagnostics;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiPerformanceMonitor : IDisposable
    {
        private static readonly Token LoggingToken = new Token("PerformanceMonitor");
        /// <summary>
        /// Only SXERR_CONGESTION is mapped, to CongestionErrorsPerHour; UpdateMitaiAlarms ignores
        /// any other code.
        /// </summary>
        private static readonly IDictionary<MITAI_RETURN_CODE, MitaiAlarmCounters> mAlarmCounterMap = 
            new Dictionary<MITAI_RETURN_CODE, MitaiAlarmCounters>()
            {
             {MITAI_RETURN_CODE.SXERR_CONGESTION, MitaiAlarmCounters.CongestionErrorsPerHour},
            };
        
        /// <summary>
        /// Runs once per process before first use. It installs the counters when
        /// CheckCounterInstallation returns true, then registers each mapped alarm counter with a
        /// one-hour window. Failures are logged as a warning and swallowed, so instances can still
        /// be constructed.
        /// </summary>
        static MitaiPerformanceMonitor()
        {
            try
            {
                if (PerformanceHelper.CheckCounterInstallation(Assembly.GetExecutingAssembly(), true))
                {
                    PerformanceHelper.Install(Assembly.GetExecutingAssembly());
                }

                foreach (var kvp in mAlarmCounterMap)
                {
                    SlidingWindowCounterHelper<MitaiAlarmCounters>.Register(kvp.Value, TimeSpan.FromHours(1), "");
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to set up performance counters: {0}", ex.Message);
            }

        }

        private MiTAIEngine engine;

        private CounterHelper<MitaiCounters> mitaiCounters;

        /// <summary>
        /// Cleared when the counter set cannot be created; the reset and On... methods check it and
        /// become no-ops. Nothing in this class sets it back to true.
        /// </summary>
        private bool isValid = true;

        public MitaiPerformanceMonitor(MiTAIEngine hostEngine)
        {
            engine = hostEngine;
            Setup();
        }

        public void Setup()
        {
            try
            {
                // Counters are created once; a repeated Setup call only resets them.
                if (mitaiCounters == null)
                {
                    // For example, NodeID 2 with NodeName East gives "<HostServiceIdentifier> -
                    // Node 2 (East)". A null name drops the bracketed part, but an empty name
                    // yields " ()".
                    string nodeName = NodeName == null ? "" : string.Format(" ({0})", NodeName);
                    string instanceName = string.Format("{0} - Node {1}{2}", MiTAIEngine.HostServiceIdentifier, NodeID, nodeName);
                    mitaiCounters = PerformanceHelper.CreateCounterHelper<MitaiCounters>(instanceName);

                    if (mitaiCounters != null)
                    {
                        Logger.Log(Level.Info, LoggingToken, "Successfully setup performance counters for node {0}", NodeID);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, new Token(this.GetType()), "Performance counters will be disabled for {0}, node {1}", string.IsNullOrEmpty(engine.NodeName) ? "(unnamed node)" : engine.NodeName, engine.NodeID);
                        isValid = false;
                    }
                }
                Reset();

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                Logger.Log(Level.Warning, new Token(this.GetType()), "Performance counters will be disabled for {0}, node {1}", string.IsNullOrEmpty(engine.NodeName) ? "(unnamed node)" : engine.NodeName, engine.NodeID);
                isValid = false;
            }

        }


        /// <summary>
        /// Zeroes the monitor, pending command and thread counters. The first two check isValid,
        /// while the thread counter checks for null instead.
        /// </summary>
        public void Reset()
        {
            try
            {
                ResetMonitorCount();
                ResetPendingCommandCount();
                if (mitaiCounters != null)
                {
                    mitaiCounters.Reset(MitaiCounters.ThreadCount);
                }
                else
                {
                    Logger.Log(Level.Warning, LoggingToken, "mitaiCounters is NULL, make sure the corresponding Media server has a valid IP address. {0}", NodeID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to update thread count for node {1}: {0}", ex.Message, NodeID);
            }
        }

        private void ResetPendingCommandCount()
        {
            try
            {
                if (isValid)
                {
                    mitaiCounters.Reset(MitaiCounters.PendingCommandCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to reset pending command count for node {1}: {0}", ex.Message, NodeID);
            }
        }

        public void UpdateMitaiAlarms(MITAI_RETURN_CODE aReturnCode)
        {
            try
            {
                // The key check means unmapped codes are skipped rather than causing a lookup
                // exception.
                if (mAlarmCounterMap.ContainsKey(aReturnCode))
                {
                    SlidingWindowCounterHelper<MitaiAlarmCounters>.IncrementAsync(mAlarmCounterMap[aReturnCode], "");
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to Increment alarmCounter.");
            }
        }
        
        private int NodeID
        {
            get { return engine.NodeID; }
        }

        private string NodeName
        {
            get { return engine.NodeName; }
        }
        
        private void ResetMonitorCount()
        {
            try
            {
                if (isValid)
                {
                    mitaiCounters.Reset(MitaiCounters.MonitorCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to reset monitor count for node {1}: {0}", ex.Message, NodeID);
            }
        }

        /// <summary>
        /// A monitor flush sets MonitorCount straight to zero instead of decrementing once per
        /// monitor.
        /// </summary>
        public void OnMonitorsFlushed(object sender, MonitorsFlushedEventArgs args)
        {
            ResetMonitorCount();
        }

        /// <summary>
        /// Handles both thread starts and stops despite its name, keeping ThreadCount as a running
        /// total.
        /// </summary>
        public void OnThreadStarted(object sender, ThreadStateEventArgs args)
        {
            if (!isValid)
            {
                return;
            }

            try
            {
                switch (args.EventType)
                {
                    case ThreadStateEventArgs.ThreadStateEventType.ThreadStarted:
                        mitaiCounters.Increment(MitaiCounters.ThreadCount);
                        break;
                    case ThreadStateEventArgs.ThreadStateEventType.ThreadStopped:
                        mitaiCounters.Decrement(MitaiCounters.ThreadCount);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to update thread count for node {1}: {0}", ex.Message, NodeID);
            }
        }

        public void OnMonitorStateChanged(object sender, MonitorSetEventArgs args)
        {
            if (!isValid)
            {
                return;
            }

            try
            {
                if (args.MonitorSet)
                {
                    mitaiCounters.Increment(MitaiCounters.MonitorCount);
                }
                else
                {
                    mitaiCounters.Decrement(MitaiCounters.MonitorCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to update monitor count for node {1}: {0}", ex.Message, NodeID);
            }
        }

        public void OnCommandQueued(object sender, MitaiCommandQueuedEventArgs args)
        {
            if (!isValid)
            {
                return;
            }

            try
            {
                // Added raises the pending gauge and the queued rate. Removed lowers the pending
                // gauge and counts as executed. A flush zeroes the pending gauge outright.
                switch (args.EventType)
                {
                    case MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandAddedToQueue:
                        mitaiCounters.Increment(MitaiCounters.PendingCommandCount);
                        mitaiCounters.Increment(MitaiCounters.CommandsQueuedPerSecond);
                        break;
                    case MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandRemovedFromQueue:
                        mitaiCounters.Decrement(MitaiCounters.PendingCommandCount);
                        mitaiCounters.Increment(MitaiCounters.CommandsExecutedPerSecond);
                        break;
                    case MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandsFlushed:
                        ResetPendingCommandCount();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to update pending command count for node {1}: {0}", ex.Message, NodeID);
            }
        }

        /// <summary>
        /// Returns at once if the counters were never created. Otherwise it removes the three gauge
        /// instances and resets. Unlike the other methods, it rethrows after logging.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (mitaiCounters == null)
                {
                    return;
                }
                mitaiCounters.GetInstance(MitaiCounters.MonitorCount).RemoveInstance();
                mitaiCounters.GetInstance(MitaiCounters.PendingCommandCount).RemoveInstance();
                mitaiCounters.GetInstance(MitaiCounters.ThreadCount).RemoveInstance();
                Reset();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LoggingToken, "Unable to clear performance monitors: "+ex.Message);
                throw;
            }
        }
    }
}
