/*
 * Runs a collector service as a singleton that owns two background threads. Start launches the
 * main thread. That thread retries Init every two minutes until NodeMgr loads its configuration.
 * It then starts a data collection thread that repeatedly calls NodeMgr.CollectData and sends
 * service monitor keep-alives. It then runs the main loop, which does license, node audit,
 * midnight and enterprise pulse work each tick. Both loops poll m_bStopCalled, and the data loop
 * also skips work while m_bResetting is set; Stop sets the flag, joins both threads, logs out and
 * calls Reset. MiTAI hot reloads are counted against a tolerance and either schedule a one-shot
 * restart at a configured time of day or request an immediate restart, and a set of debug hooks
 * only act when a configuration flag enables them.
 */
#region Imports
using System;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Server.Registry;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
#endregion

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Instances come only from GetInstance because the constructor is protected. ProcessKill,
    /// GetCurrentTime and WatchDogKillMe are virtual, so a subclass can replace process
    /// termination, the clock used for restart scheduling, and restart requests.
    /// </summary>
    public class Collector
    {
        #region Constants
        /// <summary>
        /// The same name is passed to every service monitor call: keep-alive, unregister and
        /// restart. Changing it in one place but not the others would split them across two
        /// registrations.
        /// </summary>
        internal const String cServiceName = "jaltaRen Collector Service (v5)";
        /// <summary>
        /// PulseWatchDog sends at most one keep-alive per interval, however short the data
        /// collection tick is.
        /// </summary>
        private static readonly TimeSpan watchDogPulseInterval = TimeSpan.FromSeconds(15);
		/// <summary>
		/// Stop waits this long for logout and then carries on with Reset even if logout has not
		/// finished.
		/// </summary>
		private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);
		/// <summary>
		/// This is read only in the constructor, so it must be set before the first GetInstance
		/// call. When false, m_serviceMonitorClient stays null, which disables keep-alives and
		/// restart requests. It also stops Run from breaking out after repeated exceptions.
		/// </summary>
		public static bool UseServiceWatcher { get; set; } = true;

        #endregion
        #region Member Variables
		/// <summary>
		/// Start creates a new thread only when this is null or dead. Reset clears it when called
		/// from another thread, so Start can run again after Stop.
		/// </summary>
		protected Thread m_worker;                            // Main collector thread
		
		// Collection data
		protected NodeMgr m_nodeMgr = null;                             // ref the manager singleton
		
		// State
		protected bool m_bStopped;                                      // True means worker thread is not running
		/// <summary>
		/// Reset sets this to true and Run clears it. While it is true, the data collection loop
		/// skips CollectData and the keep-alive.
		/// </summary>
		protected bool m_bResetting = false;                            // True means worker thread is busy resetting
		protected CollectorState m_state = CollectorState.Unknown;		// Collector state
		/// <summary>
		/// This flag is polled by the init retry loop, the main loop and the data loop. Stop sets
		/// it and Start clears it.
		/// </summary>
		protected bool m_bStopCalled = false;                           // True means we should stop
		/// <summary>
		/// Latch so that ProcessAtMidnight runs once per midnight hour rather than on every tick
		/// during that hour.
		/// </summary>
		protected bool m_bAtMidnight = false;                           // True means we've checked at midnight
		protected DateTime m_dtLastAlarmCheck;			                // Last check for device alarms
		
		// Other Initializations
		protected int m_tickLengthMs;								    // Main loop runs every tickLengthMs milliseconds
		/// <summary>
		/// Holds the drive prefix including the colon, for example "D:", as derived by
		/// InitDataDrive.
		/// </summary>
		protected string m_dataDrive = String.Empty;
		/// <summary>
		/// InitState creates this, Run starts it and Reset disposes it. A fresh instance is built
		/// on each InitState call.
		/// </summary>
		protected VT100TrafficTransportManager m_vt100TrasportManager = null;

		// License info
		protected jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation m_licenseInfo = null;
		/// <summary>
		/// Because this starts at construction time, the first throttled license read in
		/// CheckReadLicense happens fifteen minutes later. The LicenseInfo getter can still
		/// download earlier on demand when nothing is cached.
		/// </summary>
		protected DateTime m_dtLastLicenseRead = DateTime.Now;

		// Singleton pattern
		protected static Collector m_instance;

        private Thread dataCollectionThread = null;
        #endregion

        /// <summary>
        /// Incremented on each MitaiHotRestartTriggered call and compared against
        /// MitaiHotRestartTolerance to choose between a scheduled and a forced restart.
        /// </summary>
        private int hotRestartCount = 0;
        /// <summary>
        /// Non-null while a scheduled restart is pending. ScheduleRestart returns early while it is
        /// set, so at most one timer is pending at a time.
        /// </summary>
        protected Timer pendingRestartTimer;

        /// <summary>
        /// A value of -1 means hot reloads are always scheduled and never forced. Any negative
        /// configured value is normalised to -1.
        /// </summary>
        public int MitaiHotRestartTolerance { get; private set; }

        private bool m_debugAcceptServiceFailureRequests;
        /// <summary>
        /// This is -1 until LoadPerformQueueSyncAfterNSeconds runs, which raises it to at least 5.
        /// The catch in LoadAlwaysPerformMitaiQueryQueueDNDState can set it back to -1.
        /// </summary>
        protected int m_performMitaiQueryQueueDNDStateAfterNSecs = -1;

        /// <summary>
        /// Returns the singleton instance of this class
        /// </summary>
        /// <returns>singleton instance of this class</returns>
        public static Collector GetInstance()
        {
            // The constructor runs on the first call only. Logging setup and the service monitor
            // keep-alive registration therefore happen as side effects of that first call.
            if (m_instance == null)
            {
                m_instance = new Collector();
            }
            return m_instance;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected Collector()
        {
            // MinValue makes the first PulseWatchDog call send a keep-alive immediately instead of
            // waiting a full interval.
            NextPulseTime = DateTime.MinValue;

            // Logging is configured before anything else so the later steps can log.
            CollectorLogger.Setup();

            // The monitor client is created only here. Every later use checks it for null, so with
            // the watcher disabled all restart and keep-alive calls become no-ops.
            if (UseServiceWatcher)
            {
                m_serviceMonitorClient = new ServiceMonitorClient();
                m_serviceMonitorClient.AutoKeepAlive(cServiceName);
            }
        }

        /// <summary>
        /// Returns immediately: initialisation and both loops run on the new main thread. If a main
        /// thread is already alive, only the stop flag is cleared, so repeated calls never create a
        /// second main thread. Failures to start the thread are logged, not thrown.
        /// </summary>
        public void Start()
        {
            try
            {
                // Cleared first so that a Start following a Stop lets the init and collection
                // loops run again.
                m_bStopCalled = false;

                // start collector threads
                if (m_worker == null || !m_worker.IsAlive)
                {
                    m_worker = new Thread(new ThreadStart(this.CollectThreadProc)) { Name = "Main Collector Thread" };
                    m_worker.Start();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(Collector)), "{0} {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Blocks until both threads have exited. After the flag is set, the joins wait for the
        /// current cycle plus its sleep. If the main thread is in the init retry loop, they can
        /// wait up to two minutes for its sleep to end.
        /// </summary>
        public void Stop()
        {
            Logger.Log(this, Level.Warning, "Collector has been called to Stop");

            try
            {
                m_bStopCalled = true;

                // Sever the service watcher connection to prevent the service watcher from trying (and failing) to start this service while we are shutting down
                if (m_serviceMonitorClient != null)
                {
                    m_serviceMonitorClient.Unregister(cServiceName);
                }

                if (m_worker != null && m_worker.IsAlive)
                {
                    // wait for the thread to stop
                    m_worker.Join();
                }

                if (this.dataCollectionThread != null && this.dataCollectionThread.IsAlive)
                {
                    this.dataCollectionThread.Join();
                }

                Logger.Log(this, Level.Verbose, "Logging out...");

                // Logout runs on a pool task so a hanging logout delays Stop by at most
                // LogoutTimeout. The task is not cancelled and may keep running afterwards.
                var t = System.Threading.Tasks.Task.Factory.StartNew(() => Authentication.Instance.Logout());
                if (!t.Wait(LogoutTimeout))
                    Logger.Log(this, Level.Warning, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error stopping Collector: {0}", e);
            }
            finally
            {
                // Reset runs even if the joins or logout threw. The state is then set to Stopped,
                // overriding the Unknown that Reset assigns.
                Reset();
                m_state = CollectorState.Stopped;
            }
        }

        #region State
        public CollectorState State
        {
            get { return m_state; }
        }
        #endregion

        public int TickLengthMs
        {
            get { return m_tickLengthMs; }
        }

        public NodeMgr NodeMgr
        {
            get { return m_nodeMgr; }
        }

		#region Collector Runtime Loop

        /// <summary>
        /// Body of the main thread: install the crash handler, configure the client context once,
        /// retry Init until it succeeds or Stop is called, then start the data thread and run the
        /// main loop on this thread.
        /// </summary>
        protected void CollectThreadProc()
        {
            // setup unhandled exception handler
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(appDomain_UnhandledException);
            // Removing before adding keeps a single subscription. Both thread procedures and every
            // restart add the same handler, and delegates built from the same target and method
            // compare equal.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(appDomain_UnhandledException);

            ClientContext.Configure(V46110ZENVAFENCommon.Instance.EnterpriseIPAddress, null);
            while (!m_bStopCalled)
            {
                // Init returns true only when NodeMgr.Load succeeds. Exceptions inside Init make
                // it return false, so they lead to another attempt rather than ending the thread.
                if (this.Init())
                {
                    break;
                }
                // otherwise try again in 2 minutes
                Logger.Log(Level.Error, new Token(typeof(Collector)), "Initialization failed. Will try again in 2 minutes");
                // Reset unloads the NodeMgr that InitState just created and disconnects the
                // enterprise server, so the next attempt starts from a fresh NodeMgr. Because this
                // runs on the main thread itself, m_worker is kept.
                this.Reset();
                // The two-minute sleep does not watch the stop flag, so Stop can wait this long in
                // its join.
                Thread.Sleep(120000);
            }
            // Skips starting the loops when Stop arrived during initialisation.
            if (!m_bStopCalled)
            {
                YourSiteLoader.StartYourSiteLoad();

                // Start a separate thread for data collection so that references to
                // an unavailable Pnet don't delay heartbeats to the service watcher.
                if (this.dataCollectionThread == null || !this.dataCollectionThread.IsAlive)
                {
                    // The data thread is started only after a successful Init, so it always sees
                    // the NodeMgr that Load filled.
                    this.dataCollectionThread = new Thread(new ThreadStart(this.DataCollectionThreadProc));
                    this.dataCollectionThread.Name = "Data Collection Thread";
                    this.dataCollectionThread.Start();
                }

                // start driver main loop
                this.Run();
            }
        }

        /// <summary>
        /// Installs the same unhandled-exception handler as the main thread and then runs the data
        /// loop until stop or abort.
        /// </summary>
        protected void DataCollectionThreadProc()
        {
            // setup unhandled exception handler
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(appDomain_UnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(appDomain_UnhandledException);

            // start data collection main loop
            this.RunDataCollection();
        }

		/// <summary>
		/// Sets the state to Initializing, rebuilds all configuration and the NodeMgr through
		/// InitState, and reports whether the configuration loaded. A ThreadAbortException is
		/// caught here, but the runtime rethrows it at the end of the catch block because
		/// ResetAbort is not called.
		/// </summary>
		protected bool Init()
		{
            this.m_state = CollectorState.Initializing;
            bool success = false;

            try
            {
                // InitState replaces m_nodeMgr, so Load always runs on a new instance.
                this.InitState();

                // attempt to load configuration, return true if success
                success = m_nodeMgr.Load();
                if (!success)
                {
                    Logger.Log(Level.Warning, "Initialisation failed because the configuration could not be loaded");
                }
            }
            catch (ThreadAbortException)
            {
                // ignore exception caused by Thread.Abort()
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(Collector)), "{0} {1}", ex.Message, ex.StackTrace);
            }

            return success;
        }

        /// <summary>
        /// Each cycle calls CollectData and pulses the watchdog unless a reset is in progress. It
        /// warns when the cycle exceeds DataCollectionSafeDuration and then sleeps the rest of the
        /// tick.
        /// </summary>
        protected void RunDataCollection()
        {
            bool abortThread = false;
            Logger.Log(Level.Info, new Token(typeof(Collector)), "Starting data collection thread");
            while (!m_bStopCalled && !abortThread)
            {
                try
                {
                    DateTime cycleStarted = DateTime.Now;

                    // m_bResetting stays true from Reset until Run clears it. The first cycles
                    // after the thread starts may therefore do nothing until Run has begun.
                    if (!this.m_bResetting)
                    {
                        m_nodeMgr.CollectData();
                        // The keep-alive is sent only after CollectData returns. A CollectData
                        // call that stalls also stalls keep-alives to the service monitor.
                        this.PulseWatchDog();
                    }

                    TimeSpan timeTaken = DateTime.Now - cycleStarted;
                    // For example, with the default 1000 ms threshold, a 1200 ms cycle logs a
                    // warning. The next sleep is still computed from that time and is clamped to
                    // 50 ms.
                    if (timeTaken.TotalMilliseconds > this.DataCollectionSafeDuration)
                    {
                        Logger.Log(Level.Warning, new Token(typeof(Collector)), "One data collection cycle took {0} ms", timeTaken.TotalMilliseconds);
                    }

                    // start of next tick
                    Thread.Sleep(GetTimeToSleep(timeTaken));
                }
                catch (ThreadAbortException ex)
                {
                    Logger.Log(Level.Error, new Token(typeof(Collector)), "Data collection thread received ThreadAbortException and will abort: " + ex.Message);
                    // Setting this ends the while loop, so the final "terminated" log line still
                    // runs.
                    abortThread = true;

                    // ignore exception caused by Thread.Abort(), otherwise it gets rethrown
                    Thread.ResetAbort();
                }
                catch (Exception ex)
                {
                    // Any other exception skips that cycle's sleep. The loop then starts its next
                    // cycle at once.
                    Logger.Log(Level.Error, new Token(typeof(Collector)), "Caught unexpected exception: {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            Logger.Log(Level.Warning, new Token(typeof(Collector)), "Data collection thread terminated");
        }

        /// <summary>
        /// Main loop: each tick checks alarms and license, audits node states, handles midnight
        /// work and pulses the enterprise server. It then sleeps for the rest of the tick.
        /// </summary>
        protected void Run()
        {
            this.m_state = CollectorState.Collecting;
            // The VT100 manager starts only after a successful Init. m_bResetting is cleared on
            // the next step so the data thread begins collecting.
            this.m_vt100TrasportManager.Start();

            // collection loop
            m_bResetting = false;
            TimeSpan timeTaken;
            // Counts every generic exception since Run began, not consecutive ones, because
            // success never resets it. On the 21st, with a monitor client present, the loop exits
            // and a restart is requested. WebExceptions are not counted.
            int numOfExceptions = 0;
            while (!m_bStopCalled)
            {
                try
                {
                    // Time tick length is from start of last cycle to start of next cycle.
                    DateTime cycleStarted = DateTime.Now;
                    Utility.SetCurrentTime();

                    // Once TriggerMainLoopException sets this flag, nothing clears it. Each
                    // iteration then throws before reaching its sleep, so 21 iterations pass
                    // almost at once and the loop breaks when a monitor client exists.
                    if (this.shouldTriggerMainLoopException)
                    {
                        Logger.Log(Level.Error, new Token(typeof(Collector)), "Triggering exception");
                        throw new Exception("TESTING -- Fatal main loop exception");
                    }

                    // Check for alarms
                    CheckAlarms();
                    // This is throttled inside to one read every fifteen minutes, so most ticks
                    // return at once.
                    CheckReadLicense();

                    // Check node transitions within
                    m_nodeMgr.AuditNodeStates();

                    // Process any midnight-to-midnight tasks
                    CheckMidnight();

                    // Heartbeat the EE, so that client requests will succeed
                    EnterpriseServer.GetInstance().Pulse();

                    timeTaken = DateTime.Now - cycleStarted;
                    // InitState sets the threshold from configuration, defaulting to 1000 ms even
                    // though the property initialiser is 2000 ms.
                    if (timeTaken.TotalMilliseconds > this.MainLoopSafeDuration)
                    {
                        Logger.Log(Level.Warning, new Token(typeof(Collector)), "One collector cycle took {0} ms", timeTaken.TotalMilliseconds);
                    }

                    // start of next tick
                    Thread.Sleep(GetTimeToSleep(timeTaken));
                }
                catch (ThreadAbortException)
                {
                    // Exit silently
                }
                catch (System.Net.WebException ex)
                {
                    // Network errors are logged but neither counted toward the restart threshold
                    // nor followed by the tick sleep.
                    Logger.Log(Level.Error, new Token(typeof(Collector)), "Unexpected WebException: {0} {1}", ex.Message, ex.StackTrace);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, new Token(typeof(Collector)), "{0} {1}", ex.Message, ex.StackTrace);

                    // When m_serviceMonitorClient is null, this never breaks, so the loop keeps
                    // running however many exceptions occur.
                    if (++numOfExceptions > 20 && this.m_serviceMonitorClient != null)
                    {
                        // this is to make Service Watcher restart ZENVAFEN
                        numOfExceptions = 0;
                        break;
                    }
                }
            }

            // Reached with the flag clear only after the exception break. The restart request then
            // goes to the service monitor while the data thread keeps running, and this thread
            // ends.
            if (!m_bStopCalled)
            {
                Logger.Log(Level.Error, new Token(typeof(Collector)), "Too Many Exceptions in Run(), asking SMA to restart\nStacktrace: {0}", Environment.StackTrace);
                WatchDogKillMe();
            }
        }

        /// <summary>
        /// Kill ends the process at once without running Stop, Reset or logout. Being virtual, it
        /// lets a subclass replace termination.
        /// </summary>
        protected virtual void ProcessKill()
        {
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Setting this to DateTime.MaxValue stops all further keep-alives, because the comparison
        /// in PulseWatchDog can never pass.
        /// </summary>
        public DateTime NextPulseTime { get; protected set; }

        public int DataCollectionSafeDuration { get; set; } = 1000;
        public int MainLoopSafeDuration { get; set; } = 2000;

        private ServiceMonitorClient m_serviceMonitorClient;

        /// <summary>
        /// Sends at most one asynchronous keep-alive per watchDogPulseInterval. For example, with a
        /// 100 ms tick it runs every cycle but sends about once every 150 cycles.
        /// </summary>
        private void PulseWatchDog()
        {
            if (NextPulseTime <= DateTime.Now)
            {
                if (this.m_serviceMonitorClient != null)
                {
                    m_serviceMonitorClient.KeepAliveAsync(cServiceName);
                }
                NextPulseTime = DateTime.Now + watchDogPulseInterval;
            }
        }

        // Sleep for the rest of the tick, but at least 50 ms.
        private int GetTimeToSleep(TimeSpan timeSinceLastStart)
        {
            // Worked values with a 100 ms tick: a 30 ms cycle gives 70. A 80 ms cycle gives 20,
            // raised to 50. A 500 ms cycle gives -400, also raised to 50. The cast drops
            // fractional milliseconds.
            int timeToWait = (int)(m_tickLengthMs - timeSinceLastStart.TotalMilliseconds);
            return timeToWait < 50 ? 50 : timeToWait;
        }

        #endregion
        protected void ResetAlarms()
		{
            m_dtLastAlarmCheck = Utility.Now;
        }

		protected void CheckAlarms()
		{
			try
			{
				// Time to read alarms yet?
				if( Utility.Now - m_dtLastAlarmCheck > Utility.OneHour )
				{
					// Reset time
					m_dtLastAlarmCheck = Utility.Now;
				}
			}
			catch( Exception ex )
			{
                Logger.Log(Level.Error, new Token(typeof(Collector)), "{0} {1}", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Tears down the collection state: marks resetting, releases the main thread reference
		/// when called from another thread, unloads the NodeMgr, disposes the VT100 manager and
		/// disconnects the enterprise server. If no NodeMgr was ever created, Unload throws; the
		/// error is logged and the later steps are skipped.
		/// </summary>
		protected void Reset()
		{
            try
            {
                DateTime procStart = DateTime.Now;

                m_bResetting = true;
                // When Reset runs on the main thread itself during init retries, the reference is
                // kept, so a concurrent Start does not launch a second main thread.
                if (Thread.CurrentThread != m_worker)
                    m_worker = null;
                m_state = CollectorState.Unknown;

                m_nodeMgr.Unload();

                // The logged duration covers only NodeMgr.Unload, not the disposal and disconnect
                // that follow.
                TimeSpan timeTaken = DateTime.Now - procStart;

                Logger.Log(Level.Warning, new Token(typeof(Collector)), "Collector took {0} milliseconds to shutdown", timeTaken.TotalMilliseconds);

                this.ResetAlarms();

                if (this.m_vt100TrasportManager != null)
                {
                    // The disposed manager is left in the field; InitState assigns a new one
                    // before Run starts it again.
                    this.m_vt100TrasportManager.Dispose();
                }
                
                EnterpriseServer.GetInstance().Disconnect();
            }
            catch (Exception e)
            {
                Logger.Log( Level.Error, new Token( typeof( Collector ) ), "Exception Thrown during Reset()\n{0} {1}", e.Message, e.StackTrace );
            }
        }

		/// <summary>
		/// For example, a cycle at 00:00:00.1 sees hour 0 with the latch clear, so it runs the
		/// midnight processing once. Later cycles in that hour skip it, and the first cycle at
		/// 01:00 clears the latch. A process that starts during hour 0 also runs it then.
		/// </summary>
		protected void CheckMidnight()
		{
			DateTime now = Utility.Now;

			if (now.Hour == 0)
			{
				if (!m_bAtMidnight)
				{
					Logger.Log(Level.Info, "Midnight processing ...");

					m_bAtMidnight = true;

					m_nodeMgr.ProcessAtMidnight();
				}
			}
			else
			{
				m_bAtMidnight = false;
			}
		}

        /// <summary>
        /// Ensures all driver switches are read and initialized
        /// </summary>
        protected void InitState()
        {
            // The data drive is resolved first, before any configuration is loaded.
            InitDataDrive();

            m_state = CollectorState.Initializing;
            m_dtLastAlarmCheck = Utility.Now - Utility.OneHour;

            LoadTickLength();
            LoadVT100Configuration();
            LoadPerformQueueSyncAfterNSeconds();
            LoadAlwaysPerformMitaiQueryQueueDNDState();
            LoadDataCollectionSafeDuration();
            LoadMainLoopSafeDuration();
            LoadMitaiHotRestartTolerance();
            LoadMitaiScheduledRestartTime();
            LoadDebugFlag();

            // A new NodeMgr on every call means each init retry works on a fresh instance; the
            // previous one was unloaded by Reset.
            this.m_nodeMgr = new NodeMgr();
        }

        /// <summary>
        /// A negative or zero configured tick is accepted; GetTimeToSleep then always returns its
        /// 50 ms minimum, so each loop runs about every 50 ms plus its work.
        /// </summary>
        private void LoadTickLength()
        {
            try
            {
                // When the key is missing, or the text is unparsable, the 100 ms default is used.
                m_tickLengthMs = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["TickLength"] ?? "100");
            }
            catch
            {
                m_tickLengthMs = 100;
            }
        }
        /// <summary>
        /// Loads the MiTAI hot restart tolerance from the configuration, defaulting to 2
        /// </summary>
        protected void LoadMitaiHotRestartTolerance()
        {           
            try
            {
                // Worked examples: "-5" becomes -1, so every hot reload is scheduled. "0" makes
                // the first hot reload force a restart. The default 2 schedules the first and
                // second reloads and forces a restart on the third.
                string mitaiHotRestartTolerance = ConfigurationLoader.LoadConfigValue("MitaiHotRestartTolerance");
                if (!String.IsNullOrEmpty(mitaiHotRestartTolerance))
                {
                    MitaiHotRestartTolerance = Convert.ToInt32(mitaiHotRestartTolerance);
                    if (MitaiHotRestartTolerance < 0)
                    {
                        MitaiHotRestartTolerance = -1;
                    }
                    Logger.Log(Level.Info, new Token(typeof(Collector)), "Found configured value of " + MitaiHotRestartTolerance.ToString()
                        + " for MitaiHotRestartTolerance");
                }
                else
                {
                    MitaiHotRestartTolerance = 2;
                    Logger.Log(Level.Info, new Token(typeof(Collector)), "Using default value of " + MitaiHotRestartTolerance.ToString() 
                        + " for MitaiHotRestartTolerance");
                }
            }
            catch
            {
                // Unparsable text lands here and falls back to 2, the same as a missing key.
                MitaiHotRestartTolerance = 2;
                Logger.Log(Level.Info, new Token(typeof(Collector)), "Using default value of " + MitaiHotRestartTolerance.ToString()
                    + " for MitaiHotRestartTolerance");
            }
        }

        /// <summary>
        /// Created lazily with the config-file loader. The setter lets another loader be supplied
        /// before InitState reads the MiTAI, queue and debug settings through it.
        /// </summary>
        public CollectorConfigurationLoader ConfigurationLoader
        {
            get
            {
                if (m_configurationLoader == null)
                {
                    m_configurationLoader = new ConfigFileConfigurationLoader();
                }
                return m_configurationLoader;
            }
            set { m_configurationLoader = value; }
        }
        private CollectorConfigurationLoader m_configurationLoader;

        /// <summary>
        /// A missing or empty key sets "2:30 AM". Invalid text goes through the property setter,
        /// which logs a warning and keeps the previous value instead of the default.
        /// </summary>
        protected void LoadMitaiScheduledRestartTime()
        {
            try
            {
                string mitaiScheduledRestartTime = ConfigurationLoader.LoadConfigValue("MitaiScheduledRestartTime");
                if (!String.IsNullOrEmpty(mitaiScheduledRestartTime))
                {
                    MitaiScheduledRestartTime = mitaiScheduledRestartTime;
                }
                else
                {
                    MitaiScheduledRestartTime = "2:30 AM";
                }
            }
            catch
            {
                MitaiScheduledRestartTime = "2:30 AM";
            }
        }

        private String m_mitaiScheduledRestartTime = "2:30 AM";
        /// <summary>
        /// The setter checks the value with DateTime.Parse under the current culture. Unparsable
        /// text is logged and ignored, so the stored value always parsed when it was set.
        /// </summary>
        public String MitaiScheduledRestartTime
        {
            get
            {
                return m_mitaiScheduledRestartTime;
            }
            set
            {
                try
                {
                    DateTime.Parse(value);
                    m_mitaiScheduledRestartTime = value;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, new Token(typeof(Collector)), "Invalid value provided to MitaiScheduledRestartTime: {0}", ex.Message);
                }

            }
        }

        /// <summary>
        /// Reads two intervals in minutes, defaulting to 60 for checks and 10 for retries, with a
        /// floor of 5 each; for example, "2" becomes 5. If either value fails to parse, both fall
        /// back to their defaults. The result is a new transport manager.
        /// </summary>
        private void LoadVT100Configuration()
        {
            double minutesBetweenVT100Checks;
            double minutesBetweenVT100Retries;
            try
            {
                minutesBetweenVT100Checks = double.Parse(System.Configuration.ConfigurationManager.AppSettings["MinutesBetweenVT100Checks"] ?? "60.0");
                minutesBetweenVT100Retries = double.Parse(System.Configuration.ConfigurationManager.AppSettings["MinutesBetweenVT100Retries"] ?? "10.0");

                if (minutesBetweenVT100Checks < 5) minutesBetweenVT100Checks = 5;
                if (minutesBetweenVT100Retries < 5) minutesBetweenVT100Retries = 5;
            }
            catch
            {
                minutesBetweenVT100Checks = 60;
                minutesBetweenVT100Retries = 10;
            }
            
            m_vt100TrasportManager = new VT100TrafficTransportManager(TimeSpan.FromMinutes(minutesBetweenVT100Checks), TimeSpan.FromMinutes(minutesBetweenVT100Retries));
        }

        /// <summary>
        /// True for any value above zero. After LoadPerformQueueSyncAfterNSeconds the value is at
        /// least 5, so this is false only before loading or after the catch in
        /// LoadAlwaysPerformMitaiQueryQueueDNDState sets -1.
        /// </summary>
        public bool PerformMitaiQueryQueueDNDState
        {
            get
            {
                return m_performMitaiQueryQueueDNDStateAfterNSecs > 0;
            }
        }

        public int PerrformMitaiQueryQueueDNDStateAfterNSecs
        {
            get
            {
                return m_performMitaiQueryQueueDNDStateAfterNSecs;
            }
        }

        /// <summary>
        /// Defaults to 10 seconds and raises anything below 5 to 5; for example, a configured 0
        /// becomes 5.
        /// </summary>
        public void LoadPerformQueueSyncAfterNSeconds()
        {
            m_performMitaiQueryQueueDNDStateAfterNSecs = ConfigurationLoader.LoadInt("PerformMitaiQueryQueueDNDStateAfterNSecs", 10);
            
            if (m_performMitaiQueryQueueDNDStateAfterNSecs < 5)
            {
                m_performMitaiQueryQueueDNDStateAfterNSecs = 5;
            }
        }

        public bool AlwaysPerformMitaiQueryQueueDNDState { get; set; }
        /// <summary>
        /// A missing or non-boolean setting yields false. The catch resets the queue DND delay to
        /// -1, and because InitState runs this after LoadPerformQueueSyncAfterNSeconds, that
        /// overrides the value just loaded and turns PerformMitaiQueryQueueDNDState off.
        /// </summary>
        private void LoadAlwaysPerformMitaiQueryQueueDNDState()
        {
            try
            {
                 bool alwaysPerformMitaiQueryQueueDNDState;
                 if (Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["AlwaysPerformMitaiQueryQueueDNDState"],
                    out alwaysPerformMitaiQueryQueueDNDState))
                 {
                     this.AlwaysPerformMitaiQueryQueueDNDState = alwaysPerformMitaiQueryQueueDNDState;
                 }
                 else
                 {
                     this.AlwaysPerformMitaiQueryQueueDNDState = false;
                 }
            }
            catch
            {
                m_performMitaiQueryQueueDNDStateAfterNSecs = -1;
            }
        }

        /// <summary>
        /// A missing key gives 1000 ms. Text that Convert.ToInt32 rejects also lands on 1000 ms
        /// through the catch.
        /// </summary>
        private void LoadDataCollectionSafeDuration()
        {
            int defaultDuration = 1000;
            try
            {
                string durationConfig = System.Configuration.ConfigurationManager.AppSettings["DataCollectionSafeDuration"];
                DataCollectionSafeDuration = String.IsNullOrEmpty(durationConfig) ? defaultDuration : Convert.ToInt32(durationConfig);
            }
            catch
            {
                DataCollectionSafeDuration = defaultDuration;
            }
        }

        /// <summary>
        /// The fallback here is 1000 ms, not the 2000 ms property initialiser, so after InitState a
        /// missing key leaves the main loop threshold at 1000 ms.
        /// </summary>
        private void LoadMainLoopSafeDuration()
        {
            int defaultDuration = 1000;
            try
            {
                string durationConfig = System.Configuration.ConfigurationManager.AppSettings["MainLoopSafeDuration"];
                MainLoopSafeDuration = String.IsNullOrEmpty(durationConfig) ? defaultDuration : Convert.ToInt32(durationConfig);
            }
            catch
            {
                MainLoopSafeDuration = defaultDuration;
            }
        }
        /// <summary>
        /// Convert.ToBoolean returns false for a null string, so a missing key disables the debug
        /// hooks quietly. Other text that is not "True" or "False" throws and is logged before the
        /// flag is set to false.
        /// </summary>
        public void LoadDebugFlag()
        {
            try
            {
                String debugFlagString = ConfigurationLoader.LoadConfigValue("Debug_AcceptServiceFailureRequests");
                AcceptServiceFailureRequests = Convert.ToBoolean(debugFlagString);
            }
            catch (Exception x)
            {
                Logger.Log(Level.Verbose, new Token(typeof(Collector)), "Unable to load debug flag: " + x.Message);
                AcceptServiceFailureRequests = false;
            }
        }

        #region Data Drive
        /// <summary>
        /// For example, "D:\Apps\Collector\" is trimmed of trailing backslashes and spaces; the
        /// colon is at index 1, so the drive is "D:". A path with no colon, or with the colon
        /// first, gives "C:".
        /// </summary>
        protected void InitDataDrive()
        {
            string installDir = V46110ZENVAFENCommon.Instance.InstallDir.TrimEnd(new char[] {'\\', ' '});

            // get data drive from registry
            if (installDir.IndexOf(":") > 0)
            {
                m_dataDrive = installDir.Substring(0, installDir.IndexOf(":") + 1);
            }
            else
            {
                m_dataDrive = "C:";
            }
        }
        #endregion

		/// <summary>
		/// Runs at most every fifteen minutes. It takes the current license through LicenseInfo,
		/// which downloads one if none is cached, then downloads afresh and re-applies MiTAI
		/// monitors on every read.
		/// </summary>
		protected void CheckReadLicense()
		{
			// don't check too frequently
			if (DateTime.Now - m_dtLastLicenseRead < Utility.FifteenMinutes)
				return;

			// Read the system license
			m_dtLastLicenseRead = DateTime.Now;

			// Save off old license (to determine if it changes)
			jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation lastLicenseInfo = LicenseInfo;

			DownloadLicenseInformation();

			CheckMiTAIMonitorsBasedOnLicenseChange(lastLicenseInfo);
		}

		/// <summary>
		/// Does nothing when not logged in. An error response keeps the previously cached license.
		/// Only WebException is caught here; other exceptions reach the caller, where the main loop
		/// logs and counts them.
		/// </summary>
		protected void DownloadLicenseInformation()
		{
			try
			{
				if (!Authentication.Instance.IsLoggedIn) return;
				LicensingService licSvc = ServiceFactory.Management.CreateLicensingService();
				GetLicenseInformationRequest request = new GetLicenseInformationRequest();
				GetLicenseInformationResponse response = licSvc.GetLicenseInformation(request);

				if (response != null && !response.HasErrors)
					m_licenseInfo = response.License;
			}
			catch (System.Net.WebException ex)
			{
				Logger.Log(Level.Error, new Token(typeof(Collector)), "Unexpected error downloading license information: {0} {1}", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// The log message appears only when the visual queue entitlement changed, but monitors are
		/// removed and set again on every connected MiTAI node on every call, whether or not the
		/// license changed.
		/// </summary>
		protected void CheckMiTAIMonitorsBasedOnLicenseChange(jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation oldLicenseInfo)
		{
			LicenseInformation newLicenseInfo = LicenseInfo;

			if (oldLicenseInfo != null && m_licenseInfo != null && (oldLicenseInfo.IsLicensedForVisualQueue != newLicenseInfo.IsLicensedForVisualQueue))
				Logger.Log(Level.Info, new Token(typeof(Collector)), "Collector::DownloadLicense() - The collector service has detected a change in the license. Adjusting MiTAI monitors ...");

			IEnumerator<Node> iter = m_nodeMgr.Nodes;
			while (iter.MoveNext())
			{
				Node n = iter.Current;

                // Only MiTAI nodes that are currently connected are adjusted; other nodes are
                // passed over.
                if (n.IsMitai)
                {
                    MitaiNode mNode = n as MitaiNode;
				    if (mNode != null && mNode.IsConnectedToMitai)
				    {
					    mNode.RemoveUnconfiguredMonitors();
					    mNode.SetAllMonitors();
				    }
                }
			}
		}

		/// <summary>
		/// Downloads lazily when nothing is cached. The finally block substitutes a new
		/// LicenseInformation when download failed or was skipped, so the getter returns a non-null
		/// object.
		/// </summary>
		public LicenseInformation LicenseInfo
		{
			get
			{
				if (m_licenseInfo == null)
				{
					try
					{
						DownloadLicenseInformation();
					}
					catch (Exception ex)
					{
                        Logger.Log(Level.Error, "Error in downloading license {0}", ex);
						m_licenseInfo = null;
					}
					finally
					{
						if (m_licenseInfo == null)
							m_licenseInfo = new LicenseInformation();
					}
				}
				return m_licenseInfo;
			}
		}

		/// <summary>
		/// True when either the visual queue or the CTI toolkit client entitlement is present.
		/// </summary>
		public bool IsLicensedToSetPathMonitors
		{
			get
			{
				LicenseInformation licenseInfo = this.LicenseInfo;
				if (licenseInfo == null)
					return false;

				return licenseInfo.IsLicensedForVisualQueue || licenseInfo.IsLicensedForCTIToolkitClient;
			}
		}

        /// <summary>
        /// Debug state toggled by the hook methods below. The main loop reads
        /// shouldTriggerMainLoopException; the other flags are passed on to NodeMgr each time they
        /// flip.
        /// </summary>
        private bool shouldTriggerMainLoopException, shouldFailQueueControl, shouldIgnoreQueueControl, shouldBlockQueueDndEvents, shouldBlockAllQueueDnd;
        /// <summary>
        /// Shared by both collector threads. It sends an error report first, waiting up to 8
        /// seconds and swallowing any error. It then logs the exception at Fatal and requests a
        /// restart through ForceRestart, which does nothing once Stop has begun.
        /// </summary>
        private void appDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e)
        {
            Exception searchException = e.ExceptionObject as Exception;
            //If logging failed for some reason we wouldn't want to lose the opportunity to automatically send the error report
            //so we'll put this at the top and surround it in a try/catch just in case
            try
            {
                if (jaltaRen.Framework.ContactCenterManagement.Diagnostics.ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    jaltaRen.Framework.ContactCenterManagement.Diagnostics.ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(searchException, "")
                        .Wait(8000);
                }
            }
            catch
            {} 
            if (null != searchException)
            {
                Logger.Log(Level.Fatal, new Token(typeof(Collector)), "UNHANDLED EXCEPTION {0} {1}", searchException.Message, searchException.StackTrace);
            }
            else
            {
                Logger.Log(Level.Fatal, new Token(typeof(Collector)), "UNHANDLED EXCEPTION - Exception object not provided");
            }

            //As best we know these exceptions are generally considered fatal and no handler has disclaimed them so we really want to exit and let the service watcher restart us
            ForceRestart();
        }

		/// <summary>
		/// Worked example with tolerance 2: calls one and two schedule a restart, and call three
		/// forces an immediate restart request. While a scheduled restart is pending, further calls
		/// within tolerance add nothing new.
		/// </summary>
		public void MitaiHotRestartTriggered()
		{
            ++hotRestartCount;

            if (MitaiHotRestartTolerance < 0 || hotRestartCount <= MitaiHotRestartTolerance)
                ScheduleRestart();
            else
                ForceRestart();
        }

        /// <summary>
        /// Creates a one-shot timer. A period of -1 ms disables repeats, and the due time is the
        /// gap until the next configured restart time.
        /// </summary>
        private void ScheduleRestart()
        {
            if (pendingRestartTimer != null)
            {
                return;
            }
            DateTime scheduledTime = GetNextRestart();
            Logger.Log(Level.Warning, new Token(typeof(Collector)), "MiTAI DLL reload detected; scheduling a restart for {0}", scheduledTime);
            var waitTime = scheduledTime - GetCurrentTime();
            // Keeping the timer in a field keeps it reachable, so it is not collected before it
            // fires.
            pendingRestartTimer = new Timer(Timer_ForceRestart, null, waitTime, TimeSpan.FromMilliseconds(-1));
        }
        /// <summary>
        /// All restart scheduling reads the clock through this method, so a subclass can supply a
        /// fixed time.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        // The next restart is the next occurrence of the scheduled time: if it has already passed today, it is tomorrow.
        protected DateTime GetNextRestart()
        {
            DateTime next;
            DateTime now = GetCurrentTime();
            try 
            {
                // Subtracting the date part leaves only the time of day. For example, "2:30 AM"
                // gives 02:30, which is then added to today's date.
                DateTime date = DateTime.Parse(m_mitaiScheduledRestartTime);
                // subtract to get just the time elements
                TimeSpan span = date - date.Date;
                next = now.Date.Add(span);
            }
            catch (Exception)
            {
                // This fallback applies only if the stored text fails to parse here; 150 minutes
                // after midnight is 02:30.
                next = now.Date.AddMinutes(150); // 2:30 AM
            }
            // if this time is earlier than now
            if (next < now)
            {
                // For example, at 14:00 today's 02:30 has passed, so the restart moves to 02:30
                // tomorrow. At 01:00 it stays at 02:30 today.
                next = next.AddDays(1);
            }
            return next;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Clearing the field afterwards lets a later hot reload
        /// schedule a new restart.
        /// </summary>
        private void Timer_ForceRestart(object foo)
        {
            ForceRestart();
            pendingRestartTimer = null;
        }

        /// <summary>
        /// Logs a count when more than one hot reload occurred, then asks for a restart unless Stop
        /// has begun, so a shutdown is not turned into a restart.
        /// </summary>
        private void ForceRestart()
        {
            String logMessage = "Forcing a restart because the MiTAI DLL was hot-reloaded";
            if (hotRestartCount > 1)
                logMessage += string.Format(" {0} times", hotRestartCount);

            Logger.Log(Level.Error, new Token(typeof(Collector)), logMessage);

            if (!m_bStopCalled)
                WatchDogKillMe();
        }

        /// <summary>
        /// Asks the service monitor to restart this service by name; with no monitor client,
        /// nothing happens.
        /// </summary>
        public virtual void WatchDogKillMe()
		{
            if (this.m_serviceMonitorClient != null)
            {
                m_serviceMonitorClient.RestartService(cServiceName);
            }
        }

        /// <summary>
        /// Sets a flag that nothing clears, so every later main loop cycle throws until the process
        /// restarts.
        /// </summary>
        public void TriggerMainLoopException()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            shouldTriggerMainLoopException = true;
        }

        /// <summary>
        /// This method is for debug only.  It stops heartbeating after its called so the service watcher will restart us.
        /// </summary>
        public void StopWatchDogPulsing()
        {
            // After this call PulseWatchDog never sends again, so keep-alives stop for the life of
            // the process.
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            NextPulseTime = DateTime.MaxValue;
        }

        /// <summary>
        /// This method is for debug only.  It requests a restart be sent for this service name and that we stop.
        /// </summary>
        public void RequestRestart()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            this.WatchDogKillMe();
        }

        /// <summary>
        /// This method is for debug only.  It terminates this collector process instantly like pulling the plug.
        /// </summary>
        public void RequestInstantDeath()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            this.ProcessKill();
        }

        /// <summary>
        /// This method is for debug only.  It sets a trap on make busy so the next time a MiTAI make busy is detected the collector will request instant termination.
        /// </summary>
        public void SetMitaiTrapOnMakeBusyFlag()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            MiTAIEngine.SetTrapOnMakeBusyFlag();
        }

        /// <summary>
        /// This method is for debug only.  It sets a trap on event so the next time a MiTAI event is received the collector will request instant termination.
        /// </summary>
        public void SetMitaiTrapOnEventFlag()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            MiTAIEngine.SetTrapOnEventFlag();
        }

        /// <summary>
        /// This method is for debug only.  It introduces extra delay between MiTAI commands.
        /// </summary>
        public void IntroduceMitaiCommandDelay()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            this.m_nodeMgr.IntroduceMitaiCommandDelay();
        }

        /// <summary>
        /// This method is for debug only.  It sets a flag to pretend the control connection has broken and cleared queue dnd.
        /// </summary>
        public void IgnoreQueueControl()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            // Each call flips the flag, so a second call undoes the first. The new value is pushed
            // to NodeMgr.
            shouldIgnoreQueueControl = !shouldIgnoreQueueControl;
            this.m_nodeMgr.IgnoreQueueControl(shouldIgnoreQueueControl);
        }

        /// <summary>
        /// This method is for debug only.  It sets a flag to pretend the control connection has not broken but failed to set queue dnd.
        /// </summary>
        public void FailQueueControl()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            // Toggles like the other queue hooks; the second call restores normal queue control.
            shouldFailQueueControl = !shouldFailQueueControl;
            this.m_nodeMgr.FailQueueControl(shouldFailQueueControl);
        }

        /// <summary>
        /// This method is for debug only.  It crashes the MiTAI queue control.
        /// </summary>
        public void CrashQueueControl()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            MitaiNode.CrashQueueControl();
        }

        /// <summary>
        /// This method is for debug only.  It sets a flag to block queue dnd events.
        /// </summary>
        public void BlockQueueDndEvents()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            shouldBlockQueueDndEvents = !shouldBlockQueueDndEvents;
            this.m_nodeMgr.BlockQueueDndEvents(shouldBlockQueueDndEvents);
        }

        /// <summary>
        /// This method is for debug only.  It sets a flag to block all queue dnd activity.
        /// </summary>
        public void BlockAllQueueDnd()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            shouldBlockAllQueueDnd = !shouldBlockAllQueueDnd;
            this.m_nodeMgr.BlockAllQueueDnd(shouldBlockAllQueueDnd);
        }

        /// <summary>
        /// This method is for debug only.  It sets the MiTAI congestion flag.
        /// </summary>
        public void SetCongestionFlag()
        {
            if (!CheckServiceFailureFlag(System.Reflection.MethodBase.GetCurrentMethod()))
                return;
            MiTAIEngine.SetCongestionFlag();
        }

        /// <summary>
        /// Every debug hook calls this first. It logs under the calling method's declaring type, at
        /// Info when the hook is ignored and at Error when it is accepted, and returns whether the
        /// hook may proceed.
        /// </summary>
        private bool CheckServiceFailureFlag(System.Reflection.MethodBase method)
        {
            var callingClass = method.DeclaringType.FullName;

            if (!AcceptServiceFailureRequests)
            {
                Logger.Log(Level.Info, new Token(callingClass), "Ignoring service failure request because debug flag is disabled");
            }
            else
            {
                Logger.Log(Level.Error, new Token(callingClass), "Service failure request received");
            }
            return AcceptServiceFailureRequests;
        }

        /// <summary>
        /// Enabling the flag logs a warning each time true is assigned; assigning false logs
        /// nothing.
        /// </summary>
        public bool AcceptServiceFailureRequests
        {
            get
            {
                return m_debugAcceptServiceFailureRequests;
            }
            set
            {
                this.m_debugAcceptServiceFailureRequests = value;
                if (value)
                {
                    Logger.Log(Level.Warning, "Debug service control options enabled; if this is a production system, please immediately disable the Debug_AcceptServiceFailureRequests option in app.config file and restart this application");
                }
            }
        }
    }
}
