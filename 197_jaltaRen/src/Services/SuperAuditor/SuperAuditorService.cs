/*
 * Runs the auditor server's processing on one background worker thread, owned by a lazily created
 * process-wide instance. Start creates or reuses the thread. The thread's Init sets up logging,
 * the config watcher and watchdog registration, loads configuration and the auditor manager, and
 * loads the real-time server. Run then loops until Stop sets m_bStopped: a throttled watchdog
 * keep-alive, the timer manager's checks, a server pulse, and a full load whenever the load flag
 * is set. LoadYourSite only raises that flag under mSyncLocker, so every load after startup
 * happens on the worker thread. Unhandled exceptions anywhere in the app domain are reported,
 * logged, and turned into a watchdog restart request unless the service was stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.SuperAuditor;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Interfaces.Instrumentation;

namespace jaltaRen.Services.SuperAuditor
{
    public class SuperAuditorService
    {
        const string cServiceName = "jaltaRen Auditor Server";

        private Thread m_workerThread;
        readonly SAudTimerMgr m_timerManager;
        protected jaltaRen.SuperAuditorRTServer.SuperAuditorServer m_saServer;

        bool m_bAtMidnight = false;
        static SuperAuditorService m_instance;

        protected static bool m_bNeedToLoadAfterAsyncYourSiteLoad; // always requires a load of all after a load your site async

        protected bool m_bStopped;
        protected bool m_bIsRunning;
        protected bool m_LoggingSetup = false;

        private List<MemoryHog> memoryHogs;
        private readonly ServiceMonitorClient mServiceMonitorClient;
        private static readonly object mSyncLocker = new object();
        private const int mThreadTimeout = 30000; //30 seconds

        public static SuperAuditorService GetInstance()
        {
            // The first call runs the constructor. That creates the worker thread without starting
            // it and hooks the app-domain exception handler.
            return m_instance ?? (m_instance = new SuperAuditorService());
        }

        /// <summary>
        /// MinValue makes the first RequestTimedWatchDogPulse send a keep-alive at once.
        /// </summary>
        protected DateTime nextPulseTime = DateTime.MinValue;

        protected SuperAuditorService()
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(appDomain_UnhandledException);

            m_timerManager = new SAudTimerMgr();

            m_bNeedToLoadAfterAsyncYourSiteLoad = false;
            CreateAuditorProcessingThread();

            mServiceMonitorClient = new ServiceMonitorClient();
        }

        protected void appDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception threadExc = e.ExceptionObject as Exception;

            //Send Error Report
            try
            {
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    Task sendingTask = ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(threadExc, String.Empty);
                    // Waits at most 8 seconds for the error report. Any failure while reporting is
                    // swallowed so the fatal log line below is still written.
                    sendingTask.Wait(8000);
                }
            }
            catch
            { }
            //Log error
            if (threadExc != null)
                Logger.Log(Level.Fatal, "UNHANDLED EXCEPTION {0}", threadExc);
            else
                Logger.Log(Level.Fatal, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type");
            
            // After Stop has set m_bStopped, an unhandled exception is only logged and no restart
            // is requested.
            if(!m_bStopped)
                KillViaWatchDog();
        }

        #region Properties

        public bool IsRunning 
        { 
            get { return m_bIsRunning; } 
        }

        public bool NeedToLoadAfterAsyncYourSiteLoad
        {
            get 
            {
                return m_bNeedToLoadAfterAsyncYourSiteLoad;
            }
            set
            {
                m_bNeedToLoadAfterAsyncYourSiteLoad = value;
            }
        }

        public bool NeedToReloadYourSite //derived from yourSite changing via cfg files
        {
            get
            {
                // SAudTimerMgr polls this on each pulse; a true value there leads to LoadYourSite.
                return SuperAuditorMgr.GetInstance().IsLastLoadDirty;
            }
        }

        #endregion Properties

        public void LoadYourSite()
        {
            lock (mSyncLocker)
            {
                // No load happens here. Run checks this flag after each pulse and calls
                // LoadInternal on the worker thread.
                m_bNeedToLoadAfterAsyncYourSiteLoad = true; //THIS WILL BE PICKED UP in the main thread
            }
        }

        public void LoadInternal()
        {
            lock (mSyncLocker)
            {
                // The flag is cleared before loading. A LoadYourSite call that arrives during the
                // load sets it again, so another full load runs on the next cycle instead of the
                // request being lost.
                m_bNeedToLoadAfterAsyncYourSiteLoad = false; //should always require a load of all
            }
            LoadAppConfig();
            SuperAuditorMgr.GetInstance().Load();                
        }

        /// <summary>
        /// A thread that is still alive is joined for up to 30 seconds and, if it does not end, is
        /// left running; a finished thread cannot restart, so a new one is created.
        /// </summary>
        public void Start()
        {
            if (m_workerThread != null)
            {
                if (m_workerThread.IsAlive)
                {
                    if (!m_workerThread.Join(mThreadTimeout)) //30 seconds max wait
                    {
                        Logger.Log(Level.Warn, "{0} - Start() Thread '{1}:{2}' did not terminate within '{3}' milliseconds.", typeof(SuperAuditorService).Name, m_workerThread.Name, m_workerThread.ManagedThreadId, mThreadTimeout);
                        // Clearing m_bStopped lets the still-running old thread, if it was leaving
                        // because of Stop, keep looping as the active worker.
                        m_bStopped = false;
                        return;
                    }
                    CreateAuditorProcessingThread();
                }
                else
                {
                    CreateAuditorProcessingThread();
                }
            }
            else
            {
                CreateAuditorProcessingThread();
            }
            // Must be cleared before the thread starts, or Run's loop would exit at once after a
            // previous Stop.
            m_bStopped = false;
            m_workerThread.Start();
        }

        public void Stop()
        {
            // The worker checks this flag at the top of each loop and before sleeping. Join can
            // therefore wait through the current cycle and a tick of sleep. On timeout the method
            // still unregisters and logs out.
            m_bStopped = true;
            if (m_workerThread != null)
            {
                if (!m_workerThread.Join(mThreadTimeout)) //30 seconds max wait
                {
                    Logger.Log(Level.Warn, "{0} - Stop() Thread '{1}:{2}' did not terminate within '{3}' milliseconds.", typeof(SuperAuditorService).Name, m_workerThread.Name, m_workerThread.ManagedThreadId, mThreadTimeout);
                }
            }
            UnregisterWithWatchDog();
            Authentication.Instance.Logout();            
        }

        protected void Reset()
        {
            try
            {
                m_saServer.Stop();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                // The finally block ensures IsRunning reads false after the loop ends, even if
                // stopping the server throws.
                m_bIsRunning = false;
                Global.IsRunningInSuperAuditorMode = false;
            }
        }

        /// <summary>
        /// m_saServer must already exist. Run calls InitRTServer first whenever it is null.
        /// </summary>
        public void Pulse()
        {
            CheckMidnight();
            m_saServer.Pulse();
        }

        public void DumpState(bool bLogAsInfo)
        {
        }

        #region MemleakTest methods

        public void ConsumeMemory()
        {
            if (memoryHogs == null)
            {
                memoryHogs = new List<MemoryHog>();
            }

            // Each call adds 100 objects, each holding a StringBuilder with a capacity of
            // 1,048,576 characters. Repeated calls accumulate until ReleaseMemory.
            for (int i = 0; i < 100; i++)
            {
                memoryHogs.Add(new MemoryHog());
            }

            Logger.Log(Level.Info, "Acquiring MemoryHog allocations.");
        }

        public void ReleaseMemory()
        {
            if (memoryHogs == null)
            {
                return;
            }

            // Drops the references only; the memory is reclaimed whenever the garbage collector
            // runs. A null list returns without logging.
            memoryHogs.Clear();
            memoryHogs = null;
            Logger.Log(Level.Info, "Releasing MemoryHog allocations.");
        }

        #endregion

        private void MainThreadProc()
        {
            // Init catches its own exceptions, so Run starts even after a partial init. If the
            // server was not created, Run retries InitRTServer each cycle.
            Init();
            Run();
        }

        private void Init() 
        {
            try
            {
                m_bIsRunning = false;

                SetupLogging();
                SetupConfigurationFileWatcher();

                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, ".Net SuperAuditor server is initializing ...");
                RegisterWithWatchDog();
                LoadYourSite(); //sets the starting load state
                // LoadInternal clears the flag just set, so Run does not repeat this initial load
                // on its first cycle.
                LoadInternal();
                InitRTServer();
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", ex.Message, ex.Source);
            }
        }

        private void SetupConfigurationFileWatcher()
        {
            StatisticGlobal.Settings.SetupWatcher();
        }

        protected void SetupLogging()
        {
            // The guard keeps a restarted worker thread from adding a second text logger medium.
            if (!m_LoggingSetup)
            {
                string directory = jaltaRen.BAL.Settings.Common.LogsDir;
                const string fileName = "jaltaRen.Services.Auditor.Server.log";
                string fileFullPath = Path.Combine(directory, fileName);

                //Setup Logging
                try
                {
                    //prepare text file logger
                    var textLoggerMedium = new TextLogger(fileFullPath, 2000000, 10)
                    {
                        UseFlatFileFormat = true
                    };

                    //Apply logger to service
                    Logger.Detailed.AddLoggerMedium(textLoggerMedium);
                }
                catch
                {
                    //ignore;
                }

                // The level comes from whatever configuration is present at this point.
                // LoadAppConfig reapplies it after the configuration is loaded.
                Logger.Detailed.LoggingLevel = (jaltaRen.Framework.Common.Logging.Level)SuperAuditorConfig.LoggingLevel;
                m_LoggingSetup = true;
            }
        }

        protected void InitRTServer()
        {
            // The server object is reused across calls; only Load is repeated.
            if (m_saServer == null)
            {
                m_saServer = new jaltaRen.SuperAuditorRTServer.SuperAuditorServer();
            }
            m_saServer.Load(Dns.GetHostName(), SuperAuditorConfig.ServerPort, 100, (IRTServerStatusMonitor)null, 5000);
        }

        protected void Run()
        {
            // IsRunning becomes true only here, after Init, so SAudTimerMgr does not trigger loads
            // during initialization.
            m_bIsRunning = true;
            DateTime dtStartOfPulse = DateTime.Now;


            Global.IsRunningInLiveRealtimeMode = true; // we need to put this in a mode that doesn't wipe out states since we are hooked up to a live server
            Global.IsRunningInSuperAuditorMode = true;
			
            while (!m_bStopped)
            {
                try
                {
                    RequestTimedWatchDogPulse();
                    dtStartOfPulse = DateTime.Now;

                    if (m_saServer == null)
                    {
                        InitRTServer();
                    }
                    // The timer manager runs before the flag check at the end of this block. A
                    // reload it requests is therefore loaded in the same cycle.
                    m_timerManager.Pulse();
                    Pulse();

                    if (m_bNeedToLoadAfterAsyncYourSiteLoad)
                    {
                        // a full load has to happen, since a full async load has been requested
                        LoadInternal();
                    }
                }
                catch (Exception ex)
                {
                    // Errors in one cycle are logged and the loop continues.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (!m_bStopped)
                    {
                        Thread.Sleep(SuperAuditorConfig.TickLength);

                        // The measured time includes the sleep. With a TickLength of 1000 ms and
                        // 1200 ms of work, dt is 2200 ms, which exceeds 1999 and logs a warning.
                        TimeSpan dt = DateTime.Now - dtStartOfPulse;
                        if (dt.TotalMilliseconds > 1999)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "One .Net SuperAuditor execution cycle took {0} ms", dt.TotalMilliseconds);
                        }
                    }
                }
            }

            // Runs once the loop sees m_bStopped: stops the server and clears the running flags.
            Reset();

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Main Thread Exiting");
        }

        private void CreateAuditorProcessingThread()
        {
            m_workerThread = new Thread(MainThreadProc);
            m_workerThread.Name = "Main SuperAuditor Thread";
            // A background thread does not keep the process alive on exit.
            m_workerThread.IsBackground = true;
        }

        protected void CheckMidnight()
        {
            if (DateTime.Now.Hour == 0)
            {
                // m_bAtMidnight latches, so the message is logged once during hour 0. Any other
                // hour resets the latch for the next midnight.
                if (!m_bAtMidnight)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Midnight processing ...");
                    m_bAtMidnight = true;
                }
            }
            else
                m_bAtMidnight = false;
        }

        protected void LoadAppConfig()
        {
            try
            {
                // Load errors are swallowed. The finally block still applies the logging level
                // from whatever configuration is held.
                SuperAuditorConfig.Load();
            }
            catch { }
            finally
            {
                Logger.Detailed.LoggingLevel = (jaltaRen.Framework.Common.Logging.Level)SuperAuditorConfig.LoggingLevel;
            }
        }

        protected virtual void RegisterWithWatchDog()
        {
            mServiceMonitorClient.KeepAlive(cServiceName);
        }

        protected virtual void UnregisterWithWatchDog()
        {
            mServiceMonitorClient.Unregister(cServiceName);
        }

        public void RequestTimedWatchDogPulse()
        {
            var now = DateTime.Now;
            // Throttles keep-alives to one per interval. For example, with a 30-second interval, a
            // send at t=0 sets the next allowed send to after t=30, and calls in between do
            // nothing.
            if (now > nextPulseTime)
            {
                nextPulseTime = now + SuperAuditorConfig.WatchDogPulseInterval;
                mServiceMonitorClient.KeepAlive(cServiceName);
            }
        }

        protected virtual void KillViaWatchDog()
        {
            // Asks the service monitor to restart this service by its registered name.
            mServiceMonitorClient.RestartService(cServiceName);
        }
    }

    class MemoryHog
    {
        readonly System.Text.StringBuilder value;

        public MemoryHog()
        {
            // Fills 1024 × 512 = 524,288 characters into a builder sized for 1,048,576, keeping
            // the allocation alive as long as the object is referenced.
            value = new System.Text.StringBuilder(1024 * 1024);
            for (int i = 0; i < 1024; i++)
            {
                for (int j = 0; j < 512; j++)
                {
                    value.Append("0");
                }
            }
        }
    }
}
