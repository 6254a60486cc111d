/*
 * Starts the MiTAI engine through the active adaptor, passing it a log folder and a cache folder
 * that it builds and creates under the configured settings directories. Once start-up succeeds,
 * the local IP address is set and a background watcher thread is started. The watcher waits on an
 * event whose native handle was given to the adaptor; when that event fires, the session marks
 * itself uninitialised and raises HotRestartTriggered. IsInitialised is the shared flag: Init sets
 * it, SignalHotRestart and a successful shutdown clear it, and the watcher loop ends once it is
 * false.
 */
using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiSession
    {
        #region Constructor

        /// <summary>
        /// Static, so every session shares one event and one native handle. Auto-reset means each
        /// signal wakes a single WaitOne and then resets itself.
        /// </summary>
        private static System.Threading.AutoResetEvent dllReloadEvent = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// Guards only the already-initialised check and the engine init call, so two concurrent
        /// Init calls cannot both reach PF_SXInit.
        /// </summary>
        private object sessionLock = new object();
        /// <summary>
        /// Keeps the watcher loop running. The watcher sets it to true when it starts, and a
        /// successful shutdown sets it to false.
        /// </summary>
        private bool watchForReloads;

        public MitaiSession()
        {
            // Passed to PF_SXInit as its last argument on every init.
            this.MaxMediaServers = 250;
        }

        #endregion

        #region Properties

        public bool IsInitialised { get; set; }

        public int MaxMediaServers { get; set; }

        #endregion
        
        #region Methods

        public bool Init()
        {
            try
            {
                lock(sessionLock)
                {
                    // When the session is already initialised, the early return also skips
                    // SetLocalIpAddress and StartDllReloadMonitor, so repeat calls do not start a
                    // second watcher thread.
                    if(this.IsInitialised)
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)), "MiTAI is already initialized");
                        return true;
                    }

                    this.InitMitai();
                }
                // This runs outside the lock. It does nothing if InitMitai left IsInitialised
                // false.
                this.SetLocalIpAddress();
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)), "FAILED TO INITIALIZE MITAI: {0} {1}", ex.Message, ex.StackTrace);
                this.IsInitialised = false;
            }
            // Runs even after an exception, but the catch has already cleared IsInitialised, so
            // the monitor returns at once and no watcher starts.
            this.StartDllReloadMonitor();
            return this.IsInitialised;
        }

        private void InitMitai()
        {
            string logFolder  = GetLogFolder();
            string cacheFolder = GetCacheFolder();
            // Both folders are resolved and created before the call. Any return code other than
            // the two handled cases leaves the session uninitialised without throwing.
            jaltaRen.Interfaces.MiTAI.MITAI_RETURN_CODE retCode = MitaiAdaptor.ActiveAdaptor.PF_SXInit(MiTAIEngine.IsResilient, MiTAIEngine.SSLSecurityEnabled, logFolder, cacheFolder, MaxMediaServers);
            switch(retCode)
            {
                case Interfaces.MiTAI.MITAI_RETURN_CODE.SX_OK:
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)), "Mitai initialized");
                    this.IsInitialised = true;
                    break;
                // The engine already running counts as success, so the session can take over an
                // engine started elsewhere.
                case Interfaces.MiTAI.MITAI_RETURN_CODE.SXERR_ALREADY_INITIALIZED:
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)), "MiTAI already initialized");
                    this.IsInitialised = true;
                    break;
                default:
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)), "Failed to initialise MiTAI: {0}", retCode);
                    this.IsInitialised = false;
                    break;
            }

        }

        private void SetLocalIpAddress()
        {
            if(this.IsInitialised)
            {
                MiTAIEngine.SetMitaiLocalIPAddress();
            }
        }

        #region MITAI Dll Monitoring

        private void StartDllReloadMonitor()
        {
            if (this.IsInitialised == false)
                return;

            // The adaptor must hold the event handle before the watcher starts waiting, or an
            // exception report raised in between would have no event to signal.
            MitaiAdaptor.ActiveAdaptor.PF_SetReportMitaiHadAnExceptionHandle(BuildEventHandle(dllReloadEvent));
            System.Threading.Thread t = new System.Threading.Thread(this.RunDllReloadWaitThread);
            t.IsBackground = true;
            t.Name = "Mitai DLL Hot Restart Watcher";
            t.Start();
        }

        /// <summary>
        /// Passes the OS handle of the wait handle as an int, which is the form
        /// PF_SetReportMitaiHadAnExceptionHandle takes.
        /// </summary>
        private static int BuildEventHandle(System.Threading.WaitHandle resetEvent)
        {
            int handle = resetEvent.SafeWaitHandle.DangerousGetHandle().ToInt32();
            return handle;
        }

        #endregion

        /// <summary>
        /// Builds DataDir\ResilientCache\&lt;entry assembly name&gt; and creates each level if it
        /// is missing. For example, DataDir "D:\Data\" and DataDir "D:\Data" both give
        /// "D:\Data\ResilientCache\MyApp". An empty DataDir makes the index -1 and throws, and the
        /// catch handles it.
        /// </summary>
        private static string GetCacheFolder()
        {
            string cacheFolder = string.Empty;
            try
            {
                string dataLocation = jaltaRen.BAL.Settings.Common.DataDir;
                if (dataLocation[dataLocation.Length - 1] == '\\')
                {
                    cacheFolder = string.Format("{0}ResilientCache", dataLocation);
                }
                else
                {
                    cacheFolder = string.Format("{0}\\ResilientCache", dataLocation);
                }

                if(!System.IO.Directory.Exists(cacheFolder))
                {
                    System.IO.Directory.CreateDirectory(cacheFolder);
                }

                // Throws NullReferenceException when there is no entry assembly, and the catch
                // then uses the fallback path.
                string appname = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
                cacheFolder = string.Format("{0}\\{1}", cacheFolder, appname);
                if (!System.IO.Directory.Exists(cacheFolder))
                {
                    System.IO.Directory.CreateDirectory(cacheFolder);
                }

            }
            catch (Exception ioe)
            {
                // The fallback is the folder that holds the entry assembly, cut at the last
                // backslash. With no entry assembly, "c:\TEMP\" is cut to "c:\TEMP". This folder
                // is not created here.
                System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                string entryLocation = entryAssembly != null ? entryAssembly.Location : @"c:\TEMP\";
                if (entryLocation != null)  cacheFolder = entryLocation.Substring(0, entryLocation.LastIndexOf('\\'));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)),"Exception while trying to get cache folder: {0}", ioe.Message);
            }
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)),"Resilient Cache location:[{0}]", cacheFolder);
            return cacheFolder;
        }

        /// <summary>
        /// Same layout as the cache folder, giving LogsDir\Elderix\&lt;entry assembly name&gt;, with
        /// the same fallback to the executable's folder.
        /// </summary>
        private static string GetLogFolder()
        {
            string logFolder = string.Empty;
            try
            {
                // An empty LogsDir throws here in the same way and takes the fallback path.
                string logLocation = jaltaRen.BAL.Settings.Common.LogsDir;
                if (logLocation[logLocation.Length - 1] == '\\')
                {
                    logFolder = string.Format("{0}Elderix", logLocation);
                }
                else
                {
                    logFolder = string.Format("{0}\\Elderix", logLocation);
                }
                if (!System.IO.Directory.Exists(logFolder))
                {
                    System.IO.Directory.CreateDirectory(logFolder);
                }

                string appname = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
                logFolder = string.Format("{0}\\{1}", logFolder, appname);
                if(!System.IO.Directory.Exists(logFolder))
                {
                    System.IO.Directory.CreateDirectory(logFolder);
                }

            }
            catch (Exception ioe)
            {
                System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                string entryLocation = entryAssembly != null ? entryAssembly.Location : @"c:\TEMP\";
                if (entryLocation != null) logFolder = entryLocation.Substring(0, entryLocation.LastIndexOf('\\'));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)), "Exception while getting cache folder: {0} {1}", ioe.Message, ioe.StackTrace);
            }
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)),"Mitai Log location:[{0}]", logFolder);
            return logFolder;
        }

        public void ShutdownMitaiConnector()
        {
            // When the return code is not SX_OK this throws before any state changes, so
            // IsInitialised stays true and the watcher keeps running.
            jaltaRen.Interfaces.MiTAI.MITAI_RETURN_CODE retCode = MitaiAdaptor.ActiveAdaptor.PF_SXShutdown();
            if (retCode != Interfaces.MiTAI.MITAI_RETURN_CODE.SX_OK)
            {
                throw new System.Exception(string.Format("Unable to terminate MiTAI; Error: {0}", retCode));
            }
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiSession)),"MiTAI SHUTDOWN SUCCESSFUL");
            // Together with clearing IsInitialised, this makes the watcher loop end within about
            // one second, at its next wait timeout.
            this.watchForReloads = false;
            this.IsInitialised = false;
        }

        #endregion

        #region Events

        public event MitaiHotRestartTriggeredEvent HotRestartTriggered;
        private void InvokeHotRestartEvent(MitaiHotRestartEventArgs args)
        {
            if (this.HotRestartTriggered != null)
            {
                this.HotRestartTriggered(this, args);
            }
        }

        /// <summary>
        /// Waits at most 1000 ms at a time, so changes to the flags are seen within about a second.
        /// A signal calls SignalHotRestart, which clears IsInitialised, so the loop runs once more
        /// and then ends. After a hot restart, Init must be called again to get a new watcher.
        /// </summary>
        private void RunDllReloadWaitThread()
        {
            this.watchForReloads = true;
            while (this.watchForReloads && this.IsInitialised)
            {
                if (dllReloadEvent.WaitOne(1000))
                {
                    this.SignalHotRestart();
                }
            }
        }

        /// <summary>
        /// Public, so callers can force the same path that the watcher takes. Handlers run on the
        /// calling thread, which is the background watcher when the event is signalled.
        /// </summary>
        public void SignalHotRestart() 
        {
            this.IsInitialised = false;
            InvokeHotRestartEvent(new MitaiHotRestartEventArgs(DateTime.Now));
        }

        #endregion

    }

}
