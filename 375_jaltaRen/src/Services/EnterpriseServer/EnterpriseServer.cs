/*
 * The enterprise service's core lives here. The constructor publishes a singleton that other
 * components reach through GetInstance. Start launches a dedicated thread that runs Init once: it
 * loads config, logs in, builds the node manager, BAL state machine, collector, realtime and data
 * servers, loads the shared Global.YoursiteDS dataset, rebuilds MCC state, replays the current day
 * and starts the workers. The same thread then runs Run, which calls Pulse on every component on a
 * timed cycle and keeps the monitoring agent alive, and runs Reset once Stop has set m_bStopped.
 * Fatal conditions ask the monitoring agent to restart the service through KillViaWatchDog.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Management;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Text;
using System.Timers;
using MassTransit;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServerInstrumentation;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Interfaces;
using jaltaRen.RTServer;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.Services.EnterpriseServer.PerformanceCounters;
using jaltaRen.Services.EnterpriseServer.Properties;
using jaltaRen.Services.EnterpriseServer.Recording;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Registry;

using global::Elderix.PlatformGateway.Messaging;
using System.Threading.Tasks;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace jaltaRen.Services.EnterpriseServer
{
    public class EnterpriseServer
    {
        private const string cServiceName = "jaltaRen .Net Enterprise Server";
        private System.Threading.Thread m_workerThread;
        protected NodeMgr m_nodeMgr;
        protected RTServer.RTServer m_rtServer;
        protected CPFBALStateMachineWrapper m_BALStateMachine;
        protected CollectorServer m_collectorServer;
        /// <summary>
        /// Assigned inside the constructor while singletonLocker is held; GetInstance polls it
        /// under the same lock. A later constructor call overwrites it, so GetInstance returns the
        /// most recently constructed server.
        /// </summary>
        protected static EnterpriseServer m_instance;
        /// <summary>
        /// Static so it can be set without a reference to the instance. Run checks it after each
        /// Pulse and calls LoadInternal when it is true; LoadInternal resets it to false once the
        /// reload steps succeed.
        /// </summary>
        protected static bool m_bNeedToLoadAfterAsyncYourSiteLoad;
        /// <summary>
        /// Volatile because Stop sets it from a service-control thread while the main loop in Run
        /// reads it on the worker thread. Once true, the loop exits after the current cycle and no
        /// sleep is taken.
        /// </summary>
        protected volatile bool m_bStopped;
        /// <summary>
        /// Set to true only when Run starts its loop, and cleared by Init. IsRunning combines it
        /// with m_bStopped, so the server reports running only between the start of Run and a call
        /// to Stop.
        /// </summary>
        protected volatile bool m_bIsRunning;
        protected string m_serverIPAddress;
        protected bool m_delayOfferedEventFlag;
        protected readonly EnterpriseHelper m_enterpriseHelper;
        protected PFWorktimerManager m_worktimerManager;
        private System.ServiceModel.ServiceHost mRecorderProviderHost;
        protected DataServerHost m_dataServer;
        private ServiceMonitorClient mServiceMonitor;

        /// <summary>
        /// Upper bound on how long Stop waits for Authentication.Logout before carrying on with
        /// shutdown.
        /// </summary>
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);
        private readonly MCCRouterProxy mMccRouterProxy;
        private readonly IVRRouterProxy mIVRRouterProxy;
        private readonly IServiceBus mServiceBus;
        private readonly MCCHoldTimer mMCCHoldTimer;
        private readonly MCCAudit mMCCAudit;
        private EnterpriseRTMsgMgr mEnterpriseRTMsgMgr;
        private Bootstrap mStartup;
        /// <summary>
        /// Guards the constructor and GetInstance. GetInstance calls Monitor.Wait on this object,
        /// which releases it while waiting.
        /// </summary>
        protected static object singletonLocker = new object();
        private RemoteEvent mLicenseChangedRemote;
        /// <summary>
        /// Static lock that serialises reseize device-control messages sent from the timer
        /// callbacks, which run on thread-pool threads and could otherwise call OnDeviceCtrl
        /// concurrently.
        /// </summary>
        private static object mReseizeLock = new object();
        /// <summary>
        /// Becomes true the first time mMCCAudit.Start returns true in Pulse. After that the audit
        /// start is never attempted again for the life of this instance.
        /// </summary>
        private volatile bool mRestorePreviousDayQueryRan = false;


        /// <summary>
        /// Starts at MinValue so the first RequestTimedWatchDogPulse sends a keep-alive
        /// immediately. Setting it to MaxValue stops all further timed pulses; the debug and
        /// service-failure commands do exactly that.
        /// </summary>
        protected DateTime nextPulseTime = DateTime.MinValue;
        /// <summary>
        /// Default is 15 seconds. LoadWatchDogPulseTime replaces it with the configured seconds
        /// when that value is positive.
        /// </summary>
        protected TimeSpan watchDogPulseInterval = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Maps node id to "still needs its initial queue query". A node is added as true the first
        /// time it is seen and flipped to false once its collector is logged in and the query has
        /// been sent.
        /// </summary>
        private readonly Dictionary<int, bool> m_nodesToQuery = new Dictionary<int, bool>();
        /// <summary>
        /// Times each Pulse call. It is reset at the start of Pulse and stopped at the end, so Stop
        /// reads either the time spent in the current cycle or the duration of the last finished
        /// one.
        /// </summary>
        private readonly Stopwatch mStopWatch = new Stopwatch();
        /// <summary>
        /// Times LoadInternal. It is reset and started at the beginning of each load and read again
        /// by Stop.
        /// </summary>
        private readonly Stopwatch mLoadInternalsw = new Stopwatch();
        private const string sRTSnapshotProcessName = "RTStatsSnapshotProcess";

        /// <summary>
        /// Timestamp of the last attempt to start the MCC audit. Pulse uses it to space attempts at
        /// least five seconds apart.
        /// </summary>
        private DateTime mMCCLastAuditedTime = DateTime.MinValue;
        /// <summary>
        /// Loop condition for AuditRTSnapShotProcess. No code in this class sets it to false.
        /// </summary>
        private bool mRunningRTSnapshot = true;
        /// <summary>
        /// Read by LoadDebugFlag and LoadWatchDogPulseTime. Because it has a public setter, another
        /// source can be swapped in before LoadInternal runs, replacing the ConfigurationManager
        /// source the constructor assigns.
        /// </summary>
        public ConfigurationSource ConfigSource { get; set; }

        public static EnterpriseServer GetInstance()
        {
            lock (singletonLocker)
            {
                // Blocks the caller, waiting one second at a time, until the constructor has
                // assigned m_instance. While waiting it releases singletonLocker, so the
                // constructor can take the same lock and assign the instance.
                while (m_instance == null)
                {
                    Logger.Log(Level.Info, "Waiting for EnterpriseServer instance to be initialized");
                    Monitor.Wait(singletonLocker, 1000);
                }
            }
            return m_instance;
        }

        /// <summary>
        /// Registers the unhandled-exception handler here. Init replaces this registration rather
        /// than adding a second one, so the handler runs once per exception; Reset removes it.
        /// </summary>
        public EnterpriseServer(IServiceBus serviceBus, ILazyElasticClient lazyElasticClient)
        {
            lock (singletonLocker)
            {
                ConfigSource = new ConfigurationManagerConfigSource();
                AppDomain domain = AppDomain.CurrentDomain;
                domain.UnhandledException += appDomain_UnhandledException;
                mServiceBus = serviceBus;
                LazyElasticClient = lazyElasticClient;

                m_enterpriseHelper = new EnterpriseHelper(new YourSiteLoader(this), this);

                DeviceControlProcessor = new DeviceControlProcessorFromGUIForm();

                mMccRouterProxy = new MCCRouterProxy(this);
                mIVRRouterProxy = new IVRRouterProxy();
                mMCCHoldTimer = new MCCHoldTimer(this);
                // Because this assignment happens while the lock is held, a GetInstance caller
                // woken by Monitor.Wait cannot reacquire the lock and return until the constructor
                // exits, which is after mMCCAudit has also been created.
                m_instance = this;

                mMCCAudit = new MCCAudit(this);
            }
        }

        public string ServerIPAddress
        {
            get { return m_serverIPAddress; }
        }

        public bool DelayOfferedEventFlag
        {
            get { return m_delayOfferedEventFlag; }
        }

        public bool IsRunning
        {
            // True only while Run's loop is active and Stop has not been called. A server that has
            // finished Init but has not yet reached Run reports false.
            get { return !m_bStopped && m_bIsRunning; }
        }

        public DeviceControlProcessorFromGUIForm DeviceControlProcessor { get; set; }

        public CPFBALStateMachineWrapper BALStateMachine
        {
            get { return m_BALStateMachine; }
        }

        public CollectorServer CollectorServer
        {
            get { return m_collectorServer; }
        }

        public RTServer.RTServer RealtimeServer
        {
            get { return m_rtServer; }
        }

        public bool NeedToLoadAfterAsyncYourSiteLoad
        {
            get { return m_bNeedToLoadAfterAsyncYourSiteLoad; }
            set { m_bNeedToLoadAfterAsyncYourSiteLoad = value; }
        }

        public NodeMgr NodeMgr
        {
            get { return m_nodeMgr; }
        }

        public LicenseInformation LicenseInfo
        {
            get { return m_enterpriseHelper.LocalLicenseInfo; }
        }

        public AlarmsData Alarms
        {
            get { return m_enterpriseHelper.Alarms; }
        }

        public EnterpriseHelper Helper
        {
            get { return m_enterpriseHelper; }
        }

        public DataServerHost IvrDataServer
        {
            get { return m_dataServer; }
        }

        public MCCRouterProxy MCCRouterProxy
        {
            get { return mMccRouterProxy; }
        }

        public IVRRouterProxy IVRRouterProxy
        {
            get { return mIVRRouterProxy; }
        }

        internal ILazyElasticClient LazyElasticClient { get; private set; }

        ///<summary>
        /// Load the YourSite configuration into memory.
        ///</summary>
        public void LoadYourSite()
        {
            m_enterpriseHelper.YourSiteLoaderInstance.Load();
        }

        /// <summary>
        /// Reloads every configuration-dependent component from Global.YoursiteDS in a fixed order.
        /// App and server settings come first, because the RT server needs m_serverIPAddress and
        /// the port. Then come the helper, nodes, state machine, RT server and call recording.
        /// Validation, the collector's DB-update-end broadcast, the worktimer manager and the voice
        /// agent sync follow. It is called from Init and from Run whenever an asynchronous YourSite
        /// load has set the reload flag.
        /// </summary>
        public void LoadInternal()
        {
            try
            {
                mLoadInternalsw.Reset();
                mLoadInternalsw.Start();

                LoadAppConfig();

                LoadServerConfig();

                m_enterpriseHelper.Load();
                m_nodeMgr.Load(Global.YoursiteDS);
                m_BALStateMachine.Load();
                // Passes a WMI stats monitor to the RT server only when InstrumentationTickLength
                // is positive; otherwise it passes null along with the non-positive tick length.
                m_rtServer.Load(m_serverIPAddress, GetRTServerPort(), ELRARIOEnterpriseConfig.RTClientMessageProcessPerCycle, ELRARIOEnterpriseConfig.InstrumentationTickLength > 0 ? WMIInstrumentationProvider.BuildRTServerStatsMonitor() : null, ELRARIOEnterpriseConfig.InstrumentationTickLength);

                m_enterpriseHelper.CallRecordingMgr.Load(Global.YoursiteDS);
                // Cleared only after the dataset-driven loads above succeed. If one of them
                // throws, the flag stays set and Run attempts another reload on its next cycle.
                m_bNeedToLoadAfterAsyncYourSiteLoad = false;

                mLoadInternalsw.Stop();
                Logger.Log(Level.Info, "Loading from DSYoursite took {0}. Voice medias: {1}, MCC Medias: {2}",
                          mLoadInternalsw.Elapsed, m_nodeMgr.GetVoiceMedias().Count, m_nodeMgr.GetExchangeMedias().Count);
                // Restarted without a Reset, so the final elapsed time checked in finally covers
                // both the load phase and the validation and worktimer steps that follow.
                mLoadInternalsw.Start();

                ValidateConfig();

                m_collectorServer.Broadcast(CollectorServerMsg.CreateDBUpdateEndMsg(), false);

                LoadPFWorktimerManager();

                mEnterpriseRTMsgMgr.EmployeeVoiceStateSynchronizer.LoadVoiceAgents(m_bIsRunning);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Enterprise Server ... Loading Yoursite {0}", e);
                // Fallback to the last dataset that loaded. After the swap, CachedYoursiteDS
                // equals YoursiteDS, so if the recursive LoadInternal fails too, this condition is
                // false and the recursion stops after one retry.
                if (Global.CachedYoursiteDS != null &&
                    Global.CachedYoursiteDS != Global.YoursiteDS)
                {
                    // Swap datasets and try reloading again
                    Global.YoursiteDS = Global.CachedYoursiteDS;
                    LoadInternal();
                }
            }
            finally
            {
                mLoadInternalsw.Stop();
                if (mLoadInternalsw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(Level.Warning, "EnterpriseServer:LoadInternal() took {0} : ", mLoadInternalsw.Elapsed);
                }
            }

            // Runs even when the load failed and no fallback was taken, so the current dataset
            // becomes the fallback for the next failure.
            Global.CachedYoursiteDS = Global.YoursiteDS;
        }

        /// <summary>
        /// Runs on a low-priority background thread started by Init. When the cached tree loads on
        /// the first check nothing more is done. Otherwise it polls once a minute, up to 15 times,
        /// and calls LoadLocationTree only if the cache becomes loadable during that wait.
        /// </summary>
        protected void PreloadLocationTree()
        {
            if (!LocationTree.LoadCachedTree())
            {
                for (int ii = 0; !LocationTree.LoadCachedTree() && ii < 15; ii++) // wait up to 15 minutes for the cache to be created
                    Thread.Sleep(1000 * 60);

                if (LocationTree.LoadCachedTree())
                {
                    LocationTree.LoadLocationTree();
                }
            }
        }

        /// <summary>
        /// Creates the worktimer manager only once, bound to the statistics manager, and reuses it
        /// on later reloads. The default non-compliance classification code is looked up again on
        /// every call, so a changed code is picked up on each LoadInternal.
        /// </summary>
        protected void LoadPFWorktimerManager()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (m_worktimerManager == null)
            {
                m_worktimerManager = new PFWorktimerManager(BALStateMachine.ObjectLinkerMgr.StatisticManager);
            }

            // getting the default classification code
            Device defaultClassificationCode = m_BALStateMachine.DeviceMgrAccessors.GetAccCode(AccCode.DefaultNonComplianceCodeID, Guid.Empty);
            m_worktimerManager.DefaultClassificationCode = defaultClassificationCode;

            sw.Stop();
            if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warning, "EnterpriseServer:LoadPFWorktimerManager() took {0}", sw.Elapsed);
            }
        }

        /// <summary>
        /// Returns true at once; all initialisation happens asynchronously on the new thread.
        /// Global.MainEnterpriseThreadID is set after Start, so code running very early on that
        /// thread may still see the previous value.
        /// </summary>
        public bool Start(Bootstrap startup)
        {
            mStartup = startup;

            m_workerThread = new Thread(MainThreadProc);
            m_workerThread.Priority = ThreadPriority.AboveNormal;
            m_workerThread.Name = "Main Enterprise Thread";
            m_workerThread.Start();
            Global.MainEnterpriseThreadID = m_workerThread.ManagedThreadId;

            return true;
        }

        /// <summary>
        /// Called from outside the main thread. If the current or last main cycle or load ran
        /// longer than five seconds, it logs the main thread's stack. It then sets m_bStopped,
        /// unregisters from monitoring, closes the recorder host, stops nodes and the YourSite
        /// loader, logs out with a timeout and disposes the monitoring client. Reset of the other
        /// components happens later on the main thread once Run exits.
        /// </summary>
        public bool Stop()
        {
            mStopWatch.Stop();
            mLoadInternalsw.Stop();

            // Takes the longer of the two stopwatch readings. For example, a 2 s Pulse and a 7 s
            // load give 7 s, which is above the five-second limit, so a stack trace is attempted.
            var t = mStopWatch.Elapsed > mLoadInternalsw.Elapsed ? mStopWatch.Elapsed : mLoadInternalsw.Elapsed;
            if (t > TimeSpan.FromSeconds(5))
            {
                Logger.Log(Level.Warning, "Main cycle was {0} into its execution when Enterprise Server was stopped.", t);

                if (GetStackTrace(m_workerThread) is StackTrace stackTrace)
                {
                    Logger.Log(Level.Info, "EnterpriseServer::Stop() {0}", stackTrace.ToString());
                }
                else
                {
                    Logger.Log(Level.Warning, "EnterpriseServer::Stop() Unable to get stack trace of Main Worker Thread");
                }
            }

            // Set only after the stack-trace capture, so the main loop is still running normally
            // while it is sampled.
            m_bStopped = true;

            UnregisterWithWatchDog();

            if (mRecorderProviderHost != null)
            {
                try
                {
                    mRecorderProviderHost.Close();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "CallRecorderingHost Shutdown {0}", e);
                }
            }

            try
            {
                NodeMgr.StopAllNodes();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error occured when stopping nodes.");
                Logger.Log(Level.Error, e);
            }

            if (m_enterpriseHelper.YourSiteLoaderInstance != null)
            {
                m_enterpriseHelper.YourSiteLoaderInstance.Stop();
            }

            Logger.Log(this, Level.Debug, "Logging out...");

            // This can block so we time it out after a sensible amount of time
            System.Threading.Tasks.Task logoutTask = Task.Factory.StartNew(() =>
            {
                Authentication.Instance.Logout();
            });
            // Stop continues if logout is still blocked after LogoutTimeout; the logout task is
            // left running in the background.
            if (!logoutTask.Wait(LogoutTimeout))
            {
                Logger.Log(this, Level.Warning, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
            }

            try
            {
                if (mServiceMonitor != null)
                {
                    mServiceMonitor.Dispose();
                    mServiceMonitor = null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error occurred stopping the ServiceMonitoringClient:  {0}", e);
                // False is returned only when disposing the monitoring client throws; errors in
                // earlier shutdown steps are logged and do not change the result.
                return false;
            }

            return true;
        }

        protected virtual void UnregisterWithWatchDog()
        {
            try
            {
                ServiceMonitor.Unregister(cServiceName);

                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "Enterprise Server: Unregistering from server monitoring agent: {0}", Environment.StackTrace);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error occurred unregistering from server monitoring agent:  {0}", e);
            }
        }

        /// <summary>
        /// The main cycle of the enterprise server
        /// </summary>
        public void Pulse()
        {
            // Runs on the main thread once per Run cycle. The components are pulsed in a fixed
            // order: helper, nodes, state machine, MCC router, hold timer, IVR router, collector
            // and realtime server, then stats are flushed. An exception in one component skips
            // every later component for this cycle and is only logged.
            mStopWatch.Reset();
            mStopWatch.Start();

            try
            {
                m_enterpriseHelper.Pulse();
                m_nodeMgr.Pulse();
                m_BALStateMachine.Pulse();
                mMccRouterProxy.Pulse();
                mMCCHoldTimer.Pulse();
                mIVRRouterProxy.Pulse();
                m_collectorServer.Pulse();
                m_rtServer.Pulse();
                m_BALStateMachine.FlushStats();

                if (StatisticGlobal.Settings.MCCAuditEnabled)
                {
                    mMCCAudit.Pulse();
                }

                QueryAllQueuesOnInitialConnection();

                // Retries the MCC audit start at most once every five seconds until it succeeds.
                // On the first cycle mMCCLastAuditedTime is MinValue, so the difference is huge
                // and the attempt is immediate. If Start returns false, the next try comes on the
                // first cycle more than five seconds later.
                if (!mRestorePreviousDayQueryRan)
                {
                    if ((DateTime.Now - mMCCLastAuditedTime).TotalSeconds > 5)
                    {
                        if (mMCCAudit.Start())
                        {
                            mRestorePreviousDayQueryRan = true;
                        }
                        mMCCLastAuditedTime = DateTime.Now;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0}: {1} {2}", e.GetType().Name, e.Message, e.StackTrace);
            }
            finally
            {
                mStopWatch.Stop();
                if (mStopWatch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(Level.Warning, "EnterpriseServer:Pulse() took {0}", mStopWatch.Elapsed);
                }
            }
        }

        /// <summary>
        /// Checks to see if a collector has logged in and if it does, Queue info will be queried on the 
        /// first Pulse iteration after connection
        /// </summary>
        private void QueryAllQueuesOnInitialConnection()
        {
            // Sends one QueryAllQueueStatus per media node, but only after that node's collector
            // has logged in. A node whose collector is not yet logged in keeps its true flag and
            // is checked again on every Pulse. Within this class a flag never returns to true, so
            // a reconnect does not trigger another query.
            var s = new Stopwatch();
            s.Start();
            Guid[] medias = m_nodeMgr.MediaPkeys;
            foreach (Guid pkey in medias)
            {
                var node = m_nodeMgr.GetNode(pkey);
                if (node != null)
                {
                    if (!m_nodesToQuery.ContainsKey(node.Id))
                    {
                        m_nodesToQuery[node.Id] = true;
                    }
                    if (m_nodesToQuery[node.Id] && CollectorServer.IsCollectorLoggedIn(node.Id))
                    {
                        node.QueryAllQueueStatus();
                        m_nodesToQuery[node.Id] = false;
                    }
                }
            }
            s.Stop();
            if (s.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warning, "EnterpriseServer:QueryAllQueuesOnInitialConnection took {0}", s.Elapsed);
            }
        }

        public void ProcessAtMidnight()
        {
            Logger.Log(Level.Info, "Midnight processing ...");
            m_enterpriseHelper.ProcessAtMidnight();
            m_nodeMgr.ProcessAtMidnight();
            StartOrEnableMsmq();
        }

        /// <summary>
        /// If the MSMQ worker thread is down, it tries to start it. On success it clears the
        /// last-stopped timestamp and the MSMQError alarm; on failure the alarm state is left
        /// untouched. If the thread is already running, only filing is re-enabled.
        /// ProcessAtMidnight calls this once a day.
        /// </summary>
        public void StartOrEnableMsmq()
        {
            if (!m_BALStateMachine.IsMsmqWorkerThreadRunning())
            {
                if (m_BALStateMachine.StartMSMQ())
                {
                    m_enterpriseHelper.DtLastTimeMsmqStopped = DateTime.MinValue; // clear DtLastTimeMsmqStopped if we start the thread
                    m_enterpriseHelper.UpdateAlarms(AlarmTypes.MSMQError, false); //clears the alarm
                    Logger.Log(new Token(typeof(EnterpriseHelper)), Level.Info, "Cleared alarm {0}", AlarmTypes.MSMQError);
                }
            }
            else
            {
                m_BALStateMachine.ReEnableMSMQFiling();
            }
        }

        /// <summary>
        /// A string that does not parse as an Int32 returns null without consulting the node
        /// manager.
        /// </summary>
        public Node GetNode(string nodeIdStr)
        {
            Node node = null;
            int nodeId;
            if (Int32.TryParse(nodeIdStr, out nodeId))
            {
                node = GetNode(nodeId);
            }

            return node;
        }

        public Node GetNode(int nodeId)
        {
            return m_nodeMgr.GetNode(nodeId);
        }

        ///<summary>
        /// Get an ExchangeNode by Id
        ///</summary>
        public ExchangeNode GetExchangeNode(int nodeId)
        {
            var node = GetNode(nodeId);
            // Returns null both when the id is unknown and when the node's type is not an exchange
            // media, so callers get only ExchangeNode instances or null.
            return node != null && MediaTypeHelper.IsExchangeMedia(node.Type) ? node as ExchangeNode : null;
        }

        public Node GetNodeByMediaType(NodeTypes nodeType)
        {
            return m_nodeMgr.GetNodeByMediaType(nodeType);
        }

        public ArrayList GetVoiceMedias()
        {
            return m_nodeMgr.GetVoiceMedias();
        }

        public ArrayList GetExchangeMedias()
        {
            return m_nodeMgr.GetExchangeMedias();
        }

        /// <summary>
        /// Builds the full dump even when nothing will be logged. With bLogAsInfo false, it logs
        /// only when Debug logging is enabled.
        /// </summary>
        public void DumpState(bool bLogAsInfo)
        {
            StringBuilder sb = new StringBuilder(1024);

            sb.Append(cServiceName);
            sb.AppendFormat("\r\nMedias Loaded: Voice: {0}, 6150: {1}", m_nodeMgr.GetVoiceMedias().Count, m_nodeMgr.GetExchangeMedias().Count);
            sb.AppendFormat("\r\nRealtime Client Connections: {0}", m_rtServer.ClientCount);
            sb.Append("\r\n---------------------");
            sb.Append(m_collectorServer.GetStateDump());

            if (bLogAsInfo)
            {
                Logger.Log(Level.Info, "Enterprise Server {0}", sb);
            }
            else if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, sb.ToString());
            }
        }

        public void UpdateAlarms(AlarmTypes aAlarm, bool aIsAlerting)
        {
            Helper.UpdateAlarms(aAlarm, aIsAlerting);
        }

        /// <summary>
        /// Clears one agent's inbox, or all agents' inboxes when agentId is "all" in any letter
        /// case, by injecting CallCleared events. nodeId 0 in the "all" form means every node. The
        /// single-agent form looks the agent up by reporting DN using the node id as text and
        /// throws KeyNotFoundException when no agent matches. The call throws before clearing
        /// anything if the state machine or its call tracking is not initialised.
        /// </summary>
        public void ClearAgentState(string agentId, int nodeId, bool forceClear)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug,
                    "ClearAgentState: Received CallCleared for Agent [{0}] on Node Id [{1}] ForceClear [{2}]..",
                    agentId, nodeId, forceClear);
            }

            var es = GetInstance();
            if (es.BALStateMachine == null || es.BALStateMachine.DeviceMgrAccessors.CallTracking == null)
            {
                Logger.Log(Level.Error, "Server cannot process ClearAgentState for agent {0}. BALStateMachine is not initialized!", agentId);
                throw new Exception(string.Format("Server cannot process ClearAgentState for agent {0} nodeID {1}. BALStateMachine is not initialized!", agentId, nodeId));
            }

            if (string.Equals(agentId, "all", StringComparison.InvariantCultureIgnoreCase))
            {
                // Matches agents by comparing their media id text with nodeId as text. For
                // example, nodeId 3 selects agents whose GetMediaID returns "3"; nodeId 0 selects
                // all agents.
                var agents = es.BALStateMachine.DeviceMgrAccessors.Agents.Values.Where(agt =>
                    ((nodeId == 0) || (agt.GetMediaID() == nodeId.ToString())));

                foreach (var agent in agents)
                {
                    ClearAgentState(agent, forceClear);
                }

                // Only the "all" form also clears the linker when forceClear is set; a
                // single-agent force clear injects force-disconnect events without touching the
                // linker.
                if (forceClear)
                {
                    Logger.Log(Level.Warning, "ClearAgentState: ForceClearLinker to clear calls in Linker is executed as requested.");
                    es.BALStateMachine.DeviceMgrAccessors.CallTracking.ForceClearLinker();
                }
            }
            // get specific agent info
            else
            {
                var agent = BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(nodeId.ToString(), agentId);

                if (agent == null)
                {
                    throw new KeyNotFoundException(string.Format("Could not find Agent [{0}] on NodeId [{1}]", agentId, nodeId == 0 ? "unspecified" : nodeId.ToString()));
                }

                ClearAgentState(agent, forceClear);
            }
        }

        /// <summary>
        /// Builds one CallCleared event per inbox item, or CallCleared_ForceDisconnect when forced.
        /// Each event carries the item's message id as the global call id and the agent's SIP
        /// address as the device id, timestamped with the media server's ACD time in UTC, and is
        /// fed to the agent's node as a new record.
        /// </summary>
        private void ClearAgentState(Agent agent, bool forceClear)
        {
            // The cast requires a ConvAgent, and its media id must be numeric text. Any other
            // agent type or a non-numeric id throws here before any event is injected.
            var nodeId = Convert.ToInt32(((ConvAgent)agent).GetMediaID());
            var node = GetNode(nodeId) as AgNode;

            var initialList = agent.Inbox.Items;

            // Walks the captured inbox list from the end. If handling an injected event removes
            // items from that same list, the indexes not yet visited stay valid.
            for (int index = initialList.Count - 1; index >= 0; --index)
            {
                var item = initialList[index];
                var globalCallId = item.MessageID;
                var msg = new ConversationEvent()
                {
                    CallLinkageData = new ConversationLinkageData
                    {
                        GlobalCallId = globalCallId,
                    },
                    EventType = forceClear ? EventType.CallCleared_ForceDisconnect : EventType.CallCleared,
                    Time = agent.MediaServer.ACDTime.ToUniversalTime(),
                    Cause = EventCause.Unknown,
                    ConnectionID = new ConnectionId
                    {
                        DeviceId = agent.Employee.SipAddress,
                        CallId = globalCallId
                    }
                };

                // When the agent's node is missing or is not an AgNode, every inbox item produces
                // an error log and nothing is injected.
                if (node != null)
                {
                    Logger.Log(Level.Info, "ClearAgentState: Injecting CallCleared for agent {0} to clear inbox with call id {1}", agent.ID, globalCallId);
                    node.OnNewRecordReceived(msg);
                    continue;
                }

                Logger.Log(Level.Error, "No node found with node id {2}, Cannot Inject CallCleared for agent {0} to clear inbox with call id {1}", agent.ID, globalCallId, nodeId);
            }
        }


        protected bool ServiceFailureDebugFlagEnabled { get; set; }

        private void OnRestoreComplete(object sender, RestoreCompleteEventArgs args)
        {
            Logger.Log(this, Level.Info, "RestoreComplete event occurred.");
            KillViaWatchDog();
        }


        /// <summary>
        /// Body of the main thread: one Init, then Run until Stop sets m_bStopped, then Reset. The
        /// thread ends after Reset; nothing here restarts it.
        /// </summary>
        private void MainThreadProc()
        {
            Init();
            Run();
            Logger.Log(Level.Warning, "MainThreadProc is resetting.");
            Reset();
        }

        /// <summary>
        /// Unhooks the handlers that Init attached and stops the components in roughly the reverse
        /// order of their start. All steps share one try, so the first step that throws skips every
        /// later one, including removal of the unhandled-exception handler.
        /// </summary>
        protected void Reset()
        {
            try
            {
                m_rtServer.ClientCountChanged -= ClientCountChanged;
                m_rtServer.Stop();
                m_collectorServer.Stop();
                m_BALStateMachine.Stop();
                m_BALStateMachine.Dispose();
                mMCCHoldTimer.Stop();
                m_dataServer.Stop();
                m_enterpriseHelper.ConfigService.RestoreComplete -= OnRestoreComplete;
                m_enterpriseHelper.Stop();
                Settings.Default.PropertyChanged -= OnPropertyChanged;
                AppDomain.CurrentDomain.UnhandledException -= appDomain_UnhandledException;
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Sets up the logger in case it hasn't been setup yet.
        ///
        /// This should be called from any class that may be used without Bootstrap.Main  
        /// being the caller.  This would be for test code that directly initializes the
        /// service end points. 
        ///  
        /// </summary>
        public virtual void SetupLogging()
        {
            string logDir = jaltaRen.BAL.Settings.Common.LogsDir;

            Logger.Detailed.SetupStandardLogging(logDir, Level.Debug);
        }

        /// <summary>
        /// Runs once on the main thread before Run. Its order matters. The node manager must exist
        /// before LoadInternal, and the state machine, collector, RT server and data feeder must be
        /// built before it. Interceptors are added after the load that creates the worktimer
        /// manager. Call tracking is kept non-realtime while MCC state is rebuilt and the current
        /// day is replayed. Only after that are the worker threads started and the active SIP calls
        /// reconciled.
        /// </summary>
        protected void Init()
        {
            // Cleared here so IsRunning reports false throughout initialisation, including when
            // the same instance is initialised again.
            m_bIsRunning = false;
            m_bStopped = false;

            try
            {
                Logger.Log(Level.Info, "Loading config ...");
                ELRARIOEnterpriseConfig.Load();
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.Error, "Failed to load config at : {0}", e.StackTrace);
            }

            // Created before the settings watchers and before LoadInternal, both of which rely on
            // it through other components.
            m_nodeMgr = new NodeMgr(this, mMccRouterProxy);

            SetupQueueControlConfirmationSettingWatcher();
            SetupConfigurationFileWatcher();

            try
            {
                AppDomain domain = AppDomain.CurrentDomain;
                // Removing before adding keeps exactly one registration of the handler, whether or
                // not the constructor's registration is still in place.
                domain.UnhandledException -= appDomain_UnhandledException;
                domain.UnhandledException += appDomain_UnhandledException;

                Logger.Log(Level.Info, ".Net Enterprise server is initializing ...");

                EnterpriseCounters.Initialize();

                // If login fails after the configured number of attempts, initialisation still
                // continues; only an error about emergency mode is logged.
                Authentication.Instance.LoginProcess(V46110ZENVAFENCommon.Instance.EnterpriseIPAddress, ELRARIOEnterpriseConfig.ConfigServiceConnectionAttempts, TimeSpan.FromSeconds(ELRARIOEnterpriseConfig.ConfigServiceDelayBetweenConnectionAttempts));

                if (!Authentication.Instance.IsLoggedIn)
                {
                    Logger.Log(Level.Error, "Failed to load Config Service - Starting in Emergency mode");
                }

                InitRecorderProviderHosting();

                // Loads the YourSite data before any component that reads Global.YoursiteDS is
                // constructed.
                m_enterpriseHelper.YourSiteLoaderInstance.GetYourSiteData(true);

                m_BALStateMachine = new CPFBALStateMachineWrapper(this);
                m_collectorServer = new CollectorServer(this);

                mEnterpriseRTMsgMgr = new EnterpriseRTMsgMgr(this);
                m_rtServer = new RTServer.RTServer(mEnterpriseRTMsgMgr, m_BALStateMachine.ObjectLinkerMgr);
                m_rtServer.ClientCountChanged += ClientCountChanged;

                m_dataServer = new DataServerHost(this);

                EventDataFeeder = new DataFeeder(m_BALStateMachine.DeviceMgrAccessors);
                // The feeder is kept stopped until SummarizeConvEventStreams has had a chance to
                // replay today's offboard data; it is started in the finally blocks below.
                EventDataFeeder.Stop();

                // Any exception LoadInternal lets escape skips the rest of this try, including
                // starting the worker threads; the outer finally still starts the data feeder.
                LoadInternal();

                Logger.Log(Level.Info, "Attempting to preload LocationTree");
                new Thread(PreloadLocationTree)
                {
                    IsBackground = true,
                    Priority = ThreadPriority.Lowest,
                    Name = "LocationTree Preloader"
                }.Start();

                SetDefaultAgentPresence();

                // The worktimer manager is null when LoadInternal failed before
                // LoadPFWorktimerManager, in which case only the queue control engine is added as
                // an interceptor.
                if (m_worktimerManager != null)
                {
                    mEnterpriseRTMsgMgr.AddInterceptor(m_worktimerManager);
                }
                mEnterpriseRTMsgMgr.AddInterceptor(m_BALStateMachine.QueueControlEngine);

                m_BALStateMachine.ObjectLinkerMgr.StatisticManager.InitializeConcurrentAgentsData();

                // Subscribes only once per instance, so a second Init on the same object does not
                // add another license-change handler.
                if (mLicenseChangedRemote == null)
                {
                    mLicenseChangedRemote = new RemoteEvent("http://www.jaltaren.example/events/licensechanged.evt");
                    mLicenseChangedRemote.EventReceived += LicenseDataChangedRemote_EventReceived;
                    mLicenseChangedRemote.Subscribe();

                    Logger.Log(this, Level.Info, "Subscribed to License Data Changed Remote Events.");
                }

                var convTracker = BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking;
                // Put into non-realtime mode with trace flushing off while history is replayed.
                // Trace flushing is turned back on in the finally block whatever happens.
                convTracker.Realtime = false;
                convTracker.TraceFlushingEnabled = false;

                // A MassTransit setup failure requests a restart through the monitoring agent, but
                // Init itself carries on.
                if (!mStartup.SetUpMassTransit(ELRARIOEnterpriseConfig.MasssTransitSubscriptionTimeout))
                {
                    Logger.Log(Level.Error, "Enterprise server tried to set up service bus several times, but failed. Kindly asking SMA to kill us.");
                    KillViaWatchDog();
                }

                try
                {
                    // Rebuilds MCC state from the last N days before today; a configured value of
                    // zero or less skips it.
                    RebuildMccState(StatisticGlobal.Settings.DaysToRebuildMccState);

                    if (!Settings.Default.BypassSummarizeCurrentDayOnStartup)
                    {
                        SummarizeCurrentDay();
                    }
                    else if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(Level.Warning, "BypassSummarizeCurrentDayOnStartup is set to true, no summarization of current data will be perform");
                    }

                    // Reached only if the rebuild and the summary did not throw.
                    convTracker.Realtime = true;
                }
                catch (System.Exception e)
                {
                    Logger.Log(Level.Error, e.ToString());
                }
                finally
                {
                    // The steps in this finally run even when the rebuild or summary throws, so
                    // the server always starts its workers after a failed replay.
                    convTracker.TraceFlushingEnabled = true;

                    mEnterpriseRTMsgMgr.EmployeeVoiceStateSynchronizer.SubscribeToAgentStateEvents();

                    m_BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.ProcessFinishedMultimediaItemsOnEnterpriseInit();


                    SetQueueStats();
                    RegisterWithWatchDog();
                    // Worker threads

                    m_enterpriseHelper.Start();
                    m_enterpriseHelper.ConfigService.RestoreComplete += OnRestoreComplete;
                    // Workers start only after replay and stats setup, so live processing does not
                    // interleave with historical replay.
                    m_BALStateMachine.Start();
                    m_collectorServer.Start();
                    m_rtServer.Start();
                    mMCCHoldTimer.Start();
                    m_dataServer.Start();
                    EventDataFeeder.Start();

                    // Ask for active calls now for the login switches.
                    m_nodeMgr.RequestSipTimeStamps();
                    var activeCalls = m_nodeMgr.GetActiveSipCalls();

                    // Compares the tracked conversations with the SIP calls the switches report as
                    // active and returns those to be force-closed.
                    var callsToForceClose = convTracker.CheckConversations(activeCalls);

                    ForceCloseCalls(callsToForceClose);

                    RegisterWorktimerManagerForEvents();
                    RegisterQueueControlEngineForEvents();
                    RegisterSilentMonitorForEvents();
                    RegisterReseizeTimerManagerForEvents();
                    // Clearing alarms runs on its own thread, so the main thread can move on to
                    // Run.
                    var threadClearAlarms = new Thread((ClearAlarms));
                    threadClearAlarms.Start();
                }
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.Error, e.ToString());
            }
            finally
            {
                // Makes sure the event feeder ends up running even if Init threw before the inner
                // finally started it. If the feeder was never created, this step is skipped.
                if (EventDataFeeder != null && !EventDataFeeder.RunningLive)
                {
                    EventDataFeeder.Start();
                }
            }
        }

        /// <summary>
        /// Checks every ten seconds for a process with the snapshot name and asks
        /// StartStatsSnasphotProcess to launch one when none is found. It loops while
        /// mRunningRTSnapshot is true.
        /// </summary>
        private void AuditRTSnapShotProcess()
        {
            Logger.Log(this, Level.Info, "Starting Audit of RTSnapshotProcess");
            while (mRunningRTSnapshot)
            {
                Process[] procs = Process.GetProcessesByName(sRTSnapshotProcessName);
                if (!procs.Any())
                {
                    Logger.Log(this, Level.Warning, "RTSnapshotProcess was not found as a process requesting to start it again");
                    StartStatsSnasphotProcess();
                }
                Logger.Log(this, Level.Trace, "RTSnapshotProcess waiting 10 seconds");
                Thread.Sleep(10000);
            }

        }

        /// <summary>
        /// Does nothing if any process with the snapshot name already exists. Otherwise it launches
        /// the executable of that name from this process's own directory, hidden. The arguments are
        /// this process's name and the configured count of SQL writing threads. Launch failures are
        /// only logged.
        /// </summary>
        private void StartStatsSnasphotProcess()
        {
            try
            {
                foreach (Process checkRecoveryProcess in Process.GetProcessesByName(sRTSnapshotProcessName))
                {
                    Logger.Log(Level.Info, "Recovery Process {0} is running...", sRTSnapshotProcessName);
                    return;
                }

                var si = new ProcessStartInfo();
                var currentProcess = Process.GetCurrentProcess();
                var currentDir = System.IO.Path.GetDirectoryName(currentProcess.MainModule.FileName);
                si.FileName = ((currentDir + @"\" + sRTSnapshotProcessName));
                si.Arguments = (Process.GetCurrentProcess().ProcessName + " " + ELRARIOEnterpriseConfig.SnapshotNumberOfSQLWritingThreads.ToString());
                si.WindowStyle = ProcessWindowStyle.Hidden;

                Logger.Log(Level.Info, "Recovery process params: \n{0}\n{1}", si.FileName, si.Arguments);
                Logger.Log(Level.Info, "Current dir: {0}", Directory.GetCurrentDirectory());

                var recoveryProcess = new Process();
                recoveryProcess.StartInfo = si;
                recoveryProcess.Start();

            }
            catch (System.Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(e);
            }


        }

        /// <summary>
        /// For each conversation not yet cleaned up that has at least one global call id, it builds
        /// one CallCleared_ForceDisconnect event with cause OverrideEvents. The event is fed to the
        /// node of the conversation's current media. A null list, a cleaned-up conversation, an
        /// empty id list or an unknown node means no event is sent.
        /// </summary>
        private void ForceCloseCalls(List<ConvMetadata> callsToForceClose)
        {
            if (callsToForceClose == null)
            {
                return;
            }

            foreach (var convo in callsToForceClose)
            {
                if (!convo.IsCleanedUp)
                {
                    Logger.Log(Level.Error, "Call found which should no longer exist. Generating a call kill command for call {0}", convo);
                    var callIds = convo.GlobalCallIDs.ToArray();
                    if (convo.GlobalCallIDs.Count > 0)
                    {
                        var msg = new ConversationEvent
                        {
                            EventType = EventType.CallCleared_ForceDisconnect,
                            Time = GetCurrentTime().ToUniversalTime(),
                            Cause = EventCause.OverrideEvents,
                            ConnectionID = new ConnectionId(),
                            ConnectionIDs = new List<ConnectionId>(callIds.Length),
                        };

                        foreach (var id in convo.GlobalCallIDs)
                        {
                            // The first id becomes the primary ConnectionID, and every id,
                            // including the first, goes into ConnectionIDs. For example, ids A and
                            // B give ConnectionID.CallId A and ConnectionIDs [A, B].
                            if (string.IsNullOrEmpty(msg.ConnectionID.CallId))
                            {
                                msg.ConnectionID.CallId = id;
                            }
                            msg.ConnectionIDs.Add(new ConnectionId { CallId = id });
                        }

                        var node = NodeMgr.GetNode(convo.CurrentMedia.ID);

                        node?.OnNewRecordReceived(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Clears Missing Devices and Historical Agent Activity Alarms when the server starts
        /// </summary>
        private void ClearAlarms()
        {
            var lstAlarms = new List<Guid>();
            lstAlarms.Add(AlarmIdentifiers.MissingDevices);
            lstAlarms.Add(AlarmIdentifiers.HistoricalAgentActivity);
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "Enterprise - Clearing All [Missing Device] and [Historical Agent Activity] alarms.");
            }
            AlarmUtil.ClearAlarms(lstAlarms);
        }

        private void SetupConfigurationFileWatcher()
        {

            jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.SetupWatcher();
        }

        /// <summary>
        /// Response to an RTServer client count changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Count of clients</param>
        private void ClientCountChanged(object sender, RTServer.RTServer.ClientCountChangedEventArgs e)
        {
            EnterpriseCounters.SetClientCount(e.ClientCount);
        }

        /// <summary>
        /// Hooks the application settings watcher, so changing QueueControlRequiresConfirmation at
        /// runtime reaches the queue control engine through OnPropertyChanged. Reset removes the
        /// handler.
        /// </summary>
        private void SetupQueueControlConfirmationSettingWatcher()
        {
            Settings.Default.WatchConfiguration();
            Settings.Default.PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Only the QueueControlRequiresConfirmation property, matched in any letter case, is acted
        /// on. Errors are logged and never thrown back to the settings watcher.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            try
            {
                if (args.PropertyName.Equals("QueueControlRequiresConfirmation", StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        LoadQueueControlConfirmation();
                    }
                    catch (ConfigurationErrorsException e)
                    {
                        Logger.Log(Level.Error, "Unable to change queue control confirmation at runtime {0}: {1}", e.GetType().Name, e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unable to change queue control confirmation at runtime {0} {1}", e.GetType().Name, e.Message);
            }
        }

        private void LoadQueueControlConfirmation()
        {
            var confirmationRequired = Settings.Default.QueueControlRequiresConfirmation;
            m_BALStateMachine.QueueControlEngine.ConfirmationRequired = confirmationRequired;
        }

        protected virtual void RegisterWithWatchDog()
        {
            PerformWatchDogPulse();
        }

        /// <summary>
        /// Hosts the remote recorder controller over net.tcp on localhost. Any failure is only
        /// logged, which can leave mRecorderProviderHost null or unopened; Stop checks for null
        /// before closing it.
        /// </summary>
        protected virtual void InitRecorderProviderHosting()
        {
            try
            {
                var serviceAddress = CreateWCFBaseAddress();

                // The controller receives GetRecorderForMediaServer as a lookup, so each request
                // is resolved against the call recording manager at call time rather than at host
                // start.
                mRecorderProviderHost = new ServiceHost(new RemoteRecorderController(GetRecorderForMediaServer), serviceAddress);
                ServiceHostHelper.ConfigureServiceHost<IRemoteRecorderController, RemoteRecorderController>(mRecorderProviderHost, WCFBinding.NetTcpBinding);

                mRecorderProviderHost.Open();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "CallRecordingHost Setup {0}", e);
            }
        }

        private ICallRecorder GetRecorderForMediaServer(Guid aMediaServerId)
        {
            return Helper.CallRecordingMgr.GetRecorderFor(aMediaServerId);
        }

        private static Uri CreateWCFBaseAddress()
        {
            var serviceAddress = string.Format("net.tcp://localhost:{0}/", Configuration.EnterpriseServices.Properties.Settings.Default.CallRecorderServicePort);
            return new Uri(serviceAddress);
        }

        /// <summary>
        /// Subscribes the worktimer manager to agent state changes and then builds its active
        /// worktimer list. Without a worktimer manager it does neither; without a statistics
        /// manager it logs a warning but still builds the list.
        /// </summary>
        private void RegisterWorktimerManagerForEvents()
        {
            if (m_worktimerManager == null)
            {
                return;
            }
            var statMgr = m_BALStateMachine.ObjectLinkerMgr.StatisticManager;
            if (statMgr != null)
            {
                statMgr.RegisterAllAgentStateChangedEvents(m_worktimerManager.OnAgentStateChange);
            }
            else
            {
                Logger.Log(Level.Warning, "No statistics manager found");
            }
            m_worktimerManager.PopulateActiveWorktimerList();
        }

        private void RegisterQueueControlEngineForEvents()
        {
            if (BALStateMachine.QueueControlEngine == null)
            {
                return;
            }

            var statMgr = m_BALStateMachine.ObjectLinkerMgr.StatisticManager;
            if (statMgr != null)
            {
                statMgr.RegisterAllQueueStateChangedEvents(BALStateMachine.QueueControlEngine.OnQueueStateChanged);
            }
            else
            {
                Logger.Log(Level.Warning, "No statistics manager found");
            }
        }

        /// <summary>
        /// When a ConvAgent enters a talk state with an overriding call, it publishes one
        /// PerformSilentMonitor per pending supervisor entry, using each entry's key and value and
        /// the call's original global id. It then clears the list, so each pending request is
        /// published once.
        /// </summary>
        private void RegisterSilentMonitorForEvents()
        {
            var statMgr = m_BALStateMachine.ObjectLinkerMgr.StatisticManager;
            
            statMgr.RegisterAllAgentStateChangedEvents((sender, args) =>
                {
                    if (args.Agent is ConvAgent)
                    {
                        var agent = args.Agent as ConvAgent;
                        var agentState = agent.GetOverridingState();

                        if (AgentStateHelper.IsTalkState(agentState) &&
                             agent.OverridingCall != null)
                        {
                            foreach (var supervisor in agent.SilentMonitorSupervisors)
                            {
                                var silentMon = new PerformSilentMonitor(agent.OverridingCall.OriginalGlobalCallId, agent.PKey, supervisor.Key,
                                                                         supervisor.Value, agent.OverridingCall.OriginalGlobalCallId) {
                                                                             MediaSpecificInfo = agent.OverridingCall.GetLinkedIDListString()
                                                                         };
                                ServiceBus.Publish(silentMon);
                            }

                            agent.SilentMonitorSupervisors.Clear();
                        }
                    }
                });
        }
        
        /// <summary>
        /// Attaches a handler to every agent state change. It starts the reseize timer when an
        /// agent enters the MKB state with the reseize code, and, when the setting is on,
        /// force-clears a voice agent's inbox on logout. Exceptions inside the handler are logged,
        /// not thrown.
        /// </summary>
        private void RegisterReseizeTimerManagerForEvents()
        {
            var statMgr = m_BALStateMachine.ObjectLinkerMgr.StatisticManager;
            statMgr.RegisterAllAgentStateChangedEvents((sender, args) =>
            {
                try
                {
                    if (args.Agent is ConvAgent)
                    {
                        var agent = args.Agent as ConvAgent;
                        var agentState = agent.GetOverridingState();
                        if (AgentStateHelper.IsMKB(agentState) && agent.MKBCode != null && agent.MKBCode.ID.Equals(MKBCode.EHDAReseizeTimerCode))
                        {
                            // Any timer still enabled from an earlier entry into this state is
                            // stopped and disposed, so an agent has at most one reseize timer
                            // running.
                            if (agent.ReseizeTimer != null && agent.ReseizeTimer.Enabled)
                            {
                                Logger.Log(Level.Warning, "Agent [{0}] already has an active Reseize Timer. Agent State Current [{1}] Previous [{2}]", agent.ID, agentState, agent.PreviousOveridingState);
                                agent.ReseizeTimer.Stop();
                                agent.ReseizeTimer.Dispose();
                            }
                            agent.ReseizeTimer = new System.Timers.Timer();
                            agent.ReseizeTimer.Enabled = true;
                            // The duration is in seconds and the timer interval in milliseconds;
                            // for example, 30 becomes 30000.
                            agent.ReseizeTimer.Interval = agent.ReseizeTimerDuration * 1000; // Interval is in Milliseconds, Duration retrieved from EHDA files in Seconds
                            agent.ReseizeTimer.Elapsed += (o, eventArgs) =>
                            {
                                // The agent state and the MKB code are both read again at fire
                                // time.
                                if (AgentStateHelper.IsMKB(agent.GetOverridingState()) && agent.MKBCode != null && agent.MKBCode.ID.Equals(MKBCode.EHDAReseizeTimerCode))
                                {
                                    EmployeeDeviceCtrlMsg msg = new EmployeeDeviceCtrlMsg(
                                        agent.Employee.PKey,
                                        agent.PKey,
                                        string.Empty,
                                        string.Empty,
                                        DeviceCtrlActionType.Reseize, null);

                                    lock (mReseizeLock)
                                    {
                                        mEnterpriseRTMsgMgr.OnDeviceCtrl(msg, 0, string.Empty, "Reseize Timer Manager");
                                    }
                                }
                                // The timer is stopped and disposed after its first firing,
                                // whether or not the reseize was sent, so it acts as a one-shot
                                // timer.
                                var timer = o as System.Timers.Timer;
                                timer.Stop();
                                timer.Dispose();
                            };
                            agent.ReseizeTimer.Enabled = true;
                        }

                        // Triggers only on the transition into Otherout. An agent that was already
                        // in Otherout does not get its inbox cleared again.
                        if (Settings.Default.ForceClearSIPAgentStateOnLogout)
                        {
                            if (agentState == AgentStates.Otherout
                                && agent.PreviousOveridingState != AgentStates.Otherout)
                            {
                                Logger.Log(this, Level.Info, "Agent logged out will be calling Cleared Lines for Voice Agent [{0}] Inbox Items [{1}]", args.Agent.ID, args.Agent.Inbox.Items.Count);
                                ClearAgentState(args.Agent, true);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, e.Message, e.StackTrace);
                }
            });
        }

        private void SetDefaultAgentPresence()
        {
            StatisticMgr statMgr = m_BALStateMachine.ObjectLinkerMgr.StatisticManager;

            if (statMgr != null)
            {
                statMgr.SetDefaultAgentPresence();
            }
        }

        /// <summary>
        /// Message pump for Enterprice sever
        /// </summary>
        protected void Run()
        {
            // Runs on the main thread until Stop sets m_bStopped. Each cycle sends a timed
            // keep-alive, pulses every component, reloads configuration if flagged and processes
            // pending device control messages. It then records the cycle time and sleeps for the
            // rest of the interval.
            m_bIsRunning = true;

            Global.IsRunningInLiveRealtimeMode = true;
            DateTime cycleStartTime = DateTime.Now;
            while (!m_bStopped)
            {
                try
                {
                    RequestTimedWatchDogPulse();
                    cycleStartTime = DateTime.Now;
                    Pulse();

                    // Set by the asynchronous YourSite load so that the reload happens on this
                    // thread, between component pulses.
                    if (m_bNeedToLoadAfterAsyncYourSiteLoad)
                    {
                        using (new DebugStopWatch("LoadInternal Took: "))
                        {
                            LoadInternal();
                        }
                    }

                    DeviceControlProcessor.ProcessIncomingMsgs();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                }
                finally
                {
                    if (!m_bStopped)
                    {
                        var executeTime = DateTime.Now - cycleStartTime;
                        EnterpriseCounters.SetExecutionCycle((long)executeTime.TotalMilliseconds);
                        if (executeTime.TotalMilliseconds >= ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                        {
                            var msg = new ZenvafenSystemMessage("ENS0001", "Enterprise server long execution cycle", String.Format("Enterprise Server execution cycle took {0} ms", executeTime.TotalMilliseconds), Level.Warning);
                            msg.Log();
                        }
                        // The sleep fills up the rest of MainTimerInterval, but never goes below
                        // MainTimerMinimumInterval or above 5000 ms. For example, with a 1000 ms
                        // interval and a 300 ms cycle it sleeps 700 ms; a 1200 ms cycle gives
                        // -200, which is raised to the minimum interval.
                        var sleepTime = (int)(ELRARIOEnterpriseConfig.MainTimerInterval - executeTime.TotalMilliseconds);
                        sleepTime = System.Math.Max(ELRARIOEnterpriseConfig.MainTimerMinimumInterval, sleepTime); // setting the minimum sleep time
                        sleepTime = System.Math.Min(sleepTime, 5000);
                        Thread.Sleep(sleepTime);
                    }
                }
            }
        }

        /// <summary>
        /// Sends a keep-alive only when the current time has passed nextPulseTime, and then sets
        /// the next one to now plus watchDogPulseInterval. With the default 15 s, a loop cycling
        /// every second pulses about once every 15 cycles.
        /// </summary>
        public void RequestTimedWatchDogPulse()
        {
            var sw = new Stopwatch();
            sw.Start();
            var now = GetCurrentTime();
            if (now > nextPulseTime)
            {
                nextPulseTime = now + watchDogPulseInterval;
                PerformWatchDogPulse();
            }
            sw.Stop();
            if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(this, Level.Warning, "EnterpriseServer:RequestTimedWatchDogPulse() took {0}", sw.Elapsed);
            }
        }

        /// <summary>
        /// Uses the asynchronous keep-alive so the main cycle does not wait on the monitoring
        /// agent; errors raised by the call are logged.
        /// </summary>
        protected virtual void PerformWatchDogPulse()
        {
            try
            {
                ServiceMonitor.KeepAliveAsync(cServiceName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error occurred pulsing the server monitoring agent:  {0}", e);
            }
        }


        /// <summary>
        /// Virtual so the clock used for watchdog timing and forced call clears can be replaced.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Reads the server IP from the first enterprise config row only. An empty table leaves it
        /// as an empty string with no log; a first row of another type logs an emergency and also
        /// leaves it empty.
        /// </summary>
        protected void LoadServerConfig()
        {
            var sw = new Stopwatch();
            sw.Start();
            // [1] Load Enterprise Server Config
            m_serverIPAddress = string.Empty;
            if (Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
            {
                if (Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows[0] is DSYourSite.tblEnterpriseConfig_EnterpriseRow row)
                {
                    m_serverIPAddress = row.ServerIPAddress;
                }
                else
                {
                    Logger.Log(Level.Emergency, "Configuration error, enterprise server information is missing.");
                }
            }
            sw.Stop();
            if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(this, Level.Warning, "EnterpriseServer:LoadServerConfig() took {0}", sw.Elapsed);
            }
        }

        /// <summary>
        /// Starts from a built-in default port and replaces it with the first enterprise config
        /// row's SuperAdvisorPort when that row has the expected type.
        /// </summary>
        protected int GetRTServerPort()
        {
            var portNumber = 5024;
            if (Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
            {
                if (Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows[0] is DSYourSite.tblEnterpriseConfig_EnterpriseRow row)
                {
                    portNumber = row.SuperAdvisorPort;
                }
                else
                {
                    Logger.Log(Level.Emergency, "Configuration error, enterprise server information is missing.");
                }
            }

            return portNumber;
        }

        /// <summary>
        /// These three loads share one try, so if the debug flag load throws, the watchdog interval
        /// and queue-control confirmation are not loaded on this pass.
        /// </summary>
        protected void LoadAppConfig()
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                LoadDebugFlag();
                LoadWatchDogPulseTime();
                LoadQueueControlConfirmation();
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.Error, "Loading of application has an error.");
                Logger.Log(Level.Error, e);
            }
            finally
            {
                sw.Stop();
                if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(this, Level.Warning, "EnterpriseServer:LoadAppConfig() took  {0}", sw.Elapsed);
                }
            }
        }

        protected void LoadWatchDogPulseTime()
        {
            try
            {
                var configTime = Convert.ToInt32(ConfigSource.GetValue("WatchDogPulseTimeInSeconds"));
                // A zero or negative configured value keeps the current interval instead of
                // disabling pulses; conversion errors are logged only at Debug level.
                if (configTime > 0)
                {
                    watchDogPulseInterval = TimeSpan.FromSeconds(configTime);
                }
            }
            catch
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "error occurred when loading watch dog pulse time.");
                }
            }
        }

        /// <summary>
        /// Any missing or non-boolean value turns the flag off. The resulting value is logged at
        /// Warning level on every load.
        /// </summary>
        protected void LoadDebugFlag()
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                ServiceFailureDebugFlagEnabled = Convert.ToBoolean(ConfigSource.GetValue("Debug_AcceptServiceFailureRequests"));
            }
            catch (Exception)
            {
                ServiceFailureDebugFlagEnabled = false;
            }
            finally
            {
                sw.Stop();
                Logger.Log(this, Level.Warning, "LoadDebugFlag :  {0}", ServiceFailureDebugFlagEnabled);
            }
        }

        /// <summary>
        /// Waits up to eight seconds for the error report when auto-send is enabled, logs the
        /// exception at Emergency level and, unless Stop has already run, asks the monitoring agent
        /// for a restart.
        /// </summary>
        protected void appDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;

            try
            {
                if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                {
                    // Waiting for up to 8 seconds to allow the error report to be sent if possible.
                    ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(exception).Wait(8 * 1000);
                }
            }
            catch
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "Error occured in application.");
                }
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, exception);
                }
            }

            if (exception != null)
            {
                Logger.Log(Level.Emergency, "UNHANDLED EXCEPTION {0}", exception);
            }
            else
            {
                Logger.Log(Level.Emergency, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type");
            }

            if (!m_bStopped)
            {
                KillViaWatchDog();
            }
        }

        /// <summary>
        /// The Debug_ and Request commands below take effect only when
        /// Debug_AcceptServiceFailureRequests was true at the last LoadInternal; otherwise they log
        /// a refusal and return.
        /// </summary>
        public void Debug_KillTest()
        {
            if (!ServiceFailureDebugFlagEnabled)
            {
                Logger.Log(Level.Error, "Refusing service failure test command because debug flag is not set");
                return;
            }

            Logger.Log(Level.Error, "Debug_KillTest signal received, will attempt to kill service");
            Thread.Sleep(500);

            ProcessKill();
        }

        public void Debug_RestartTest()
        {
            if (!ServiceFailureDebugFlagEnabled)
            {
                Logger.Log(Level.Error, "Refusing service failure test command because debug flag is not set");
                return;
            }

            Logger.Log(Level.Error, "Debug_RestartTest signal received, will request a restart from the WatchDog");
            KillViaWatchDog();
        }

        /// <summary>
        /// Setting nextPulseTime to MaxValue makes every later RequestTimedWatchDogPulse skip its
        /// keep-alive.
        /// </summary>
        public void Debug_StopPulsingTest()
        {
            if (!ServiceFailureDebugFlagEnabled)
            {
                Logger.Log(Level.Error, "Refusing service failure test command because debug flag is not set");
                return;
            }

            Logger.Log(Level.Error, "Debug_StopPulsingTest signal received, will stop pulsing WatchDog");
            nextPulseTime = DateTime.MaxValue;
        }


        protected virtual void ProcessKill()
        {
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Sleeps three seconds and waits for the logger to drain before asking the monitoring
        /// agent to restart this service, so outstanding monitor messages and log entries are sent
        /// first. It returns null when the request throws.
        /// </summary>
        protected virtual RestartServicesResponse KillViaWatchDog()
        {
            try
            {
                // ensure asynchronous server monitor messages go out first
                Thread.Sleep(3000);

                // and let any pending messages finish being logged
                Logger.Detailed.WaitUntilFinishedProcessing();

                var sb = new StringBuilder("Calling Service Monitoring for re-start");
                sb.Append(Environment.NewLine).Append(Environment.StackTrace);
                Logger.Log(Level.Warning, sb.ToString());
                return ServiceMonitor.RestartService(cServiceName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error occurred requesting self kill:  {0}", e);
                return null;
            }
        }

        /// <summary>
        /// Replays conversation events from exchange medias one day at a time, oldest first, so MCC
        /// state such as IVQ and agent inboxes is rebuilt. For example, 3 replays today minus 3,
        /// minus 2 and minus 1 days. While it runs, device stats go to a null stream, auditing is
        /// off and rebuilding mode is on; the finally block restores these even after an early
        /// return.
        /// </summary>
        protected void RebuildMccState(int daysToRebuildMccState)
        {
            if (daysToRebuildMccState <= 0)
            {
                return;
            }

            var statMgr = BALStateMachine.ObjectLinkerMgr.StatisticManager;
            IVoiceDeviceStatStream stream = statMgr.VoiceDeviceStatStream;
            Replay replay = null;
            try
            {
                //Filter only exchange medias
                var voiceIds = new List<Guid>();
                foreach (Node node in NodeMgr.GetExchangeMedias())
                {
                    voiceIds.Add(node.Pkey);
                }
                // With no exchange medias there is nothing to replay; this return still goes
                // through the finally block that restores settings.
                if (voiceIds.Count == 0) return;

                var replayTimer = Stopwatch.StartNew();
                Logger.Log(Level.Info, "Started Rebuilding MccState");

                for (int ii = daysToRebuildMccState; ii > 0; ii--)
                {
                    try
                    {
                        // A new Replay is created for each day; the previous one is closed here and
                        // the last one in the finally block.
                        if (replay != null) replay.Close();
                        replay = new Replay(BALStateMachine.ObjectLinkerMgr);

                        DateTime today = DateTime.Today;
                        if (!replay.OpenSelectMedia(voiceIds.ToArray(), today.Subtract(new TimeSpan(ii, 0, 0, 0, 0)),
                            today.Subtract(new TimeSpan(ii, 0, 0, 0, 0)), StreamTypes.ConvEvents))
                        {
                            Logger.Log(this, Level.Warning,
                                    "Unable to open " + today.Subtract(new TimeSpan(ii, 0, 0, 0, 0)).ToShortDateString() +
                                    " for replay; Will not be able to rebuild IVQ and agent inbox states");
                            // A day that cannot be opened stops the whole rebuild, so any later,
                            // more recent days are skipped too.
                            return;
                        }

                        //No SMDR/ACD files will be read. Only Conv events.
                        statMgr.VoiceDeviceStatStream = new VoiceDeviceStatNullStream();

                        StatisticGlobal.Settings.PerformStatAuditing = false;

                        //Rebuild MCCState mode, will not publish repackaged messages in rebuilding MccState mode.
                        StatisticGlobal.Settings.RebuildingMccStateMode = true;
                        // The replay can be long, so the monitoring agent keeps the service alive
                        // automatically while it runs.
                        RunWithAutoKeepAlive(replay.ProcessAllRecords);
                    }
                    catch (System.Exception e)
                    {
                        Logger.Log(Level.Error,
                            "Issues encountered when loading MCC State for date: {0} . {1}",
                            DateTime.Today.Subtract(new TimeSpan(ii, 0, 0, 0, 0)).ToShortDateString(), e.StackTrace);
                    }
                }
                Logger.Log(Level.Info, "Finished loading MCC State. Time elapsed: {0}", replayTimer.Elapsed);
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.Error, "Issues encountered when loading MCC State. {0}", e.StackTrace);
            }
            finally
            {
                // Restores the original stat stream and re-applies the node time delta provider
                // after the replay.
                statMgr.VoiceDeviceStatStream = stream;
                statMgr.NodeTimeDeltaProvider = BALStateMachine.NodeTimeDeltaProvider;
                StatisticGlobal.Settings.PerformStatAuditing = true;
                StatisticGlobal.Settings.RebuildingMccStateMode = false;
                if (replay != null) replay.Close();
            }
        }

        /// <summary>
        /// Skipped entirely under a zero license. Otherwise offboard conversation events are
        /// replayed first, then ACD/SMDR records for today.
        /// </summary>
        protected void SummarizeCurrentDay()
        {
            if (m_enterpriseHelper.IsUsingZeroLicense)
            {
                Logger.Log(Level.Warning, "Summarizing current day - Failed to read the license. Summarize will thus not run");
                return;
            }

            SummarizeConvEventStreams();
            SummarizeACDSMDRStreams();
        }

        private void SummarizeConvEventStreams()
        {
            // Only runs when there is at least one offboard media.
            if (NodeMgr.GetOffboardMedias().Count < 1)
            {
                return;
            }

            Logger.Log(Level.Info, "Started Offboard summarizing the current day");

            // Read all todays offboard media info so that same-day stats are complete from the start
            var today = DateTime.Today;
            if (!EventDataFeeder.PrepareReplay(today))
            {
                Logger.Log(Level.Error, "Unable to open same-day replay; previous statistics for the current day will not be available");
                return;
            }
            EventDataFeeder.Replay();
        }

        /// <summary>
        /// Created in Init. It replays today's offboard events during startup and is started for
        /// live feeding afterwards.
        /// </summary>
        public DataFeeder EventDataFeeder { get; private set; }

        /// <summary>
        /// Replays today's ACD/SMDR records through the statistics manager with live device stats
        /// and auditing off. The finally block flushes stats, puts call tracking back in realtime
        /// mode, pulses it and finishes pending calls. It also restores the stat stream and enables
        /// Mitai event processing and auditing, even after an early return or an exception.
        /// </summary>
        private void SummarizeACDSMDRStreams()
        {
            var statMgr = BALStateMachine.ObjectLinkerMgr.StatisticManager;
            IVoiceDeviceStatStream stream = statMgr.VoiceDeviceStatStream;
            Replay replay = null;
            try
            {
                Guid[] voiceIds;

                // With the setting on, media servers of the VWM kind are left out of the replay.
                if (Settings.Default.DisableVWMReplayOnRestart)
                {
                    voiceIds = NodeMgr.NonVWMMediaPkeys;
                }
                else
                {
                    voiceIds = NodeMgr.MediaPkeys;
                }

                // Don't waste time processing, if we don't require voice device events
                if (voiceIds == null || voiceIds.Length == 0 || voiceIds.Length == NodeMgr.GetOffboardMedias().Count)
                {
                    // Also taken when the number of selected media keys equals the offboard media
                    // count.
                    Logger.Log(this, Level.Warning, "No ACD/SMDR media servers found for summary");
                    return;
                }

                var replayTimer = Stopwatch.StartNew();
                Logger.Log(Level.Info, "Started summarizing the current day");
                replay = new Replay(BALStateMachine.ObjectLinkerMgr);

                // Read all todays media info so that current day stats are complete from the start
                DateTime today = DateTime.Today;
                if (!replay.OpenSelectMedia(voiceIds, today, today, StreamTypes.SmdrACD))
                {
                    Logger.Log(this, Level.Warning,
                        "Unable to open same-day replay; previous statistics for the current day will not be available");
                    return;
                }

                statMgr.VoiceDeviceStatStream = new VoiceDeviceStatNullStream();

                StatisticGlobal.Settings.PerformStatAuditing = false;

                var threshold = Settings.Default.BypassSummarizeCurrentDayOnStartupIfRecordsExceeds;
                var numRecords = replay.TotalRecords;
                // A negative threshold means no limit. Otherwise the replay runs only when the
                // record count is at or below it; for example, a threshold of 100000 with 150000
                // records skips the replay and logs a warning.
                if (threshold < 0 || numRecords <= threshold)
                {
                    RunWithAutoKeepAlive(replay.ProcessAllRecords);
                    Logger.Log(Level.Info, "Finished summarizing the current day. Total records: {0}. Time elapsed: {1}", numRecords, replayTimer.Elapsed);
                }
                else
                {
                    Logger.Log(Level.Warning, "Bypassed summarizing the current day. Total records {0} exceeds configured limit BypassSummarizeCurrentDayOnStartupIfRecordsExceeds={1}", numRecords, threshold);
                }
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.Error, "Issues encountered when replaying and summarizing the current day. {0}", e.StackTrace);
            }
            finally
            {
                statMgr.Flush();
                statMgr.CallTracking.Realtime = true;
                statMgr.CallTracking.Pulse();
                statMgr.CallTracking.ProcessCallsToFinish(true);
                statMgr.VoiceDeviceStatStream = stream;
                statMgr.NodeTimeDeltaProvider = BALStateMachine.NodeTimeDeltaProvider;
                StatisticGlobal.Settings.ProcessMitaiEvents = true;

                StatisticGlobal.Settings.PerformStatAuditing = true;

                if (replay != null)
                {
                    replay.Close();
                }
            }
        }

        /// <summary>
        /// Switches the monitoring agent to automatic keep-alive for the length of the action.
        /// Afterwards it unregisters and sends an immediate keep-alive, even if the action throws.
        /// </summary>
        private void RunWithAutoKeepAlive(Action aAction)
        {
            try
            {
                ServiceMonitor.AutoKeepAlive(cServiceName);
                aAction();
            }
            finally
            {
                ServiceMonitor.Unregister(cServiceName);
                PerformWatchDogPulse();
            }
        }

        /// <summary>
        /// Collects five node-manager checks into one InvalidConfig alarm and changes the alarm
        /// only when its state differs. Raising happens only if it is not set, and clearing only if
        /// it is set, so repeated loads do not resend it.
        /// </summary>
        protected void ValidateConfig()
        {
            var sw = new Stopwatch();
            sw.Start();
            var raiseAlarm = false;
            if (m_nodeMgr.NumberOfMediasLoaded == 0)
            {
                raiseAlarm = true;
                Logger.Log(Level.Warning, "No medias loaded. Raising InvalidConfig Alarm.");
            }
            if (m_nodeMgr.NodeHasInvalidIP)
            {
                raiseAlarm = true;
                Logger.Log(Level.Warning, "At least one node has an invalid IP address configured. Raising InvalidConfig Alarm.");
            }
            if (m_nodeMgr.NodeHasBlankUserNameOrPassword)
            {
                raiseAlarm = true;
                Logger.Log(Level.Warning, "At least one node has a blank username or password configured. Raising InvalidConfig Alarm.");
            }
            if (m_nodeMgr.AllMediaServersAreHistorical)
            {
                raiseAlarm = true;
                Logger.Log(Level.Warning, "All media servers have been configured as Historical. Raising InvalidConfig Alarm.");
            }
            if (m_nodeMgr.NoMediaServersCorrectlyLicensed)
            {
                raiseAlarm = true;
                Logger.Log(Level.Warning, "No media servers are correctly licensed. Raising InvalidConfig Alarm.");
            }
            if (raiseAlarm && !m_enterpriseHelper.Alarms.IsSet(AlarmTypes.InvalidConfig))
            {
                UpdateAlarms(AlarmTypes.InvalidConfig, true);
            }
            else if (!raiseAlarm && m_enterpriseHelper.Alarms.IsSet(AlarmTypes.InvalidConfig))
            {
                UpdateAlarms(AlarmTypes.InvalidConfig, false);
            }

            sw.Stop();

            if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warning, "EnterpriseServer:ValidateConfig() took {0}", sw.Elapsed);
            }
        }

        /// <summary>
        /// Captures the main worker thread's stack. A helper thread signals that it is ready, waits
        /// 200 ms and then resumes the worker. Meanwhile this thread suspends the worker, takes the
        /// stack trace and resumes it. If the final resume throws, null is returned.
        /// </summary>
        private StackTrace GetStackTrace(Thread targetThread)
        {
            StackTrace stackTrace = null;
            var ready = new ManualResetEventSlim();
            new Thread(new ThreadStart(
                () =>
                {
                    ready.Set();
                    Thread.Sleep(200);
                    try
                    {
                        m_workerThread.Resume();
                    }
                    catch (System.Exception e)
                    {
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(Level.Debug, "Exception in worker thread");
                        }
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(Level.Debug, e);
                        }
                    }
                })).Start();
            ready.Wait();

            m_workerThread.Suspend();
            try
            {
                stackTrace = new StackTrace(m_workerThread, true);
            }
            catch (System.Exception e)
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "Exception occured when getting stack trace.");
                }
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, e);
                }
            }
            finally
            {
                try
                {
                    m_workerThread.Resume();
                }
                catch
                {
                    stackTrace = null;
                }
            }
            return stackTrace;
        }

        /// <summary>
        /// Queries the media servers for Queue Statistics, calculates QueueGroup Stats and applies data to agents.
        /// Fires each time the media servers have state changes.  This way when an agent logs into a queue
        /// they are able to update their Queue IVQ stats.  Queue IVQ UpdateTime will not be updated if
        /// there is no change in state since there is nothing to update.
        /// </summary>
        private void SetQueueStats()
        {
            // Recalculates queue stats once at startup: calls-waiting stats for every queue on
            // exchange medias, then call, longest-waiting and IVR state for each queue group. It
            // returns early if the statistics manager is not available.
            if (m_BALStateMachine == null || m_BALStateMachine.ObjectLinkerMgr == null || m_BALStateMachine.ObjectLinkerMgr.StatisticManager == null)
                return;
            var statMgr = m_BALStateMachine.ObjectLinkerMgr.StatisticManager;

            // Update all Queue stats
            foreach (var media in statMgr.Media.Values)
            {
                if (MediaTypeHelper.IsExchangeMedia(media.NodeType))
                {
                    foreach (MCCQueue mccQueue in media.Queues.Values)
                    {
                        mccQueue.UpdateCallsWaitingStats(true);
                    }
                }
            }

            try
            {
                foreach (var mccQueueGrp in statMgr.QueueGrps.Values)
                {
                    var queue = mccQueueGrp as StatisticsQueueGrp;
                    if (queue != null && queue.QueueGroupNow != null)
                    {
                        StatsQueueGroupNowData stat = queue.QueueGroupNow;
                        if (stat != null)
                        {
                            stat.CalculateCallAndLongestWaitingData(true);
                            stat.CalculateIsGroupIVRState();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error in EnterpriseServer::SetQueueStats");
                Logger.Log(e);
            }
        }

        private ServiceMonitorClient ServiceMonitor
        {
            // Created lazily on first use. After Stop disposes it and sets the field to null, the
            // next access creates a new client.
            get { return mServiceMonitor ?? (mServiceMonitor = new ServiceMonitorClient()); }
        }

        public IServiceBus ServiceBus
        {
            get { return mServiceBus; }
        }

        public MCCHoldTimer MCCHoldTimer
        {
            get { return mMCCHoldTimer; }
        }

        #region Service Failure Methods

        /// <summary>
        /// Logs whether the request is accepted and returns the current debug flag. A null method
        /// only changes what is logged, not the result.
        /// </summary>
        private bool CheckServiceFailureFlag(MethodBase method)
        {
            if (method != null && method.DeclaringType != null)
            {
                if (!ServiceFailureDebugFlagEnabled)
                {
                    Logger.Log(Level.Info, new Token(method.DeclaringType.FullName), "Ignoring service failure request because debug flag is disabled");
                }
                else
                {
                    Logger.Log(Level.Error, new Token(method.DeclaringType.FullName), "Service failure request received");
                }
            }
            else
            {
                Logger.Log(Level.Error, "Calling Check service failure flag, but method supplied was null.");
            }
            return ServiceFailureDebugFlagEnabled;
        }

        public void RequestRestart()
        {
            if (CheckServiceFailureFlag(MethodInfo.GetCurrentMethod()))
            {
                KillViaWatchDog();
            }
        }

        public void RequestInstantDeath()
        {
            if (CheckServiceFailureFlag(MethodInfo.GetCurrentMethod()))
            {
                ProcessKill();
            }
        }

        public void StopWatchDogPulsing()
        {
            if (CheckServiceFailureFlag(MethodInfo.GetCurrentMethod()))
            {
                // set timer high enough so that it effectively doesn't pulse anymore
                this.nextPulseTime = DateTime.MaxValue;
            }
        }

        public void DelayOfferedEvent()
        {
            if (CheckServiceFailureFlag(MethodInfo.GetCurrentMethod()))
            {
                // Each accepted call flips the flag, so two calls return it to its previous value.
                m_delayOfferedEventFlag = !m_delayOfferedEventFlag;
                Logger.Log(this, Level.Warning, "Custom Command received. Setting DelayOfferedEventFlag to {0}", DelayOfferedEventFlag);
            }
        }
        #endregion

        /// <summary>
        /// On a license-change event, it reloads the object linker manager and then reinitialises
        /// the concurrent-agent license data from the reloaded state.
        /// </summary>
        private void LicenseDataChangedRemote_EventReceived(object sender, ReceivedEventArgs e)
        {
            Logger.Log(this, Level.Info, "License Data Changed Remote Event received, reloading license.");
            m_BALStateMachine.ObjectLinkerMgr.Load(null, null, true);
            
            Logger.Log(this, Level.Info, "Reloading ConcurrentAgentData licenses...");
            m_BALStateMachine.ObjectLinkerMgr.StatisticManager.InitializeConcurrentAgentsData();
        }
    }
}
