/*
 * Runs the MiTAI proxy service as a singleton that keeps the service monitor's watchdog fed and
 * reconciles the set of PBX nodes with configuration. Start launches a config thread, which
 * retries ConnectToConfigService every 5 seconds and signals mWaitForConfig on success, and a main
 * thread, which waits up to 15 seconds for that signal and then polls GetConfigData every 5
 * seconds until data arrives or Stop is called. The main thread then subscribes to MassTransit on
 * a task (servers only), calls Load to reconcile nodes, and enters Run, a 250 ms loop that pulses
 * the servers, the bus handler, the daily monitor audit and the watchdog. mStopCalled is the
 * shared flag every loop checks before it goes round again. Hot restarts of the MiTAI engine are
 * counted: the first three schedule a 2 AM restart and the fourth restarts at once. The debug
 * entry points act only when an app setting enables them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using jaltaRen.BAL.Settings;
using jaltaRen.CallControl.Softphone;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;

namespace jaltaRen.MitaiProxyServer
{
    public class Controller
    {
        #region Constants

        /// <summary>
        /// Key under which the service monitor gets registrations, keep-alives, unregistration and
        /// restart requests from this process.
        /// </summary>
        private const string mServiceName = "jaltaRen MiTAI Proxy Server";
        /// <summary>
        /// Used when the MassTransitSubscriptionTimeout app setting is missing, empty or not an
        /// integer.
        /// </summary>
        private const int DEFAULT_MASSTRANSIT_SUBSCRIPTION_TIMEOUT = 300000; //5 minutes, in milliseconds

        #endregion

        #region Private Variables

        private Thread mMainWorker;
        private Thread mConfigServiceThread;
        private MitaiRTServer mRtServer;
        /// <summary>
        /// Set only by Stop. Every worker loop and Load check it, so after Stop the threads finish
        /// their current pass and exit, and ForceRestart no longer asks the monitor for a restart.
        /// </summary>
        private bool mStopCalled;
        private ConfigProvider mConfigProvider;
        private static readonly object mSingletonLocker = new Object();
        private static Controller mInstance;
        /// <summary>
        /// Counts hot restarts for the whole process lifetime and is never reset in the code shown,
        /// so the fourth one forces an immediate restart.
        /// </summary>
        private int mHotRestartCount;
        /// <summary>
        /// Non-null once a restart has been scheduled; ScheduleRestart then ignores further
        /// requests, so at most one timer is ever created.
        /// </summary>
        private Timer mPendingRestartTimer;
        private bool mDebugServiceControlFlagEnabled;
        /// <summary>
        /// Next time the daily monitor audit runs; it starts at 03:00 tomorrow.
        /// </summary>
        private DateTime mNextAuditTime;
        /// <summary>
        /// Taken from the config data's proxy IP on each Load and passed to every node added
        /// afterwards.
        /// </summary>
        private string mPreferredNetworkAdapter = string.Empty;
        /// <summary>
        /// When true, Start creates no config-service thread, so the main thread's 15 second wait
        /// always times out and configuration comes only from GetConfigData polling.
        /// </summary>
        private bool mDisableZenvafenConfigurationLoading;

        #endregion

        #region Publicly Useful Properties

        /// <summary>
        /// Time after which the next watchdog keep-alive is due; DateTime.MaxValue stops
        /// keep-alives for the rest of the process.
        /// </summary>
        public DateTime NextPulseTime {get; private set;}
        internal SoftphoneServer SoftphoneServer { get; private set; }
        public ServiceBusProvider ServiceBusProvider { get { return mServiceBusProvider; } }
        public global::MassTransit.IServiceBus ServiceBus { get { return mBus; } }

        #endregion

        #region Internal Structures
        
        private readonly ServiceMonitorClient mServiceMonitor;
        /// <summary>
        /// Auto-reset, so one Set releases one WaitOne; the main thread waits on it only once, for
        /// at most 15 seconds.
        /// </summary>
        private readonly AutoResetEvent mWaitForConfig;
        private readonly ServiceBusMessageHandler mServiceBusMessageHandler;
        /// <summary>
        /// Static; set together with mServiceBusProvider the first time Instance is read.
        /// </summary>
        private static global::MassTransit.IServiceBus mBus;
        private static ServiceBusProvider mServiceBusProvider;
        /// <summary>
        /// Written by the subscription task from the app setting just before subscribing.
        /// </summary>
        private int mMassTransitSubscriptionTimeout;

        #endregion

        #region Constructor

        public Controller(ServiceBusMessageHandler serviceBusHandler)
        {
            mServiceBusMessageHandler = serviceBusHandler;
            mServiceMonitor = new ServiceMonitorClient();

            // Registered before Start creates any thread, so a crash on any later thread leads to
            // a report and a restart request.
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;

            // Setting it to now makes the first PulseWatchDog call send a keep-alive at once, and
            // later ones every 15 seconds.
            NextPulseTime = DateTime.Now;

            mWaitForConfig = new AutoResetEvent(false);
            mNodes = new ConcurrentDictionary<int, bool>();
            // Date is today's midnight, so AddHours(27) gives 03:00 tomorrow. For example, a
            // controller built on the 10th at 14:00 first audits on the 11th at 03:00.
            mNextAuditTime = DateTime.Now.Date.AddHours(27);

            // InitState sends a keep-alive, so mServiceMonitor must already exist when it runs.
            InitState();
        }

        #endregion
        
        #region Public Interface

        public static Controller Instance
        {
            get
            {
                // The lock lets only the first caller create the provider; later callers get the
                // cached controller. The controller returned is the one the provider exposes, and
                // the bus and provider are kept in statics.
                lock (mSingletonLocker)
                {
                    if (mInstance == null)
                    {
                        mServiceBusProvider = new ServiceBusProvider();
                        mBus = mServiceBusProvider.Bus;
                        mInstance = mServiceBusProvider.Controller;
                    }
                }

                return mInstance;
            }
        }

        public bool DebugServiceControlFlagEnabled
        {
            get { return mDebugServiceControlFlagEnabled; }
            set
            {
                mDebugServiceControlFlagEnabled = value;
                // Only enabling logs a warning; disabling is silent.
                if (value)
                {
                    Logger.Log(Level.Major, "Debug service control options enabled; if this is a production system, please immediately disable the Debug_AcceptServiceFailureRequests option in app.config file and restart this application");
                }
            }
        }

        public DSYourSite DSYourSite
        {
            get
            {
                // Delegates to the config provider created in InitState.
                return mConfigProvider.DSYourSite;
            }
        }

        public void Start()
        {
            // When config-service loading is disabled no connection thread runs, and the main
            // worker relies on GetConfigData alone.
            if (!mDisableZenvafenConfigurationLoading)
            {
                // Threads are recreated only if missing or finished, so calling Start again while
                // they run starts nothing new.
                if (mConfigServiceThread == null || !mConfigServiceThread.IsAlive)
                {
                    //on a seperate thead we will attempt to get a connection to the config service
                    mConfigServiceThread = new Thread(ConfigServiceThreadProc);
                    mConfigServiceThread.Name = "ConfigService Thread";
                    // Foreground threads keep the process alive until their loops see mStopCalled
                    // and return.
                    mConfigServiceThread.IsBackground = false;
                    mConfigServiceThread.Start();
                }
            }

            if (mMainWorker == null || !mMainWorker.IsAlive)
            {
                mMainWorker = new Thread(MainWorkerThreadProc);
                mMainWorker.Name = "Main Thread";
                mMainWorker.IsBackground = false;
                mMainWorker.Start();
            }
        }

        public void Stop()
        {
            // Setting the flag first lets the worker loops exit at their next check; the threads
            // are not joined here.
            mStopCalled = true;
            Logger.Log(Level.Major, "{0} - Stopping the MiTAIProxyServer.", this);
            mServiceMonitor.Unregister(mServiceName);
            //Stop any ongoing operations for ConfigProvider
            mConfigProvider.DisconnectFromConfigService();
        }

        public void DebugRequestInstantDeath()
        {
            // Kill ends the process at once, without the Stop sequence or unregistering from the
            // monitor.
            if (ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                //order up a triple kill
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        public void DebugRequestRestart()
        {
            if (ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                mServiceMonitor.RestartService(mServiceName);
            }
        }

        public void DebugDropMonitor()
        {
            try
            {
                // Reads the device from app settings. Any exception from the read or from the
                // overload is logged rather than thrown.
                DebugDropMonitor(ConfigurationManager.AppSettings["Debug_MonitorToDrop"]);
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        public void DebugDropMonitor(string dnToDrop)
        {
            if (!ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                return;
            }

            if (string.IsNullOrEmpty(dnToDrop))
            {
                Logger.Log(Level.Major, "No device configured to drop");
                return;
            }

            //device should in this format nodeid-dn (eg. 17-830103)
            var split = dnToDrop.Split('-');
            int node;
            var validNodeNumber = Int32.TryParse(split[0], out node);
            // For example, "17-830103" gives node 17 and dn "830103". Inputs such as "17" or
            // "17-8-3" have the wrong part count, "x-830103" fails TryParse, and each of these is
            // logged and ignored.
            if(split.Length != 2 || !validNodeNumber)
            {
                Logger.Log(Level.Major, "Debug_MonitorToDrop must be in form node-dn");
                return;
            }
            SoftphoneServer.DebugDropMonitor(node, split[1]);
        }

        /// <summary>
        /// Used for debugging.  
        /// </summary>
        /// <remarks>This sets a flag that in MiTAIEngine that forces a hot 
        /// restart the next time an event is received.  To use this
        /// flag, trap the OnHotRestart event </remarks>
        public void SetMitaiTrapOnEventFlag()
        {
            if (ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                MiTAIEngine.SetTrapOnEventFlag();
            }
        }

        /// <summary>
        /// Used for debugging.  
        /// </summary>
        /// <remarks>This sets a flag that in MiTAIEngine that forces a hot 
        /// restart the next time a make busy is issued.  To use this
        /// flag, trap the OnHotRestart event </remarks>
        public void SetMitaiTrapOnMakeBusyFlag()
        {
            if (ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                MiTAIEngine.SetTrapOnMakeBusyFlag();
            }
        }

        /// <summary>
        /// Used for debugging.  
        /// </summary>
        /// <remarks>This sets a flag that in MiTAIEngine that forces all calls
        /// to make busy until the flag is unset.</remarks>
        public void SetCongestionFlag()
        {
            if (ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                MiTAIEngine.SetCongestionFlag();
            }
        }

        /// <summary>
        /// Used for debugging.  
        /// </summary>
        /// <remarks>This introduces a five-second delay to all Mitai commands 
        /// </remarks>
        public void IntroduceMitaiCommandDelay()
        {
            if (ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                SoftphoneServer.IntroduceMitaiCommandDelay();
            }
        }

        public void StopWatchDogPulsing()
        {
            if(ShouldPerformDebugServiceRequest(MethodBase.GetCurrentMethod()))
            {
                // PulseWatchDog sends only when Now is later than this, and nothing is later than
                // MaxValue, so no further keep-alives are sent.
                NextPulseTime = DateTime.MaxValue;
            }
        }

        public void MitaiHotRestartTriggered()
        {
            // For example, the first three hot restarts each call ScheduleRestart, which sets a
            // single timer for the next 2 AM; the fourth exceeds 3 and calls ForceRestart at once.
            mHotRestartCount++;
            //If we're being asked to hot-restart more than a few times,
            //just do a full restart.  Otherwise hot restart is pretty transparent
            //and this condition can go undetected for a long time.
            if (mHotRestartCount > 3)
            {
                ForceRestart();
            }
            else
            {
                ScheduleRestart();
            }
        }

        public bool DoesDeviceOrAgentExist(string deviceNumber)
        {
            return mConfigProvider.DoesDeviceOrAgentExist(deviceNumber);
        }

        #endregion

        #region Core Logic

        /// <summary>
        /// Loads the configured nodes into the internal mNodes dictionary, ensuring no duplicate nodes.  This
        /// allows the add / remove of arbitrary nodes at any time. 
        /// </summary> 
        internal void Load(ConfigDataSerialalizer configData)
        {
            // Reconciles mNodes with the new config in four steps. All known nodes are first
            // marked false. Config entries whose NodeID is already known are then marked true and
            // dropped from the candidate set. Nodes still false are removed from the softphone
            // server. The remaining candidates get a trust bundle and are added. For example,
            // known {5, 17} and config {17, 20} leave 17 untouched, remove 5 and add 20.
            try
            {
                // Once Stop has been called, no reconfiguration is done.
                if (mStopCalled) return;

                // The whitelist is reread from the config file on every Load, so edits apply at
                // the next reload.
                LoadWhitelist();
                // Runs before the lock is taken; every known node stays false until ValidateNodes
                // marks it true again.
                InvalidateAllNodes();

                lock (mSync)
                {
                    mPreferredNetworkAdapter = configData.MiTAIProxyServerIPAddress;

                    // Keyed by Pkey, so for duplicate Pkeys in the list TryAdd keeps only the
                    // first entry.
                    var configNodes = new ConcurrentDictionary<Guid, PbxInfo>();
                    foreach (var pbxInfo in configData.MediaServersList)
                    {
                        try
                        {
                            // IsNodeWhitelisted returns true when a whitelist exists and the node
                            // is not in it; those are the nodes skipped here.
                            if (IsNodeWhitelisted(pbxInfo.NodeID))
                            {
                                Logger.Log(Level.Major, "Node {0} with ID {1} skipped because it is not included in the Whitelist setting in the .config file", pbxInfo.Name, pbxInfo.NodeID);
                                continue;
                            }

                            configNodes.TryAdd(pbxInfo.Pkey, pbxInfo);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
                        }
                    }

                    // Order matters: ValidateNodes must shrink configNodes to unknown nodes only,
                    // before RemoveInvalidNodes, AddTrust and AddNewNodes act on what remains.
                    ValidateNodes(configNodes);
                    RemoveInvalidNodes();
                    AddTrust(configNodes);
                    AddNewNodes(configNodes);
                    // Called on every Load, so queue monitors are set up again on each
                    // reconfiguration, not only the first.
                    mServiceBusMessageHandler.AddQueueMonitors(mServiceMonitor.Unregister, mServiceMonitor.KeepAlive, mServiceName);
                    // The real-time server is reloaded with the proxy IP and port from the same
                    // config on every Load.
                    SetupSocketSettings(configData.MiTAIProxyServerIPAddress, configData.MiTAIProxyServerPort);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and Load returns normally, so the main thread still goes
                // on to Run.
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        internal void SetupSocketSettings(String ip, int port)
        {
            try
            {
                // Errors are logged, not thrown, so callers carry on.
                mRtServer.Load(ip, port);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region Internal Utility

        private bool ShouldPerformDebugServiceRequest(MethodBase method)
        {
            // Every debug entry point calls this first. With the setting off, it logs at Visual
            // level and the request does nothing. With it on, it logs at Severe level, so each
            // accepted request stands out in the log.
            if (!DebugServiceControlFlagEnabled)
            {
                Logger.Log(Level.Visual, "{0}: Ignoring service failure request because debug flag is disabled", method.Name);
                return false;
            }

            Logger.Log(Level.Severe, "{0}: Service failure request received", method.Name);
            return true;
        }

        #endregion

        #region Threadding

        private void ConfigServiceThreadProc()
        {
            var success = false;

            // Loops until the config service accepts a connection or Stop is called; each failure,
            // whether thrown or returned false, waits 5 seconds before the next try.
            while (!mStopCalled && !success)
            {
                try
                {
                    //Keep trying to connect until stop called or success
                    success = mConfigProvider.ConnectToConfigService();

                    // A success releases the main worker's 15 second wait early.
                    if(success)
                    {
                        //if the connection was successful, then release the wait on the data.
                        mWaitForConfig.Set();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (!success)
                    {
                        //We pause prior to the retry since it is highly unlikely that it will immediately succeed again.
                        //We only want to sleep if it failed, if it succeeded, we want to get out as soon as possible.
                        //we will have this sleep regardless of what kind of failure it was (exception or timeout out).
                        Thread.Sleep(5000);
                    }
                }
            }
        }

        private void MainWorkerThreadProc()
        {
            Logger.Log(Level.Visual, "Starting main worker thread");

            ConfigDataSerialalizer cfg = null;
            //Wait for a max of 15 seconds to see if we've received an updated confituration yet
            mWaitForConfig.WaitOne(15000);
            //We've timed-out waiting for the configuration message, while waiting, via the watchdog we've let Monitoring know we were still alive.
            //This assures that monitoring will not restart the service during a restart. Once we've timed-out,
            //we are still try to get the configuration information. Once we obtain that, we will progress normally.
            //If we are using the local cache then we do not want to stop the service.

            //with ini config setting, this will always time out as nothing is sent.  
            while (!mStopCalled && cfg == null)
            {
                // GetConfigData fills cfg by ref. Pulsing both servers and the watchdog inside
                // this loop keeps the monitor receiving keep-alives while configuration is
                // missing.
                mConfigProvider.GetConfigData(ref cfg);
                mRtServer.Pulse();
                SoftphoneServer.Pulse();
                PulseWatchDog();
                Thread.Sleep(5 * 1000); //5 seconds
            }

            // cfg is null here only if Stop ended the polling loop.
            if (cfg != null && cfg.MediaServersList != null)
            {
                Logger.Log(Level.Visual, "{0} - Successfully loaded ConfigData - Node count = {1}", this, cfg.MediaServersList.Count);
            }

            // Only servers subscribe to MassTransit; elsewhere the ready flag is set directly
            // without subscribing.
            if (!BAL.Settings.Common.IsServer)
            {
                Logger.Log(Level.Visual, "Skipping MassTransit subscription - Messages are only consumed on the main servers MiTAI Proxy Service");
                MassTransitReady = true;
            }
            else
            {
                // The subscription runs on a pool task, so Load and Run start without waiting for
                // it, which can take up to the subscription timeout.
                Task.Factory.StartNew(() =>
                {
                    //Get the subscription timeout from the "config file"... if value doesn't exist, fall back to the default 
                    try
                    {
                        var timeoutSetting = ConfigurationManager.AppSettings["MassTransitSubscriptionTimeout"];
                        // For example, "60000" gives 60 seconds and an empty or missing setting
                        // gives 300000. With "abc", Convert throws and the catch also falls back
                        // to 300000.
                        mMassTransitSubscriptionTimeout = string.IsNullOrEmpty(timeoutSetting)
                            ? DEFAULT_MASSTRANSIT_SUBSCRIPTION_TIMEOUT
                            : Convert.ToInt32(timeoutSetting);
                    }
                    catch
                    {
                        mMassTransitSubscriptionTimeout = DEFAULT_MASSTRANSIT_SUBSCRIPTION_TIMEOUT;
                    }

                    Logger.Log(Level.Visual, "Subscribing to mass transit. Timeout in {0} milliseconds", mMassTransitSubscriptionTimeout);
                    mServiceBusProvider.SubscribeToMassTransit(BAL.Settings.Common.ComputerName, mMassTransitSubscriptionTimeout);

                    // MassTransitReady is not set in this task, so this checks whether the
                    // subscription call set it before returning.
                    if (!MassTransitReady)
                    {
                        Logger.Log(Level.Severe, "MitaiProxyServer tried to set up service bus several times, but failed.");
                    }
                });
            }

            // Load is reached even when Stop ended the polling with cfg null; Load then returns at
            // its mStopCalled check.
            Load(cfg);

            // Run blocks this thread until Stop.
            Run();
        }


        /// <summary>
        /// Called once from the constructor. It creates the config provider, reads the two
        /// app-setting flags, initializes MiTAI and the softphone server, creates the real-time
        /// server and sends a first synchronous keep-alive.
        /// </summary>
        void InitState()
        {
            mStopCalled = false;

            Logger.Setup();

            mConfigProvider = new ConfigProvider();
            LoadDebugServiceControlFlag();
            // Must run before Start, which reads this flag to decide whether to start the config
            // thread.
            LoadDisableZENVAFENConfigurationLoading();

            // Runs before the SoftphoneServer property is assigned on the next line.
            SoftphoneServer.InitializeMiTAI();
            SoftphoneServer = new SoftphoneServer();
            // Hot restarts raised by the softphone server feed the counting in
            // MitaiHotRestartTriggered.
            SoftphoneServer.HotRestartTriggered += HotRestartTriggered;

            mRtServer = new MitaiRTServer();

            mServiceMonitor.KeepAlive(mServiceName);
        }

        private void LoadDebugServiceControlFlag()
        {
            try
            {
                bool b;
                // TryParse leaves b false for a missing or invalid value, so the debug entry
                // points stay off unless the setting reads "true" in any casing.
                Boolean.TryParse(ConfigurationManager.AppSettings["Debug_AcceptServiceFailureRequests"], out b);
                DebugServiceControlFlagEnabled = b;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        void LoadDisableZENVAFENConfigurationLoading()
        {
            try
            {
                // A missing or unparsable value leaves the flag false, so the config service is
                // used by default.
                Boolean.TryParse(ConfigurationManager.AppSettings["DisableZENVAFENConfigurationLoading"], out mDisableZenvafenConfigurationLoading);
                if (mDisableZenvafenConfigurationLoading)
                {
                    Logger.Log(Level.Major, "The service will NEVER connect to the ConfigService because DisableZENVAFENConfigurationLoading in app.Config is [{0}]", mDisableZenvafenConfigurationLoading);
                    Logger.Log(Level.Major, "The service will require a [{0}] in order to read the ConfigData.", ConfigDataSerialalizer.DBCacheFileName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        private void HotRestartTriggered(object sender, MitaiHotRestartEventArgs args)
        {
            MitaiHotRestartTriggered();
        }

        /// <summary>
        /// Main loop on the worker thread, every 250 ms until Stop. An exception from any step is
        /// logged and skips the rest of that pass, including the watchdog pulse, but the next pass
        /// still runs.
        /// </summary>
        void Run()
        {
            while (!mStopCalled)
            {
                try
                {
                    mRtServer.Start();
                    mRtServer.Pulse();
                    SoftphoneServer.Pulse();
                    mServiceBusMessageHandler.Pulse(mServiceMonitor.Unregister, mServiceMonitor.KeepAlive, mServiceName);
                    AuditTimedOutMonitors();
                    PulseWatchDog();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
                }
                finally
                {
                    Thread.Sleep(250); //.25 second
                }
            }
        }

        void PulseWatchDog()
        {
            // NextPulseTime advances 15 seconds from its previous value, not from now, so after a
            // gap several calls in a row send keep-alives until it catches up. For example, if it
            // is due at 10:00:00 and checked at 10:00:40, successive calls set it to 10:00:15,
            // 10:00:30 and 10:00:45, sending three keep-alives.
            if (DateTime.Now > NextPulseTime)
            {
                NextPulseTime = NextPulseTime.AddSeconds(15);
                mServiceMonitor.KeepAliveAsync(mServiceName);
            }
        }

        void AuditTimedOutMonitors()
        {
            if (mNextAuditTime <= DateTime.Now)
            {
                // After the first 03:00 run, each next audit is a day after the actual check time,
                // so the time of day can drift later by up to one 250 ms pass per day.
                mNextAuditTime = DateTime.Now.AddDays(1);
                SoftphoneServer.AuditTimedOutMonitors();
            }
        }

        #endregion

        #region Utility

        private void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, so ex can be null.
            var ex = e.ExceptionObject as Exception;
            try
            {
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    // The report send is given at most 8 seconds, so a slow report cannot hold up
                    // logging and the restart request below.
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8*1000);
                }
            }
            catch
            {
                //we don't want anything blowing up here and stopping us from logging the error below
            }

            if (ex != null)
            {
                Logger.Log((Level)(-1), "UNHANDLED EXCEPTION- {0}", ex);
            }
            else
            {
                Logger.Log((Level)(-1), "UNHANDLED EXCEPTION - Exception object not provided");
            }
            // Every unhandled exception ends with a restart request to the service monitor,
            // whether or not the report was sent.
            mServiceMonitor.RestartService(mServiceName);
        }

        private void LoadWhitelist()
        {
            try
            {
                // Forces a fresh read of appSettings from disk, so a changed Whitelist takes
                // effect without restarting the process.
                ConfigurationManager.RefreshSection("appSettings");

                var whitelist = ConfigurationManager.AppSettings["Whitelist"];
                if (!string.IsNullOrEmpty(whitelist))
                {
                    BuildWhitelistFromLoadedString(whitelist);
                }
                else
                {
                    // Null, not an empty list, means no filtering.
                    WhitelistedNodeIds = null;
                }

                LogWhitelistSettings();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Visual, ex.Message);
            }
        }

        private void LogWhitelistSettings()
        {
            if (WhitelistedNodeIds == null)
            {
                Logger.Log(Level.Visual, "No whitelist configured or configuration unreadable; all nodes will be loaded");
                return;
            }

            // GetStringNodeIDs sorts the list in place, so the logged ids are ascending.
            var nodes = GetStringNodeIDs();
            Logger.Log(Level.Major, "Only the following nodes will be loaded: [{0}]", string.Join(", ", nodes));
        }

        private string[] GetStringNodeIDs()
        {
            var stringNodes = new string[WhitelistedNodeIds.Count];
            // Sorts WhitelistedNodeIds itself, not a copy; only the order changes, so later
            // Contains checks give the same answers.
            WhitelistedNodeIds.Sort();
            for (var i = 0; i < WhitelistedNodeIds.Count; i++)
            {
                stringNodes[i] = WhitelistedNodeIds[i].ToString();
            }
            return stringNodes;
        }

        private void BuildWhitelistFromLoadedString(string whitelist)
        {
            WhitelistedNodeIds = new List<int>();
            // For example, "5, 17,x" yields [5, 17]: Int32.TryParse accepts surrounding whitespace
            // and rejects "x", which is skipped.
            var strNodeIds = whitelist.Split(',');
            foreach (var strNodeId in strNodeIds)
            {
                int intNodeId;
                if (Int32.TryParse(strNodeId, out intNodeId))
                {
                    WhitelistedNodeIds.Add(intNodeId);
                }
            }
            // If no entry parses, the whitelist becomes null and every node is loaded.
            if (WhitelistedNodeIds.Count == 0)
                WhitelistedNodeIds = null;
        }

        private bool IsNodeWhitelisted(int nodeID)
        {
            // True means skip the node: a whitelist exists and does not contain the id. With no
            // whitelist it returns false, so every node is kept.
            return WhitelistedNodeIds != null && !WhitelistedNodeIds.Contains(nodeID);
        }

        /// <summary>
        /// Serializes the node reconciliation inside Load.
        /// </summary>
        readonly object mSync = new object();    

        /// <summary>
        /// Null means no whitelist; otherwise it holds the node ids parsed from the Whitelist app
        /// setting.
        /// </summary>
        public List<int> WhitelistedNodeIds;

        private void ScheduleRestart()
        {
            if (mPendingRestartTimer != null)
            {
                return;
            }

            // For example, at 14:00 the restart is due at 02:00 tomorrow, 12 hours away; at 01:30
            // it is due at 02:00 today.
            var time = GetNextRestart();
            Logger.Log(Level.Major, "MiTAI DLL reload detected; scheduling a restart for {0}", time);
            var tempTimeSpan = time - DateTime.Now;
            // A period of -1 ms makes the timer fire once and not repeat.
            mPendingRestartTimer = new Timer(TimerForceRestart, null, tempTimeSpan, TimeSpan.FromMilliseconds(-1));
        }

        private static DateTime GetNextRestart()
        {
            const int RESTART_HOUR = 2; //2am
            DateTime time;
            // Today's midnight plus 2 hours.
            time = DateTime.Now.Date.AddHours(RESTART_HOUR);

            if(time < DateTime.Now)
            {
                //already past today's restart hour; pick tomorrow
                time = time.AddDays(1); 
            }
            return time;
        }

        void TimerForceRestart(object foo)
        {
            ForceRestart();
        }

        void ForceRestart()
        {
            var message = "Forcing a restart because the MiTAI DLL was hot-reloaded";
            // With one hot restart the message carries no count; from two on, it appends one, such
            // as " 4 times".
            if (mHotRestartCount > 1)
            {
                message += string.Format(" {0} times", mHotRestartCount);
            }
            Logger.Log(Level.Severe, message);
            // After Stop the restart is only logged, not requested.
            if (!mStopCalled)
            {
                mServiceMonitor.RestartService(mServiceName);
            }
        }

        private static String GetAlternateMiTaiIp(String nodeName)
        {
            String miTaiIp = String.Empty;

            try
            {
                // Reads a value named after the node under a fixed HKLM key. Registry.GetValue
                // returns the empty default when the value is missing and null when the key is
                // missing. An exception is logged and leaves the result empty.
                miTaiIp = (String)Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\ICP3300withMiTAI", nodeName, String.Empty);

                if(!String.IsNullOrEmpty(miTaiIp))
                {
                    Logger.Log(Level.Visual, "Using registry supplied MitaiIP {0} for Node {1}",
                        miTaiIp, nodeName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }

            return miTaiIp;
        }

        #endregion

        #region Pbx Nodes

        /// <summary>
        /// Node id to validity flag. A value is false only during Load, between InvalidateAllNodes
        /// and RemoveInvalidNodes.
        /// </summary>
        private readonly ConcurrentDictionary<int, bool> mNodes;
        /// <summary>
        /// Static and volatile, so a write from the subscription task or the main thread is seen by
        /// other threads without a lock.
        /// </summary>
        public static volatile bool MassTransitReady = false;

        private void InvalidateAllNodes()
        {
            try
            {
                // ConcurrentDictionary allows setting values while it is being enumerated.
                foreach (var node in mNodes)
                {
                    mNodes[node.Key] = false;
                    Logger.Log(Level.Visual, "{0} - Invalidating NodeID: [{1}]", this, node.Key);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        private void ValidateNodes(ConcurrentDictionary<Guid, PbxInfo> configNodes)
        {
            try
            {
                // ConcurrentDictionary allows removal during enumeration; entries left afterwards
                // are nodes not yet known.
                var kvps = configNodes as IEnumerable<KeyValuePair<Guid, PbxInfo>>;
                foreach (var node in kvps)
                {
                    PbxInfo removed;
                    // Only known NodeIDs are marked valid, and removing them from configNodes
                    // keeps them from being trusted or added a second time.
                    if (mNodes.ContainsKey(node.Value.NodeID) && configNodes.TryRemove(node.Key, out removed))
                    {
                        mNodes[node.Value.NodeID] = true;
                        Logger.Log(Level.Visual, "{0} - Validating NodeID|PBXIP -> {1}|{2}", this, removed.NodeID, removed.PbxIpAddress);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        private void RemoveInvalidNodes()
        {
            try
            {
                //any nodes that still have a false value in mNodes means that they should be removed from the node
                //collection as they are no longer listed in the config.exe.
                foreach (var node in mNodes)
                {
                    // A false value means the node was known but is absent from this config.
                    if (!node.Value)
                    {
                        Logger.Log(Level.Major, "{0} - Removing Invalid NodeID = {1}", this, node.Key);
                        bool tmpbool;
                        mNodes.TryRemove(node.Key, out tmpbool);
                        SoftphoneServer.RemoveMitaiNode(node.Key);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        private void AddTrust(ConcurrentDictionary<Guid, PbxInfo> configNodes)
        {
            try
            {
                // With no new nodes, no trust bundle is sent.
                if (configNodes.Count == 0)
                    return;

                var nodeIds = new List<int>();
                foreach(var node in configNodes)
                {
                    nodeIds.Add(node.Value.NodeID);
                }
                // One call passes all new node ids together, before AddNewNodes hands the nodes to
                // the softphone server.
                MiTAIEngine.AddTrustBundle(nodeIds);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        private void AddNewNodes(ConcurrentDictionary<Guid, PbxInfo> configNodes)
        {
            try
            {
                foreach (var node in configNodes)
                {
                    // Added as valid, so the next Load's invalidation and validation cover it like
                    // any other known node.
                    mNodes.TryAdd(node.Value.NodeID, true);
                    Logger.Log(Level.Visual, "{0} - Adding NodeID: [{1}] - PBX: [{2}]", this, node.Value.NodeID, node.Value.PbxIpAddress);
                    // The stored password is decrypted with the node's Pkey just before the node
                    // is passed to the softphone server.
                    var pass = MediaServerBase.DecryptPassword(node.Value.Pkey, node.Value.Password);
                    SoftphoneServer.AddMitaiNode(node.Value.NodeID, node.Value.PbxIpAddress, 
                        mPreferredNetworkAdapter, node.Value.Name, node.Value.UserName, pass);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion
   }
}
