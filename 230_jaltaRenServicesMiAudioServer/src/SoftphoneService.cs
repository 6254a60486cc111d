/*
 * Runs a Windows service worker that starts a native audio library through PFMiAUDIO and keeps it
 * alive until shutdown. The transport comes from a registry value: shared memory, WCF (with a
 * net.tcp host and a static table of SoftphoneInstance objects keyed by DN and IP PBX), or local.
 * Start creates the exception event and a dormant voice-stats timer, then starts two threads. The
 * worker thread initializes logging, transport, the library, the host and the stats timer, then
 * polls once a second for a native-exception signal or a pending service stop. A background thread
 * watches for the ContactCenterClient process every 10 seconds. Custom service commands change
 * native logging, arm a hang-up trap, or ask for a stop, which is refused while a call is active.
 * Stop tears everything down and signals the exception event so the polling loop ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.ServiceProcess;

using System.Linq;

using System.Runtime.InteropServices;

using System.Reflection;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;

using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

using jaltaRen.MiAudioLib.ServiceContracts;

using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Framework.Common.WCF;

using Microsoft.Win32;

using jaltaRen.Configuration;

using System.Text;
using System.Configuration;

namespace jaltaRen.Services.MiAudioServer
{
    public class SoftphoneService
    {
        #region Variables & Constants
        /// <summary>
        /// Only the installed state that the code compares against is declared; any other value
        /// MsiQueryProductState returns is treated as not installed.
        /// </summary>
        private enum INSTALLSTATE
        {
            INSTALLSTATE_DEFAULT = 5
        }
        /// <summary>
        /// Set once by InitTransportMode from the registry; InitMiAUDIO, Init and Stop branch on
        /// it, and in LOCAL mode only Init_App runs, with no transport-specific teardown.
        /// </summary>
        private PF_MIAUDIO_TRANSPORT_MODE m_MiAudioTransportMode;

        /// <summary>
        /// Base address of the net.tcp host, opened only in WCF mode.
        /// </summary>
        private readonly Uri mtcpSoftphoneStandardBaseAddress = new Uri("net.tcp://localhost:7100/IPhoneConnector");

        /// <summary>
        /// Resolved by InitLogger; SetMiAUDIOLogging builds the native log prefix from it, so
        /// InitLogger must run before any logging level is set.
        /// </summary>
        private string m_strLogPath;
        /// <summary>
        /// The same number sets the managed logger level and, through SetMiAUDIOLogging, the native
        /// logging level at startup.
        /// </summary>
        private int m_iLogLevel;

        /// <summary>
        /// Static and shared by every PhoneConnection; Init creates it only in WCF mode, so it
        /// stays null in other modes; every access locks on the dictionary object itself.
        /// </summary>
        private static Dictionary<KeyValuePair<string, string>, SoftphoneInstance> m_instances;

        private ServiceHost m_host = null;
        private Thread m_worker = null;
        /// <summary>
        /// Volatile because Stop writes it, possibly from another thread, while the Run and
        /// checkCCCThreadProc loops read it on their own threads.
        /// </summary>
        private volatile bool m_stopCalled = false;
        /// <summary>
        /// Created in Start, handed to the native library by SetEventHandleForMiAudioException and
        /// waited on by Run; either the library or Stop can set it.
        /// </summary>
        private AutoResetEvent m_eventHandleForMiAudioException = null;

        /// <summary>
        /// Passed to ServiceController in Run and AttemptStop, so it must match the installed
        /// service name.
        /// </summary>
        private string m_servicName = string.Empty;

        // we give a magic number to be sure that the parameter we get on hang up event is ours
        private const int MIAUDIO_TRAP_CODE_ON_HANGUP = 183729;

        // hold the code to report the voice stats
        private System.Threading.Timer m_voiceStatsTimer = null;
        /// <summary>
        /// Phone identifier for the voice-stats calls; StartVoiceStats sets its phone ID to 0 and
        /// the timer callback reuses it.
        /// </summary>
        private PF_MiAUDIO_ID m_id;

        #region Softphone commands
        /// <summary>
        /// Custom command codes in the 128–255 range that Windows leaves for service-defined
        /// commands; OnCustomCommand dispatches on them.
        /// </summary>
        private const int COMMAND_SHOW_PHONEUI = 128;
        /// <summary>
        /// Subtracting this base turns a logging command into a level, e.g. 130 becomes 0 and 134
        /// becomes 4.
        /// </summary>
        private const int COMMAND_LOGGING_BASE = 130;

        private const int COMMAND_LOGGING_LEVEL_0 = 130;
        private const int COMMAND_LOGGING_LEVEL_1 = 131;
        private const int COMMAND_LOGGING_LEVEL_2 = 132;
        private const int COMMAND_LOGGING_LEVEL_3 = 133;
        private const int COMMAND_LOGGING_LEVEL_4 = 134;
        /// <summary>
        /// Arms the native hang-up trap, only if the registry value matches
        /// MIAUDIO_TRAP_CODE_ON_HANGUP.
        /// </summary>
        private const int COMMAND_TRAP_MIAUDIO_ON_HANGUP = 135;
        /// <summary>
        /// Requests a stop that AttemptStop refuses while a call is in progress.
        /// </summary>
        private const int COMMAND_PFMIAUDIO_SERVICE_STOP = 179;
        #endregion

        private const string mCompanyName = "jaltaRen";
        /// <summary>
        /// Sent as the application name by SetMiAudioTrustedAppParams.
        /// </summary>
        private const string mApplicationName = "MiAUDIOEmulationService";

        /// <summary>
        /// Looked up and deleted in the assembly directory by deleteMiAudio80_DLLconfig.
        /// </summary>
        private const string FileToDelete = "MiAudio80.dll.2.config";

        /// <summary>
        /// Windows Installer call that takes a product code string and returns that product's
        /// install state.
        /// </summary>
        [DllImport("msi.dll")]
        private static extern INSTALLSTATE MsiQueryProductState(string product);


        /// <summary>
        /// Directory of the running assembly, set once in the constructor; it is the base for the
        /// Logs folder, the connector log and the config file deletion.
        /// </summary>
        private readonly string pathToCurrAssembly = string.Empty;
        #endregion Variables & Constants

        #region Methods
        #region Constructor
        /// <summary>
        /// Only records the service name and resolves the assembly directory; no threads start and
        /// no native calls are made until Start.
        /// </summary>
        public SoftphoneService(string serviceName)
        {
            m_servicName = serviceName;

            pathToCurrAssembly = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }
        #endregion Constructor

        #region Start
        public void Start()
        {
            // Cleared first so that both thread loops run after a previous Stop.
            m_stopCalled = false;

            // The event and the timer must exist before the worker starts, because Init hands the
            // event handle to the library and StartVoiceStats calls Change on the timer.
            m_eventHandleForMiAudioException = new System.Threading.AutoResetEvent(false);
            // A Timer built with only a callback has infinite due time and period, so it stays
            // idle until StartVoiceStats calls Change.
            m_voiceStatsTimer = new System.Threading.Timer(new System.Threading.TimerCallback(flushVoiceStats));

            // create our thread if it is not already started
            if (m_worker == null || m_worker.IsAlive == false)
            {
                // A new worker is created only when none is alive, so calling Start again does not
                // start a second main loop.
                m_worker = new Thread(ThreadProc);
                m_worker.Name = "jaltaRen MiAUDIO Emulation Worker Thread";
                m_worker.Priority = ThreadPriority.AboveNormal;
                m_worker.Start();
            }


            // Marked as a background thread so it does not keep the process alive; after
            // m_stopCalled is set it ends within one more 10-second sleep.
            Thread checkCCC = new Thread(new ThreadStart(checkCCCThreadProc));
            {
                checkCCC.Name = "Thread to check if CCC is running";
                checkCCC.Priority = ThreadPriority.Normal;
                checkCCC.IsBackground = true;
            }
            checkCCC.Start();
        }

        // initializes the service and runs the main loop
        private void ThreadProc()
        {
            // The handler is AppDomain-wide, so an unhandled exception on any thread, including
            // the throw in checkCCCThreadProc, reaches appDomain_UnhandledException and ends the
            // process.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(appDomain_UnhandledException);
            // Runs before Init, so any config file deletion happens before the first PFMiAUDIO
            // call.
            ShouldRemoveMiAudio80_DLL2config();
            Init();
            // Blocks this thread until m_stopCalled is set.
            Run();
        }

        private void checkCCCThreadProc()
        {
            // The counter only numbers the diagnostic log line.
            int counter = 0;
            while (!m_stopCalled)
            {
                Thread.Sleep(10000);
                // Looks for processes named ContactCenterClient; if none is found, the native
                // phone is closed with a fresh ID.
                Process[] procs = Process.GetProcessesByName("ContactCenterClient");
                Level level = Level.FULLDETAILS;
                Logger.Log(level, "{0} {1} {2}", counter, procs.Length.ToString(), procs != null && procs.Length > 0 ? procs[0].ProcessName : string.Empty);
                if ((procs == null || procs.Length == 0))
                {
                    PF_MiAUDIO_ID id = new PF_MiAUDIO_ID();
                    PF_MiAUDIO_RC rc = PFMiAUDIO.CloseIfOpen(ref id);
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        // Nothing catches this on this thread, so it reaches the
                        // unhandled-exception handler, which kills the process.
                        throw new InvalidOperationException("MiAudio CloseIfOpen has failed with code " + rc.ToString());
                    }
                }
                counter++;
            }
        }
        #endregion Start

        /// <summary>
        /// Handles exceptions that escape every other handler: optionally sends an error report,
        /// logs, then kills the process with no Stop, so native teardown is skipped.
        /// </summary>
        private void appDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;

            // Handle any exception logging or processing
            try
            {
                bool autoSendReport = ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled();
                if (autoSendReport)
                {
                    // Waits at most 8000 ms for the report task, so a slow upload cannot hold up
                    // the kill for longer than that.
                    bool result = ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "").Wait(8000);
                }
            }
            catch { }

            // ExceptionObject may not be an Exception, in which case the cast yields null and the
            // second message is logged.
            if (ex != null)
            {
                Logger.Log(Level.CRITICAL_ERROR, "UNHANDLED EXCEPTION {0}", ex);
            }
            else
            {
                Logger.Log(Level.CRITICAL_ERROR, "UNHANDLED EXCEPTION - Exception object not provided");
            }

            Process.GetCurrentProcess().Kill();
        }

        #region Custom service command handler
        /// <summary>
        /// Returns true for every recognized code, even when the handler logs an error, and false
        /// for any other code. Example: 133 gives level 133 − 130 = 3, which SetMiAUDIOLogging maps
        /// to ERRORS_LEVEL. Only native logging changes; the managed Logger level stays as
        /// InitLogger set it.
        /// </summary>
        public bool OnCustomCommand(int command)
        {
            bool result = true;
            switch (command)
            {
                case COMMAND_LOGGING_LEVEL_0:
                case COMMAND_LOGGING_LEVEL_1:
                case COMMAND_LOGGING_LEVEL_2:
                case COMMAND_LOGGING_LEVEL_3:
                case COMMAND_LOGGING_LEVEL_4:
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::OnCustomCommand - Setting logging level to " + (command - COMMAND_LOGGING_BASE));
                    // SetMiAUDIOLogging throws on a native failure; it is caught here so one bad
                    // command does not end the service.
                    try
                    {
                        SetMiAUDIOLogging(command - COMMAND_LOGGING_BASE);
                    }
                    catch (Exception err)
                    {
                        Logger.Log(Level.CRITICAL_ERROR, "SoftphoneService::OnCustomCommand - {0}", err.StackTrace);
                    }
                    break;

                case COMMAND_TRAP_MIAUDIO_ON_HANGUP:
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::OnCustomCommand - RECEIVED COMMAND: REQUESTING MIAUDIO TRAP ON HANG UP");
                    TrapMiAudioOnHangUp();
                    break;

                case COMMAND_PFMIAUDIO_SERVICE_STOP:
                    AttemptStop();
                    break;

                default:
                    result = false;
                    break;
            }

            return result;
        }
        #endregion Custom service command handler

        #region Service Methods
        // *** THE PF Softphone Service uses 2 ways of communication ***
        // - SHARED MEMORIES
        // - WCF
        // The wanted method is selectable through the jaltaRen registry tree with the key : MiAudioTransportMode :
        // 0 : Shared Memories
        // 1 : WCF
        // by default the Shared Memories method will be used

        // ***********
        private bool Init()
        {
            // Steps run in order and stop at the first exception: logger (so m_strLogPath exists),
            // transport mode (so InitMiAUDIO can branch), library setup, WCF host in WCF mode,
            // then voice stats. A failure only logs the stack trace; the steps after it are
            // skipped.
            try
            {
                // Raised before anything else, so if this throws no other initialization runs.
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;

                // init logging
                InitLogger();


                // init transport mode
                InitTransportMode();

                // init MiAudio
                InitMiAUDIO();

                // init service host
                if (m_MiAudioTransportMode == PF_MIAUDIO_TRANSPORT_MODE.WCF)
                {
                    // init softphone instances dictionary
                    m_instances = new Dictionary<KeyValuePair<string, string>, SoftphoneInstance>();

                    // Create a ServiceHost for the PhoneConnection type and provide the base address.
                    m_host = ServiceHostHelper.CreateService<IPhoneConnector, PhoneConnection>(new Uri[] { mtcpSoftphoneStandardBaseAddress }, WCFBinding.NetTcpBinding);

                    // Open the ServiceHost to start listening for incoming messages. This will start the service.
                    Open(m_host);

                    // Written after Open returns, and Open does not rethrow its own failures.
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::Start - WCF service host started and listening");
                }

                // fire threading to manage Voice Stats
                StartVoiceStats();

                // True only when every step completed without throwing.
                return true;
            }
            catch(Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "SoftphoneService::Init. {0}", err.StackTrace);
                // ThreadProc discards this result, so Run's loop starts either way and still
                // watches the event and the service status.
                return false;
            }
        }

        private static void Open(ServiceHost aServiceHost)
        {
            try
            {
                // The handlers are attached before Open so that every later state change of the
                // host is logged; they are never detached.
                aServiceHost.Closing += delegate (object aSender, EventArgs aArgs) { LogHostAction((ServiceHost)aSender, "Closing"); };
                aServiceHost.Closed += delegate (object aSender, EventArgs aArgs) { LogHostAction((ServiceHost)aSender, "Closed"); };
                aServiceHost.Faulted += delegate (object aSender, EventArgs aArgs) { LogHostAction((ServiceHost)aSender, "Faulted"); };

                aServiceHost.Open();

                // After a successful open, one log entry lists the service type and each endpoint
                // address.
                StringBuilder sb = new StringBuilder(string.Format("WCF type {0}:{1}", aServiceHost.Description.ServiceType, Environment.NewLine));
                foreach (ServiceEndpoint serviceEndpoint in aServiceHost.Description.Endpoints)
                {
                    sb.AppendLine(serviceEndpoint.Address.ToString());
                }
                Logger.Log(Level.FULLDETAILS, sb.ToString());
            }
            catch (Exception err)
            {
                // Logged and swallowed, so the caller goes on as if the host had opened.
                Logger.Log(Level.CRITICAL_ERROR, "Error opening service host {0} - {1}", aServiceHost.Description.Name, err);
            }
        }

        private static void LogHostAction(ServiceHostBase aServiceHost, string aAction)
        {
            Logger.Log(Level.FULLDETAILS, "{0} ServiceHost {1}", aAction, aServiceHost.Description.Name);
        }

        // init MiAudio
        private void InitMiAUDIO()
        {
            // Each native step that does not return SUCCESS throws an InvalidOperationException
            // naming the call and its code, which Init catches. The folder check never throws; the
            // event handle and both logging setups must succeed before Init_App runs.
            VerifyMiSNInstalDirExists();

            SetEventHandleForMiAudioException();

            SetMiAUDIOLogging(m_iLogLevel);
            SetMiAudioConnectorLogging();

            // ****************
            PF_MiAUDIO_RC rc = PFMiAUDIO.Init_App();
            // Init_App runs in every transport mode; the calls that follow depend on the mode.
            if (rc != PF_MiAUDIO_RC.SUCCESS)
            {
                throw new InvalidOperationException("MiAudio InitApp has failed with code " + rc.ToString());
            }

            // if the WCF transport mode is set, we use WCF
            if (m_MiAudioTransportMode == PF_MIAUDIO_TRANSPORT_MODE.WCF)
            {
                // WCF mode uses Init; the phones themselves are opened later, per request, through
                // GetPhoneInstance.
                rc = PFMiAUDIO.Init();
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio Init has failed with code " + rc.ToString());
                }
            }
            // by default we use shared memories
            else if (m_MiAudioTransportMode == PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY)
            {
                // Shared memory mode needs InitService and then OpenAllSharedMemories, in that
                // order.
                rc = PFMiAUDIO.InitService();
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio InitService has failed with code " + rc.ToString());
                }

                // Should always be called after PFMiAUDIO.InitService()
                rc = PFMiAUDIO.OpenAllSharedMemories();
                if (rc != PF_MiAUDIO_RC.SUCCESS)
                {
                    throw new InvalidOperationException("MiAudio OpenAllSharedMemories has failed with code " + rc.ToString());
                }

                Logger.Log(Level.FULLDETAILS, "SoftphoneService::Start - SHAREDMEMORY service host started and listening");
            }
        }

        private void InitTransportMode()
        {
            string strDIR = string.Empty;

            // The string form of Registry.LocalMachine is its hive name, so keyName becomes the
            // full HKEY_LOCAL_MACHINE path. A missing value returns "0", and a missing key returns
            // null, which Convert.ToInt32 turns into 0. Either way the mode is SHAREDMEMORY. The
            // value must be stored as a string, and non-numeric text throws FormatException, which
            // ends Init.
            string strMiAudioTransportMode = (string)Registry.GetValue(Registry.LocalMachine + "\\SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN" + "\\" + "Common", "MiAudioTransportMode", "0");
            int iMiAudioTransportMode = Convert.ToInt32(strMiAudioTransportMode as string);
            // Example: "1" selects WCF, "2" selects LOCAL, and "7" falls through to SHAREDMEMORY.
            switch (iMiAudioTransportMode)
            {
                case 0:
                    m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY;
                    break;
                case 1:
                    m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.WCF;
                    break;
                case 2:
                    m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.LOCAL;
                    break;
                default:
                    m_MiAudioTransportMode = PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY;
                    break;
            }

            Logger.Log(Level.FULLDETAILS, "SoftphoneService::InitTransportMode - MiAUDIO transport mode set to {0}", m_MiAudioTransportMode);
        }

        private void InitLogger()
        {
            // init PF standard logger
            try
            {
                // Tries assemblyDir\Logs (CreateDirectory does nothing if it already exists); if
                // that throws, the current directory itself is used, with no Logs subfolder.
                m_strLogPath = pathToCurrAssembly;

                Directory.CreateDirectory(Path.Combine(m_strLogPath, "Logs"));
                m_strLogPath = Path.Combine(m_strLogPath, "Logs");
            }
            catch
            {
                m_strLogPath = Environment.CurrentDirectory;
            }

            // The managed log file sits in the same directory that SetMiAUDIOLogging later uses
            // for the native PF prefix.
            TextLogger logger = new TextLogger(Path.Combine(m_strLogPath, "MiAudioService.log"));

            // set to flat file format
            logger.UseFlatFileFormat = true;

            // We adding this so it reads the correct level and not the default level when starting up.
            if (!Int32.TryParse(ConfigurationManager.AppSettings["LoggingLevel"], out m_iLogLevel))
            {
                // A missing or non-numeric LoggingLevel setting falls back to FULLDETAILS.
                // Example: "4" sets the managed level to (Level)4, and at startup it also gives
                // the native PF_LOGGING_LEVEL.
                m_iLogLevel = (int)Level.FULLDETAILS;
            }

            // The medium is added before the level is set, so the startup line below is written to
            // the new file at the configured level.
            Logger.Detailed.AddLoggerMedium(logger);
            Logger.Detailed.LoggingLevel = (Level)m_iLogLevel;
            Logger.Log(Level.FULLDETAILS, "SoftphoneService::InitLogger - MiAUDIO Service Started, Logging level = {0}", m_iLogLevel);
        }

        private void StartVoiceStats()
        {
            // init local variable
            m_id.m_iPhoneID = 0;

            // is the voice stats is enabled
            try
            {
                // Stats are on only when flushVoiceStats equals "True" in any letter case; a
                // missing or other value leaves the timer idle and the native calculation off.
                if (string.Compare(ConfigurationManager.AppSettings["flushVoiceStats"], bool.TrueString, true) == 0)
                {
                    // enable the voice stats
                    PFMiAUDIO.SetVoiceStatsCalculationEnabled(ref m_id, true);

                    // read the time interval
                    int timeInterval = 0;
                    // The interval is in seconds and serves as both due time and period, e.g. "60"
                    // means the first flush after 60 s and then one every 60 s; a missing or
                    // non-numeric value gives 300.
                    if (!Int32.TryParse(ConfigurationManager.AppSettings["flushVoiceStatsInterval"], out timeInterval))
                    {
                        timeInterval = 300; // 5 minutes
                    }

                    // start the service
                    m_voiceStatsTimer.Change(TimeSpan.FromSeconds(timeInterval), TimeSpan.FromSeconds(timeInterval));
                }
            }
            catch(Exception err)
            {
                // Any failure here leaves the service running without voice stats.
                Logger.Log(Level.CRITICAL_ERROR, "SoftphoneService::StartVoiceStats - {0} {1}", err, err.StackTrace);
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. It reads the stats for m_id; on a non-success
        /// code it logs and skips this round only, and the timer keeps firing.
        /// </summary>
        private void flushVoiceStats(object state)
        {
            PF_VOICE_STATS pf_voice_stats = new PF_VOICE_STATS();
            PF_MiAUDIO_RC result = PFMiAUDIO.GetVoiceStats(ref m_id, ref pf_voice_stats);
            if (result != PF_MiAUDIO_RC.SUCCESS)
            {
                Logger.Log(Level.CRITICAL_ERROR, "SoftphoneInstance::flushVoiceStats - GetVoiceStats returned error " + result.ToString());
                return;
            }

            // Each round writes one block framed by start and end banners at INFORMATIONAL_MESSAGE
            // level.
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "+++++++++++++++++++++++++++++ Starting Voice Stats +++++++++++++++++++++++++++++");
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Avg send delay = {0} ms", pf_voice_stats.m_avgCrossConnectTXDelay);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Max send delay = {0} ms", pf_voice_stats.m_maxCrossConnectTXDelay);

            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Avg receive delay = {0} ms", pf_voice_stats.m_avgCrossConnectRXDelay);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Max receive delay = {0} ms", pf_voice_stats.m_maxCrossConnectRXDelay);

            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Lost packet count = {0}", pf_voice_stats.m_packetLossCount);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Avg bytes lost = {0}", pf_voice_stats.m_avgBytesLost);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Max consecutive packet drop count = {0}", pf_voice_stats.m_maxConsecutivePacketDrop);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "5+ consecutive packet drop count = {0}", pf_voice_stats.m_5PlusConsecutivePacketDrop);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "10+ consecutive packet drop count = {0}", pf_voice_stats.m_10PlusConsecutivePacketDrop);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Avg bytes in queue = {0}", pf_voice_stats.m_avgBytesInQueue);

            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Avg TX send execution time = {0} ms", pf_voice_stats.m_avgTXDelay);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Max TX send execution time = {0} ms", pf_voice_stats.m_maxTXDelay);

            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Avg RX delay time = {0} ms", pf_voice_stats.m_avgRXDelay);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "Max RX delay time = {0} ms", pf_voice_stats.m_maxRXDelay);
            Logger.Log(Level.INFORMATIONAL_MESSAGE, "+++++++++++++++++++++++++++++ Ending Voice Stats +++++++++++++++++++++++++++++");
        }

        private void Run()
        {
            // Each pass waits up to 1000 ms on the event, so the loop checks about once a second
            // but wakes at once when the event is set. If the event is set while m_stopCalled is
            // false, the native library signalled an exception, and the process is killed without
            // Stop. If Stop set it, the flag is already true and the loop ends.
            while (!m_stopCalled)
            {
                // check us MiAUDIOException event occur
                bool bMiAudioExceptionEventIsSet = m_eventHandleForMiAudioException.WaitOne(1000);
                if (bMiAudioExceptionEventIsSet && !m_stopCalled)
                {
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::Run - MiAUDIO EXCEPTION OCCURED, SERVICE IS NOW EXITING AND WILL BE RESTARTED IN 5 SECONDS !!!");
                    Process.GetCurrentProcess().Kill();
                }

                // The service status is read fresh each pass. A StopPending status seen before
                // Stop has run, e.g. after AttemptStop's request, makes Stop run on this thread,
                // which sets the flag and ends the loop.
                using (ServiceController sc = new ServiceController(m_servicName))
                {
                    if (sc.Status == ServiceControllerStatus.StopPending && !m_stopCalled)
                    {
                        Stop();
                    }
                }
            }

            // Reached only after m_stopCalled becomes true.
            Logger.Log(Level.FULLDETAILS, "SoftphoneService::Run - main thread exited");
        }

        private void SetMiAudioTrustedAppParams()
        {
            try
            {
               // Fills only the application name before passing the parameters to
               // InitTrustedAppParam; a non-success code is thrown and then caught below, so
               // callers never see the failure.
               PF_MiAUDIO_TRUSTEDAPP_PARAMS TrustedAppParams = new PF_MiAUDIO_TRUSTEDAPP_PARAMS();
               TrustedAppParams.m_strApplicationName = mApplicationName;

               //Set TrustedAppParams
               PF_MiAUDIO_RC result = PFMiAUDIO.InitTrustedAppParam(TrustedAppParams);
               if (result != PF_MiAUDIO_RC.SUCCESS)
               {
                  throw new InvalidOperationException("MiAudio InitTrustedAppParam has failed with code " + result.ToString());
               }

               Logger.Log(Level.FULLDETAILS, "SoftphoneService::Successfully set MiAUDIO Trusted appName: [{0}]", mApplicationName);
            }
            catch(Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "Failed to set MiAudio Trusted Application parameters: {0}-{1}", err.Message, err.StackTrace);
            }
        }

        private void SetEventHandleForMiAudioException()
        {
            // set the event handle used to check MiAUDIO exception
            PF_MiAUDIO_RC rc = PFMiAUDIO.SetMiAudioExceptionEventHandle(m_eventHandleForMiAudioException.SafeWaitHandle.DangerousGetHandle().ToInt32());
            if (rc != PF_MiAUDIO_RC.SUCCESS)
            {
                throw new InvalidOperationException("MiAudio SetEventHandleForMiAudioException has failed with code " + rc.ToString());
            }
        }

        private void SetMiAUDIOLogging(int logLevel)
        {
            PF_MiAUDIO_FILENAME filename = new PF_MiAUDIO_FILENAME();
            // The native log prefix is m_strLogPath\PF; it is set again on every call, before the
            // level.
            filename.m_strFILENAME = Path.Combine(this.m_strLogPath, "PF");

            // Set MiAudio logging file prefix
            PF_MiAUDIO_RC rc = PFMiAUDIO.InitLogging(ref filename);

            if (rc != PF_MiAUDIO_RC.SUCCESS)
            {
                //Some internal MioAudio failure
                throw new InvalidOperationException("MiAudio InitLogging has failed with code " + rc.ToString());
            }

            rc = PF_MiAUDIO_RC.SUCCESS;
            // Mapping: 2 or 3 gives ERRORS_LEVEL, 4 gives PF_LOGGING_LEVEL, and every other value,
            // including 0, 1 and out-of-range numbers, gives HIEARCHICAL_TRAFFIC_LEVEL.
            switch (logLevel)
            {
                case 2:
                case 3:
                    rc = PFMiAUDIO.InitLoggingLevel(PF_MIAUDIO_LOGGING_LEVEL.ERRORS_LEVEL);
                    break;
                case 4:
                    rc = PFMiAUDIO.InitLoggingLevel(PF_MIAUDIO_LOGGING_LEVEL.PF_LOGGING_LEVEL);
                    break;
                default:
                    rc = PFMiAUDIO.InitLoggingLevel(PF_MIAUDIO_LOGGING_LEVEL.HIEARCHICAL_TRAFFIC_LEVEL);
                    break;
            }

            if (rc != PF_MiAUDIO_RC.SUCCESS)
            {
                //Some internal MioAudio failure
                throw new InvalidOperationException("MiAudio InitLoggingLevel has failed with code " + rc.ToString());
            }
        }

        private void SetMiAudioConnectorLogging()
        {
            // Always assemblyDir\Logs, even when InitLogger fell back to the current directory.
            string logdir = Path.Combine(pathToCurrAssembly, "Logs");

            // set log filename
            PF_MiAUDIO_FILENAME filename = new PF_MiAUDIO_FILENAME();
            filename.m_strFILENAME = Path.Combine(logdir, "PFMiAudioConnector.log");

            // InitMiAudioConnectorLogging
            PF_MiAUDIO_RC rc = PFMiAUDIO.InitMiAudioConnectorLogging(ref filename);

            if (rc != PF_MiAUDIO_RC.SUCCESS)
            {
                throw new InvalidOperationException("MiAudio SetMiAudioConnectorLogging has failed with code " + rc.ToString());
            }
        }

        private void VerifyMiSNInstalDirExists()
        {
            string m_misnInstalDir = null;
            try
            {
                // A missing setting yields null and the folder step is skipped.
                m_misnInstalDir = Convert.ToString(ConfigurationManager.AppSettings["MiSNInstalDir"]);
            }
            catch(Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "SoftphoneService::isMiSNInstalDirExist - {0} {1}", err, err.StackTrace);
            }

            // An existing folder is left alone. A creation failure, including the one an empty
            // setting causes, is logged only, so this method never stops InitMiAUDIO.
            if (m_misnInstalDir != null)
                try
                {
                    if (!Directory.Exists(m_misnInstalDir))
                    {
                        Directory.CreateDirectory(m_misnInstalDir);
                    }
                }
                catch(Exception err)
                {
                    Logger.Log(Level.CRITICAL_ERROR, "SoftphoneService::isMiSNInstalDirExist - {0} {1}", err, err.StackTrace);
                }
        }
        #endregion Service Methods

        public void ShouldRemoveMiAudio80_DLL2config()
        {
            // Read this PowerShell message for these GUID.
            // (New-Object -Com WindowsInstaller.Installer).ProductsEx("", "", 7) | % {
            //    $product = "" | Select-Object Name, Version, ProductCode
            //    $product.Name = $_.InstallProperty("InstalledProductName")
            //    $product.Version = $_.InstallProperty("VersionString")
            //    $product.ProductCode = $_.InstallProperty("ProductCode")
            //    $product
            // }

            const string WINDOWS_XP = "5.1";
            const string WINDOWS_2003 = "5.2";
            // Product codes given to MsiQueryProductState; the 5.1 branch checks the first and
            // third, the 5.2 branch the second and fourth.
            const string VC_2005_REDIST_SP1_X86_UPDATE = "{A49F249F-0C91-497F-86DF-B2585E8E76B7}";
            const string VC_2010_REDIST_SP1_X86 = "{6E8E85E8-CE4B-4FF5-91F7-04999C9FAE6A}";
            const string VC_481012d13a103f47a9bf89a71e60d5f9 = "{7299052B-02A4-4627-81F2-1818DA5D550D}";
            const string VC_a2c3bcb4e86c4ec7b7f6b9f70d19ee77 = "{071C9B48-7C32-4621-A0AC-3F809523288F}";

            try
            {
                // Only major.minor is compared, so the cleanup runs only on versions "5.1" and
                // "5.2"; every other OS does nothing.
                string osVersion = string.Format("{0}.{1}", Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);

                if (osVersion == WINDOWS_XP)
                {
                    // A product counts as installed only when its state is INSTALLSTATE_DEFAULT.
                    // If neither product is installed, the config file is deleted. Otherwise it is
                    // deleted only when two or more VC++ 2005 uninstall entries exist, e.g. one
                    // product installed plus two entries still leads to deletion.
                    if ((MsiQueryProductState(VC_2005_REDIST_SP1_X86_UPDATE) != INSTALLSTATE.INSTALLSTATE_DEFAULT) // Not installed
                        && (MsiQueryProductState(VC_481012d13a103f47a9bf89a71e60d5f9) != INSTALLSTATE.INSTALLSTATE_DEFAULT)) // Is Not installed
                    {
                        deleteMiAudio80_DLLconfig();
                    }
                    else
                    {
                        int numOfVC2005Installed = getNumOfVC2005Installed();
                        if (numOfVC2005Installed >= 2)
                        {
                            Logger.Log(Level.FULLDETAILS, "SoftphoneService::ShouldRemoveMiAudio80_DLL2config - Two versions of VC++ 2005 found.");
                            deleteMiAudio80_DLLconfig();
                        }
                    }
                }
                else if (osVersion == WINDOWS_2003)
                {
                    // Same rule as the 5.1 branch, using the other two product codes.
                    if ((MsiQueryProductState(VC_2010_REDIST_SP1_X86) != INSTALLSTATE.INSTALLSTATE_DEFAULT) // Not installed
                        && (MsiQueryProductState(VC_a2c3bcb4e86c4ec7b7f6b9f70d19ee77) != INSTALLSTATE.INSTALLSTATE_DEFAULT)) // Is Not installed
                    {
                        deleteMiAudio80_DLLconfig();
                    }
                    else
                    {
                        int numOfVC2005Installed = getNumOfVC2005Installed();
                        if (numOfVC2005Installed >= 2)
                        {
                            Logger.Log(Level.FULLDETAILS, "SoftphoneService::ShouldRemoveMiAudio80_DLL2config - Two versions of VC++ 2005 found.");
                            deleteMiAudio80_DLLconfig();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Failures are logged and not rethrown, so ThreadProc still goes on to Init.
                Logger.Log(Level.CRITICAL_ERROR, "{0} - {1}", "ShouldRemoveMiAudio80_DLL2config", err);
            }
        }

        private void deleteMiAudio80_DLLconfig()
        {
            try
            {
                // The file is looked for only in the directory of the running assembly.
                string FullFileName = Path.Combine(pathToCurrAssembly, FileToDelete);
                bool isFileExist = File.Exists(FullFileName);

                Logger.Log(Level.FULLDETAILS, string.Format("FileName: [{0}], Found: [{1}]", FullFileName, isFileExist));
                if (isFileExist)
                {
                    Logger.Log(Level.FULLDETAILS, string.Format("Attempting to delete FileName: [{0}]", FullFileName));
                    // Deleted only when present, so a missing file is not an error; a failed
                    // delete is logged and swallowed.
                    File.Delete(FullFileName);
                }
            }
            catch (Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "{0} - {1}", "deleteMiAudio80_DLLconfig", err);
            }
        }

        private int getNumOfVC2005Installed()
        {
            int numOfVC2005Installed = 0;
            try
            {
                // Walks each subkey of the machine Uninstall key. If the key cannot be opened or
                // read, the exception is caught and the count reached so far, possibly 0, is
                // returned.
                RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall");
                string[] mapBaseKeyNames = rKey.GetSubKeyNames();
                foreach (string mapBaseKeyName in mapBaseKeyNames)
                {
                    RegistryKey productKey = rKey.OpenSubKey(mapBaseKeyName);
                    // Subkeys with no values or no DisplayName are skipped.
                    if ((productKey != null) && (productKey.ValueCount > 0)) // Found product key
                    {
                        object objVal = productKey.GetValue("DisplayName");
                        if (objVal != null)
                        {
                            string value = Convert.ToString(objVal);
                            // A case-sensitive substring test, so every entry whose name contains
                            // this text is counted.
                            if (value.Contains("Microsoft Visual C++ 2005 Redistributable"))
                            {
                                numOfVC2005Installed++;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "{0} - {1}", "getNumOfVC2005Installed", err);
            }

            return numOfVC2005Installed;
        }

        #region SoftphoneInstances functions
        public static SoftphoneInstance GetPhoneInstance(PhoneConnection connection, string strDN,
            string strIPPBX, string strRegCode, string strReplacementCode, bool useQoS, int phoneId)
        {
            Logger.Log(Level.FULLDETAILS, "SoftphoneService::GetPhoneInstance - Received request to open phone {0} at {1}", strDN, strIPPBX);

            SoftphoneInstance instance = null;
            // The pair (DN, IP PBX) is the identity: requests that repeat both values share one
            // native phone.
            KeyValuePair<string, string> key = new KeyValuePair<string, string>(strDN, strIPPBX);

            // The check, OpenPhone and Add all happen under one lock, so two concurrent requests
            // for the same pair end up with a single instance; a slow open also holds up every
            // other request. If OpenPhone throws, nothing is added and the exception reaches the
            // caller.
            lock (m_instances)
            {
                if (m_instances.ContainsKey(key) == false)
                {
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::GetPhoneInstance - Phone {0} at {1} not already open... opening", strDN, strIPPBX);
                    instance = new SoftphoneInstance();
                    instance.OpenPhone(strDN, strIPPBX, strRegCode, strReplacementCode, useQoS, phoneId);

                    m_instances.Add(key, instance);
                }
                else
                {
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::GetPhoneInstance - Phone {0} at {1} already open... returning existing instance", strDN, strIPPBX);
                    // The registration code, replacement code, QoS flag and phone ID of this
                    // request are not applied to an existing instance.
                    instance = m_instances[key];
                }
            }

            return instance;
        }

        /// <summary>
        /// Because you can't instantiate the phone via WCF, we need to tell the PhoneConnection class to close us.
        /// </summary>
        public static void DisconnectPhoneInstance(string dn, string ipPBX)
        {
            // The PhoneConnection is built only to carry the DN and PBX into the key lookup.
            DisconnectPhoneInstance(new PhoneConnection(dn, ipPBX));
        }


        public static void DisconnectPhoneInstance(PhoneConnection connection)
        {
            // The entry is removed before ClosePhone, so it leaves the table even if closing
            // throws. A single call closes the phone for every caller sharing the pair, and an
            // unknown pair does nothing.
            lock (m_instances)
            {
                Logger.Log(Level.FULLDETAILS, "SoftphoneService::DisconnectPhoneInstance - Phone {0} at {1} has requested to be closed", connection.DN, connection.IPPBX);

                KeyValuePair<string, string> key = new KeyValuePair<string, string>(connection.DN, connection.IPPBX);
                if (m_instances.ContainsKey(key))
                {
                    SoftphoneInstance instance = m_instances[key];

                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::DisconnectPhoneInstance - Phone {0} at {1} has a reference count of 0... closing", connection.DN, connection.IPPBX);
                    m_instances.Remove(key);
                    instance.ClosePhone();
                }
            }
        }
        #endregion SoftphoneInstances functions

        // this method alllows the PFVoipService to trap the MiAudio instrustion when hang up
        public void TrapMiAudioOnHangUp()
        {
            try
            {
                // get trap on hang up from registry
                string strTrapOnHangUp = string.Empty;
                // Read fresh on each command, with the same key path rule as InitTransportMode.
                string strTrapMiAudioOnHangUp = (string)Registry.GetValue(Registry.LocalMachine + "\\SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN" + "\\" + "Common", "TrapMiAudioOnHangUp", "0");
                // Arms the trap only when the value is exactly 183729; the default "0" or any
                // other number just logs and returns. Conversion or native failures are caught and
                // logged.
                if (Convert.ToInt32(strTrapMiAudioOnHangUp as string) == MIAUDIO_TRAP_CODE_ON_HANGUP)
                {
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::TrapMiAudioOnHangUp - Registry key correctly set, trapping MiAudio on Hang up...");
                    PF_MiAUDIO_RC rc = PFMiAUDIO.setMiAudioTrapOnHangUp();
                    if (rc != PF_MiAUDIO_RC.SUCCESS)
                    {
                        throw new InvalidOperationException("MiAudio TrapMiAudioOnHangUp has failed with code " + rc.ToString());
                    }                    
                }
                else
                {
                    Logger.Log(Level.FULLDETAILS, "SoftphoneService::TrapMiAudioOnHangUp - Registry key NOT correctly set, trapping MiAudio on Hang up aborted !!");
                }
            }
            catch(Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "SoftphoneService::Init - {0}", err.StackTrace);
            }
        }

        public void ShowPhoneUI()
        {
            SoftphoneInstance instance = null;
            // Takes the first value in the dictionary's enumeration order under the lock, then
            // calls ShowPhoneUI outside it; with no instances nothing happens.
            lock (m_instances)
            {
                if (m_instances.Values.Count > 0)
                {
                    instance = m_instances.Values.ElementAt(0);
                }
            }

            // if we found on existing instance... then use it to show the phonUI 
            if(instance != null)
            {
                instance.ShowPhoneUI();
            }
        }

        /// <summary>
        /// Stops the service: closes the phone instances or the shared memories, then destroys MiAudio.
        /// </summary>
        public void Stop()
        {
            string functionName = "SoftphoneService::Stop";

            try
            {
                // Set first, so that the Run and client-watcher loops end and Run does not treat
                // the event set below as a native exception.
                m_stopCalled = true;
                Logger.Log(Level.FULLDETAILS, "{0} - MiAudioEmulationService is now stopping...", functionName);

                // if WCF then close hosts and instances
                if (m_MiAudioTransportMode == PF_MIAUDIO_TRANSPORT_MODE.WCF)
                {
                    // stop all the phone instances
                    if (m_instances != null)
                    lock (m_instances)
                    {
                        // Each ClosePhone runs in its own try, so one failure does not keep the
                        // rest open; the table is then cleared.
                        foreach (SoftphoneInstance instance in m_instances.Values)
                        {
                            // stop the phone instance
                            try
                            {
                                instance.ClosePhone();
                            }
                            catch (Exception err)
                            {
                                Logger.Log(Level.CRITICAL_ERROR, "{0} - {1}", functionName, err.StackTrace);
                            }
                        }

                        // clear the phone instances list
                        m_instances.Clear();
                    }
                    Logger.Log(Level.FULLDETAILS, "{0} - All softphone instances stopped.", functionName);

                    // stop the host
                    if (m_host != null)
                    {
                        try
                        {
                            // Close waits for a graceful shutdown; if it throws, Abort forces the
                            // host down.
                            m_host.Close();
                        }
                        catch (Exception err)
                        {
                            Logger.Log(Level.CRITICAL_ERROR, "{0} - {1}", functionName, err);
                            m_host.Abort();
                        }
                    }
                }
                // if shared memory then stop the service
                else if (m_MiAudioTransportMode == PF_MIAUDIO_TRANSPORT_MODE.SHAREDMEMORY)
                {
                    Logger.Log(Level.FULLDETAILS, "{0} - MiAudioEmulationService is now closing all shared memories...", functionName);

                    // A failure here is only logged; Destroy still runs.
                    PF_MiAUDIO_RC rc = PFMiAUDIO.CloseAllSharedMemories();
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        Logger.Log(Level.FULLDETAILS, "{0} - MiAudioEmulationService successfully closed all SharedMemories.", functionName);
                    }
                    else
                    {
                        Logger.Log(Level.CRITICAL_ERROR, "{0} - MiAudio CloseAllSharedMemories has failed with code " + rc.ToString(), functionName);
                    }
                }

                // PFMiAUDIO destroy
                Logger.Log(Level.FULLDETAILS, "{0} - MiAudioEmulationService is now calling destroy...", functionName);

                // stop the voice stats timer
                if (m_voiceStatsTimer != null)
                {
                    // Disposing the timer before Destroy stops further scheduled flushVoiceStats
                    // calls into the library.
                    m_voiceStatsTimer.Dispose();
                }

                // Destroy runs in every transport mode, after the mode-specific teardown.
                PF_MiAUDIO_RC result = PFMiAUDIO.Destroy();
                if(result == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.FULLDETAILS, "{0} - MiAudioEmulationService successfully called destroy...", functionName);
                }
                else
                {
                    Logger.Log(Level.FULLDETAILS, "{0} - MiAudio destroy has failed with code " + result.ToString(), functionName);
                }

                // stop monitoring MiAUDIO exception
                if (m_eventHandleForMiAudioException != null)
                {
                    // Wakes Run's wait at once; because m_stopCalled is already true, Run exits
                    // instead of killing the process.
                    m_eventHandleForMiAudioException.Set();
                }
            }
            catch (Exception err)
            {
                // An exception skips the remaining steps, and it is logged rather than rethrown.
                Logger.Log(Level.CRITICAL_ERROR, "{0} - Threw exception : {1} \n {2}", functionName, err.Message, err.StackTrace);
            }
        }

        private void AttemptStop()
        {
            string functionName = "SoftphoneService::AttemptStop";

            Logger.Log(Level.FULLDETAILS, "{0} - Received request to stop from the Updater service", functionName);

            // This return code is taken to mean a call is in progress, and the stop is refused;
            // any other code allows it.
            if (PFMiAUDIO.GetIsCallOnGoing() == PF_MiAUDIO_RC.SYNTAX_WAS_OK_BUT_FUNCTION_REFUSES_TO_RUN)
            {
                Logger.Log(Level.CRITICAL_ERROR, "{0} - Cannot stop as there is an active call", functionName);
                return;
            }

            // there is no on going call, then service can be stopped
            try
            {
                Logger.Log(Level.FULLDETAILS, "{0} - No active call. Stopping ...", functionName);

                // Asks the Service Control Manager to stop the service; Run then sees StopPending
                // within about a second and calls Stop.
                ServiceController sc = new ServiceController(m_servicName);
                sc.Stop();

                Logger.Log(Level.FULLDETAILS, "{0} - Service successfully stopped.", functionName);
            }
            catch (Exception err)
            {
                Logger.Log(Level.CRITICAL_ERROR, "{0} - {1}", functionName, err);
            }
        }
        #endregion Methods
    }
}
