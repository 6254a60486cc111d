/*
 * Turns device pulses, agent state changes and schedule or configuration change notices into one
 * queue of engine events, which a single background thread drains into an adherence calculator for
 * the window [m_fromDateTime, m_toDateTime). Producers are the public Handle/Load/Reload methods,
 * the agent-state handler registered with the statistics manager and the CCS messenger callback;
 * they enqueue under a lock on the queue object and mostly signal m_engineEventEnqueued. The
 * worker first blocks on m_calculatorReadyEvent, which SetSummarizeDates or the first Pulse sets
 * once the calculator has been repositioned. Pulses and state changes stamped at or after the
 * window end wait in a next-day queue. When every known device has pulsed past that boundary, the
 * worker is stopped, the calculator and window advance one day, the next-day queue becomes the
 * live queue and a new worker is started; Dispose stops the worker and detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using Microsoft.Win32;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.DataAccess;

namespace jaltaRen.BAL.DataAnalysis.Adherence
{
    public class AdherenceEngine : IDisposable
    {
        /// <summary>
        /// Lock taken by the worker's helper methods around calculator pulses and data or schedule
        /// refreshes.
        /// </summary>
        private readonly object m_semaphore;
        /// <summary>
        /// Start of the processing window; DateTime.MinValue means the engine has not been started
        /// yet, which Pulse and the agent-state handler both test.
        /// </summary>
        private DateTime m_fromDateTime;
        /// <summary>
        /// Exclusive end of the window; in live mode it is always one day after m_fromDateTime, and
        /// events at or after it are held for the next day.
        /// </summary>
        private DateTime m_toDateTime;
        private readonly AdherenceDataCalculator m_adherenceCalculator;
        private AdherenceDataSet m_adherenceDataSet;
        private readonly StatisticMgr m_statsManager;

        /// <summary>
        /// Set after the calculator has been repositioned; the worker waits on it once before its
        /// loop, and Dispose also sets it to release that wait.
        /// </summary>
        private readonly AutoResetEvent m_calculatorReadyEvent;

        /// <summary>
        /// Live event queue; not readonly because rollover replaces it with the next-day queue, so
        /// producers lock whichever instance the field holds at that moment.
        /// </summary>
        private Queue<EngineEvent> m_engineEventsQueue;
        /// <summary>
        /// Signalled after an enqueue so the worker wakes before its one-second poll runs out.
        /// </summary>
        private readonly AutoResetEvent m_engineEventEnqueued;
        /// <summary>
        /// The worker loop runs while this is true, and the public enqueue methods ignore requests
        /// while it is false.
        /// </summary>
        private bool m_engineIsRunning;
        /// <summary>
        /// Set when a pulse lands at or after the window end; from then on every pulse checks
        /// whether all devices have crossed into the next day.
        /// </summary>
        private bool m_engineIsRepositioningOnNextDay;
        /// <summary>
        /// Manual reset: reset while the worker is dequeuing and set when it finds the queue empty,
        /// so rollover can wait for a full drain.
        /// </summary>
        private readonly ManualResetEvent m_engineQueueWasEmptied;

        /// <summary>
        /// Last server time reported by each device key; rollover waits until all of these reach
        /// the window end.
        /// </summary>
        private readonly Dictionary<Guid, DateTime> m_mediaServerLastPulseDT;
        /// <summary>
        /// Holds pulses and agent state changes stamped at or after m_toDateTime until rollover
        /// makes it the live queue.
        /// </summary>
        private Queue<EngineEvent> m_nextDayEventsQeue;
        private Thread m_engineEventProcessingThread;
        /// <summary>
        /// Time of the last "not running" error, compared against server time in Pulse to throttle
        /// that message.
        /// </summary>
        private DateTime m_lastEngineStoppedMsgLogged;

        /// <summary>
        /// Pulses are queued only while this is true; a failed start or a failed rollover clears
        /// it.
        /// </summary>
        private bool m_enqueuePulses;

        /// <summary>
        /// Starts signalled; the worker sets it after each drain and the wait thread resets it.
        /// </summary>
        private readonly AutoResetEvent m_adherenceSummarizeCompletedFlag;

        private bool m_disposed;
        // Debuging purposes
        private readonly bool m_showConsoleWriteLines;
        /// <summary>
        /// Connection used to receive change notices from the CCS server; replaced on each connect.
        /// </summary>
        private ClientRemoteMessenger m_ccsClientRemoteMessenger;



        /// <summary>
        /// Builds the synchronisation objects and queues, starts the worker, subscribes to agent
        /// state changes, resolves the database connection string and loads the shared adherence
        /// data; the engine does no processing until SetSummarizeDates or the first Pulse sets the
        /// window.
        /// </summary>
        public AdherenceEngine(StatisticMgr mgr)
        {
            // TryParse leaves the flag false when the setting is missing or not a valid boolean.
            bool.TryParse(ConfigurationManager.AppSettings["AdherenceConsoleWriteLines"], out m_showConsoleWriteLines);

            if (m_showConsoleWriteLines)
            {
                Console.WriteLine("***** Adherence engine constructor called.");
            }

            if (Logger.ShouldLog(Level.Verbose))
            {
                Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Constructor called.{0}", string.Empty);
            }

            m_engineIsRunning = false;
            m_enqueuePulses = false;
            m_disposed = false;

            m_engineEventEnqueued = new AutoResetEvent(false);
            m_engineEventsQueue = new Queue<EngineEvent>();

            m_calculatorReadyEvent = new AutoResetEvent(false);
            m_engineIsRepositioningOnNextDay = false;
            m_engineQueueWasEmptied = new ManualResetEvent(false);
            m_mediaServerLastPulseDT = new Dictionary<Guid, DateTime>();
            m_nextDayEventsQeue = new Queue<EngineEvent>();

            // The worker starts before the calculator is created further down; it stays blocked on
            // m_calculatorReadyEvent until the window is set.
            startEngineEventProcessingThread();


            mgr.RegisterAllEmployeeVoiceStateChangedEvents(agentStateChangedHandler);

            // The key may be absent, giving null, in which case the connection string falls back
            // to the config file.
            RegistryKey softwareKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"Software\jaltaRen Software Inc\ZENVAFEN\Client");
            string databaseConnNameAndPassword = string.Empty;
            if (softwareKey != null)
            {
                databaseConnNameAndPassword = (string)softwareKey.GetValue("CCSConnectionString");
            }

            // The connection string is taken from the registry when present, otherwise from the
            // connectionStrings section of the config file, managed by the DataAccess objects.
            AdherenceData.DBConnectionString = !string.IsNullOrEmpty(databaseConnNameAndPassword) ?
                databaseConnNameAndPassword : ConnectionUtilty.GetConnectionString();

            m_semaphore = new object();

            m_lastEngineStoppedMsgLogged = DateTime.MinValue;

            m_fromDateTime = DateTime.MinValue;
            m_toDateTime = DateTime.MinValue;

            m_statsManager = mgr;

            // Keeps a reference to the shared static data set that AdherenceData loads.
            m_adherenceDataSet = AdherenceData.AdherenceDataSet;

            m_adherenceCalculator = new AdherenceDataCalculator(mgr, m_showConsoleWriteLines);

            // Adherence data and scheduled employees are loaded before any event can reach the
            // calculator.
            AdherenceData.LoadAdherenceDataAndScheduledEmployees();
            // Created signalled so that a caller waiting on it before any processing is not
            // blocked.
            m_adherenceSummarizeCompletedFlag = new AutoResetEvent(true);

            if (m_showConsoleWriteLines)
            {
                Console.WriteLine("***** Adherence engine constructor finished.");
            }

            if (Logger.ShouldLog(Level.Verbose))
            {
                Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Constructor finished.{0}", string.Empty);
            }
        }

        ~AdherenceEngine()
        {
            // The finalizer takes the Dispose() path, which passes false and leaves open
            // out-of-adherence records as they are.
            Dispose();
        }

        /// <summary>The Out of Adherence Record of one employee has been modified.</summary>
        public event OutOfAdherenceRecordChangedHandler OutOfAdherenceRecordChanged
        {
            // Subscriptions pass straight to the calculator, which raises the event; the engine
            // keeps no handler list of its own.
            add { m_adherenceCalculator.OutOfAdherenceRecordChanged += value; }
            remove { m_adherenceCalculator.OutOfAdherenceRecordChanged -= value; }
        }

        /// <summary>An Actual Time Record has been modified.</summary>
        public event ActualTimeEventRecordChangedHandler ActualTimeEventRecordChanged
        {
            add { m_adherenceCalculator.ActualTimeEventRecordChanged += value; }
            remove { m_adherenceCalculator.ActualTimeEventRecordChanged -= value; }
        }

        /// <summary>
        /// The Out of Adherence Summary record has been updated due to an adjustment in a employee's out of
        /// adherence record.
        /// </summary>
        public event OutOfAdherenceSummaryChangedHandler OutOfAdherenceSummaryChanged
        {
            add { m_adherenceCalculator.OutOfAdherenceSummaryChanged += value; }
            remove { m_adherenceCalculator.OutOfAdherenceSummaryChanged -= value; }
        }

        /// <summary>
        /// Forwarded to the calculator in the same way as the events above.
        /// </summary>
        public event EmployeeAdherenceChangedHandler EmployeeAdherenceChanged
        {
            add { m_adherenceCalculator.EmployeeAdherenceChanged += value; }
            remove { m_adherenceCalculator.EmployeeAdherenceChanged -= value; }
        }

        /// <summary>
        /// Set by the worker each time it empties the queue and reset by the wait thread started
        /// from WaitForSummarizeRecordProcessingToComplete, so callers can WaitOne on it.
        /// </summary>
        public AutoResetEvent AdherenceSummarizeCompletedFlag
        {
            get { return m_adherenceSummarizeCompletedFlag; }
        }

        /// <summary>
        /// Widens the dates to whole days, e.g. from 3 March 14:00 to 5 March 09:00 gives [3 March
        /// 00:00, 6 March 00:00); on success the flags are set and the worker released, and because
        /// m_fromDateTime is no longer MinValue the first Pulse does not restart the engine.
        /// </summary>
        public void SetSummarizeDates(DateTime fromDate, DateTime toDate)
        {
            m_fromDateTime = fromDate.Date;
            m_toDateTime = toDate.Date.AddDays(1);
            try
            {
                m_adherenceCalculator.RepositionOnNewDateTime(m_fromDateTime, m_toDateTime);
                m_engineIsRunning = true;
                m_enqueuePulses = true;
                m_calculatorReadyEvent.Set();
            }
            catch (Exception e)
            {
                string errMsg = "Adherence engine failed to start: " + e.Message + Environment.NewLine + e.StackTrace;
                Console.WriteLine("***** " + errMsg);
                Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
                // On failure m_calculatorReadyEvent is not set, so the worker stays blocked at its
                // initial wait.
                m_engineIsRunning = false;
            }
        }

        /// <summary>
        /// Queues a schedule refresh when the event touches the window; the comparisons are
        /// inclusive, so with a window of [4 May, 5 May) an event from 5 May 00:00 to 01:00 still
        /// passes because its start equals m_toDateTime.
        /// </summary>
        public void HandleScheduledEventChanged(Guid employeeID, DateTime eventStart, DateTime eventEnd)
        {
            if (m_engineIsRunning)
            {
                if (eventStart <= m_toDateTime && eventEnd >= m_fromDateTime)
                {
                    EngineEvent newEvent = new EngineEvent(EngineEventType.ScheduledEventRefresh, employeeID);
                    lock (m_engineEventsQueue)
                    {
                        m_engineEventsQueue.Enqueue(newEvent);
                    }
                    // The signal is raised after the lock is released so the worker can dequeue at
                    // once.
                    m_engineEventEnqueued.Set();
                }
            }
        }

        /// <summary>
        /// Handles an event that may have moved between employees and times; each affected employee
        /// gets its own refresh request, keyed by employee ID.
        /// </summary>
        public void HandleScheduledEventChanged(Guid oldEmployeeID,
            Guid newEmployeeID,
            DateTime oldEventStart, DateTime oldEventEnd,
            DateTime newEventStart, DateTime newEventEnd)
        {
            if (m_engineIsRunning)
            {
                // A move between employees checks the old and new spans separately, queuing the
                // old employee for the old span and the new employee for the new span.
                if (oldEmployeeID != newEmployeeID)
                {
                    if (oldEventStart <= m_toDateTime && oldEventEnd >= m_fromDateTime)
                    {
                        EngineEvent newEvent = new EngineEvent(EngineEventType.ScheduledEventRefresh, oldEmployeeID);
                        lock (m_engineEventsQueue)
                        {
                            m_engineEventsQueue.Enqueue(newEvent);
                        }
                        m_engineEventEnqueued.Set();
                    }

                    if (newEventStart <= m_toDateTime && newEventEnd >= m_fromDateTime)
                    {
                        EngineEvent newEvent = new EngineEvent(EngineEventType.ScheduledEventRefresh, newEmployeeID);
                        lock (m_engineEventsQueue)
                        {
                            m_engineEventsQueue.Enqueue(newEvent);
                        }
                        m_engineEventEnqueued.Set();
                    }

                }
                else if (oldEventStart <= m_toDateTime && oldEventEnd >= m_fromDateTime || newEventStart <= m_toDateTime && newEventEnd >= m_fromDateTime)
                {
                    EngineEvent newEvent = new EngineEvent(EngineEventType.ScheduledEventRefresh, oldEmployeeID);
                    lock (m_engineEventsQueue)
                    {
                        m_engineEventsQueue.Enqueue(newEvent);
                    }
                    m_engineEventEnqueued.Set();
                }
            }
        }

        /// <summary>
        /// Only queues a request; the reload itself runs on the worker thread under m_semaphore,
        /// and the request is dropped while the engine is not running.
        /// </summary>
        public void LoadAdherenceConfiguration()
        {
            if (m_engineIsRunning)
            {
                EngineEvent newEvent = new EngineEvent(EngineEventType.AdherenceDataRefresh);
                lock (m_engineEventsQueue)
                {
                    m_engineEventsQueue.Enqueue(newEvent);
                }
                m_engineEventEnqueued.Set();
            }
        }

        /// <summary>
        /// Same pattern as LoadAdherenceConfiguration: the reload of scheduled employees happens
        /// later on the worker thread.
        /// </summary>
        public void ReloadScheduledEmployees()
        {
            if (m_engineIsRunning)
            {
                EngineEvent newEvent = new EngineEvent(EngineEventType.EmployeeRefresh);
                lock (m_engineEventsQueue)
                {
                    m_engineEventsQueue.Enqueue(newEvent);
                }
                m_engineEventEnqueued.Set();
            }
        }



        /// <summary>
        /// The first call with no window starts the engine on the server's day, then each pulse
        /// records its device's time, may trigger rollover and is routed to the live or next-day
        /// queue by its time; calls taking over 1.5 seconds are logged.
        /// </summary>
        public void Pulse(Guid devicePkey, DateTime serverTime)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            if (m_fromDateTime == DateTime.MinValue)
            {
                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine("***** Adherence engine received first pulse.");
                }

                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received first pulse.{0}", string.Empty);
                }

                // We did not attempt to start the engine when we initialized it.
                // We need our process's start time to be at or shortly after the time of the first pulse
                // received. We detect it here.

                m_engineIsRunning = true;
                m_enqueuePulses = true;
                // Window is the server's calendar day: a first pulse at 10 June 08:15 gives [10
                // June 00:00, 11 June 00:00).
                m_fromDateTime = serverTime.Date;
                m_toDateTime = m_fromDateTime.AddDays(1);
                try
                {
                    m_adherenceCalculator.RepositionOnNewDateTime(m_fromDateTime, m_toDateTime);

                    // when running live and licensed for Contact Centre Scheduling, connect to the CCS server
                    if (Global.IsRunningInLiveRealtimeMode && Global.License.IsLicensedForContactCentreScheduling)
                    {
                        ConnectToCCSServer();
                    }
                    // Set only after repositioning and the optional CCS connection attempt;
                    // ConnectToCCSServer logs its own errors, so only a calculator failure reaches
                    // the catch below.
                    m_calculatorReadyEvent.Set();
                }
                catch (Exception e)
                {
                    string errMsg = "Adherence engine failed to start: " + e.Message + Environment.NewLine + e.StackTrace;
                    if (m_showConsoleWriteLines)
                    {
                        Console.WriteLine("***** " + errMsg);
                    }

                    Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
                    // m_fromDateTime is already set at this point, so later pulses do not retry
                    // the start and fall to the else branch.
                    m_engineIsRunning = false;
                    m_enqueuePulses = false;
                }
            }

            if (m_enqueuePulses)
            {
                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine($"***** Pulse received from device {devicePkey.ToString()} at {serverTime.ToString()}.");
                }

                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Pulse received from device {0} at {1}", devicePkey.ToString(), serverTime.ToString());
                }

                var pulse = new ACDRecordsPulse(devicePkey, serverTime);
                var newEvent = new EngineEvent(EngineEventType.AdherenceCalculatorPulse, pulse);

                // We track the last time a pulse was received from each known device.
                if (!m_mediaServerLastPulseDT.ContainsKey(devicePkey))
                {
                    // A device's first pulse adds it to the set that must all cross the window end
                    // before rollover.
                    m_mediaServerLastPulseDT.Add(devicePkey, serverTime);
                }
                else
                {
                    m_mediaServerLastPulseDT[devicePkey] = serverTime;
                }


                // The time is recorded first so the pulse that brings the last device across
                // midnight triggers rollover; rollover runs on this caller's thread and blocks it
                // until the worker has drained and stopped.
                if (m_engineIsRepositioningOnNextDay && allServersRolledOverToNextDay())
                {
                    handleRealTimeDateRollOver();
                }

                // The next-day lock keeps the rollover swap from running between the window check
                // and the enqueue. With a window ending 11 June 00:00, a pulse at 10 June 23:59:59
                // goes live and one at 11 June 00:00:00 goes to the next-day queue and arms
                // rollover.
                lock (m_nextDayEventsQeue)
                {
                    if (serverTime < m_toDateTime)
                    {
                        lock (m_engineEventsQueue)
                        {
                            m_engineEventsQueue.Enqueue(newEvent);
                        }
                        m_engineEventEnqueued.Set();
                    }
                    else
                    {
                        m_engineIsRepositioningOnNextDay = true;
                        m_nextDayEventsQeue.Enqueue(newEvent);
                    }
                }
            }
            else
            {
                // Log a message at most once every 15 minutes.
                if (m_engineIsRunning && m_fromDateTime != DateTime.MinValue &&
                    serverTime > m_lastEngineStoppedMsgLogged.AddMinutes(15))
                {
                    // Logs only while the running flag is set but pulses are not queued, as after
                    // a failed rollover; the MinValue start lets the first message through, and
                    // the 15 minutes are measured in server time.
                    Logger.Log(Level.Error,new Token(typeof(AdherenceEngine)), "Adherence Engine Error - The Adherence Engine is not running.");
                    m_lastEngineStoppedMsgLogged = serverTime;
                }
            }
            
            stopWatch.Stop();

            // Threshold is 1500 ms of wall-clock time spent in this call, including any rollover
            // wait.
            if (stopWatch.ElapsedMilliseconds > 1500)
            {
                Logger.Log(Level.Level2, "AdherenceEngine:Pulse() took {0} : ", stopWatch.Elapsed);
            }
        }

        /// <summary>
        /// Returns at once; the background thread polls the queue for up to about a minute and then
        /// resets AdherenceSummarizeCompletedFlag.
        /// </summary>
        public void WaitForSummarizeRecordProcessingToComplete()
        {
            Thread waitForSummarizeToCompleteThread = new Thread(waitForSummarizeToCompleteThreadMethod)
            {
                Name = "Wait For Summarize To CompleteThread",
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal // this thread is low priority so that FP remains responsive
            };

            waitForSummarizeToCompleteThread.Start();
        }

        #region Engine Event Management

        /// <summary>
        /// Worker body: after the initial ready wait it alternates between waiting briefly for
        /// events and draining the queue, dispatching each event to the matching calculator helper;
        /// m_engineIsRunning is checked only between drain rounds.
        /// </summary>
        private void processEngineEvents()
        {
            // wait until the calculator has been told it is ready to receive our forthcoming engine events.
            m_calculatorReadyEvent.WaitOne();
            while (m_engineIsRunning)
            {
                if (m_engineEventsQueue.Count == 0)
                {
                    // The one-second timeout makes the loop re-check the running flag at least
                    // once a second even when nothing is queued.
                    m_engineEventEnqueued.WaitOne(1000, false);
                }

                while (m_engineEventsQueue.Count > 0)
                {
                    // Reset per event so a rollover waiting on m_engineQueueWasEmptied stays
                    // blocked until the drain ends.
                    m_engineQueueWasEmptied.Reset();
                    EngineEvent eEvent;

                    try
                    {
                        // The lock covers only the dequeue, so producers are not held up while the
                        // calculator works.
                        lock (m_engineEventsQueue)
                        {
                            eEvent = m_engineEventsQueue.Dequeue();
                        }
                        if (eEvent.EventType == EngineEventType.AdherenceCalculatorPulse)
                        {
                            pulseAdherenceCalculator((ACDRecordsPulse)eEvent.EventParameter);
                        }
                        else if (eEvent.EventType == EngineEventType.AgentStateChange)
                        {
                            processAgentStateChange((AgentStateChange)eEvent.EventParameter);
                        }
                        else if (eEvent.EventType == EngineEventType.AdherenceDataRefresh)
                        {
                            loadAdherenceConfiguration();
                        }
                        else if (eEvent.EventType == EngineEventType.EmployeeRefresh)
                        {
                            loadScheduledEmployees();
                        }
                        else if (eEvent.EventType == EngineEventType.ScheduledEventRefresh)
                        {
                            reLoadEmployeeSchedule((Guid)eEvent.EventParameter);
                        }
                        else if (eEvent.EventType == EngineEventType.AllScheduledEventsRefresh)
                        {
                            reLoadAllEmployeeSchedules();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failing event is dropped after logging and the loop goes on with the
                        // next one.
                        string errMsg = ex.Message + Environment.NewLine + ex.StackTrace;
                        if (m_showConsoleWriteLines)
                        {
                            Console.WriteLine("***** " + errMsg);
                        }

                        Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
                    }
                }
                // Set even when no events were processed; being manual reset, it stays set until
                // the next dequeue.
                m_engineQueueWasEmptied.Set();
                m_adherenceSummarizeCompletedFlag.Set();
            }
        }

        /// <summary>
        /// True when each device seen so far has last pulsed at or after the window end, and also
        /// true when none is known. With the end at 11 June 00:00 and last pulses at 11 June
        /// 00:00:05 and 10 June 23:59:58, the result is false.
        /// </summary>
        bool allServersRolledOverToNextDay()
        {
            bool allRolledOver = true;
            foreach (var serverPulseTime in m_mediaServerLastPulseDT.Values)
            {
                if (serverPulseTime < m_toDateTime)
                {
                    allRolledOver = false;
                    break;
                }
            }

            return allRolledOver;
        }

        /// <summary>
        /// Order matters: wait for a drained queue, stop and join the worker, reposition the
        /// calculator, then advance the window and swap the queues, and finally restart the worker
        /// and release it.
        /// </summary>
        private void handleRealTimeDateRollOver()
        {
            try
            {
                // first make sure the current engine queue has been emptied.
                m_engineQueueWasEmptied.WaitOne();

                // tell thread that runs the engine events to finish up
                m_engineIsRunning = false;
                // The worker leaves its loop after the current drain round; the join means no
                // worker is reading the old queue during the swap.
                m_engineEventProcessingThread.Join();

                // The calculator moves first, using the old window end as its new start, before
                // the window fields are changed.
                m_adherenceCalculator.RepositionOnNewDateTime(m_toDateTime, m_toDateTime.AddDays(1));

                // now move the next day engine events to the current engine event queue
                lock (m_nextDayEventsQeue)
                {
                    // Example: [10 June, 11 June) becomes [11 June, 12 June).
                    m_fromDateTime = m_toDateTime;
                    m_toDateTime = m_fromDateTime.AddDays(1);
                    // Held events become the live queue in arrival order, and a fresh queue takes
                    // any events for the following day.
                    m_engineEventsQueue = m_nextDayEventsQeue;
                    m_nextDayEventsQeue = new Queue<EngineEvent>();
                }
            }
            catch (Exception e)
            {
                string errMsg = "Adherence engine failed to rollover to the next day: " + e.Message + Environment.NewLine + e.StackTrace;
                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine("***** " + errMsg);
                }

                Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
                // On failure both flags are cleared, but the block below still runs and sets the
                // running flag again with pulses left off.
                m_engineIsRunning = false;
                m_enqueuePulses = false;
            }

            lock ((object)m_engineIsRepositioningOnNextDay)
            {
                // Runs after success or failure: rollover is no longer pending, a new worker is
                // started, and setting the ready event lets it pass its initial wait.
                m_engineIsRepositioningOnNextDay = false;
                // start up thread again
                m_engineIsRunning = true;
                startEngineEventProcessingThread();
                m_calculatorReadyEvent.Set();
            }

        }

        /// <summary>
        /// Each call creates a new thread and overwrites the field; the constructor and rollover
        /// are the callers.
        /// </summary>
        private void startEngineEventProcessingThread()
        {
            m_engineEventProcessingThread = new Thread(processEngineEvents)
            {
                IsBackground = true,
                Name = "Adherence Engine",
                Priority = ThreadPriority.BelowNormal // this thread is low priority so that FP remains responsive
            };
            m_engineEventProcessingThread.Start();
        }

        private void loadAdherenceConfiguration()
        {
            // The shared AdherenceData is reloaded before the calculator reads it, both under
            // m_semaphore.
            lock (m_semaphore)
            {
                AdherenceData.LoadAdherenceData();
                m_adherenceCalculator.LoadAdherenceData();
            }
        }

        private void loadScheduledEmployees()
        {
            lock (m_semaphore)
            {
                // Same order for employees: the shared list is reloaded first, then the calculator
                // refreshes from it.
                AdherenceData.LoadScheduledEmployees();
                m_adherenceCalculator.RefreshEmployees();
            }
        }

        private void reLoadEmployeeSchedule(Guid employeeID)
        {
            lock (m_semaphore)
            {
                // Refreshes one employee's schedule, the ID coming from a ScheduledEventRefresh
                // event.
                m_adherenceCalculator.RefreshEmployeeSchedule(employeeID);
            }
        }

        private void reLoadAllEmployeeSchedules()
        {
            lock (m_semaphore)
            {
                // Reloads every employee's schedule, used for bulk, forced and mass-recurrence
                // changes.
                m_adherenceCalculator.RefreshAllEmployeeSchedules();
            }
        }

        private void pulseAdherenceCalculator(ACDRecordsPulse recordsPulse)
        {
            lock (m_semaphore)
            {
                // The pulse carries the device key and server time taken when Pulse was called.
                m_adherenceCalculator.Pulse(recordsPulse);
            }
        }

        private void processAgentStateChange(AgentStateChange agentStateChange)
        {
            // Unlike the other helpers this takes no m_semaphore lock; it is called from the
            // worker's dispatch.
            m_adherenceCalculator.HandleAgentStateChanged(agentStateChange);
        }
        #endregion

        /// <summary>
        /// Builds an AgentStateChange from the device and agent, ignoring off-board media and
        /// agents without an extension. Before the engine starts the change goes straight to the
        /// calculator's past changes; after that it is queued live or for the next day by its time.
        /// </summary>
        private void agentStateChangedHandler(object sender, AgentStateChangedEventArgs e)
        {
            var deviceAgentStr = (Device)sender;
            var agent = e.Agent;
            var agentExtn = agent.AssocExtn;

            // Don't log off board media activity.
            if (agent != null && MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
            {
                return;
            }

            if (agentExtn == null)
            {
                Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "AdherenceEngine::agentStateChangedHandler - extension for agent {0} is NULL", e.Agent.ID);
                return;
            }
            // The reason code stays Guid.Empty unless the agent is in MKB or DND with the matching
            // extension flag set and a code present.
            short agentState = (short)agent.GetOverridingState();
            Guid reasonCodePKey = Guid.Empty;
            // grab the exemption reason code
            if (agentExtn.IsMKB && agentState == (short)jaltaRen.BAL.DataAnalysis.AgentStates.MKB)  // Aux
            {
                if (agentExtn.MKBCode != null)
                {
                    reasonCodePKey = agentExtn.MKBCode.PKey;
                }
            }
            else if (agentExtn.IsDND && agentState == (short)jaltaRen.BAL.DataAnalysis.AgentStates.DND)         // DND
            {
                if (agentExtn.DNDCode != null)
                {
                    reasonCodePKey = agentExtn.DNDCode.PKey;
                }
            }

            var change = new AgentStateChange(deviceAgentStr.PKey, e.Agent.MediaServer.PKey,
                e.CurrentTime, (AgentStates)agentState, reasonCodePKey);

            if (m_showConsoleWriteLines)
            {
                Console.WriteLine($"***** Agent state change received {change.DateTimeOfChange}, {change.EmployeeID}, {change.AgentState}, {change.MediaPkey}, {change.ReasonCode}.");
            }

            // No window yet means no pulse has started the engine, so the change is stored with
            // the calculator rather than queued.
            if (m_fromDateTime == DateTime.MinValue)
            {
                m_adherenceCalculator.AddPastAgentStateChange(change);
                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)),
                        "Agent state change enqueued to the PastAgentStateChanges {0}, {1}, {2}, {3}, {4}.",
                        change.DateTimeOfChange, change.EmployeeID, change.AgentState.ToString(), change.MediaPkey, change.ReasonCode);
                }
            }
            else
            {
                // Same boundary as pulses, but a late state change does not arm rollover; only
                // pulses set m_engineIsRepositioningOnNextDay.
                if (e.CurrentTime < m_toDateTime)
                {
                    lock (m_engineEventsQueue)
                    {
                        EngineEvent newEvent = new EngineEvent(EngineEventType.AgentStateChange, change);
                        m_engineEventsQueue.Enqueue(newEvent);
                    }
                    m_engineEventEnqueued.Set();
                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)),
                            "Agent state change enqueued to the EngineEventsQueue {0}, {1}, {2}, {3}, {4}.",
                            change.DateTimeOfChange, change.EmployeeID, change.AgentState.ToString(), change.MediaPkey, change.ReasonCode);
                    }
                }
                else
                {
                    lock (m_nextDayEventsQeue)
                    {
                        EngineEvent newEvent = new EngineEvent(EngineEventType.AgentStateChange, change);
                        m_nextDayEventsQeue.Enqueue(newEvent);
                    }
                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)),
                            "Agent state change enqueued to the NextDayEventsQueue {0}, {1}, {2}, {3}, {4}.",
                            change.DateTimeOfChange, change.EmployeeID, change.AgentState.ToString(), change.MediaPkey, change.ReasonCode);
                    }
                }
            }
        }

        /// <summary>
        /// Drops any earlier connection, connects as a Monitor client to the enterprise address,
        /// starts the periodic connection test and then subscribes to adherence notices; errors are
        /// logged and not rethrown.
        /// </summary>
        private void ConnectToCCSServer()
        {
            try
            {
                // only allow one connection per messenger.
                if (m_ccsClientRemoteMessenger != null)
                {
                    m_ccsClientRemoteMessenger.DisconnectFromCCSServer();
                }

                string ccsServerIPAddress = Settings.Common.EnterpriseIPAddress;

                var messenger = new ClientRemoteMessenger();
                messenger.ConnectToCCSServer(ClientType.Monitor, ccsServerIPAddress,
                    42440, ccsServerIPAddress);

                // periodically check the client connection and attempt to reconnect if it is down
                messenger.TestConnectionIntermittently();

                // The field and subscription change only after the connect calls succeed, so a
                // throw above leaves them as they were.
                m_ccsClientRemoteMessenger = messenger;
                m_ccsClientRemoteMessenger.AdherenceEngineMessaged += CCSClientRemoteMessengerOnAdherenceEngineMessaged;
            }
            catch (Exception e)
            {
                string errMsg = "Adherence engine failed to connect to CCS Server: " + e.Message + Environment.NewLine + e.StackTrace;
                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine("***** " + errMsg);
                }

                Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
            }
        }

        /// <summary>
        /// Unsubscribes before disconnecting so no notice arrives during teardown; the field itself
        /// is kept.
        /// </summary>
        private void CloseCCSServerConnection()
        {
            try
            {
                if (m_ccsClientRemoteMessenger != null)
                {
                    m_ccsClientRemoteMessenger.AdherenceEngineMessaged -= CCSClientRemoteMessengerOnAdherenceEngineMessaged;
                    m_ccsClientRemoteMessenger.DisconnectFromCCSServer();
                }
            }
            catch (Exception e)
            {
                string errMsg = "Adherence engine failed to close CCS Server connection: " + e.Message + Environment.NewLine + e.StackTrace;
                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine("***** " + errMsg);
                }

                Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
            }
        }

        /// <summary>
        /// Maps one CCS notice to engine events with the first matching branch winning: data
        /// change, a bulk change overlapping the window, employees added or removed, then
        /// per-employee schedule changes, a forced reload, or a mass recurrence on the window's
        /// start date. No enqueue signal is raised here, so the worker picks these up on its next
        /// one-second poll.
        /// </summary>
        private void CCSClientRemoteMessengerOnAdherenceEngineMessaged(AdherenceEngineMessage message)
        {
            var adherenceEvents = new List<EngineEvent>();
            try
            {
                if (message.AdherenceDataChanged)
                {
                    adherenceEvents.Add(new EngineEvent(EngineEventType.AdherenceDataRefresh));
                    if (m_showConsoleWriteLines)
                    {
                        Console.WriteLine("***** Adherence Engine received AdherenceDataRefresh CCS Server.");
                    }

                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received AdherenceDataRefresh CCS Server.{0}", string.Empty);
                    }

                }
                else if (message.BulkTimeEventChangesOccurred &&
                         message.StartOfBulkTimeEventChanges < m_toDateTime &&
                         message.EndOfBulkTimeEventChanges > m_fromDateTime)
                {
                    adherenceEvents.Add(new EngineEvent(EngineEventType.AllScheduledEventsRefresh));
                    if (m_showConsoleWriteLines)
                    {
                        Console.WriteLine("***** Adherence Engine received AllScheduledEventsRefresh CCS Server.");
                    }

                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received AllScheduledEventsRefresh CCS Server.{0}", string.Empty);
                    }

                }
                else if (message.EmployeesAddedRemoved)
                {
                    adherenceEvents.Add(new EngineEvent(EngineEventType.EmployeeRefresh));
                    if (m_showConsoleWriteLines)
                    {
                        Console.WriteLine("***** Adherence Engine received EmployeeRefresh CCS Server.");
                    }

                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received EmployeeRefresh CCS Server.{0}", string.Empty);
                    }

                }
                else
                {
                    if (message.EmployeeSchedulesChanged)
                    {
                        // Employees are taken relative to the window start, and each gets its own
                        // refresh event.
                        List<Guid> employeeIDs = message.GetEmployeesWithScheduleChanges(m_fromDateTime);
                        foreach (Guid employeeID in employeeIDs)
                        {
                            adherenceEvents.Add(new EngineEvent(EngineEventType.ScheduledEventRefresh, employeeID));
                            if (m_showConsoleWriteLines)
                            {
                                Console.WriteLine("***** Adherence Engine received ScheduledEventRefresh for employee {0} CCS Server.", employeeID);
                            }

                            if (Logger.ShouldLog(Level.Verbose))
                            {
                                Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received ScheduledEventRefresh for employee {0} CCS Server.", employeeID);
                            }

                        }
                    }
                    else if (message.ForceScheduleReload)
                    {
                        adherenceEvents.Add(new EngineEvent(EngineEventType.AllScheduledEventsRefresh));
                        if (m_showConsoleWriteLines)
                        {
                            Console.WriteLine("***** Adherence Engine received AllScheduledEventsRefresh CCS Server.");
                        }

                        if (Logger.ShouldLog(Level.Verbose))
                        {
                            Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received AllScheduledEventsRefresh CCS Server.{0}", string.Empty);
                        }
                    }
                    else if (message.MassRecurrenceOccured && message.MassRecurrenceAffectedThisDate(m_fromDateTime))
                    {
                        adherenceEvents.Add(new EngineEvent(EngineEventType.AllScheduledEventsRefresh));
                        if (m_showConsoleWriteLines)
                        {
                            Console.WriteLine("***** Adherence Engine received AllScheduledEventsRefresh CCS Server.");
                        }

                        if (Logger.ShouldLog(Level.Verbose))
                        {
                            Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Received AllScheduledEventsRefresh CCS Server.{0}", string.Empty);
                        }
                    }
                }

                // Events are collected first and then enqueued together, each under the queue
                // lock.
                foreach (EngineEvent engineRefreshEvent in adherenceEvents)
                {
                    lock (m_engineEventsQueue)
                    {
                        m_engineEventsQueue.Enqueue(engineRefreshEvent);
                    }
                }
            }
            catch (Exception ex)
            {
                string errMsg = "Adherence engine failed to process ccs client remote messenger's adherence engine message: " + ex.Message + Environment.NewLine + ex.StackTrace;
                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine("***** " + errMsg);
                }

                Logger.Log(Level.Error, new Token(typeof(AdherenceEngine)), "Adherence Engine Error {0}", errMsg);
            }
        }


        /// <summary>
        /// Waits for all of the event's regarding adherence records to complete or 1 minute whichever comes first.
        /// </summary>
        private void waitForSummarizeToCompleteThreadMethod()
        {
            long waitPeriod = 1000; // one second
            int numWaits = 60; // 60 seconds

            // Waits for a maximum of 60 seconds for the engine to complete processing its current queue of AdherenceSummarize events.
            for (;0 < numWaits && m_engineIsRunning && m_engineEventsQueue.Count > 0; numWaits--)
            {
                Thread.Sleep((int)waitPeriod);
            }

            // Clears the event so that its default unset state is restored.
            m_adherenceSummarizeCompletedFlag.Reset();
        }

        public void Dispose()
        {
            // Parameterless disposal leaves open out-of-adherence records untouched.
            dispose(false);
        }

        public void Dispose(bool closeOpenOutOfAdherenceRecords)
        {
            dispose(closeOpenOutOfAdherenceRecords);
        }

        /// <summary>
        /// Runs once: stops the flags, detaches the agent-state handler and the CCS connection so
        /// no new events arrive, releases and joins the worker, optionally closes open records and
        /// clears the shared data set.
        /// </summary>
        private void dispose(bool closeOpenOutOfAdherenceRecords)
        {
            if (!m_disposed)
            {
                m_disposed = true;

                m_engineIsRunning = false;
                m_enqueuePulses = false;

                m_statsManager.DeregisterAllEmployeeVoiceStateChangedEvents(agentStateChangedHandler);

                CloseCCSServerConnection();

                if (m_engineEventProcessingThread != null)
                {
                    // Fire it one more time so the WaitOne in the processEngineEvents thread
                    // method return. The m_engineIsRunning flag is false and thus the main
                    // loop in the method will exit.
                    m_calculatorReadyEvent.Set();
                    // Join waits for the worker to finish its current drain round before the
                    // calculator is touched below.
                    m_engineEventProcessingThread.Join();
                }

                if (closeOpenOutOfAdherenceRecords)
                {
                    // Records are closed only after the worker has stopped, so the calculator is
                    // not used by two threads at once.
                    m_adherenceCalculator.CloseAllOpenOutOfAdherenceRecords();
                }
                // Clears the static data set shared through AdherenceData, not a private copy.
                AdherenceData.AdherenceDataSet.Clear();

                if (m_showConsoleWriteLines)
                {
                    Console.WriteLine("***** Adherence Engine disposed.");
                }

                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, new Token(typeof(AdherenceEngine)), "Adherence Engine disposed.{0}", string.Empty);
                }
            }
        }
    }
}
