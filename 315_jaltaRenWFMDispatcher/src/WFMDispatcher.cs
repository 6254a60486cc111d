/*
 * Runs workforce-management data collection as one shared dispatcher object. Start launches a
 * worker thread that retries Initialize until it logs into the configuration service, finds the
 * connector license and reads a supported connector type from the registry. Initialize sets the
 * historical and real-time flags for one vendor group. Every later Start, Stop, Recollect and
 * property call reads those flags to decide which collector singletons to touch. After
 * initialization the worker starts historical collection, then real-time adherence, whose socket
 * events are re-raised through the dispatcher's own events.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WFM.Controller.BluePumpkin.Historical;
using jaltaRen.WFM.Controller.Common;
using jaltaRen.WFM.Controller.Impact360.Historical;
using jaltaRen.WFM.Controller.QuaneFen.Historical;
using jaltaRen.WFM.Controller.QuaneFen.RealTime;
using jaltaRen.WFM.Controller.TotalView.Historical;
using jaltaRen.WFM.Controller.TotalView.RealTime;
using System;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace jaltaRen.WFM.Dispatcher
{
    public class WFMDispatcher
    {
        #region " Variables "

        /// <summary>
        /// Bounds how long Stop waits for the logout task; on timeout Stop logs a warning and
        /// returns without waiting further.
        /// </summary>
        private static readonly TimeSpan mLogoutTimeout = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Matches the signature of StartRealTimeAdherence so that method can be run through
        /// BeginInvoke in StartRealTimeAdherenceAsynchronously.
        /// </summary>
        private delegate void StartRTADelegate();

        #endregion " Variables "

        #region "Constructors"

        /// <summary>
        /// Private, so the only instance comes from Instance; logging is set up once, when that
        /// instance is first created.
        /// </summary>
        private WFMDispatcher()
        {
            Logger.Detailed.SetupStandardLoggingToLogsDir();
        }

        #endregion "Constructors"

        private static WFMDispatcher mInstance;
        /// <summary>
        /// Creates the dispatcher on first access and returns the same object afterwards.
        /// </summary>
        public static WFMDispatcher Instance
        {
            get { return mInstance ?? (mInstance = new WFMDispatcher()); }
        }

        /// <summary>
        /// Historical flags are written only by SetCollectionTypeAttributes and stay false until
        /// Initialize succeeds, so before then the historical methods do nothing and the interval
        /// properties return 0.
        /// </summary>
        private bool mIsLicensedForQuaneFenHistorical;
        private bool mIsLicensedForTotalViewHistorical;
        private bool mIsLicensedForImpact360Historical;
        private bool mIsLicensedForBluePumpkinHistorical;
        /// <summary>
        /// Keeps the "type not configured" message from being logged again on each retry of
        /// Initialize.
        /// </summary>
        private bool mIsWFMTypeErrorLoggedOnce;

        /// <summary>
        /// Returns the demand interval of the flagged historical collector. Checks run in the order
        /// QuaneFen, TotalView, Impact360, BluePumpkin, so if more than one flag were set the last
        /// one would win; with none set the result is 0.
        /// </summary>
        public int CollectingInterval_Demand
        {
            get
            {
                int collectingInterval_Demand = 0;
                if (mIsLicensedForQuaneFenHistorical)
                {
                    collectingInterval_Demand = QUANEFENHistoricalDataCollector.Instance.CollectingInterval_Demand;
                }
                if (mIsLicensedForTotalViewHistorical)
                {
                    collectingInterval_Demand = TotalViewHistoricalDataCollector.Instance.CollectingInterval_Demand;
                }
                if (mIsLicensedForImpact360Historical)
                {
                    collectingInterval_Demand = Impact360HistoricalDataCollector.Instance.CollectingInterval_Demand;
                }
                if (mIsLicensedForBluePumpkinHistorical)
                {
                    collectingInterval_Demand = BluePumpkinHistoricalDataCollector.Instance.CollectingInterval_Demand;
                }
                return collectingInterval_Demand;
            }
        }

        /// <summary>
        /// Uses the same selection and order as CollectingInterval_Demand, for the non-demand
        /// interval.
        /// </summary>
        public int CollectingInterval_NonDemand
        {
            get
            {
                int collectingInterval_NonDemand = 0;
                if (mIsLicensedForQuaneFenHistorical)
                {
                    collectingInterval_NonDemand = QUANEFENHistoricalDataCollector.Instance.CollectingInterval_NonDemand;
                }
                if (mIsLicensedForTotalViewHistorical)
                {
                    collectingInterval_NonDemand = TotalViewHistoricalDataCollector.Instance.CollectingInterval_NonDemand;
                }
                if (mIsLicensedForImpact360Historical)
                {
                    collectingInterval_NonDemand = Impact360HistoricalDataCollector.Instance.CollectingInterval_NonDemand;
                }
                if (mIsLicensedForBluePumpkinHistorical)
                {
                    collectingInterval_NonDemand = BluePumpkinHistoricalDataCollector.Instance.CollectingInterval_NonDemand;
                }
                return collectingInterval_NonDemand;
            }
        }

        /// <summary>
        /// Reads the port from the flagged real-time collector; TotalView is checked after QuaneFen
        /// and would win if both were set, and 0 means no real-time flag is set.
        /// </summary>
        public int SocketPort
        {
            get
            {
                int socketPort = 0;
                if (IsLicensedForQuaneFenRealTime)
                {
                    socketPort = QUANEFENRealTimeAgentAdherence.Instance.SocketPort;
                }
                if (IsLicensedForTotalViewRealTime)
                {
                    socketPort = TotalViewRealTimeAgentAdherence.Instance.SocketPort;
                }
                return socketPort;
            }
        }

        /// <summary>
        /// False when no real-time flag is set; otherwise mirrors the flagged collector, with
        /// TotalView checked last.
        /// </summary>
        public bool IsSocketServerListening
        {
            get
            {
                bool isSocketServerListening = false;
                if (IsLicensedForQuaneFenRealTime)
                {
                    isSocketServerListening = QUANEFENRealTimeAgentAdherence.Instance.IsSocketServerListening;
                }
                if (IsLicensedForTotalViewRealTime)
                {
                    isSocketServerListening = TotalViewRealTimeAgentAdherence.Instance.IsSocketServerListening;
                }
                return isSocketServerListening;
            }
        }

        /// <summary>
        /// Written only in SetCollectionTypeAttributes; the Impact360 and BluePumpkin branches
        /// never set either real-time flag.
        /// </summary>
        public bool IsLicensedForQuaneFenRealTime { get; private set; }
        public bool IsLicensedForTotalViewRealTime { get; private set; }

        /// <summary>
        /// Raised by the forwarding handlers below with the collector as sender, so subscribers
        /// receive the collector object rather than the dispatcher.
        /// </summary>
        public event EventHandler SocketServerStarted;
        public event EventHandler SocketServerStopped;
        public event EventHandler SocketClientConnected;
        public event EventHandler SocketClientDisconnected;

        /// <summary>
        /// Returns true only when login, license, type check and version check all pass and the
        /// flags have been set. shouldRetrySoon stays true only while the login step has not
        /// succeeded, which gives a 10-second retry in Initialization. Once login succeeds it
        /// becomes false, so a license or type failure waits 5 minutes instead.
        /// </summary>
        internal bool Initialize(out bool shouldRetrySoon)
        {
            var b_result = false;
            shouldRetrySoon = true;
            try
            {
                if (IsLoggedIntoConfigService())
                {
                    shouldRetrySoon = false;

                    if (IsLicensedForWFM())
                    {
                        var registryManager = RegistryManager.GetInstance();
                        var type = registryManager.Type;
                        if (IsWFMConnectorTypeConfiguredAndSupported(type))
                        {
                            var version = registryManager.Version;
                            if (IsWFMConnectorVersionSupported(type, version))
                            {
                                // Historical collection counts as licensed when either registry
                                // interval is positive; for example, demand 0 and non-demand 15
                                // gives true. Real-time collection needs a positive socket port.
                                var isHistoricalCollectionLicensed = registryManager.CollectingInterval_Demand > 0 || registryManager.CollectingInterval_NonDemand > 0;
                                var isRealTimeCollectionLicensed = registryManager.SocketPort > 0;
                                SetCollectionTypeAttributes(type, version, isHistoricalCollectionLicensed, isRealTimeCollectionLicensed);
                                b_result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the license, registry or flag steps are logged and leave
                // b_result false; shouldRetrySoon keeps whatever value it had when the exception
                // was thrown.
                Logger.Log(Level.Error,
                    string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            if (b_result)
            {
                Logger.Log(Level.Info,
                    "WFM Dispatcher successfully initialized.");
            }
            return b_result;
        }

        /// <summary>
        /// Logs in at the enterprise address taken from settings. Any status other than Success is
        /// turned into an exception, so it shares the catch block's log message and the method
        /// returns false.
        /// </summary>
        private static bool IsLoggedIntoConfigService()
        {
            try
            {
                if (Authentication.Instance.LoginProcess(BAL.Settings.Common.EnterpriseIPAddress, true, null, null) != LoginStatus.Success)
                {
                    throw new Exception("Could not login to the DraleLio Configuration Manager Service.");
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                    string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            return false;
        }

        /// <summary>
        /// Returns the connector license flag from the licensing service; a null response or one
        /// carrying errors is thrown, logged and reported as not licensed.
        /// </summary>
        private static bool IsLicensedForWFM()
        {
            var bIsLicensed = false;
            try
            {
                var licenseInfoResponse = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest());
                if (licenseInfoResponse == null)
                {
                    throw new Exception("LicenseInfoResponse is null!");
                }
                if (licenseInfoResponse.HasErrors)
                {
                    throw ESException.FromESException(licenseInfoResponse.Error);
                }
                bIsLicensed = licenseInfoResponse.License.IsLicensedForWorkforceManagementConnector;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                    string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            return bIsLicensed;
        }

        /// <summary>
        /// Accepts the type only if it parses as a WFMType name, ignoring case. On failure it logs
        /// the supported names taken from the enum. A null type skips the empty branch and fails
        /// TryParse, so it gets the "not supported" message.
        /// </summary>
        private bool IsWFMConnectorTypeConfiguredAndSupported(string type)
        {
            var b_result = false;
            try
            {
                if (type == string.Empty)
                {
                    var sb = new StringBuilder("The WFM connector type has not been configured yet. Please, configure the WFM connector type...");
                    sb.Append(Environment.NewLine);
                    sb.Append("The supported connector types are:");
                    sb.Append(Environment.NewLine);
                    var names = Enum.GetNames(typeof(WFMType));
                    foreach (var name in names)
                    {
                        sb.Append(string.Format(" - {0}", name));
                        sb.Append(Environment.NewLine);
                    }
                    // Only the first empty-type failure is logged; the flag is never reset, so
                    // later empty-type failures stay silent for the life of the dispatcher.
                    if (!mIsWFMTypeErrorLoggedOnce)
                    {
                        Logger.Log(Level.Error,
                            sb.ToString());
                        mIsWFMTypeErrorLoggedOnce = true;
                    }
                }
                else
                {
                    // Parsing ignores case, so "quanefen" and "QUANEFEN" are both accepted. Enum.TryParse
                    // also accepts numeric strings such as "1", even ones with no matching member.
                    if (Enum.TryParse(type, true, out WFMType wfmType))
                    {
                        b_result = true;
                    }
                    else
                    {
                        // Unlike the empty-type message, this one is logged on every failed
                        // initialization attempt.
                        var sb = new StringBuilder("The configured WFM connector type is not supported...");
                        sb.Append(Environment.NewLine);
                        sb.Append("The supported connector types are:");
                        sb.Append(Environment.NewLine);
                        var names = Enum.GetNames(typeof(WFMType));
                        foreach (var name in names)
                        {
                            sb.Append(string.Format(" - {0}", name));
                            sb.Append(Environment.NewLine);
                        }
                        Logger.Log(Level.Error,
                            sb.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                    string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            return b_result;
        }

        /// <summary>
        /// Returns true for every type and version, so this step never stops Initialize.
        /// </summary>
        private bool IsWFMConnectorVersionSupported(string type, string version)
        {
            var b_result = true;
            return b_result;
        }

        /// <summary>
        /// Parses the type again, ignoring case, then sets the flags of one vendor group from the
        /// two licensing results. A numeric string that names no member reaches the default branch,
        /// sets no flag and the method still returns true.
        /// </summary>
        private bool SetCollectionTypeAttributes(string type, string version, bool isHistoricalCollectionRequired, bool isRealTimeCollectionRequired)
        {
            try
            {
                WFMType wfmType = (WFMType)Enum.Parse(typeof(WFMType), type, true);
                switch (wfmType)
                {
                    case WFMType.QuaneFen:
                        IsLicensedForQuaneFenRealTime = isRealTimeCollectionRequired;
                        mIsLicensedForQuaneFenHistorical = isHistoricalCollectionRequired;
                        break;
                    case WFMType.TotalView:
                    // Monet and Rennovan use the TotalView collectors and share their flags.
                    case WFMType.Monet:
                    case WFMType.Rennovan:
                        IsLicensedForTotalViewRealTime = isRealTimeCollectionRequired;
                        mIsLicensedForTotalViewHistorical = isHistoricalCollectionRequired;
                        break;
                    case WFMType.Impact360:
                        // A positive socket port only logs an error here; the real-time flags stay
                        // as they were, so StartRealTimeAdherence starts nothing for Impact360.
                        if (isRealTimeCollectionRequired)
                        {
                            Logger.Log(Level.Error,
                                "The real-time data collector for Impact360 is not located on the jaltaRen server, therefore it can't be controlled by the WFM Dispatcher.");
                        }
                        mIsLicensedForImpact360Historical = isHistoricalCollectionRequired;
                        break;
                    case WFMType.BluePumpkin:
                        // As with Impact360, only the historical flag is set for BluePumpkin.
                        if (isRealTimeCollectionRequired)
                        {
                            Logger.Log(Level.Error,
                                "Real-time data collection is not supported for the Blue Pumpkin WFM connector");
                        }
                        mIsLicensedForBluePumpkinHistorical = isHistoricalCollectionRequired;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Parsing runs before any flag is written, so a parse failure leaves every flag
                // unchanged.
                Logger.Log(Level.Error,
                    string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Completion callback for BeginInvoke. AsyncState carries the delegate that was passed as
        /// the state argument, and EndInvoke finishes the call and rethrows any exception raised
        /// inside StartRealTimeAdherence.
        /// </summary>
        private static void EndStartRealTimeAdherence(IAsyncResult ar)
        {
            StartRTADelegate caller = (StartRTADelegate)ar.AsyncState;
            caller.EndInvoke(ar);
        }

        ///
        /// Starts the worker thread to initialize/launch Historical Data polling and Real-time Agent Adherence data collection.
        ///
        protected void Initialization()
        {
            // Blocks the worker thread until Initialize succeeds; Stop does not end this loop.
            bool shouldRetrySoon;
            while (!Initialize(out shouldRetrySoon))
            {
                Logger.Log(Level.Debug,
                    "WFM Dispatcher failed to initialize. Trying again in {0}...",
                    shouldRetrySoon ? "10 seconds" : "5 minutes");
                // The delay follows shouldRetrySoon: 10 seconds after a failed login, 5 minutes
                // after any failure past login.
                Thread.Sleep(shouldRetrySoon ? TimeSpan.FromSeconds(10) : TimeSpan.FromMinutes(5));
                Logger.Log(Level.Debug,
                    "Retrying to initialize WFMDispatcher.");
            }
            // Historical collection starts before real-time adherence, both on this worker thread
            // and only for flagged vendors.
            StartHistoricalDataCollection();
            StartRealTimeAdherence();
        }

        /// <summary>
        /// Holds the thread running Initialization; Start checks it to avoid launching a second
        /// worker while one is alive.
        /// </summary>
        protected Thread m_worker;
        /// <summary>
        /// Creates a worker only when none exists or the previous one has finished. A call made
        /// while initialization is still retrying does nothing, while a call after the worker has
        /// ended runs initialization and starts the collectors again. The thread is not marked as a
        /// background thread, so it keeps the process alive while it retries.
        /// </summary>
        public void Start()
        {
            try
            {
                if (m_worker == null || !m_worker.IsAlive)
                {
                    m_worker = new Thread(Initialization)
                    {
                        Name = "Main WFM Thread"
                    };
                    m_worker.Start();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    Level.Error,
                    "{0} {1}",
                    ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Stops only the collectors whose flags are set, historical first and then real-time, and
        /// then logs out.
        /// </summary>
        public void Stop()
        {
            StopHistoricalDataCollection();
            StopRealTimeAdherence();
            // Logout runs on a task so a slow logout cannot hold Stop longer than mLogoutTimeout;
            // if the wait times out, the task is left running.
            var t = Task.Factory.StartNew(() => Authentication.Instance.Logout());

            if (!t.Wait(mLogoutTimeout))
            {
                Logger.Log(this, Level.Warn, "Failed to logout within {0} seconds.", mLogoutTimeout.TotalSeconds);
            }
        }

        #region " Data Collection (Historical) "

        /// <summary>
        /// Passes the same time range to each flagged historical collector; with no flags set
        /// nothing happens.
        /// </summary>
        public void RecollectHistoricalData(DateTime startTime, DateTime endTime)
        {
            if (mIsLicensedForQuaneFenHistorical)
            {
                QUANEFENHistoricalDataCollector.Instance.Recollect(startTime, endTime);
            }
            if (mIsLicensedForTotalViewHistorical)
            {
                TotalViewHistoricalDataCollector.Instance.Recollect(startTime, endTime);
            }
            if (mIsLicensedForImpact360Historical)
            {
                Impact360HistoricalDataCollector.Instance.Recollect(startTime, endTime);
            }
            if (mIsLicensedForBluePumpkinHistorical)
            {
                BluePumpkinHistoricalDataCollector.Instance.Recollect(startTime, endTime);
            }
        }

        /// <summary>
        /// Starts each flagged historical collector in the fixed vendor order.
        /// </summary>
        public void StartHistoricalDataCollection()
        {
            if (mIsLicensedForQuaneFenHistorical)
            {
                QUANEFENHistoricalDataCollector.Instance.Start();
            }
            if (mIsLicensedForTotalViewHistorical)
            {
                TotalViewHistoricalDataCollector.Instance.Start();
            }
            if (mIsLicensedForImpact360Historical)
            {
                Impact360HistoricalDataCollector.Instance.Start();
            }
            if (mIsLicensedForBluePumpkinHistorical)
            {
                BluePumpkinHistoricalDataCollector.Instance.Start();
            }
        }

        /// <summary>
        /// Stops the same set of collectors that StartHistoricalDataCollection would start, given
        /// the current flags.
        /// </summary>
        public void StopHistoricalDataCollection()
        {
            if (mIsLicensedForQuaneFenHistorical)
            {
                QUANEFENHistoricalDataCollector.Instance.Stop();
            }
            if (mIsLicensedForTotalViewHistorical)
            {
                TotalViewHistoricalDataCollector.Instance.Stop();
            }
            if (mIsLicensedForImpact360Historical)
            {
                Impact360HistoricalDataCollector.Instance.Stop();
            }
            if (mIsLicensedForBluePumpkinHistorical)
            {
                BluePumpkinHistoricalDataCollector.Instance.Stop();
            }
        }

        #endregion " Data Collection (Historical) "

        #region " Real-time Agent Adherence "

        /// <summary>
        /// Runs StartRealTimeAdherence on a thread-pool thread through delegate BeginInvoke and
        /// returns at once; EndStartRealTimeAdherence completes the call.
        /// </summary>
        public void StartRealTimeAdherenceAsynchronously()
        {
            StartRTADelegate caller = new StartRTADelegate(StartRealTimeAdherence);
            AsyncCallback endRtasCallback = new AsyncCallback(EndStartRealTimeAdherence);
            caller.BeginInvoke(endRtasCallback, caller);
        }

        /// <summary>
        /// Handlers are attached before Start so events raised during startup are forwarded. Each
        /// call adds another subscription and StopRealTimeAdherence removes one, so starts and
        /// stops must be paired or each event would be forwarded more than once.
        /// </summary>
        public void StartRealTimeAdherence()
        {
            if (IsLicensedForQuaneFenRealTime)
            {
                QUANEFENRealTimeAgentAdherence.Instance.SocketServerStarted += new EventHandler(SocketServer_Started);
                QUANEFENRealTimeAgentAdherence.Instance.SocketServerStopped += new EventHandler(SocketServer_Stopped);
                QUANEFENRealTimeAgentAdherence.Instance.SocketClientConnected += new EventHandler(SocketClient_Connected);
                QUANEFENRealTimeAgentAdherence.Instance.SocketClientDisconnected += new EventHandler(SocketClient_Disconnected);
                QUANEFENRealTimeAgentAdherence.Instance.Start();
            }
            if (IsLicensedForTotalViewRealTime)
            {
                TotalViewRealTimeAgentAdherence.Instance.SocketServerStarted += new EventHandler(SocketServer_Started);
                TotalViewRealTimeAgentAdherence.Instance.SocketServerStopped += new EventHandler(SocketServer_Stopped);
                TotalViewRealTimeAgentAdherence.Instance.SocketClientConnected += new EventHandler(SocketClient_Connected);
                TotalViewRealTimeAgentAdherence.Instance.SocketClientDisconnected += new EventHandler(SocketClient_Disconnected);
                TotalViewRealTimeAgentAdherence.Instance.Start();
            }
        }

        /// <summary>
        /// Each collector is stopped before its handlers are removed, so events raised while it
        /// stops are still forwarded.
        /// </summary>
        public void StopRealTimeAdherence()
        {
            if (IsLicensedForQuaneFenRealTime)
            {
                QUANEFENRealTimeAgentAdherence.Instance.Stop();
                // A new EventHandler for the same instance method compares equal to the one added
                // earlier, so -= removes that earlier subscription.
                QUANEFENRealTimeAgentAdherence.Instance.SocketServerStarted -= new EventHandler(SocketServer_Started);
                QUANEFENRealTimeAgentAdherence.Instance.SocketServerStopped -= new EventHandler(SocketServer_Stopped);
                QUANEFENRealTimeAgentAdherence.Instance.SocketClientConnected -= new EventHandler(SocketClient_Connected);
                QUANEFENRealTimeAgentAdherence.Instance.SocketClientDisconnected -= new EventHandler(SocketClient_Disconnected);
            }
            if (IsLicensedForTotalViewRealTime)
            {
                TotalViewRealTimeAgentAdherence.Instance.Stop();
                TotalViewRealTimeAgentAdherence.Instance.SocketServerStarted -= new EventHandler(SocketServer_Started);
                TotalViewRealTimeAgentAdherence.Instance.SocketServerStopped -= new EventHandler(SocketServer_Stopped);
                TotalViewRealTimeAgentAdherence.Instance.SocketClientConnected -= new EventHandler(SocketClient_Connected);
                TotalViewRealTimeAgentAdherence.Instance.SocketClientDisconnected -= new EventHandler(SocketClient_Disconnected);
            }
        }

        /// <summary>
        /// Re-raises a collector's event to the dispatcher's subscribers unchanged; with no
        /// subscribers nothing happens.
        /// </summary>
        public void SocketServer_Started(object sender, EventArgs e)
        {
            if (SocketServerStarted != null)
            {
                SocketServerStarted(sender, e);
            }
        }

        /// <summary>
        /// Forwards stop events from either real-time collector in the same way.
        /// </summary>
        public void SocketServer_Stopped(object sender, EventArgs e)
        {
            if (SocketServerStopped != null)
            {
                SocketServerStopped(sender, e);
            }
        }

        /// <summary>
        /// Forwards client-connect events; sender and arguments come straight from the collector.
        /// </summary>
        public void SocketClient_Connected(object sender, EventArgs e)
        {
            if (SocketClientConnected != null)
            {
                SocketClientConnected(sender, e);
            }
        }

        /// <summary>
        /// Forwards client-disconnect events with the collector's own sender and arguments.
        /// </summary>
        public void SocketClient_Disconnected(object sender, EventArgs e)
        {
            if (SocketClientDisconnected != null)
            {
                SocketClientDisconnected(sender, e);
            }
        }
        #endregion " Real-time Agent Adherence "
    }
}
