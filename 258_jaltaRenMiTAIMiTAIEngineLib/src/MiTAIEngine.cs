/*
 * Wraps one PBX connection per instance and routes every telephony request through a shared
 * command pipeline. Each public operation resolves its target device through the device manager,
 * wraps it in a command object and hands it to AddCommandToQueue, which stamps a priority,
 * enqueues it with a timeout and nudges the thread pool. Static members hold process-wide state
 * guarded by STATIC_LOCK: the MiTAI session, the per-PBX command-rate throttle and the list of
 * live engines. Init must run before any engine is constructed, because the constructor registers
 * with the throttle that Init creates. On a hot restart, queues are flushed, engines are closed
 * with their monitors kept, the connector is shut down and Init runs again; when a connection
 * opens, a background thread re-queues the kept monitors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.MiTAI.MiTAIEngineLib.Commands;
using jaltaRen.MiTAI.MiTAIEngineLib.Throttle;
using jaltaRen.ThreadPool;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    /// <summary>
    /// Each instance owns one MitaiPbxConnection and its own command queue, device manager, event
    /// listener, result handler and thread pool. Static members are shared by every instance in the
    /// process.
    /// </summary>
    public class MiTAIEngine:IDisposable
    {
        /// <summary>
        /// Priority values stamped on commands by AddCommandToQueue. 1 is used for agent, extension
        /// and trunk monitor starts and presence queries. 10 is the default path. 20 is used for
        /// the queued connect, setting queue DND, and queue and ring-group monitors. How the pool
        /// orders commands by these values is decided by the command manager.
        /// </summary>
        private const int PriorityBackground = 1;
        private const int PriorityNormal = 10;
        private const int PriortyHigh = 20;

        public const string DEFAULT_MITAI_USER_DATA = "pfMitaiData";
        /// <summary>
        /// Timeout passed for monitor starts and monitor restoration. It is 0, the same value
        /// LowPriorityTimeout starts with.
        /// </summary>
        private const int InfiniteCommandTimeout = 0;

        /// <summary>
        /// Set before the first trust bundle is added, so AddTrustBundle does its work at most once
        /// per process, even if some nodes fail.
        /// </summary>
        private static bool mAddedTrustBundle;
        private static Token m_loggingToken = new Token("MiTAIEngine");
        /// <summary>
        /// Per-PBX command-rate limiter created by Init. Every constructor registers with it and
        /// Dispose unregisters, so it must exist before the first engine is built.
        /// </summary>
        private static MultiThrottle m_Throttle = null;
        /// <summary>
        /// Every constructed engine that has not yet been disposed. Add and remove take
        /// STATIC_LOCK, and the static flush and close helpers iterate this list while their
        /// callers hold the same lock.
        /// </summary>
        private static List<MiTAIEngine> m_activeEngines = new List<MiTAIEngine>();
        /// <summary>
        /// Single session shared by all engines, created in the static constructor and exposed
        /// through Session.
        /// </summary>
        private static MitaiSession m_session;
        /// <summary>
        /// Guards m_activeEngines, throttle creation and the shutdown and hot-restart sequences.
        /// Monitor locks are reentrant, so DllReloadSignaled can call Init, which takes the lock
        /// again, on the same thread.
        /// </summary>
        private static object STATIC_LOCK = new object();

        bool m_disposed;
        /// <summary>
        /// False while monitors are being restored after a connection opens. IsOpen reports false
        /// until the restoration thread sets this back to true.
        /// </summary>
        bool m_bMonitorsReset = false;
        bool m_bResilientMode = false;

        MitaiPbxConnection m_pbx;
        /// <summary>
        /// Delay copied into the pool's ConnectionChokeDelay. It starts at 5 and is read when the
        /// default pool is created.
        /// </summary>
        private int throttleDelay = 5;
        private MitaiCommandManager m_commandQueue =
            new MitaiCommandManager();
        IMitaiDeviceManager m_deviceManager =
            new MitaiDeviceManager();

        ThreadPool m_threadPool;
        MitaiCommandResultHandler m_resultHandler;
        MitaiEventListener m_eventListener;
        MitaiPerformanceMonitor m_performanceMonitor;

        public static bool SSLSecurityEnabled = false;
        
        /// <summary>
        /// Runs once before the type is first used. Resilience defaults to on, the shared session
        /// is built, and DllReloadSignaled is subscribed ahead of any handler added later through
        /// HotRestartTriggered.
        /// </summary>
        static MiTAIEngine()
        {
            IsResilient = true;
            m_session = new MitaiSession();
            MiTAIEngine.Session.HotRestartTriggered += DllReloadSignaled;

            // The entry assembly name identifies the host service. Any exception here is swallowed
            // and HostServiceIdentifier stays null; its public setter can still assign it later.
            try
            {
                HostServiceIdentifier = Assembly.GetEntryAssembly().GetName().Name;
            }
            catch (Exception)
            {

            } 
        }

        #region parameter management

        /// <returns>Is MiTAI fully initialized</returns>
        public static bool IsMiTAIInitialized()
        {
            // Reads the shared session's state; AddTrustBundle and Shutdown both check it first.
            return Session.IsInitialised;
        }

        /// <summary>
        /// Default initialization passes 5 and 20 as the thread counts, 10 commands per second per
        /// PBX, and SSL on. DllReloadSignaled also calls this after a hot restart, so at that point
        /// a rate chosen by an earlier Init call is replaced by 10.
        /// </summary>
        public static bool Init()
        {
            return Init(5, PriortyHigh, 10, true);
        }

        /// <summary>
        /// Configures the MiTAI client library initialization state.
        /// </summary>
        /// <param name="minThreads">Number of threads to use when executing commands.</param>
        /// <param name="maxThreads">The maximum number of threads that will be used for command execution.</param>
        /// <param name="commandRate">
        /// The maximum number of commands to be sent to each PBX connection per second. Adjust this number to
        /// keep from choking the PBXs.
        /// </param>
        /// <param name="sslSecurityEnabled">Turn on Communication Manager SSL security when connecting to PBX</param>
        /// <returns>Success of initialization.</returns>
        public static bool Init(int minThreads, int maxThreads,  
            double commandRate, bool sslSecurityEnabled)
        {            
            // The rate is clamped to 1..100 under STATIC_LOCK, and a new MultiThrottle replaces
            // any previous one. For example, 0.5 becomes 1.0 and 250 becomes 100.0, each with a
            // warning; 10 is kept and logged at INFO.
            lock (STATIC_LOCK)
            {
                if (commandRate < 1.0)
                {
                    Logger.Log(Level.WARNING, m_loggingToken,
                                "MiTAI command rate was invalid (under 1.0) - Setting to 1/sec (per PBX)");
                    commandRate = 1.0;
                }
                else if (commandRate > 100.0)
                {
                    Logger.Log(Level.WARNING, m_loggingToken,
                                "MiTAI command rate was invalid (over 100.0) - Setting to 100/sec (per PBX)");
                    commandRate = 100.0;
                }
                else
                {
                    Logger.Log(Level.INFO, m_loggingToken,
                                "MiTAI command rate set to {0}/sec (per PBX)", commandRate);
                }
                m_Throttle = new MultiThrottle(commandRate);
            }

            // Stored before the session initializes, so the flag is already set when Session.Init
            // runs. Session initialization itself runs outside STATIC_LOCK.
            SSLSecurityEnabled = sslSecurityEnabled;

            bool success = Session.Init();

            // Alarm posting is wrapped so that an alarm client failure is only logged and never
            // changes the returned result.
            try
            {
                // On failure, the init-failed alarm is posted with true. On success, both the
                // init-failed and hot-restart alarms are posted with false, which pairs with
                // DllReloadSignaled posting the hot-restart alarm with true before it calls Init.
                if (!success)
                {
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAiInitFailed,
                                                      Environment.MachineName, true, null);
                }
                else
                {
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAiInitFailed,
                                                      Environment.MachineName, false, null);
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAIHotRestartTriggered,
                                                      Environment.MachineName, false, null);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            // Returns the session's own result. The throttle and the SSL flag are set even when
            // the result is false.
            return success;
        }

        /// <summary>
        /// Adds each node's certificate bundle to the MiTAI trust store once per process, and only
        /// after the session is initialized. A call made before initialization does nothing and
        /// leaves the flag clear, so a later call can still do the work.
        /// </summary>
        public static void AddTrustBundle(List<int> nodes)
        {
            try
            {
                // An empty list returns without touching the flag. A null list throws inside the
                // try block and is only logged.
                if (nodes.Count <= 0)
                {
                    return;
                }
                if (IsMiTAIInitialized() && !mAddedTrustBundle)
                {
                    // The flag is set before the loop, so later calls do not retry a node that
                    // failed or an exception part way through. This check-and-set is not under
                    // STATIC_LOCK.
                    mAddedTrustBundle = true;
                    Logger.Log(Level.INFO, 
                        "MiTAIEngine - Attempting to AddTrust certificate for each node.");

                    foreach (int mediaId in nodes)
                    {
                        // Nodes whose path builder returns null or empty are skipped silently. A
                        // non-OK return code from PF_SXAddTrust is logged with the node and the
                        // code, and the loop continues.
                        string certPath = MiTAIEngineLibHelper.BuildMiTaiCertPath("InstallDir", mediaId);
                        if (string.IsNullOrEmpty(certPath))
                        {
                            continue;
                        }

                        var bundlePath = new PF_MiTAI_TRUST_BUNDLE_PATH
                                             {
                                                 TrustBundlePath = certPath
                                             };
                        var retCode = MitaiAdaptor.ActiveAdaptor.PF_SXAddTrust(bundlePath);
                        if (retCode != MITAI_RETURN_CODE.SX_OK)
                        {
                            Logger.Log(Level.ERROR, 
                                "MiTAIEngine - AddTrust Failed for Node: [{0}] - ReturnCode: [{1}]",
                                mediaId, retCode.ToString());
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        public static bool IsLocalIPAddressSet
        {
            get
            {
                // True for any non-empty string; the value is not validated as an address.
                return !String.IsNullOrEmpty(LocalIPAddress);
            }
        }

        /// <summary>
        /// Must be set before SetMitaiLocalIPAddress; a null or empty value makes that method do
        /// nothing.
        /// </summary>
        public static string LocalIPAddress { get; set; }

        public static void SetMitaiLocalIPAddress()
        {
            if (!String.IsNullOrEmpty(LocalIPAddress))
            {
                Logger.Log(Level.INFO, m_loggingToken, "Setting local IP address to " + LocalIPAddress);
                // Pushes the address to the active adaptor after logging it.
                MitaiAdaptor.ActiveAdaptor.PF_SetLocalIPAddressForMitai(LocalIPAddress);
            }
        }

        /// <summary>
        /// Idempotent: returns true at once when the session is not initialized. Otherwise, under
        /// STATIC_LOCK, every engine's queued commands are flushed before the connector is shut
        /// down. Any exception is logged and turns the result into false.
        /// </summary>
        public static bool Shutdown()
        {
            try
            {
                if (!MiTAIEngine.IsMiTAIInitialized())
                {
                    Logger.Log(Level.DEBUG, m_loggingToken, "MiTAI already shutdown");
                    return true;
                }

                lock (STATIC_LOCK)
                {
                    FlushAllPendingCommands();
                    MiTAIEngine.Session.ShutdownMitaiConnector();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, m_loggingToken, "FAILED TO SHUTDOWN MiTAI: {0} {1}", 
                    e.Message, e.StackTrace);
                return false;
            }
            return true;
        }

    
        /// <summary>
        /// Callers hold STATIC_LOCK while this iterates m_activeEngines, so no engine is added or
        /// removed mid-loop.
        /// </summary>
        private static void FlushAllPendingCommands()
        {
            foreach (MiTAIEngine engine in m_activeEngines)
            {
                engine.FlushPendingCommands();
            }
        }

        /// <summary>
        /// Empties this engine's waiting queue and logs the count it had together with the
        /// connection address.
        /// </summary>
        private void FlushPendingCommands()
        {           
            Logger.Log(Level.DEBUG, m_loggingToken, "About to flush {0} commands intended for PBX {1}", m_commandQueue.Count, m_pbx.Address);
            m_commandQueue.Flush();
        }
    
        /// <summary>
        /// Builds a plain result with no gateway address, for callers that need an IMiTAIReturn
        /// outside the command classes.
        /// </summary>
        public static IMiTAIReturn GenerateMiTAIReturn(Guid tag, int returnCode)
        {
            return new MiTAIReturn(tag, returnCode);
        }

        protected static void AddToActiveEngineList(MiTAIEngine engine)
        {
            // Called from the constructor, so every engine is listed from construction until
            // Dispose.
            lock (STATIC_LOCK)
            {
                m_activeEngines.Add(engine);
            }
        }

        /// <summary>
        /// Removing an engine that is not listed does nothing, so a repeated removal is harmless.
        /// </summary>
        protected static void RemoveFromActiveEngineList(MiTAIEngine engine)
        {
            lock (STATIC_LOCK)
            {
                if (m_activeEngines.Contains(engine))
                {
                    m_activeEngines.Remove(engine);
                }
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// Forwards subscriptions to the shared session's event. DllReloadSignaled was subscribed
        /// first, by the static constructor.
        /// </summary>
        public static event MitaiHotRestartTriggeredEvent HotRestartTriggered
        {
            add { Session.HotRestartTriggered += value; }
            remove { Session.HotRestartTriggered -= value; }
        }

        /// <summary>
        /// Static event on the pool type, so a subscriber hears timeouts from every engine's pool.
        /// The full namespace path names the type rather than the instance property of the same
        /// name.
        /// </summary>
        public static event EventHandler<MitaiThreadLockEventArgs> ThreadTimeout
        {
            add { jaltaRen.MiTAI.MiTAIEngineLib.MitaiThreadPool.ThreadTimeout += value; }
            remove { jaltaRen.MiTAI.MiTAIEngineLib.MitaiThreadPool.ThreadTimeout -= value; }
        }

        /// <summary>
        /// An instance property over a static value: setting it on one engine changes the timeout
        /// for all engines.
        /// </summary>
        public TimeSpan ThreadTimeoutDuration 
        { 
            get { return jaltaRen.MiTAI.MiTAIEngineLib.MitaiThreadPool.ThreadTimeoutDuration; } 
            set { jaltaRen.MiTAI.MiTAIEngineLib.MitaiThreadPool.ThreadTimeoutDuration = value; } 
        }

        /// <summary>
        /// Hot-restart handler. Under STATIC_LOCK it logs each engine's address and monitor count,
        /// raises the hot-restart alarm, flushes every queue, closes every engine while keeping its
        /// monitors, shuts the connector down and runs the default Init. Queues are emptied first,
        /// so commands queued before the restart are not executed after it, and the connector is
        /// shut down before Init starts a new one.
        /// </summary>
        private static void DllReloadSignaled(object sender, MitaiHotRestartEventArgs args)
        {
            lock (STATIC_LOCK)
            {
                foreach (MiTAIEngine engine in m_activeEngines)
                {
                    Logger.Log(Level.DEBUG, m_loggingToken, "PBX {0} has {1} monitors set.",
                               engine.m_pbx.Address, engine.NumberOfMonitorsSet);
                }
                Logger.Log(Level.INFO, m_loggingToken, "MiTAI client hot restart signaled.");
                // Alarm failures are swallowed so they cannot stop the restart sequence.
                try
                {
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAIHotRestartTriggered,
                                                      Environment.MachineName, true, null);
                }
                catch
                {
                }

                //cancel all pending commands
                FlushAllPendingCommands();

                //shut down all mitai engine
                CloseAllEngines();

                //disconnect Mitai Connector
                MiTAIEngine.Session.ShutdownMitaiConnector();

                //reinitialize to regenerate new DLL
                MiTAIEngine.Init();
            }
        }
        /// <summary>
        /// Close(true) disconnects and raises ConnectionDropped but leaves the device manager's
        /// entries in place. Each connection is then signalled with SignalServerDisconnected.
        /// Callers hold STATIC_LOCK.
        /// </summary>
        private static void CloseAllEngines()
        {
            foreach (MiTAIEngine engine in m_activeEngines)
            {
                engine.Close(true);
                engine.m_pbx.SignalServerDisconnected();
            }
        }
        #endregion

        /// <summary>
        /// Sets the trap on event flag, which causes the mitai client
        /// to be immediately undloaded and re-initiated when event
        /// poll returns with an event
        /// </summary>
        public static void SetTrapOnEventFlag()
        {
            MitaiAdaptor.ActiveAdaptor.SetTrapOnEventFlag();
        }

        /// <summary>
        /// Sets the trap on bad fd flag, which causes the mitai client
        /// to be immediately undloaded and re-initiated when a bad
        /// fd error is received.
        /// </summary>
        public static void SetTrapOnMakeBusyFlag()
        {
            MitaiAdaptor.ActiveAdaptor.SetTrapOnMakeBusyFlag();
        }

        /// <summary>
        /// Sets the congestion flag, which causes the mitai client
        /// to be immediately undloaded and re-initiated.
        /// </summary>
        public static void SetCongestionFlag()
        {
            // Passes true. CongestionErrorThresholdReached sets the same flag through the adaptor
            // before it signals a hot restart.
            MitaiAdaptor.ActiveAdaptor.SetCongestionFlag(true);
        }

        public static string HostServiceIdentifier { get; set; }

        /// <summary>
        /// Forces a specific amount of delay to be introduced in between MiTAI
        /// commands.
        /// </summary>
        /// <param name="delayInMilliseconds">
        /// Miliseconds to wait after each command; set to zero or negative to disable forced delay
        /// </param>
        public void IntroduceMitaiCommandDelay(int delayInMilliseconds)
        {
            // Replaces only this engine's pool throttle, separately from the per-PBX MultiThrottle
            // built by Init. For example, 50 installs a FixedDelayThrottle of 50 ms, while 0 or -3
            // installs a WideOpenThrottle.
            CommandThrottle throttle;
            if (delayInMilliseconds <= 0)
            {
                throttle = new WideOpenThrottle();
            }
            else
            {
                throttle = new FixedDelayThrottle(delayInMilliseconds);
            }

            // Uses the field directly; the constructor has already created the pool through the
            // MitaiThreadPool property.
            m_threadPool.Throttle = throttle;
        }

        public IMitaiDeviceManager DeviceManager
        {
            // The same manager instance for the engine's lifetime. Close(false) clears its
            // contents but keeps the object.
            get { return m_deviceManager; }
        }

        #region properties
        /// <summary>
        /// Identifies what node mediaId we are connecting to
        /// </summary>
        public int Media
        {
            // Media and NodeID both read the connection's MediaID, which the constructor supplies.
            get { return m_pbx.MediaID; }
            set { m_pbx.MediaID = value; }
        }

        /// <summary>
        /// Identifies what hostname/IP we are connecting to
        /// </summary>
        public string IPGateway
        {
            get { return m_pbx.Address; }
            // The address cannot be changed here: the value is only logged and the connection
            // keeps its address, which Connect assigns.
            set 
            {
                Logger.Log(Level.ERROR, m_loggingToken, "Ignoring new address " + value);
            }
        }

        /// <summary>
        /// Process-wide flag set to true by the static constructor; it is separate from the
        /// per-instance ResilientMode.
        /// </summary>
        public static bool IsResilient { get; set; }

        /// <summary>
        /// when resilient mode is set to true, we will attempt restore
        /// devices and monitors upon re-opening of communications
        /// when it is set to false, we will not attempt any restoration
        /// of monitors.
        /// </summary>
        public bool ResilientMode
        {
            get { return m_bResilientMode; }
            set { m_bResilientMode = value; }
        }

        public bool IsOpen
        {
            // True only when the PBX is connected and monitor restoration has finished. While the
            // restore thread runs, which can include several five-minute sleeps, this stays false
            // even though IsPbxConnected is true.
            get { return m_pbx.IsConnected && m_bMonitorsReset; }
        }

        public bool IsPbxConnected
        {
            get { return m_pbx.IsConnected; }
        }

        public int WaitingOperationCount
        {
            // Commands still waiting in this engine's queue; this is the count
            // FlushPendingCommands logs.
            get { return m_commandQueue.Count; }
        }

        public int PendingOperationCount
        {
            // Reported as the pool's active thread count.
            get { return m_threadPool.ActiveThreadCount; ;}
        }

        /// <summary>
        /// This and the three error properties after it pass straight through to the result handler
        /// created in the constructor.
        /// </summary>
        public bool ErrorTrackingEnabled
        {
            get { return m_resultHandler.ErrorTrackingEnabled; }
            set { m_resultHandler.ErrorTrackingEnabled = value; }
        }

        public TimeSpan ErrorSlidingWindow
        {
            get { return m_resultHandler.ErrorSlidingWindow; }
            set { m_resultHandler.ErrorSlidingWindow = value; }
        }

        public float ErrorRateThreshold
        {
            get { return m_resultHandler.ErrorRateThreshold; }
            set { m_resultHandler.ErrorRateThreshold = value; }
        }

        public int ErrorMinCommandThreshold
        {
            get  { return m_resultHandler.ErrorMinCommandThreshold; }
            set { m_resultHandler.ErrorMinCommandThreshold = value; }
        }


        /// <summary>
        /// Forwarded to the device manager. NumberOfMonitorsSet reads the manager's active monitor
        /// count, which DllReloadSignaled logs per PBX.
        /// </summary>
        public int MaxNumberOfMonitors
        {
            get { return m_deviceManager.MaxNumberOfMonitors; }
            set { m_deviceManager.MaxNumberOfMonitors = value; }
        }

        public int NumberOfMonitorsSet
        {
            get { return m_deviceManager.ActiveMonitorCount; }
        }

        public DateTime TimeStampPfMitaiMaxPbxsCreatedErrorLastLogged
        {
            get; set;
        }

        /// <summary>
        /// Created on first access with the current ThrottleDelay; the constructor's first use of
        /// the property creates it. The protected setter lets a derived class put a different pool
        /// in place.
        /// </summary>
        public ThreadPool MitaiThreadPool
        {
            get
            {
                if (m_threadPool == null)
                {
                    m_threadPool = CreateDefaultThreadPool();
                }
                return m_threadPool;
            }
            protected set { m_threadPool = value; }
        }

        /// <summary>
        /// The new pool picks up the current ThrottleDelay, which is 5 unless it has been changed.
        /// </summary>
        private MitaiThreadPool CreateDefaultThreadPool()
        {
            MitaiThreadPool pool = new MitaiThreadPool
                                   {
                                       ConnectionChokeDelay = ThrottleDelay
                                   };
            return pool;
        }

        /// <summary>
        /// Gets and sets the minimum number of threads that
        /// will be used by this instance of the connector.
        /// </summary>
        public int MinimumCommandThreads
        {
            // The thread limits go straight to the pool created during construction.
            get { return m_threadPool.MinimumThreads; }
            set { m_threadPool.MinimumThreads = value; }
        }

        public int MaximumCommandThreads
        {
            get { return m_threadPool.MaximumThreads; }
            set { m_threadPool.MaximumThreads = value; }
        }

        public int MaxEventsToReadPerCycle
        {
            // Forwarded to the event listener.
            get { return m_eventListener.MaxEventsToReadPerCycle; }
            set { m_eventListener.MaxEventsToReadPerCycle = value; }
        }

        /// <summary>
        /// Updates both the live pool and the stored value, so a pool created later gets the same
        /// delay. The setter needs the pool to exist, which construction ensures.
        /// </summary>
        public int ThrottleDelay
        {
            get { return throttleDelay; }
            set 
            { 
                m_threadPool.ConnectionChokeDelay = value;
                throttleDelay = value;
            }
        }       

        /// <summary>
        /// The number of time-outed commands that will be ignored before committing suicide
        /// </summary>
        public int TimeoutErrorThreshold
        {
            // Returns -1 as a sentinel when there is no result handler, and the setter then does
            // nothing.
            get { return m_resultHandler == null ? -1 : m_resultHandler.TimeoutErrorThreshold; }
            set 
            { 
                if (m_resultHandler != null)
                {
                    m_resultHandler.TimeoutErrorThreshold = value;
                }
            }
        }

        /// <summary>
        /// The time that we watch the number of timeout error and will
        /// commit suicide if the number of timeout errors occurs within this window is
        /// &gt; TimeoutErrorThreshold.
        /// </summary>
        public TimeSpan TimeoutErrorWindow
        {
            // A negative one-minute span is the sentinel returned when there is no result handler;
            // the setter is likewise skipped.
            get { return m_resultHandler == null ? TimeSpan.FromMinutes(-1) : m_resultHandler.TimeoutErrorWindow; }
            set 
            { 
                if (m_resultHandler != null)
                {
                    m_resultHandler.TimeoutErrorWindow = value;
                }
            }
        }

        /// <summary>
        /// Timeouts in seconds handed to AddCommandToQueue; the constructor sets low to 0, normal
        /// to 30 and high to 5. Normal is the default for queued commands, including the queued
        /// connect. High is used only by QueueSetDND, and low only by QueryAgentGroupPresence.
        /// </summary>
        public int LowPriorityTimeout { get; set; }
        public int NormalPriorityTimeout { get; set; }
        public int HighPriorityTimeout { get; set; }

        /// <summary>
        /// Exposes the static session created in the static constructor.
        /// </summary>
        public static MitaiSession Session
        {
            get { return m_session; }
        }

        public bool SetGlobalFeatureMonitor
        {
            get { return m_pbx.SetGlobalFeatureMonitor; }
            set { m_pbx.SetGlobalFeatureMonitor = value; }
        }

        /// <summary>
        /// Each handler is added both to the private event, which Close raises, and to the
        /// listener's event, so it hears drops reported on either path.
        /// </summary>
        public event ConnectionDroppedHandler ConnectionDropped
        {
            add {connectionDropped += value;
                 m_eventListener.ConnectionDropped += value;
                }
            remove {connectionDropped -= value; 
                    m_eventListener.ConnectionDropped -= value;
                }
        }
        /// <summary>
        /// These events, together with MiTAIError and MiTAIEventReceived, forward to the
        /// connection, result handler or listener built in the constructor. The handlers are stored
        /// on those objects rather than on this engine.
        /// </summary>
        public event ConnectionOpenedHandler ConnectionOpened
        {
            add { m_pbx.ConnectionOpened += value; }
            remove { m_pbx.ConnectionOpened -= value; }
        }
        public event ConnectionFailedOverHandler ConnectionFailedOver
        {
            add { m_pbx.ConnectionFailedOver += value; }
            remove { m_pbx.ConnectionFailedOver -= value; } 
        }
        public event ConnectionHomedBackHandler ConnectionHomedBack
        {
            add { m_pbx.ConnectionHomedBack += value; }
            remove { m_pbx.ConnectionHomedBack -= value; }
        }
        public event MiTAIErrorHandler MiTAIError
        {
            add { m_resultHandler.MiTAIError += value; }
            remove { m_resultHandler.MiTAIError -= value; }
        }                
        public event MiTAIEventHandler MiTAIEventReceived
        {
            add { m_eventListener.EventReporter.MiTAIEventReceived += value; }
            remove { m_eventListener.EventReporter.MiTAIEventReceived -= value; }
        }

        private event ConnectionDroppedHandler connectionDropped;

        /// <summary>
        /// Raised from Close with null event args; the null check covers the case where there are
        /// no subscribers.
        /// </summary>
        private void InvokeConnectionDropped(EventArgs e)
        {
            if (connectionDropped != null)
            {
                connectionDropped(this, e);
            }
        }

        /// <summary>
        /// Allows you to receive performance metircs on the MiTAI commands being sent and the reponsiveness of MiTAI.
        /// </summary>
        public MitaiPerformanceMonitor MiTAIPerfMonitor { get { return m_performanceMonitor; } }

        /// <summary>
        /// Provides managed access to the MiTAI node (media) currently being connected to.
        /// Returns zero if the node is either not yet set or not available.
        /// </summary>
        public int NodeID
        {
            get { return m_pbx.MediaID; }
        }

        #endregion

        #region Message handler management
        /// <summary>
        /// The Add and Remove methods below are method-form equivalents of the event accessors.
        /// </summary>
        public void AddConnectionDroppedHandler(ConnectionDroppedHandler handler)
        {
            this.ConnectionDropped += handler;
        }

        public void AddConnectionOpenedHandler(ConnectionOpenedHandler handler)
        {
            this.ConnectionOpened += handler;
        }

        public void AddConnectionFailedOverHandler(ConnectionFailedOverHandler handler)
        {
            this.ConnectionFailedOver += handler;
        }

        public void AddConnectionHomedBackHandler(ConnectionHomedBackHandler handler)
        {
            this.ConnectionHomedBack += handler;
        }

        public void AddMiTAIErrorHandler(MiTAIErrorHandler handler)
        {
            this.MiTAIError += handler;
        }

        public void AddMiTAIEventHandler(MiTAIEventHandler handler)
        {
            this.MiTAIEventReceived += handler;
        }


        public void RemoveConnectionDroppedHandler(ConnectionDroppedHandler handler)
        {
            this.ConnectionDropped -= handler;
        }

        public void RemoveConnectionOpenedHandler(ConnectionOpenedHandler handler)
        {
            this.ConnectionOpened -= handler;
        }

        public void RemoveConnectionFailedOverHandler(ConnectionFailedOverHandler handler)
        {
            this.ConnectionFailedOver -= handler;
        }

        public void RemoveConnectionHomedBackHandler(ConnectionHomedBackHandler handler)
        {
            this.ConnectionHomedBack -= handler;
        }

        public void RemoveMiTAIErrorHandler(MiTAIErrorHandler handler)
        {
            this.MiTAIError -= handler;
        }

        public void RemoveMiTAIEventHandler(MiTAIEventHandler handler)
        {
            this.MiTAIEventReceived -= handler;
        }

        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public MiTAIEngine(int media)
            : this(media, string.Empty, string.Empty, string.Empty)
        {
        }

        public MiTAIEngine(int media, string nodeName)
            : this(media, nodeName, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Requires Init to have run, because the first step registers with the static throttle.
        /// The constructor sets up the connection and device manager, lists the engine as active,
        /// builds the result handler and then the listener, hands the command queue to the pool,
        /// and finally wires the performance monitor.
        /// </summary>
        public MiTAIEngine(int media, string nodeName, string userName, string password)
        {
            // Initial timeouts, in seconds, for the three priority paths.
            LowPriorityTimeout = 0;
            NormalPriorityTimeout = 30;
            HighPriorityTimeout = 5;
            m_disposed = false;
            // Read by AgentLogout, which passes the value to its command.
            IsHotdesking = false;

            m_Throttle.Register(this);
            
            // Created with a fresh Guid and an empty address, which Connect fills in later. The
            // user name and password are empty when a shorter constructor is used.
            m_pbx = new MitaiPbxConnection(Guid.NewGuid(), "",
                                           MitaiAdaptor.ActiveAdaptor,
                                           media, userName, password);
            // Subscribed here, so each time the connection reports that it opened, the global
            // monitor handle is copied and device monitors are restored.
            m_pbx.ConnectionOpened += OnPbxConnectionEstablished;
            m_deviceManager.Pbx = m_pbx;

            // Listed before the listener and result handler exist. From this point, the static
            // flush, close and hot-restart paths can reach this engine.
            AddToActiveEngineList(this);

            // One handler serves both the command queue and the event listener. When its
            // timed-out-command threshold is reached, it triggers CongestionErrorThresholdReached.
            m_resultHandler = new MitaiErrorRateMonitor(m_pbx, true);
            m_resultHandler.TimedOutCommandThresholdReached +=
                CongestionErrorThresholdReached;
            m_resultHandler.Start();

            m_commandQueue.ResultHandler = m_resultHandler;

            m_eventListener = new MitaiEventListener(m_pbx);
            m_eventListener.ResultHandler = m_resultHandler;
            m_eventListener.DeviceManager = m_deviceManager;
            // Started immediately, before any Connect; Dispose stops it.
            m_eventListener.Start();

            // The first access of the MitaiThreadPool property, which creates the default pool and
            // gives it this engine's queue to draw commands from.
            MitaiThreadPool.CommandManager = m_commandQueue;

            NodeName = nodeName;

            // The performance monitor is subscribed to thread, monitor and queue events, so it
            // sees activity from this point on.
            m_performanceMonitor = new MitaiPerformanceMonitor(this);
            MitaiThreadPool.OnMitaiThreadStateChanged += m_performanceMonitor.OnThreadStarted;
            m_deviceManager.OnMonitorsFlushed += m_performanceMonitor.OnMonitorsFlushed;
            m_deviceManager.OnMonitorStateChanged += m_performanceMonitor.OnMonitorStateChanged;
            m_commandQueue.OnMitaiCommandQueued += m_performanceMonitor.OnCommandQueued;
        }
        
        public bool QueryPresenceAfterCommand
        {
            // Forwarded to the connection.
            get { return m_pbx.QueryPresenceAfterCommand; }
            set { m_pbx.QueryPresenceAfterCommand = value; }
        }

        public bool IsHotdesking { get; set; }

        public string NodeName { get; set; }
        #endregion

        #region destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~MiTAIEngine()
        {
            // Runs only if Dispose was never called explicitly. Exceptions are swallowed because
            // an exception escaping a finalizer would end the process.
            try
            {
                if (!m_disposed)
                {
                    this.Dispose(false);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Sets the adaptor's congestion flag first, then asks the shared session for a hot
        /// restart. The static constructor wired that session's HotRestartTriggered event to
        /// DllReloadSignaled.
        /// </summary>
        void CongestionErrorThresholdReached(object sender, EventArgs args)
        {
            Logger.Log(Level.ERROR, m_loggingToken,
                "Hot-restarting MiTAI due to congestion error overload");

            // Tell mitai we are currently congested
            MitaiAdaptor.ActiveAdaptor.SetCongestionFlag(true);

            MiTAIEngine.Session.SignalHotRestart();
        }

        #region dispose

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Second and later explicit calls are ignored, because Dispose(true) sets m_disposed.
            if (!m_disposed)
            {
                this.Dispose(true);
            }
        }

        /// <summary>
        /// PrivateDispose
        /// </summary>
        protected virtual void Dispose(bool disposeCalled)
        {
            // Steps in order: close an open connection, which clears devices and raises
            // ConnectionDropped; leave the active list so static restarts no longer touch this
            // engine; stop the listener and pool; unregister from the throttle; destroy the native
            // handle.
            if (m_pbx.IsConnected)
            {
                this.Close();
            }

            RemoveFromActiveEngineList(this);

            m_eventListener.Stop();

            MitaiThreadPool.Stop();

            m_Throttle.Unregister(this);

            // Copied into a local because a property cannot be passed by ref; any value the call
            // writes back stays in the local.
            UInt32 partyCallHandle = m_pbx.PbxHandle;
            MitaiAdaptor.ActiveAdaptor.PF_MiTAIDestroy(ref partyCallHandle);
            // Only an explicit Dispose marks the engine disposed and suppresses finalization; the
            // finalizer path leaves the flag unchanged.
            if (disposeCalled)
            {
                GC.SuppressFinalize(this);
                m_disposed = true;
            }

        }

        #endregion

        #region command functions

        #region connection related functions
        /// <summary>
        /// This function is obsolete (port is not used); use connect(ipGatway) instead.
        /// </summary>
        /// <param name="ipGateway"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        [Obsolete("This is obsolete; use bool Connect(string ipGateway) instead")]
        public bool Connect(string ipGateway, int port)
        {
            // Delegates to the three-argument overload; the port is never used.
            return Connect(ipGateway, port, true);
        }

        public bool Connect(Delegate CompletionCallback, string ipGateway, int port)
        {
            // The queued variant. The port is ignored, and the result only says the command was
            // queued.
            return Connect(CompletionCallback, ipGateway, port, true);
        }

        /// <summary>
        /// THIS FUNCTION IS OBSOLTE (port is not used); use bool connect(ipGateway) instead.
        /// </summary>
        /// <param name="ipGateway">IP address of the TITANIUM switch. Must be a regular dot-format IP address.</param>
        /// <param name="port">Not used. Value is ignored.</param>
        /// <param name="setFeatureMonitors">Not used. Value is ignored.</param>
        /// <returns>True if connection succeeds; False otherwise.</returns>
        [Obsolete("This is obsolete; use bool Connect(string ipGateway) instead")]
        public bool Connect(string ipGateway, int port,
            bool setFeatureMonitors)
        {
            // Port ignored
            m_pbx.Address = ipGateway;
            // Runs the connect command synchronously on the caller's thread instead of through the
            // queue. Success means a non-null result with return code 0.
            ConnectPbxCommand command = new ConnectPbxCommand(null, 
                Guid.NewGuid(), m_pbx, this);
            MiTAIReturn retVal = command.Execute();
            return (retVal != null && retVal.ReturnCode == 0);
        }

        public bool Connect(string ipGateway)
        {
            m_pbx.Address = ipGateway;
            ConnectPbxCommand command = new ConnectPbxCommand(null,
                Guid.NewGuid(), m_pbx, this);
            // Same synchronous path as the obsolete overload. A result with code 0 gives true; a
            // null result or any nonzero code gives false.
            MiTAIReturn retVal = command.Execute();
            return (retVal != null && retVal.ReturnCode == 0);
        }

        public bool Connect(Delegate CompletionCallback, string ipGateway, int port, 
            bool setFeatureMonitors)
        {
            // Port ignored
            m_pbx.Address = ipGateway;
            ConnectPbxCommand command = new ConnectPbxCommand(CompletionCallback,
                Guid.NewGuid(), m_pbx, this);

            // The caller's callback receives the outcome. The command is queued at high priority
            // but with the normal 30-second default timeout, and the method returns true once it
            // is queued.
            return AddCommandToQueue(command, PriortyHigh, NormalPriorityTimeout);
        }

        public  void Close()
        {
            // A plain Close discards device state; only CloseAllEngines keeps it, by calling
            // Close(true).
            this.Close(false);
        }

        public void Close(bool keepMonitors)
        {
            try
            {
                // Monitors are closed through the result handler and then the connection is
                // dropped. An exception in either step is logged, and the finally block still
                // runs.
                DeviceManager.CloseAllActiveMonitors(m_resultHandler);
                m_pbx.Disconnect();
            }
            catch(Exception ex)
            {
                Logger.Log(Level.ERROR, m_loggingToken, "{0} {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                Logger.Log(Level.DEBUG, m_loggingToken,
                "Cleaning up MiTAI Connector");

                // With keepMonitors true, the device manager's entries stay in place for the
                // hot-restart path.
                if (!keepMonitors)
                {
                    m_deviceManager.Clear();
                }

                // Raised on every Close, with null args, even after a failed disconnect.
                this.InvokeConnectionDropped(null);
            }
        }

        public void SetClock(TimeSpan time)
        {
            // Skipped silently unless IsOpen. Only the hours, minutes and seconds components are
            // sent: a span of 1 day 2 h 30 min sends 2, 30, 0.
            if (IsOpen)
            {
                MitaiAdaptor.ActiveAdaptor.PF_SetPBXClock(m_pbx.PbxHandle,
                                                          time.Hours, time.Minutes, time.Seconds);
            }
        }

        #endregion

        #region agent/hotdesk functions

        public  bool AgentLogin(Guid tag, Delegate CompletionCallback, string extn,
            string id)
        {
            // Agent and hotdesk commands resolve the device by id, reusing a monitored device if
            // one exists and otherwise creating an extension entry. They then queue at normal
            // priority.
            MitaiDevice agentObject = GetOrCreateDevice(id);
            AgentLoginCommand command = new AgentLoginCommand(CompletionCallback, tag,
                agentObject, extn, this);
            return AddCommandToQueue(command);
        }

        public bool HotDskUsrLogin(Guid tag, Delegate CompletionCallback, string extn,
            string id, string pin)
        {
            MitaiDevice hotDeskObject = GetOrCreateDevice(id);
            HotdeskingUserLoginCommand command = new HotdeskingUserLoginCommand(CompletionCallback,
                tag, hotDeskObject, extn, pin, this);
            return AddCommandToQueue(command);
        }

        public  bool AgentLoginWithPin(Guid tag, Delegate CompletionCallback, string extn,
            string id, string pin)
        {
            MitaiDevice agentObject = GetOrCreateDevice(id);
            AgentLoginWithPinCommand command = new AgentLoginWithPinCommand(CompletionCallback,
                tag, agentObject, extn, pin, this);
            return AddCommandToQueue(command);
        }

        public  bool AgentLogout(Guid tag, Delegate CompletionCallback, string extn,
            string id)
        {
            MitaiDevice agentObject = GetOrCreateDevice(id);
            // Carries the engine's IsHotdesking value into the logout command.
            AgentLogoutCommand command = new AgentLogoutCommand(CompletionCallback, tag,
                agentObject, extn, IsHotdesking, this);
            return AddCommandToQueue(command);
        }

        public bool HotDskUsrLogout(Guid tag, Delegate CompletionCallback, string extn,
            string id)
        {
            MitaiDevice hotDeskObject = GetOrCreateDevice(id);
            HotdeskingUserLogoutCommand command = new HotdeskingUserLogoutCommand(CompletionCallback, tag,
                hotDeskObject, extn, this);
            return AddCommandToQueue(command);
        }

        public bool ExternalAgentLogin(Guid tag, Delegate CompletionCallback, string agent, string id)
        {
            // The device is looked up by the agent argument.
            MitaiDevice agentObject = GetOrCreateDevice(agent);
            ExternalAgentLoginCommand command = new ExternalAgentLoginCommand(CompletionCallback, tag,
                agentObject, this);
            return AddCommandToQueue(command);
        }
        public bool ExternalAgentLogout(Guid tag, Delegate CompletionCallback, string agent, string id)
        {
            MitaiDevice agentObject = GetOrCreateDevice(agent);
            ExternalAgentLogoutCommand command = new ExternalAgentLogoutCommand(CompletionCallback, tag,
                agentObject, this);
            return AddCommandToQueue(command);
        }

        public bool ExternalHotDskUsrLogin(Guid tag, Delegate CompletionCallback, string dn,
            string id, string pin)
        {
            // External hotdesk login resolves the device by id, while external logout resolves it
            // by extn.
            MitaiDevice hotDeskObject = GetOrCreateDevice(id);

            ExternalHotdskUserLoginCommand command = new ExternalHotdskUserLoginCommand(CompletionCallback,
                tag, hotDeskObject, pin, this);
            return AddCommandToQueue(command);
        }
        public bool ExternalHotDskUsrLogout(Guid tag, Delegate CompletionCallback, string extn,
            string id)
        {
            MitaiDevice hotDeskObject = GetOrCreateDevice(extn);
            ExternalHotdskUserLogoutCommand command = new ExternalHotdskUserLogoutCommand(CompletionCallback, tag,
                hotDeskObject, this);
            return AddCommandToQueue(command);
        }

        public  bool CancelReseizeTimer(Guid tag, Delegate CompletionCallback, string dn)
        {
            // Resolves the device with GetOrCreateDevice, so an unknown dn becomes an extension
            // entry.
            MitaiDevice extnObject = GetOrCreateDevice(dn);
            CancelReseizeTimerCommand command = new CancelReseizeTimerCommand(CompletionCallback, tag,
                extnObject, this);
            return AddCommandToQueue(command);
        }

        public bool HotDeskPinTest(Guid tag, Delegate CompletionCallback, string extn,
            string id, string pin)
        {
            MitaiDevice hotDeskObject = GetOrCreateDevice(id);

            HotDeskPinTest command = new HotDeskPinTest(CompletionCallback,
                tag, hotDeskObject, extn, pin, this);
            return AddCommandToQueue(command);
        }


        #endregion

        #region extn functions

        /// <summary>
        /// An existing monitorable device of any type wins. Otherwise the id is created as an
        /// extension through GetCreateExtn, even when it names an agent or a queue.
        /// </summary>
        private MitaiDevice GetOrCreateDevice(string id)
        {
            return m_deviceManager.GetMonitorableDevice(id) ?? 
                    m_deviceManager.GetCreateExtn(id);
        }

        /// <summary>
        /// Same preference as GetOrCreateDevice, but falls back to creating a ring-group entry.
        /// </summary>
        private MitaiDevice GetOrCreateRingGroup(string id)
        {
            return m_deviceManager.GetMonitorableDevice(id) ??
                    m_deviceManager.GetCreateRingGroup(id);
        }

        public bool ExtnSetMKB(Guid tag, Delegate CompletionCallback, string extn, int code)
        {
            MitaiDevice extnObject = GetOrCreateDevice(extn);

            // Extension feature commands (make busy, DND, feature queries) use GetOrCreateDevice
            // and the default priority and timeout; code is passed through to SetMakeBusyCommand.
            SetMakeBusyCommand command = new SetMakeBusyCommand(CompletionCallback, tag,
                extnObject, code, this);
            return AddCommandToQueue(command);
        }

        public bool ExtnRemoveMKB(Guid tag, Delegate CompletionCallback, string extn)
        {
            MitaiDevice extnObject = GetOrCreateDevice(extn);
            RemoveMakeBusyCommand command = new RemoveMakeBusyCommand(CompletionCallback, tag,
                extnObject, this);
            return AddCommandToQueue(command);
        }

        public bool ExtnSetDND(Guid tag, Delegate CompletionCallback, string extn)
        {
            MitaiDevice extnObject = GetOrCreateDevice(extn);

            SetExtnDndCommand command = new SetExtnDndCommand(CompletionCallback, tag,
                extnObject, this);
            return AddCommandToQueue(command);
        }

        public bool ExtnRemoveDND(Guid tag, Delegate CompletionCallback, string extn)
        {
            MitaiDevice extnObject = GetOrCreateDevice(extn);
            RemoveExtnDndCommand command = new RemoveExtnDndCommand(CompletionCallback, tag,
                extnObject, this);
            return AddCommandToQueue(command);
        }

        public bool QueueSetDND(Guid tag, Delegate CompletionCallback, string queue)
        {
            // Queue DND commands prefer an existing device and otherwise create a queue entry.
            // Setting DND goes out at high priority with the 5-second high timeout; removing it
            // uses the normal defaults.
            MitaiDevice queueObject = m_deviceManager.GetMonitorableDevice(queue) ?? 
                                              m_deviceManager.GetCreateQueue(queue);
            SetQueueDndCommand command = new SetQueueDndCommand(CompletionCallback, tag,
                queueObject, this);
            return AddCommandToQueue(command, PriortyHigh, HighPriorityTimeout);
        }

        public bool QueueRemoveDND(Guid tag, Delegate CompletionCallback, string queue)
        {
            MitaiDevice queueObject = m_deviceManager.GetMonitorableDevice(queue) ?? 
                                              m_deviceManager.GetCreateQueue(queue);
            RemoveQueueDndCommand command = new RemoveQueueDndCommand(CompletionCallback, tag,
                queueObject, this);
            return AddCommandToQueue(command);
        }

        public bool QueryQueueFeatures(Guid tag, Delegate CompletionCallback, string queue)
        {
            // Unlike the DND methods, this always goes through GetCreateQueue and never checks
            // GetMonitorableDevice first.
            MitaiQueueDevice queueObject = m_deviceManager.GetCreateQueue(queue);

            QueryQueueFeaturesCommand command = new QueryQueueFeaturesCommand(CompletionCallback, tag,
                queueObject, this);
            return AddCommandToQueue(command);
        }

        public bool QueryExtnFeatures(Guid tag, Delegate CompletionCallback, string extn)
        {
            MitaiDevice extnObject = GetOrCreateDevice(extn);

            QueryExtensionStateCommand command = new QueryExtensionStateCommand(CompletionCallback, tag,
                extnObject, this);
            return AddCommandToQueue(command);
        }

        public bool QueryAgentGroupPresence(Guid tag, Delegate completionCallback, string agentId)
        {
            MitaiDevice agentObject = GetOrCreateDevice(agentId);
            QueryAgentGroupPresenceCommand command = new QueryAgentGroupPresenceCommand(
                completionCallback, tag, agentObject, this);
            // Queued at background priority with LowPriorityTimeout, which is 0 unless changed.
            return AddCommandToQueue(command, PriorityBackground, LowPriorityTimeout);
        }

        public bool AgentJoinGroups(Guid tag, Delegate completionCallback, string agentDn, 
                                    string[] groupDns, string invokerDn)
        {
            // Group joins and leaves resolve the agent through GetOrCreateDevice; the group array
            // and the invoker dn are passed to the command unchanged.
            MitaiDevice agentObject = GetOrCreateDevice(agentDn);
            MitaiCommand sendCommand =
                new AgentJoinGroupsCommand(completionCallback, tag,
                                           agentObject, groupDns, invokerDn, this);
            return AddCommandToQueue(sendCommand);
        }

        public bool AgentLeaveGroups(Guid tag, Delegate completionCallback, string agentDn, 
                                     string[] groupDns, string invokerDn)
        {
            MitaiDevice agentObject = GetOrCreateDevice(agentDn);
            MitaiCommand sendCommand =
                new AgentLeaveGroupsCommand(completionCallback, tag,
                                            agentObject, groupDns, invokerDn, this);
            return AddCommandToQueue(sendCommand);
        }

        public bool AgentJoinAllGroups(Guid tag, Delegate completionCallback, string agentDn, string invokerDn)
        {
            MitaiDevice agentObject = GetOrCreateDevice(agentDn);
            MitaiCommand sendCommand =
                new AgentJoinAllGroupsCommand(completionCallback, tag,
                                              agentObject, invokerDn, this);
            return AddCommandToQueue(sendCommand);
        }

        public bool AgentLeaveAllGroups(Guid tag, Delegate completionCallback, string agentDn, string invokerDn)
        {
            MitaiDevice agentObject = GetOrCreateDevice(agentDn);
            MitaiCommand sendCommand =
                new AgentLeaveAllGroupsCommand(completionCallback, tag,
                                               agentObject, invokerDn, this);
            return AddCommandToQueue(sendCommand);
        }
        #endregion

        #region monitor functions
        public bool SetAgtMonitor(Guid tag, Delegate CompletionCallback, 
            MiTAIEventCallback EventCallback, string dn)
        {
            // Monitor starts create the device of the named type directly and give the command the
            // device manager. Agent, extension and trunk monitors queue at background priority;
            // every monitor start uses InfiniteCommandTimeout.
            var deviceObject = m_deviceManager.GetCreateAgent(dn);

            StartMonitorCommand command = new StartMonitorCommand(CompletionCallback, tag,
                deviceObject, EventCallback, this);
            command.DeviceManager = m_deviceManager;
            return AddCommandToQueue(command, PriorityBackground, InfiniteCommandTimeout);
        }

        public bool SetExtnMonitor(Guid tag, Delegate CompletionCallback, 
            MiTAIEventCallback EventCallback, string dn)
        {
            var deviceObject = m_deviceManager.GetCreateExtn(dn);

            StartMonitorCommand command = new StartMonitorCommand(CompletionCallback, tag,
                deviceObject, EventCallback, this);
            command.DeviceManager = m_deviceManager;
            return AddCommandToQueue(command, PriorityBackground, InfiniteCommandTimeout);
        }

        public bool SetTrunkMonitor(Guid tag, Delegate CompletionCallback,
            MiTAIEventCallback EventCallback, string dn)
        {
            MitaiDevice deviceObject = m_deviceManager.GetCreateTrunk(dn);

            StartMonitorCommand command = new StartMonitorCommand(CompletionCallback, tag,
                deviceObject, EventCallback, this);
            command.DeviceManager = m_deviceManager;
            return AddCommandToQueue(command, PriorityBackground, InfiniteCommandTimeout);
        }

        public bool SetQueueMonitor(Guid tag, Delegate CompletionCallback, 
            MiTAIEventCallback EventCallback, string queue)
        {
            var queueObject =  m_deviceManager.GetCreateQueue(queue);
            
                     
            StartMonitorCommand command = new StartMonitorCommand(CompletionCallback, tag, 
                queueObject, EventCallback, this);
            command.DeviceManager = m_deviceManager;
            // Queue monitors, like ring-group monitors below, use high priority instead of
            // background.
            return AddCommandToQueue(command, PriortyHigh, InfiniteCommandTimeout);
        }

        public bool SetRingGroupMonitor(Guid tag, Delegate CompletionCallback,
            MiTAIEventCallback EventCallback, string dn)
        {
            MitaiDevice deviceObject = m_deviceManager.GetCreateRingGroup(dn);


            StartMonitorCommand command = new StartMonitorCommand(CompletionCallback, tag,
                deviceObject, EventCallback, this);
            command.DeviceManager = m_deviceManager;
            return AddCommandToQueue(command, PriortyHigh, InfiniteCommandTimeout);
        }
        
        public bool RemoveMonitor(Guid tag, Delegate CompletionCallback, 
            MiTAIEventCallback EventCallback, string dn)
        {
            // The four-argument form always forces removal; the primeDN form further down does not
            // set the flag.
            return RemoveMonitor(tag, CompletionCallback, EventCallback, dn, true);
        }

        public bool RemoveMonitor(Guid tag, Delegate CompletionCallback,
            MiTAIEventCallback EventCallback, string dn, bool forceRemoval)
        {
            // A missing device is only logged. The command is still built with a null device and
            // queued, and true is returned.
            MitaiDevice device = m_deviceManager.GetMonitorableDevice(dn);
            if (device == null)
            {
                Logger.Log(Level.ERROR, m_loggingToken, "Unable to find active monitor for dn {0}", dn);
            }
            
            RemoveMonitorCommand command = new RemoveMonitorCommand(CompletionCallback,
                tag, device, EventCallback, DeviceManager, this);
            if (forceRemoval)
            {
                // ForceRemoveMonitor is only ever set to true here; when forceRemoval is false,
                // the command's own default is left in place.
                command.ForceRemoveMonitor = true;
            }
            
            return AddCommandToQueue(command);
        }

        #endregion

        #region call management function

        public bool MakeCall(Guid tag, Delegate CompletionCallback, string sourceDN, string destDN,
            string callerIdDisplay, string callerNameDisplay)
        {
            // Passes a null account code.
            return this.MakeCallWithAccountCode(tag, CompletionCallback, sourceDN, destDN, null, callerIdDisplay, callerNameDisplay);
        }

        public bool MakeCallWithAccountCode(Guid tag, Delegate CompletionCallback, string sourceDN, string destDN,
            string accountCode, string callerIdDisplay, string callerNameDisplay)
        {
            // The source is looked up only among monitorable devices, with no creation and no
            // error log; a null device is passed on to the command.
            MitaiDevice monitorableDevice = m_deviceManager.GetMonitorableDevice(sourceDN);

            MakeCallCommand command = new MakeCallCommand(CompletionCallback, tag, 
                monitorableDevice, destDN, accountCode, callerIdDisplay, callerNameDisplay, this);
            return AddCommandToQueue(command);
        }

        public bool AnswerCall(Guid tag, Delegate CompletionCallback, 
            string destDN)
        {
            // Call control methods resolve the device through GetCallControlTarget, which logs and
            // returns null when nothing is found; the command is queued either way.
            MitaiDevice monitorableDevice = GetCallControlTarget(destDN);

            AnswerCallCommand command = new AnswerCallCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool RedirectCall(Guid tag, Delegate CompletionCallback, string callID,
            string sourceDN, string destDN)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(sourceDN);

            RedirectCallCommand command = new RedirectCallCommand(CompletionCallback, tag, 
                GetCallID(callID), destDN, monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool ConsultationCall(Guid tag, Delegate CompletionCallback, string srcDN, string destDN,
            string CallID, string callerIdDisplay, string callerNameDisplay)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(srcDN);

            ConsultationCallCommand command = new ConsultationCallCommand(CompletionCallback, 
                tag, destDN, callerIdDisplay, callerNameDisplay, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool CancelConsCall(Guid tag, Delegate CompletionCallback, string srcDN, string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(srcDN);

            CancelConsultationCallCommand command = new CancelConsultationCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool TransferCall(Guid tag, Delegate CompletionCallback, string srcDN, string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(srcDN);

            TransferCallCommand command = new TransferCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool BlindTransfer(Guid tag, Delegate CompletionCallback, string DN, 
            string destDN, int callID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);

            // The int call id is cast to uint; in the default unchecked context, -1 becomes
            // 4294967295.
            BlindTransferCommand command = new BlindTransferCommand(CompletionCallback, tag,
                (uint)callID, monitorableDevice, destDN, this);
            return AddCommandToQueue(command);
        }

        public bool RetrieveCall(Guid tag, Delegate CompletionCallback, string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);

            RetrieveCallCommand command = new RetrieveCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool ClearCall(Guid tag, Delegate CompletionCallback, string DN)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            ClearCallCommand command = new ClearCallCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool AlternateCall(Guid tag, Delegate CompletionCallback, string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            AlternateCallCommand command = new AlternateCallCommand(CompletionCallback, tag, 
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool TapCall(Guid tag, Delegate CompletionCallback, string DN, string TapToDN,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            TapCallCommand command = new TapCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, TapToDN, this);
            return AddCommandToQueue(command);
        }

        public bool PickupCall(Guid tag, Delegate CompletionCallback, string DN, string RingDN)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            PickupCallCommand command = new PickupCallCommand(CompletionCallback,
                tag, monitorableDevice, RingDN, this);
            return AddCommandToQueue(command);
        }

        public bool ConferenceCall(Guid tag, Delegate CompletionCallback, string DN,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);

            ConferenceCallCommand command = new ConferenceCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool ListenCall(Guid tag, Delegate CompletionCallback, string DN, string SupDN,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            ListenOnCallCommand command = new ListenOnCallCommand(CompletionCallback, tag, GetCallID(CallID),
                monitorableDevice, SupDN, this);
            return AddCommandToQueue(command);
        }

        public bool CoachCall(Guid tag, Delegate CompletionCallback, string DN, int mode,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            CoachCallCommand command = new CoachCallCommand(CompletionCallback, tag, GetCallID(CallID),
                monitorableDevice, mode, this);
            return AddCommandToQueue(command);
        }

        public bool CoachAll(Guid tag, Delegate CompletionCallback, string DN, int mode,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            CoachAllCommand command = new CoachAllCommand(CompletionCallback, tag, GetCallID(CallID),
                monitorableDevice, mode, this);
            return AddCommandToQueue(command);
        }

        public bool HoldCall(Guid tag, Delegate CompletionCallback, string DN, 
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            HoldCallCommand command = new HoldCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }
        #endregion

        #region phone specific commands

        #region monitors
        public bool SetPhoneMonitor(Guid tag, Delegate CompletionCallback, 
            MiTAIEventCallback EventCallback, string dn)
        {
            // The phone monitor uses GetOrCreateDevice and the default normal priority and
            // timeout, unlike the typed monitor methods, which use InfiniteCommandTimeout.
            MitaiDevice monitorableDevice = GetOrCreateDevice(dn);
            SetPhoneMonitorCommand command = new SetPhoneMonitorCommand(CompletionCallback,
                tag, monitorableDevice, m_deviceManager, EventCallback, this);
            return AddCommandToQueue(command); ;
        }
#endregion

        #region OutpulseDigits
        public  bool OutpulseDigits(Guid tag, Delegate CompletionCallback, string DN,
            string Digits)
        {
            // The digits are passed to the command exactly as given.
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            OutpulseDigitsCommand command = new OutpulseDigitsCommand(CompletionCallback, tag, 
                monitorableDevice, Digits, this);
            return AddCommandToQueue(command); ;
        }
        #endregion

        #region Special Call Functions

        public  bool CamponCall(Guid tag, Delegate CompletionCallback, string DN,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            CampOnCallCommand command = new CampOnCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);

        }

        public  bool IntrudeCall(Guid tag, Delegate CompletionCallback, string DN,
                   string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            IntrudeCallCommand command = new IntrudeCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);

        }

        public  bool NewCall(Guid tag, Delegate CompletionCallback, string DN,
                   string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            NewCallCommand command = new NewCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }
        public  bool SendCallbackMessage(Guid tag, Delegate CompletionCallback, string DN,
                   string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            SendCallbackMessageCommand command = new SendCallbackMessageCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool SetAccountCode(Guid tag, Delegate CompletionCallback, string DN,
                   string accountCode, string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            SetAccountCodeCommand command = new SetAccountCodeCommand(CompletionCallback, tag,
                monitorableDevice, accountCode, this);
            return AddCommandToQueue(command);
        }

        public  bool SetCallMeBack(Guid tag, Delegate CompletionCallback, string DN,
           string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            SetCallMeBackCommand command = new SetCallMeBackCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool TradeCall(Guid tag, Delegate CompletionCallback, string DN)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            TradeCallCommand command = new TradeCallCommand(CompletionCallback, tag, monitorableDevice, this);
            return AddCommandToQueue(command);
        }
        public  bool SplitConferenceCall(Guid tag, Delegate CompletionCallback, string DN,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            SplitConferenceCallCommand command = new SplitConferenceCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);

        }
        public  bool SetAutoAnswer(Guid tag, Delegate CompletionCallback, string DN)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            SetAutoAnswerCommand command = new SetAutoAnswerCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool RemoveAutoAnswer(Guid tag, Delegate CompletionCallback, string DN)
        {
            MitaiDevice monitorableDevice = GetCallControlTarget(DN);
            RemoveAutoAnswerCommand command = new RemoveAutoAnswerCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool CancelWorkTimer(Guid tag, Delegate CompletionCallback, string dn)
        {
            // The work timer and forwarding methods use GetOrCreateDevice, so an unknown dn gets
            // an extension entry instead of a null device.
            var monitorableDevice = GetOrCreateDevice(dn);
            RemoveWorktimerCommand command = new RemoveWorktimerCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool SetExtnForwardingInfo(Guid tag, Delegate CompletionCallback, 
            string dn, bool noAnswerExternalEnabled, string noAnswerExternalDestination,
            bool noAnswerInternalEnabled, string noAnswerInternalDestination,
            bool busyExternalEnabled, string busyExternalDestination,
            bool busyInternalEnabled, string busyInternalDestination,
            bool alwaysEnabled, string alwaysDestination)
        {
            MitaiDevice monitorableDevice = GetOrCreateDevice(dn);

            // All five forwarding slots are sent together, each as an enabled flag plus a
            // destination.
            SetExtensionForwardingCommand command = new SetExtensionForwardingCommand(CompletionCallback, tag,
                monitorableDevice, noAnswerExternalEnabled, noAnswerExternalDestination,
                noAnswerInternalEnabled, noAnswerInternalDestination, busyExternalEnabled,
                busyExternalDestination, busyInternalEnabled, busyInternalDestination,
                alwaysEnabled, alwaysDestination, this);
            return AddCommandToQueue(command);
        }

        public  bool QueryExtnForwardingInfo(Guid tag, Delegate CompletionCallback, string dn)
        {
            MitaiDevice monitorableDevice = GetOrCreateDevice(dn);

            QueryExtensionForwardingStateCommand command = new 
                QueryExtensionForwardingStateCommand(CompletionCallback, tag, 
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        /// <summary>
        /// This function is SES specific - it will remove monitor using line + prime dn.
        /// Finding DN and/or prime DN should work in either SES or CC, so user should pefer
        /// this function to others that ONLY work for SES.  This function can be called in 
        /// either SES or CC environment, only it optimizes behavior of SES.
        /// </summary>
        public bool RemoveMonitor(Guid tag, Delegate CompletionCallback,
            MiTAIEventCallback EventCallback, string primeDN, string dn)
        {
            // Get obj from dn, device ID, or line ID
            MitaiDevice monitorableDevice = GetLine(primeDN, dn);
            // Peek for case where we are SES, rely on RemoveMonitor using device ID
            if (monitorableDevice == null && (primeDN == dn))
            {
                // When the prime and line dn are equal, the device is looked up once more by
                // primeDN. A null result after that is logged, and the command is still queued
                // without ForceRemoveMonitor being set.
                monitorableDevice = m_deviceManager.GetMonitorableDevice(primeDN);                
            }

            if (monitorableDevice == null)
            {
                Logger.Log(Level.ERROR, m_loggingToken,
                "Unable to find active monitor for {0}-{1}",
                primeDN, dn);
            }
            RemoveMonitorCommand command = new RemoveMonitorCommand(CompletionCallback,
                tag, monitorableDevice, EventCallback, DeviceManager, this);
            return AddCommandToQueue(command);
            
        }

        public bool MakeCall(Guid tag, Delegate CompletionCallback, string primeDN, string sourceDN, 
            string destDN, string callerIdDisplay, string callerNameDisplay)
        {
            // SES form: the source is resolved as a line on the prime dn through GetLine.
            return MakeCallWithAccountCode(tag, CompletionCallback, primeDN, sourceDN, destDN, null, callerIdDisplay, callerNameDisplay);
        }

        public bool MakeCallWithAccountCode(Guid tag, Delegate CompletionCallback, string primeDN, string sourceDN,
            string destDN, string accountCode, string callerIdDisplay, string callerNameDisplay)
        {
            // GetLine resolves the line appearance. For example, prime 2000 with source 2000 or an
            // empty source falls back to the prime's own line and then to its monitorable device.
            MitaiDevice monitorableDevice = GetLine(primeDN, sourceDN);

            MakeCallCommand command = new MakeCallCommand(CompletionCallback, tag,
                monitorableDevice, destDN, accountCode, callerIdDisplay, callerNameDisplay, this);
            return AddCommandToQueue(command);
        }

        public bool SnapShotInfoDevice(Guid tag, Delegate CompletionCallback, string dn)
        {
            MitaiDevice monitorableDevice = GetOrCreateDevice(dn);

            SnapShotInfoDeviceCommand command = new SnapShotInfoDeviceCommand(CompletionCallback, tag, 0, 
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }


        public bool AnswerCall(Guid tag, Delegate CompletionCallback, string primeDN, string destDN)
        {
            // The primeDN overloads below mirror the single-dn call control methods but find the
            // device with GetLine instead of GetCallControlTarget.
            MitaiDevice monitorableDevice = GetLine(primeDN, destDN);

            AnswerCallCommand command = new AnswerCallCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool RedirectCall(Guid tag, Delegate CompletionCallback, string primeDN, 
            string callID, string sourceDN, string destDN)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, sourceDN);

            RedirectCallCommand command = new RedirectCallCommand(CompletionCallback, tag, 
                GetCallID(callID), destDN, monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool ConsultationCall(Guid tag, Delegate CompletionCallback, string primeDN, 
            string srcDN, string destDN, string CallID, string callerIdDisplay,
            string callerNameDisplay)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, srcDN);

            ConsultationCallCommand command = new ConsultationCallCommand(CompletionCallback,
                tag, destDN, callerIdDisplay, callerNameDisplay, GetCallID(CallID), 
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool CancelConsCall(Guid tag, Delegate CompletionCallback,
            string primeDN, string srcDN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, srcDN);
            CancelConsultationCallCommand command = new CancelConsultationCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool TransferCall(Guid tag, Delegate CompletionCallback,
            string primeDN, string srcDN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, srcDN);

            TransferCallCommand command = new TransferCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool BlindTransfer(Guid tag, Delegate CompletionCallback, string primeDN,
            string DN, string destDN, int callID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);

            BlindTransferCommand command = new BlindTransferCommand(CompletionCallback, tag,
                (uint)callID, monitorableDevice, destDN, this);
            return AddCommandToQueue(command);
        }

        public  bool RetrieveCall(Guid tag, Delegate CompletionCallback, string primeDN,
            string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);

            RetrieveCallCommand command = new RetrieveCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool ClearCall(Guid tag, Delegate CompletionCallback, string primeDN, string DN)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            ClearCallCommand command = new ClearCallCommand(CompletionCallback, tag,
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public  bool AlternateCall(Guid tag, Delegate CompletionCallback, string primeDN, 
            string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            AlternateCallCommand command = new AlternateCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command); ;
        }

        public  bool TapCall(Guid tag, Delegate CompletionCallback, string primeDN, string DN,
            string TapToDN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            TapCallCommand command = new TapCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, TapToDN, this);
            return AddCommandToQueue(command); ;
        }

        public bool TapCallBack(Guid tag, Delegate CompletionCallback, string primeDN, string DN,
            string TapToDN, string CallID, bool setup)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            // TapCallBack exists only in the primeDN form and passes setup through to its command.
            TapCallBackCommand command = new TapCallBackCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, TapToDN, setup, this);
            return AddCommandToQueue(command);
        }

        public bool PickupCall(Guid tag, Delegate CompletionCallback, string primeDN, string DN,
            string RingDN)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);

            PickupCallCommand command = new PickupCallCommand(CompletionCallback,
                tag, monitorableDevice, RingDN, this);
            return AddCommandToQueue(command);
        }

        public bool ConferenceCall(Guid tag, Delegate CompletionCallback, string primeDN,
            string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);

            ConferenceCallCommand command = new ConferenceCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool ListenCall(Guid tag, Delegate CompletionCallback, string primeDN, string DN,
            string SupDN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            ListenOnCallCommand command = new ListenOnCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, SupDN, this);
            return AddCommandToQueue(command);
        }


        public bool HoldCall(Guid tag, Delegate CompletionCallback, string primeDN, string DN,
            string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            HoldCallCommand command = new HoldCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool OutpulseDigits(Guid tag, Delegate CompletionCallback, string primeDN, 
            string DN, string Digits)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            OutpulseDigitsCommand command = new OutpulseDigitsCommand(CompletionCallback, tag,
                monitorableDevice, Digits, this);
            return AddCommandToQueue(command);
        }

        public bool CamponCall(Guid tag, Delegate CompletionCallback, string primeDN,
            string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            CampOnCallCommand command = new CampOnCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);

        }

        public bool IntrudeCall(Guid tag, Delegate CompletionCallback,
            string primeDN, string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            IntrudeCallCommand command = new IntrudeCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);

        }

        public bool NewCall(Guid tag, Delegate CompletionCallback, string primeDN,
            string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            NewCallCommand command = new NewCallCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool SendCallbackMessage(Guid tag, Delegate CompletionCallback,
            string primeDN, string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            SendCallbackMessageCommand command = new SendCallbackMessageCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool SetAccountCode(Guid tag, Delegate CompletionCallback,
            string primeDN, string DN, string accountCode, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            SetAccountCodeCommand command = new SetAccountCodeCommand(CompletionCallback, tag,
                monitorableDevice, accountCode, this);
            return AddCommandToQueue(command);
        }

        public bool SetCallMeBack(Guid tag, Delegate CompletionCallback, 
            string primeDN, string DN, string CallID)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN);
            SetCallMeBackCommand command = new SetCallMeBackCommand(CompletionCallback, tag,
                GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);
        }

        public bool TradeCall(Guid tag, Delegate CompletionCallback,
            string primeDN, string DN)
        {
            MitaiDevice monitorableDevice = GetLine(primeDN, DN); 
            TradeCallCommand command = new TradeCallCommand(CompletionCallback, tag, 
                monitorableDevice, this);
            return AddCommandToQueue(command);
        }
        public bool SplitConferenceCall(Guid tag, Delegate CompletionCallback, string primeDN,
            string DN, string CallID)
        {
            var monitorableDevice = GetLine(primeDN, DN);
            SplitConferenceCallCommand command = new SplitConferenceCallCommand(CompletionCallback,
                tag, GetCallID(CallID), monitorableDevice, this);
            return AddCommandToQueue(command);

        }

        #endregion

        /// <summary>
        /// Parses the text call id. Null, empty, negative, non-numeric text and values above
        /// 4294967295 all yield 0. For example, "123" gives 123, while "-5" and "abc" give 0.
        /// </summary>
        private static UInt32 GetCallID(string callID)
        {
            UInt32 parsedCallID;
            if (!UInt32.TryParse(callID, out parsedCallID))
            {
                parsedCallID = 0;
            }
            return parsedCallID;
        }


        /// <summary>
        /// Looks only among call control devices and never creates one. A miss is logged with the
        /// dn and returns null, which callers pass on to their command.
        /// </summary>
        private MitaiDevice GetCallControlTarget(string sourceDN)
        {
            MitaiDevice monitorableDevice = m_deviceManager.GetCallControlDevice(sourceDN);

            if (monitorableDevice == null)
            {
                Logger.Log(Level.ERROR, m_loggingToken,
                    "Unable to find call control target device " + sourceDN);
            }
            return monitorableDevice;
        }

        /// <summary>
        /// Tries three lookups in order: the exact line appearance; then, only for a prime line,
        /// the prime's own appearance; then the prime's monitorable device. For example, ("2000",
        /// "2001") with no appearance returns null and logs, while ("2000", "") tries ("2000",
        /// "2000") and then device "2000".
        /// </summary>
        private MitaiDevice GetLine(string primeDN, string lineDN)
        {
            MitaiDevice targetObject = m_deviceManager.GetLineAppearance(primeDN, lineDN);
            if (targetObject == null && IsPrimeLine(primeDN, lineDN))
            {
                // If this is a prime line we are acting on,
                // We want to find line on its own monitor
                targetObject = m_deviceManager.GetLineAppearance(primeDN, primeDN);

                //fallback on getting the monitorable device 
                // so that CC/RG prime monitor will work
                if (targetObject == null)
                {
                    targetObject = m_deviceManager.GetMonitorableDevice(primeDN);
                }
            }
            if (targetObject == null)
            {
                // Any lookup failure is logged with both dns, and null is returned to the caller,
                // which still queues its command.
                Logger.Log(Level.ERROR, m_loggingToken,
                "Unable to find line {0} on {1}", lineDN, primeDN);                
            }
            return targetObject;
        }

        /// <summary>
        /// A line counts as prime when it equals the prime dn or is null or empty: ("2000","2000")
        /// and ("2000", null) are prime, ("2000","2001") is not.
        /// </summary>
        private static bool IsPrimeLine(string primeDN, string lineDN)
        {
            return (primeDN == lineDN) || string.IsNullOrEmpty(lineDN);
        }

        #endregion

        #region queue management functions
        public  bool AddCommandToQueue(MitaiCommand command)
        {
            // The default path for most commands: normal priority and NormalPriorityTimeout.
            return AddCommandToQueue(command, PriorityNormal, NormalPriorityTimeout);
        }
        #endregion

        public bool AddCommandToQueue(MitaiCommand command, int priority, int timeoutInSeconds)
        {
            // Starts the pool on every call, stamps the priority, adds the command with its
            // timeout and nudges the pool. Always returns true; the command's outcome is not
            // reflected in the return value.
            MitaiThreadPool.Start();
            command.Priority = priority;
            m_commandQueue.Add(command, timeoutInSeconds);
            MitaiThreadPool.Nudge();
            return true;
        }

        #endregion

        #region device state handling functions        
        public void OnPbxConnectionEstablished(object sender, EventArgs args)
        {
            // Handler for the connection's ConnectionOpened event. The feature monitor handle is
            // copied into the device manager as the global monitor first, and then monitors are
            // reset.
            DeviceManager.GlobalMonitor = m_pbx.FeatureMonitorHandle;
            ResetAllMonitors();
        }
        private  void ResetAllMonitors()
        {
            // Throws InvalidOperationException if the connection is not open, and the exception
            // propagates out of the ConnectionOpened handler. The flag is cleared before
            // restoration starts, so IsOpen reports false in the meantime.
            VerifyPbxConnected();
            m_bMonitorsReset = false;
            RestoreDeviceMonitors();
        }

        private void RestoreDeviceMonitors()
        {
            // Existing monitors are invalidated before the thread starts. Restoration runs on a
            // background thread, so this handler returns at once and the thread does not keep the
            // process alive.
            DeviceManager.InvalidateAllActiveMonitors();
            var thread = new Thread(RunMonitorRestoration);
            thread.IsBackground = true;
            thread.Name = "Monitor restoration thread";
            thread.Start();
        }

        private void RunMonitorRestoration()
        {
            // After at most three passes, any monitors still pending are logged and dropped from
            // the pending list. The reset flag is set either way, so IsOpen can become true even
            // when some monitors were not restored.
            RunMonitorRestorationLoop();
            if (DeviceManager.PendingRestoreCount > 0)
            {
                Logger.Log(Level.ERROR, m_loggingToken, "After 3 tries, " +
                                                              "was still unable to restore " +
                                                              DeviceManager.PendingRestoreCount.ToString() +
                                                              " monitors");
                DeviceManager.ClearPendingList();
            }
            else
            {
                Logger.Log(Level.INFO, m_loggingToken, "Successfully restored all monitors");
            }
            m_bMonitorsReset = true;
        }

        private void RunMonitorRestorationLoop()
        {
            // Each pass returns as soon as nothing is pending. Otherwise every pending device gets
            // a fresh tag, recorded before its command is queued so MonitorResetComplete can match
            // the result, and the pass then sleeps. For example, a queue count of 2000 gives a
            // 500000 ms sleep and 600 gives the 300000 ms floor; three passes with monitors still
            // pending add up to at least 15 minutes.
            for (int tries = 0; tries < 3; tries++)
            {
                if (DeviceManager.PendingRestoreCount <= 0)
                {
                    return;
                }

                // Iterate through the monitors pending restore, and queue
                // commands to set them again -- all execution done on other threads.
                foreach (MitaiDevice device in DeviceManager.GetAllMonitorsPendingRestore())
                {
                    Guid tag = Guid.NewGuid();
                    // MonitorResetComplete takes the same lock when it removes entries.
                    lock (devicesToRestore)
                    {
                        devicesToRestore[tag] = device;
                    }
                    MitaiCommand command = GetResetMonitorCommand(device, tag);
                    // Keeps the priority chosen by GetResetMonitorCommand and uses
                    // InfiniteCommandTimeout.
                    AddCommandToQueue(command, command.Priority, InfiniteCommandTimeout);
                }

                // Sleep at least 5 minutes, longer (250 ms per queued command)
                // when many commands are waiting
                Thread.Sleep(System.Math.Max(5*60*1000,
                                           m_commandQueue.Count*250));
            }
        }

        /// <summary>
        /// Matches a restore result by its tag; results with unknown tags are ignored. A result
        /// that is not a MiTAIReturn leaves its entry in place. Otherwise the entry is removed
        /// whatever the return code, with a debug log only for code 0.
        /// </summary>
        private void MonitorResetComplete(IMiTAIReturn result)
        {
            lock (devicesToRestore)
            {
                if (devicesToRestore.ContainsKey(result.Tag))
                {
                    MiTAIReturn mtResult = result as MiTAIReturn;
                    if (mtResult == null)
                    {
                        return;
                    }

                    if (mtResult.ReturnCode == 0)
                    {
                        Logger.Log(Level.DEBUG, m_loggingToken,
                            "Successfully restored monitor on " + devicesToRestore[result.Tag]);
                    }
                    devicesToRestore.Remove(result.Tag);
                }
            }
        }

        private  void VerifyPbxConnected()
        {
            if (!m_pbx.IsConnected)
            {
                throw new InvalidOperationException(
                    "Fatal error while resetting monitors - PBX is not open");
            }
        }

        /// <summary>
        /// Devices with secondary monitors are restored with SetPhoneMonitorCommand at high
        /// priority (20); all others use StartMonitorCommand at background priority (1). Both kinds
        /// report to MonitorResetComplete and carry no event callback.
        /// </summary>
        private MitaiCommand GetResetMonitorCommand(MitaiDevice device, Guid tag)
        {
            MitaiCommand command;
            if (device.SecondaryMonitorsSet)
            {
                command =
                    new SetPhoneMonitorCommand(new ReqCompleted(MonitorResetComplete),
                                               tag, device, DeviceManager, null, this);
                command.Priority = PriortyHigh;
            }
            else
            {
                command = new StartMonitorCommand(new ReqCompleted(MonitorResetComplete),
                                                               tag, device,
                                                               null, this)
                              {
                                  DeviceManager = DeviceManager
                              };
                command.Priority = PriorityBackground;
            }

            return command;
        }

        #endregion

        #region Connection events



        #endregion
        /// <summary>
        /// Pending restore commands, keyed by their tag. As a field initializer, it is created
        /// before any constructor body runs, even though it is declared here.
        /// </summary>
        private Dictionary<Guid, MitaiDevice> devicesToRestore = new Dictionary<Guid, MitaiDevice>();

        public String GetErrorCodeString(int SXErrorCode)
        {
            // Asks the active adaptor to translate an SX return code into text.
            return MitaiAdaptor.ActiveAdaptor.GetMiTAIError(SXErrorCode);
        }

        #region event definitions

        public delegate void ConnectionDroppedHandler(object sender, EventArgs e);
        public delegate void ConnectionOpenedHandler(object sender, EventArgs e);
        public delegate void ConnectionFailedOverHandler(object sender, EventArgs e);
        public delegate void ConnectionHomedBackHandler(object sender, EventArgs e);
        public delegate void MiTAIErrorHandler(object sender, EventArgs e);
        public delegate void MiTAIEventHandler(object sender, MiTAIEventArgs e);
        #endregion

        #region EventArgs and return objects

        #region event args
        /// <summary>
        /// Carries the raw event text to MiTAIEventReceived subscribers; the protected constructor
        /// leaves it null for derived types.
        /// </summary>
        public class MiTAIEventArgs: EventArgs
        {
            protected string m_rawEventData;

            protected MiTAIEventArgs()
            {
            }

            public MiTAIEventArgs(string RawEventData)
            {
                this.m_rawEventData = RawEventData;
            }

            public string RawEventData
            {
                get
                {
                    return m_rawEventData;
                }
            }
        }
        #endregion

        #region return objects

        /// <summary>
        /// Basic MiTAI return object - does not have very much meat on the bones.  Shouldn't need any others
        /// </summary>
        public class MiTAIReturn: IMiTAIReturn
        {
            /// <summary>
            /// ReturnType tells a callback which derived class it holds; the public constructors of
            /// the derived classes set it.
            /// </summary>
            protected MitaiReturnType m_returnType;
            protected Guid m_Tag;
            protected int m_ReturnCode;
            protected string m_ipGateway;

            /// <summary>
            /// Only this parameterless constructor assigns General.
            /// </summary>
            protected MiTAIReturn()
            {
                m_returnType = MitaiReturnType.General;
            }

            /// <summary>
            /// The tag is the caller's Guid, so a completion callback can match the result to its
            /// request; the gateway may be null.
            /// </summary>
            public MiTAIReturn(Guid tag, int returnCode, string ipGateway)
            {
                m_Tag = tag;
                m_ReturnCode = returnCode;
                this.m_ipGateway = ipGateway;
            }

            public MiTAIReturn(Guid tag, int returnCode) : this(tag, returnCode, null)
            {                
            }

            public MitaiReturnType ReturnType
            {
                get
                {
                    return m_returnType;
                }
            }

            public int ReturnCode 
            {
                get
                {
                    return m_ReturnCode;
                }
                // Writable, so a result code can be changed after construction.
                set
                {
                    m_ReturnCode = value;
                }
            }

            public Guid Tag
            {
                get
                {
                    return m_Tag;
                }
            }

            public string GatewayIP
            {
                get { return m_ipGateway; }
            }    
        }
        
        /// <summary>
        /// RemoveMonitorReturn - this class reports results like 
        /// the base MiTAIReturn, just has different level of granularity for return event
        /// enabling a (hopefully) more efficient event recipient
        /// </summary>
        public class RemoveMonitorReturn : MiTAIReturn
        {
            /// <summary>
            /// DN and PrimeDN are not set by the constructors; they are assigned afterwards through
            /// the setters.
            /// </summary>
            protected string m_dn;
            private string m_primeDN;

            public RemoveMonitorReturn(Guid tag, int returnCode): this(tag, returnCode, null)
            {

            }

            public RemoveMonitorReturn(Guid tag, int returnCode, string ipGateway): base(tag, returnCode, ipGateway)
            {
                m_returnType = MitaiReturnType.RemoveLineMonitorReturn;
            }
            public string DN
            {
                get { return m_dn; }
                set { m_dn = value; }
            }

            public string PrimeDN
            {
                get { return m_primeDN; }
                set { m_primeDN = value; }
            }
        }

        public class DeviceFeatureStateReturn : MiTAIReturn, IMiTAIReturn_DeviceFeatureState
        {
            protected bool m_bIsDND;

            protected DeviceFeatureStateReturn()
            {
            }

            public  DeviceFeatureStateReturn(Guid tag, int returnCode, bool dndState) : base(tag, returnCode)
            {
                // Replaces the return type set by the base constructor and stores the DND state.
                m_returnType = MitaiReturnType.DeviceFeatureState;
                m_bIsDND = dndState;           
            }
            public bool IsDND 
            { 
                get 
                { 
                    return m_bIsDND;
                } 
            }
        }

        public class ExtnFeatureStateReturn : DeviceFeatureStateReturn, IMiTAIReturn_ExtnFeatureState
        {
            protected string m_strAgentLoggedIn;
            protected bool m_bIsMakeBusy;
            protected bool m_bAutoAnswer;
            protected bool m_bMessageWaiting;
            protected string m_strHotdeskUser;
            protected string m_strRegistrationDN;

            private string mDeviceID;

            public string DeviceID
            {
                get { return mDeviceID; }
            }
            public string AgentLoggedIn
            {
                get { return m_strAgentLoggedIn; }
            }
            public bool IsMakeBusy
            {
                get { return m_bIsMakeBusy; }
            }
            public bool IsAutoAnswer
            {
                get { return m_bAutoAnswer; }
            }
            public bool IsMessageWaiting
            {
                get { return m_bMessageWaiting; }
            }
            public string HotDeskUserDN
            {
                get { return m_strHotdeskUser; }
            }
            public string RegistrationDN
            {
                get { return m_strRegistrationDN; }
            }

            protected ExtnFeatureStateReturn()
            {
            }

            public ExtnFeatureStateReturn(Guid tag, int returnCode, string deviceID,
                                          bool dndState,
                                          string agentLoggedIn,
                                          bool makeBusy, bool autoAnswer, bool messageWaiting,
                                          string hotDeskUser, string registrationDN) : base(tag, returnCode, dndState)
            {                
                this.mDeviceID = deviceID;
                // DND is passed up to the base class, and the return type is then replaced with
                // ExtensionFeatureState.
                m_returnType = MitaiReturnType.ExtensionFeatureState;
                m_strAgentLoggedIn = agentLoggedIn;
                m_bIsMakeBusy = makeBusy;
                m_bAutoAnswer = autoAnswer;
                m_bMessageWaiting = messageWaiting;
                this.m_strHotdeskUser = hotDeskUser;
                this.m_strRegistrationDN = registrationDN;
            }

            public override string ToString()
            {
                // Formats six comma-separated fields: device, agent, hotdesk user, registration
                // dn, DND and make busy; auto answer and message waiting are left out. Null
                // strings print as empty, for example "1001,,,,False,True".
                return string.Format("{0},{1},{2},{3},{4},{5}", 
                    mDeviceID,
                    m_strAgentLoggedIn,
                    m_strHotdeskUser,
                    m_strRegistrationDN,
                    IsDND,
                    m_bIsMakeBusy);
                
            }

        }

        public class ExtnForwardFeatureStateReturn : MiTAIReturn
        {
            private bool m_noAnswerExternalEnabled;
            private string m_noAnswerExternalDestination;
            private bool m_noAnswerInternalEnabled;
            private string m_noAnswerInternalDestination;
            private bool m_busyExternalEnabled;
            private string m_busyExternalDestination;
            private bool m_busyInternalEnabled;
            private string m_busyInternalDestination;
            private bool m_alwaysEnabled;
            private string m_alwaysDestination;

            public bool NoAnswerExternalEnabled
            {
                get { return m_noAnswerExternalEnabled; }
                set { m_noAnswerExternalEnabled = value; }
            }
            public string NoAnswerExternalDestination
            {
                get { return m_noAnswerExternalDestination; }
                set { m_noAnswerExternalDestination = value; }
            }
            public bool NoAnswerInternalEnabled
            {
                get { return m_noAnswerInternalEnabled; }
                set { m_noAnswerInternalEnabled = value; }
            }
            public string NoAnswerInternalDestination
            {
                get { return m_noAnswerInternalDestination; }
                set { m_noAnswerInternalDestination = value; }
            }
            public bool BusyExternalEnabled
            {
                get { return m_busyExternalEnabled; }
                set { m_busyExternalEnabled = value; }
            }
            public string BusyExternalDestination
            {
                get { return m_busyExternalDestination; }
                set { m_busyExternalDestination = value; }
            }
            public bool BusyInternalEnabled
            {
                get { return m_busyInternalEnabled; }
                set { m_busyInternalEnabled = value; }
            }
            public string BusyInternalDestination
            {
                get { return m_busyInternalDestination; }
                set { m_busyInternalDestination = value; }
            }
            public bool AlwaysEnabled
            {
                get { return m_alwaysEnabled; }
                set { m_alwaysEnabled = value; }
            }
            public string AlwaysDestination
            {
                get { return m_alwaysDestination; }
                set { m_alwaysDestination = value; }
            }

            protected ExtnForwardFeatureStateReturn()
            {
                // Both constructors set ForwardFeatureState, and the settable properties allow
                // each slot to be filled after construction.
                m_returnType = MitaiReturnType.ForwardFeatureState;
            }

            public ExtnForwardFeatureStateReturn(Guid tag, int returnCode, 
                bool noAnswerExternalEnabled,
                string noAnswerExternalDestination,
                bool noAnswerInternalEnabled,
                string noAnswerInternalDestination,
                bool busyExternalEnabled, 
                string busyExternalDestination,
                bool busyInternalEnabled, 
                string busyInternalDestination,
                bool alwaysEnabled, 
                string alwaysDestination)
                : base(tag, returnCode)
            {
                m_returnType = MitaiReturnType.ForwardFeatureState;
                m_noAnswerExternalEnabled = noAnswerExternalEnabled;
                m_noAnswerExternalDestination = noAnswerExternalDestination;
                m_noAnswerInternalEnabled = noAnswerInternalEnabled;
                m_noAnswerInternalDestination = noAnswerInternalDestination;
                m_busyExternalEnabled = busyExternalEnabled;
                m_busyExternalDestination = busyExternalDestination;
                m_busyInternalEnabled = busyInternalEnabled;
                m_busyInternalDestination = busyInternalDestination;
                m_alwaysEnabled = alwaysEnabled;
                m_alwaysDestination = alwaysDestination;
            }
        }

        public class SnapShotInfoDeviceStateReturn : MiTAIReturn
        {
            private int mCallRefID;
            private int mCallState;
            private int mIsWorkTimerActive;
            private string mDN;
            private string mOtherDeviceID;
            private string mOtherDeviceName;
            /// <summary>
            /// The three global call ids default to empty strings, but the constructor assigns
            /// whatever it is passed, including null.
            /// </summary>
            private string mGlobalCallId = string.Empty;
            private string mPrimaryGlobalCallId = string.Empty;
            private string mSecondaryGlobalCallId = string.Empty;

            public int CallRefID
            {
                get { return mCallRefID; }
            }

            public int CallState
            {
                get { return mCallState; }
            }

            public int IsWorkTimerActive
            {
                get { return mIsWorkTimerActive; }
            }

            public string DN
            {
                get { return mDN; }
            }

            public string OtherDeviceID
            {
                get { return mOtherDeviceID; }
            }

            public string OtherDeviceName
            {
                get { return mOtherDeviceName; }
            }

            public string GlobalCallId
            {
                get { return mGlobalCallId; }
            }

            public string PrimaryGlobalCallId
            {
                get { return mPrimaryGlobalCallId; }
            }

            public string SecondaryGlobalCallId
            {
                get { return mSecondaryGlobalCallId; }
            }

            public SnapShotInfoDeviceStateReturn(Guid tag, int returnCode, int callRefID,
                int callState, int isWorkTimerActive, string dn, string otherDeviceId,
                string otherDeviceName, string globalCallID, string primaryGlobalCallID, string secondaryGlobalCallID)
                : base(tag, returnCode)
            {
                m_returnType = MitaiReturnType.SnapShotInfoDeviceReturn;
                mCallRefID = callRefID;
                mCallState = callState;
                mIsWorkTimerActive = isWorkTimerActive;
                mDN = dn;
                mOtherDeviceID = otherDeviceId;
                mOtherDeviceName = otherDeviceName;
                mGlobalCallId = globalCallID;
                mPrimaryGlobalCallId = primaryGlobalCallID;
                mSecondaryGlobalCallId = secondaryGlobalCallID;
            }

            public override string ToString()
            {
                // Formats nine comma-separated fields, DN first, followed by the remaining fields
                // in declaration order.
                return String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}", this.mDN,
                    this.mCallRefID, this.mCallState, this.mIsWorkTimerActive, this.mOtherDeviceID,
                    this.mOtherDeviceName, this.mGlobalCallId, this.mPrimaryGlobalCallId, mSecondaryGlobalCallId);
            }
        }

        public class PhoneMonitorReturn : MiTAIReturn
        {
            /// <summary>
            /// Line information pairs filled in after construction through LineInfo; null until
            /// then.
            /// </summary>
            private KeyValuePair<string, int>[] m_lineInfoArray;

            protected PhoneMonitorReturn()
            {
            }

            public PhoneMonitorReturn(Guid tag, int returnCode, string ipGateway) : base(tag, returnCode, ipGateway)
            {
                m_returnType = MitaiReturnType.PhoneMonitorReturn;
            }

            public PhoneMonitorReturn(Guid tag, int returnCode)
                : this(tag, returnCode, null)
            {
            }

            public KeyValuePair<string, int>[] LineInfo
            {
                get { return m_lineInfoArray; }
                set { m_lineInfoArray = value; }
            }
        }

        public class QueueMonitorReturn : MiTAIReturn
        {
            /// <summary>
            /// Same shape as PhoneMonitorReturn, but tagged as QueueMonitorReturn by its public
            /// constructors.
            /// </summary>
            private KeyValuePair<string, int>[] m_lineInfoArray;

            protected  QueueMonitorReturn()
            {
            }

            public QueueMonitorReturn(Guid tag, int returnCode, string ipGateway) : base(tag, returnCode, ipGateway)
            {
                m_returnType = MitaiReturnType.QueueMonitorReturn;
            }

            public QueueMonitorReturn(Guid tag, int returnCode)
                : this(tag, returnCode, null)
            {
            }


            public KeyValuePair<string, int>[] LineInfo
            {
                get { return m_lineInfoArray; }
                set { m_lineInfoArray = value; }
            }
        }

        
        #endregion
        #endregion

        #region delegates

        /// <summary>
        /// Completion signature used for monitor restoration; MonitorResetComplete is wrapped in it
        /// and passed where commands take a Delegate.
        /// </summary>
        protected delegate void ReqCompleted(IMiTAIReturn rc);

        #endregion
    }

}
