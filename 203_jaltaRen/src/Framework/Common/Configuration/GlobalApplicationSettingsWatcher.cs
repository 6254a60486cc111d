/*
 * Process-wide singleton that holds the list of global settings, loads them from a shared XML
 * file, and reloads when a file watcher reports that the file was written or created. Loading
 * splits entries by section group. appSettings entries for this application rewrite matching keys
 * in the executable's or web application's own config file, and all other entries are merged into
 * the in-memory list that the settings provider reads. StartMonitoring has to run first: it
 * performs the initial load and then sets up the watcher. The list is guarded by mFileLockSync,
 * while singleton creation and start/stop share mStartStopSync.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;

using jaltaRen.Framework.Common.FileWatcher;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Configuration
{
    public class GlobalApplicationSettingsWatcher
    {
        #region Fields

        /// <summary>
        /// Guards mApplicationSettings for reads, writes and the whole of a reload, including the
        /// sleeps inside it.
        /// </summary>
        private static readonly object mFileLockSync = new object();
        /// <summary>
        /// Shared by the Instance getter and by StartMonitoring and StopMonitoring.
        /// </summary>
        private static readonly object mStartStopSync = new object();
        /// <summary>
        /// A bare file name; the GlobalApplicationSettingsFile getter turns it into a full path on
        /// first use.
        /// </summary>
        private const string DefaultGlobalApplicationSettingsFile = "GlobalApplicationSettings.config";
        private const string AppSettings = "appSettings";
        private static GlobalApplicationSettingsWatcher mInstance = null;
        private string mGlobalApplicationSettingsFile;
        private FileWatcher.WatcherEx mWatcherEx;
        /// <summary>
        /// Pause between attempts when setting up the watcher fails; SetupMonitoring retries at
        /// this interval with no limit.
        /// </summary>
        private TimeSpan mWaitTime = new TimeSpan(hours: 0, minutes: 0, seconds: 20);
        /// <summary>
        /// OnFileChanged also drops any event that arrives within this span of the last completed
        /// load.
        /// </summary>
        private TimeSpan mFileChangedThreshold = new TimeSpan(hours: 0, minutes: 0, seconds: 5); // To eliminate mulitple events raised per one single file updation event
        /// <summary>
        /// Set only after a successful load. It stays MinValue until then, which lets the very
        /// first load skip its delay.
        /// </summary>
        private DateTime mLastFileChangedTime = DateTime.MinValue;
        /// <summary>
        /// Set once the initial load and watcher setup finish and cleared by StopMonitoring;
        /// LogAppSettings uses it to tell the first load from later ones.
        /// </summary>
        private bool mIsStarted = false;
        /// <summary>
        /// True only while a watcher has been started; StartMonitoring and StopMonitoring check it
        /// before taking the lock.
        /// </summary>
        private bool mIsMonitoring = false;
        private readonly ApplicationSettingsCollection mApplicationSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the only instance is the one built by Instance. The entry assembly can be
        /// null, in which case the process name is used; if both lookups throw, the name stays
        /// "Unknown".
        /// </summary>
        private GlobalApplicationSettingsWatcher()
        {
            mGlobalApplicationSettingsFile = DefaultGlobalApplicationSettingsFile;

            string lApplicationName = "Unknown";
            try
            {
                System.Reflection.Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
                lApplicationName = ass != null ? ass.GetName().Name : System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "GlobalApplicationSettingsWatcher error during creation. Unable to set application name. Error = {0}", ex);
            }
            ApplicationName = lApplicationName;
            mApplicationSettings = new ApplicationSettingsCollection();

            Logger.Log(this, Level.Verbose, "GlobalApplicationSettingsWatcher created for application {0}", lApplicationName);
        }

        #endregion

        #region Properties

        public static GlobalApplicationSettingsWatcher Instance
        {
            get
            {
                // The lock makes concurrent first calls build a single instance, and it is taken
                // on every read of Instance.
                lock (mStartStopSync)
                {
                    if (mInstance == null)
                    {
                        mInstance = new GlobalApplicationSettingsWatcher();
                    }
                }
                return mInstance;
            }
        }

        public string ApplicationName { get; set; }

        /// <summary>
        /// A path without a drive-rooted ":\" is resolved once and cached. A file that exists
        /// relative to the current directory becomes its full path; otherwise the name is placed
        /// under the common application data folder, or under its pfdscache subfolder when that
        /// folder exists.
        /// </summary>
        public string GlobalApplicationSettingsFile
        {
            get
            {
                if (mGlobalApplicationSettingsFile.Contains(@":\") == false)
                {
                    if (File.Exists(mGlobalApplicationSettingsFile))
                    {
                        mGlobalApplicationSettingsFile = new FileInfo(mGlobalApplicationSettingsFile).FullName;
                    }
                    else
                    {
                        string lDefaultConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        string lDefaultConfigPathEsri = Path.Combine(lDefaultConfigPath, "pfdscache");
                        string lDefaultConfigPathWithFilename = Path.Combine(Directory.Exists(lDefaultConfigPathEsri) ? lDefaultConfigPathEsri : lDefaultConfigPath, mGlobalApplicationSettingsFile);
                        mGlobalApplicationSettingsFile = lDefaultConfigPathWithFilename;
                    }
                }
                return mGlobalApplicationSettingsFile;
            }
            set
            {
                // Changing the path while monitoring restarts the watcher. StopMonitoring clears
                // mIsStarted, so StartMonitoring also reloads from the new file.
                if (mGlobalApplicationSettingsFile != value)
                {
                    mGlobalApplicationSettingsFile = value;
                    if (mIsMonitoring)
                    {
                        this.StopMonitoring();
                        this.StartMonitoring();
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with a null sender by OnSettingsChange, during a load and while mFileLockSync is
        /// held.
        /// </summary>
        public event EventHandler<EventArgs> SettingsChanged;

        #endregion

        #region Methods

        public ReadOnlyCollection<ApplicationSetting> GetApplicationSettings()
        {
            // Wraps a copy taken under mFileLockSync, so a reload running at the same time cannot
            // change it while the caller enumerates it.
            lock (mFileLockSync)
            {
                return new ReadOnlyCollection<ApplicationSetting>(mApplicationSettings.ToList());
            }
        }

        /// <summary>
        /// Merges on an exact, case-sensitive match of application, section group and name: a
        /// matching entry has only its Value overwritten, and any other setting is appended as the
        /// same object passed in.
        /// </summary>
        public void SetApplicationSettings(System.Collections.Generic.IEnumerable<ApplicationSetting> aSettingsCollection)
        {
            lock (mFileLockSync)
            {
                foreach (var lSetting in aSettingsCollection)
                {
                    var lItem = mApplicationSettings.Where(a => a.Application == lSetting.Application && a.SectionGroup == lSetting.SectionGroup && a.Name == lSetting.Name).FirstOrDefault();

                    if (lItem != null)
                    {
                        lItem.Value = lSetting.Value;
                    }
                    else
                    {
                        mApplicationSettings.Add(lSetting);
                    }
                }
            }
        }

        /// <summary>
        /// Empties only the in-memory list; the global file is untouched, and nothing is loaded
        /// again until the next file event or a restart of monitoring.
        /// </summary>
        public void ClearApplicationSettings()
        {
            lock (mFileLockSync) 
            {
                mApplicationSettings.Clear();
            }
        }

        /// <summary>
        /// The unlocked check is a fast path. Because SetupMonitoring retries inside this lock,
        /// other callers of StartMonitoring, StopMonitoring and even Instance wait until a watcher
        /// is running.
        /// </summary>
        public void StartMonitoring()
        {
            if (mIsMonitoring)
            {
                return;
            }

            lock (mStartStopSync)
            {
                if (!mIsMonitoring && !mIsStarted)
                {
                    // Loads before watching, so the initial load runs synchronously on the
                    // caller's thread, with no delay on the first start because
                    // mLastFileChangedTime is still MinValue.
                    LoadSettings();

                    this.SetupMonitoring();

                    mIsStarted = true;
                } 
            }
        }

        public void StopMonitoring()
        {
            // Leaves the held settings in place; only the watcher is stopped, and both flags are
            // cleared so that a later StartMonitoring loads again.
            if (!mIsMonitoring)
            {
                return;
            }

            lock (mStartStopSync)
            {
                if (mWatcherEx != null && mIsMonitoring)
                {
                    mWatcherEx.Stop();

                    mIsMonitoring = false;
                    mIsStarted = false;
                }
            }
        }

        private void SetupMonitoring()
        {
            // Loops until a watcher starts, sleeping mWaitTime after each failure, so a persistent
            // failure keeps the calling thread here.
            while (!mIsMonitoring)
            {
                try
                {
                    FileInfo file = new FileInfo(GlobalApplicationSettingsFile);

                    if (mWatcherEx != null)
                    {
                        mWatcherEx.EventChangedLastWrite -= new WatcherExEventHandler(this.OnFileChanged);
                        mWatcherEx.Stop();
                    }

                    // Watches only the settings file's own name in its directory, for last-write
                    // and creation-time changes; both events are routed to OnFileChanged.
                    WatcherInfo lWatcherInfo = new WatcherInfo()
                    {
                        WatchPath = file.DirectoryName,
                        FileFilter = file.Name,

                        // Changes to monitor
                        ChangesFilters = (NotifyFilters.LastWrite | NotifyFilters.CreationTime),

                        // File operations to monitor
                        WatchesFilters = WatcherChangeTypes.All,
                    };

                    mWatcherEx = new WatcherEx(lWatcherInfo);
                    mWatcherEx.EventChangedLastWrite += new WatcherExEventHandler(this.OnFileChanged);
                    mWatcherEx.EventChangedCreationTime += new WatcherExEventHandler(this.OnFileChanged);
                    mWatcherEx.Start();

                    Logger.Log(this, Level.Verbose, "GlobalApplicationSettings Monitoring Ready. Monitoring {0}.", GlobalApplicationSettingsFile);

                    mIsMonitoring = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warning, @"GlobalApplicationSettings Monitoring not ready. An error occured setting up monitoring on {0}. Checking again in {1} seconds. The error was {2}", GlobalApplicationSettingsFile, mWaitTime.TotalSeconds, ex);
                    Thread.Sleep((int)mWaitTime.TotalMilliseconds);
                }
            }
        }

        /// <summary>
        /// Ignores events while the file is absent and any event within the threshold of the last
        /// completed load. For example, a write 3 seconds after a load finished is dropped, while
        /// one at 6 seconds triggers a reload.
        /// </summary>
        private void OnFileChanged(object sender, WatcherExEventArgs e)
        {
            if (!File.Exists(GlobalApplicationSettingsFile))
            {
                Logger.Log(this, Level.Verbose, "GlobalApplicationSettings not ready. {0} does not exist. Waiting for file...", GlobalApplicationSettingsFile, mWaitTime.TotalSeconds);
                return;
            }

            // Uses local time, the same clock that LoadSettings uses when it stamps
            // mLastFileChangedTime.
            TimeSpan lTimeSinceLastFileChange = DateTime.Now - mLastFileChangedTime;
            if (lTimeSinceLastFileChange <= mFileChangedThreshold)
            {
                // Ignore multiple invokations for the same file change event
                return;
            }

            Logger.Log(this, Level.Verbose, @"GlobalApplicationSettings changed in {0}, synchronizing settings now...", GlobalApplicationSettingsFile);
            LoadSettings();
        }

        /// <summary>
        /// When the file is missing, nothing is merged and only the current appSettings are logged.
        /// Otherwise up to three attempts run under mFileLockSync; every failure counts, whether it
        /// is an IO error or any other exception, and after the third the held settings stay as
        /// they were.
        /// </summary>
        private void LoadSettings()
        {
            if (File.Exists(GlobalApplicationSettingsFile) == false)
            {
                Logger.Log(this, Level.Verbose, "GlobalApplicationSettings file {0} does not exist. Waiting for file...", GlobalApplicationSettingsFile, mWaitTime.TotalSeconds);
                // With a null change list, LogAppSettings writes the full appSettings list only
                // before the first start completes; after that it logs nothing here.
                LogAppSettings(GetOldFashionConfig(), null);
                return;
            }

            lock (mFileLockSync)
            {
                bool lDone = false;
                int lFailCount = 0;
                while (lDone == false && lFailCount < 3)
                {
                    // Every retry, and every load after the first, sleeps 5 seconds, giving a
                    // writer time to finish and release the file.
                    if (lDone == false && (lFailCount > 0 || mLastFileChangedTime > DateTime.MinValue))
                    {
                        // Delay for the duration of the file operation threshold to eliminate multiple events updating the config
                        // Do not delay for the first file change import - nice to start as soon as possible!
                        Thread.Sleep((int)mFileChangedThreshold.TotalMilliseconds);
                    }

                    try
                    {
                        // Entries are merged into the held list one at a time, and none is ever
                        // removed, so an entry deleted from the file stays in memory with its last
                        // value.
                        ApplicationSettingsCollection lApplicationSettings = ApplicationSettingsCollection.LoadFromXml(GlobalApplicationSettingsFile);
                        var config = GetOldFashionConfig();
                        // Application name taken from the config file path; it decides which
                        // entries apply to this process.
                        string lApplication = this.GetApplication(config);

                        Collection<System.Collections.Generic.KeyValuePair<string, string>> updatedAppConfigSettings = new Collection<System.Collections.Generic.KeyValuePair<string, string>>();

                        foreach (var lItem in lApplicationSettings)
                        {
                            // appSettings entries never enter the in-memory list; they are written
                            // into the config file instead.
                            if (lItem.SectionGroup.Equals(AppSettings, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The settings are appSettings so update the config
                                if (config != null)
                                {
                                    // An entry applies when its Application is empty, "ALL", or
                                    // this application's name, all compared without regard to
                                    // case.
                                    if (string.IsNullOrEmpty(lItem.Application)
                                        || lItem.Application.Equals("ALL", StringComparison.InvariantCultureIgnoreCase)
                                            || lItem.Application.Equals(lApplication, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // Only keys already present in appSettings are updated,
                                        // matched without regard to case; a key missing from the
                                        // config is not added.
                                        var key = System.Configuration.ConfigurationManager.AppSettings.Keys.Cast<string>().Where(s => lItem.Name.Equals(s, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                        if (key != null)
                                        {
                                            // A value equal to the current one is left alone, so a
                                            // reload of an unchanged file does not save the config
                                            // again.
                                            if (lItem.Value != config.AppSettings.Settings[key].Value)
                                            {
                                                System.Collections.Generic.KeyValuePair<string, string> newSetting = new System.Collections.Generic.KeyValuePair<string, string>(key, lItem.Value);
                                                this.UpdateAppsettingElement(config, newSetting);
                                                // Keeps the change list used for logging free of
                                                // duplicate key/value pairs.
                                                if (!updatedAppConfigSettings.Contains(newSetting))
                                                {
                                                    updatedAppConfigSettings.Add(newSetting);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Finds the entry already held for the same section and name. A
                                // held entry with an empty Application matches any incoming entry
                                // that targets this application, ALL, or no application, and
                                // "ALL" matches only "ALL".
                                var lApp = mApplicationSettings.Where(s =>
                                    ((string.IsNullOrEmpty(s.Application) && (string.IsNullOrEmpty(lItem.Application) || lItem.Application.Equals(lApplication, StringComparison.InvariantCultureIgnoreCase) || lItem.Application.Equals("ALL", StringComparison.InvariantCultureIgnoreCase))) || (lItem.Application.Equals(s.Application, StringComparison.InvariantCultureIgnoreCase) || (lItem.Application.ToUpper() == "ALL" && s.Application.ToUpper() == "ALL")))
                                        && (lItem.SectionGroup.Equals(s.SectionGroup, StringComparison.InvariantCultureIgnoreCase) && lItem.Name.Equals(s.Name, StringComparison.InvariantCultureIgnoreCase))).
                                    FirstOrDefault();
                                // The held object is changed in place, so the same object the
                                // provider's earlier copy refers to now carries the new value.
                                if (lApp != null)
                                {
                                    if (lApp.Value != lItem.Value)
                                    {
                                        lApp.Value = lItem.Value;
                                    }
                                }
                                else
                                {
                                    // Entries for other applications are not kept; entries for
                                    // this one, for ALL, or for no application are added as
                                    // loaded.
                                    if ((lItem.Application.Equals(lApplication, StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(lItem.Application) || lItem.Application.Equals("ALL", StringComparison.InvariantCultureIgnoreCase)))
                                    {
                                        mApplicationSettings.Add(lItem);
                                    }
                                }
                            }
                        }
                        
                        // SettingsChanged is raised only when the collection reports changes, and
                        // OnSettingsChange then clears the flag for the next load.
                        if (mApplicationSettings.HasChanges)
                        {
                            this.OnSettingsChange();
                        }

                        Logger.Log(this, Level.Info, "GlobalApplicationSettings File {0} synchronize complete.", GlobalApplicationSettingsFile);

                        LogAppSettings(config, updatedAppConfigSettings);

                        // Stamped only on success; this starts the ignore window in OnFileChanged
                        // and makes every later load sleep first.
                        mLastFileChangedTime = DateTime.Now;
                        lDone = true;
                    }
                    catch (IOException ex)
                    {
                        Logger.Log(this, Level.Warning, "GlobalApplicationSettings could not synchronize {0} because of an IO error. This is typically because the file may currently be being written to. Try again in 5 seconds. The error was {1}.", GlobalApplicationSettingsFile, ex);
                        lFailCount++;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Warning, "GlobalApplicationSettings could not synchronize {0} because of an error and custom override settings for this application may not be loaded correctly. The application will use it's default settings. Try again in 5 seconds. The error was {1}.", GlobalApplicationSettingsFile, ex);
                        lFailCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the running executable's config; when that throws, it falls back to the web
        /// application's root config, and it yields null if both fail.
        /// </summary>
        private System.Configuration.Configuration GetOldFashionConfig()
        {
            try
            {
                return System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            }
            catch
            {
                return GetOldFashionWebConfig();
            }
        }
        

        private System.Configuration.Configuration GetOldFashionWebConfig()
        {
            try
            {
                return System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~/");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "GlobalApplicationSettingsWatcher could not open the config file, the application will revert to its default settings. The error was: {0}.", ex);
                return null;
            }
        }

        /// <summary>
        /// Uses the config file name without its .config suffix: C:\apps\Tool.exe.config gives
        /// Tool.exe. For web.config it takes the parent folder instead, so C:\sites\Shop\web.config
        /// gives Shop. Returns an empty string when config is null.
        /// </summary>
        private string GetApplication(System.Configuration.Configuration config)
        {
            string lAppName = string.Empty;
            try
            {
                if (config != null)
                {
                    lAppName = Path.GetFileName(config.FilePath).Substring(0, Path.GetFileName(config.FilePath).LastIndexOf(".config", StringComparison.InvariantCultureIgnoreCase));
                    if (lAppName.ToUpper() == "WEB")
                    {
                        string[] lPathParts = config.FilePath.Split(new char[] { '\\' });
                        lAppName = lPathParts[lPathParts.GetUpperBound(0) - 1];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, @"GlobalApplicationSettingsWatcher could not get the name of the application in the config file ({0}), the application will revert to its default settings. The error was {1}.", config.FilePath, ex);
            }
            return lAppName;
        }

        /// <summary>
        /// Replaces the key by removing and re-adding it, saves only modified sections to disk, and
        /// refreshes the appSettings section so that ConfigurationManager.AppSettings returns the
        /// new value on its next read.
        /// </summary>
        private void UpdateAppsettingElement(System.Configuration.Configuration config, System.Collections.Generic.KeyValuePair<string, string> appSetting)
        {
            try
            {
                if (config != null && config.AppSettings != null && config.AppSettings.Settings != null)
                {
                    config.AppSettings.Settings.Remove(appSetting.Key);
                    config.AppSettings.Settings.Add(appSetting.Key, appSetting.Value);
                    config.Save(System.Configuration.ConfigurationSaveMode.Modified, false);
                    System.Configuration.ConfigurationManager.RefreshSection(AppSettings);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "GlobalApplicationSettingsWatcher could not update the exe config file ({0}) [key='{1}']. The application will use it's default settings. The error was {2}.", config.FilePath, appSetting.Key, ex);
            }
        }

        /// <summary>
        /// Before the first start completes, logs every appSettings entry in config; after that,
        /// logs only the keys this load changed, and nothing when none changed. Any exception,
        /// including one from a null config, is caught and logged as a warning.
        /// </summary>
        private void LogAppSettings(System.Configuration.Configuration config, Collection<System.Collections.Generic.KeyValuePair<string, string>> updatedAppConfigSettings)
        {
            try
            {
                if (mIsStarted == false)
                {
                    Logger.Log(this, Level.Verbose, "The following appSettings are configured:");
                    foreach (System.Configuration.KeyValueConfigurationElement appSetting in config.AppSettings.Settings)
                    {
                        Logger.Log(this, Level.Verbose, "Name: {0} Value: {1}", appSetting.Key, appSetting.Value);
                    }
                }
                else if (updatedAppConfigSettings != null && updatedAppConfigSettings.Any())
                {
                    Logger.Log(this, Level.Verbose, "The following appSettings have been re-configured (via GlobalApplicationSettings):");
                    foreach (var appSetting in updatedAppConfigSettings)
                    {
                        Logger.Log(this, Level.Verbose, "Name: {0} Value: {1}", appSetting.Key, appSetting.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, @"GlobalApplicationSettings could not log appSettings... The error was {0}.", ex);
            }
        }

        private void OnSettingsChange()
        {
            EventHandler<EventArgs> handler = SettingsChanged;

            if (handler != null)
            {
                // The sender is null rather than this watcher; the provider forwards the arguments
                // with itself as the sender.
                handler(null, EventArgs.Empty);
            }

            // Reset after the handlers return, so each batch of changes raises the event once.
            mApplicationSettings.HasChanges = false;
        }

        #endregion
    }
}
