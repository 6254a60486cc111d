/*
 * Provides process-wide logging: callers on any thread turn a level, a token and a message into an
 * Event and put it on a bounded, synchronized queue, and one background thread drains that queue
 * and writes each event to output mediums. Mediums are registered under token strings, and an
 * event goes to the mediums whose non-empty token is a prefix of its header, or else to the
 * mediums under the empty token. Setup methods choose a log folder from the registry, config or
 * base directory and register console, rolling text file and event viewer mediums. Redirects and
 * per-header verbosity filters are read from the LogRedirects and LogFilters config section
 * groups. The global LoggingLevel, each medium's own level and the filters each gate an event
 * separately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Framework.Common.Logging
{
    /// <summary>
    /// Static entry point whose static fields are initialized in textual order, so the queue,
    /// dictionaries and wait handles exist before the Detailed constructor reads configuration and
    /// starts the processor thread.
    /// </summary>
    public static class Logger
    {
        #region Fields

        /// <summary>
        /// Capacity of the pending queue; when it is full, the oldest pending event is discarded to
        /// make room for the new one.
        /// </summary>
        private const int cMaxLogQueueSize = 1000;

        /// <summary>
        /// Synchronized because producers on any thread enqueue while the processor thread
        /// dequeues.
        /// </summary>
        private static readonly Queue mLogQueue = Queue.Synchronized(new Queue());
        /// <summary>
        /// Token to mediums registered under it; the empty-string key acts as the fallback for
        /// events no other token matches, and this dictionary is also the lock guarding both medium
        /// dictionaries.
        /// </summary>
        private static readonly Dictionary<string, List<ILoggerMedium>> mLoggingMediumsBundle = new Dictionary<string, List<ILoggerMedium>>();
        /// <summary>
        /// Cache of header to resolved medium list built by GetMediumsFor; every add or remove of a
        /// medium clears it so a stale resolution is never reused.
        /// </summary>
        private static readonly Dictionary<string, List<ILoggerMedium>> mTokenMediumLookup = new Dictionary<string, List<ILoggerMedium>>();
        /// <summary>
        /// Header to maximum level read from LogFilters; keys are matched against an event's Header
        /// by exact equality, and the dictionary is locked on itself.
        /// </summary>
        private static readonly Dictionary<string, Level> mLogVerbosityFilters = new Dictionary<string, Level>();
        /// <summary>
        /// Set by each enqueue to wake the processor and reset by the processor only when it finds
        /// the queue empty, so while it stays set there is work that has not been finished.
        /// </summary>
        private static readonly ManualResetEvent mMessageEnqueued = new ManualResetEvent(false);
        private static readonly ManualResetEvent mSpaceOnQueue = new ManualResetEvent(false);
        /// <summary>
        /// Set when an event was discarded because the queue was full; together with mSkippedLogs
        /// it drives the dropped-events start and end notices.
        /// </summary>
        private static bool mSkippedEvents;
        private static bool mSkippedLogs;
        /// <summary>
        /// Creating this instance reads configuration and starts the processor thread, so the first
        /// use of Logger sets up the whole pipeline.
        /// </summary>
        public static readonly DetailedLogger Detailed = new DetailedLogger();
        public static readonly RuntimeRedirects RuntimeRedirects = new RuntimeRedirects();
        #endregion

        #region Class Methods
        /// <summary>
        /// Lets callers skip building a costly message; it returns false while Detailed is still
        /// null during static initialization.
        /// </summary>
        public static bool ShouldLog(Level aLevel)
        {
            return Detailed != null && Detailed.AllowLog(aLevel);
        }

        /// <summary>
        /// Logs the exception at Error under an empty token, with the exception as the sole format
        /// argument.
        /// </summary>
        public static void Log(Exception exception)
        {
            Log(new Token(string.Empty), exception);
        }

        public static void Log(Token token, Exception exception)
        {
            Log(Level.Error, token, "{0}", exception);
        }

        /// <summary>
        /// Extension overload; because the token comes from obj.GetType(), a null obj throws a
        /// NullReferenceException.
        /// </summary>
        public static void Log(this object obj, Exception exception)
        {
            Log(obj, Level.Error, "{0}", exception);
        }

        public static void Log(this object obj, Level eventLevel, string messageFormat, params object[] messageParams)
        {
            Log(eventLevel, new Token(obj.GetType()), messageFormat, messageParams);
        }

        /// <summary>
        /// The message delegate is invoked only when the global level allows eventLevel, so no work
        /// is spent producing text that would be discarded.
        /// </summary>
        public static void LogIfLevel(Level eventLevel, Func<string> funcName)
        {
            if (ShouldLog(eventLevel))
                Log(eventLevel, funcName());
        }

        /// <summary>
        /// The token is built from the given type, as the object extension builds it from obj.GetType().
        /// </summary>
        public static void Log(Level level, Type type, string messageFormat, params object[] messageParams)
        {
            Log(level, new Token(type), messageFormat, messageParams);
        }

        public static void Log(Level level, string messageFormat, params object[] messageParams)
        {
            Log(level, new Token(string.Empty), messageFormat, messageParams);
        }

        /// <summary>
        /// Every other Log overload ends here; the Event is built from the token's RedirectToken
        /// rather than the token itself.
        /// </summary>
        public static void Log(Level level, Token token, string messageFormat, params object[] messageParams)
        {
            // Detailed is null while its own constructor runs during Logger's static
            // initialization, so any log call that reaches this overload then is silently dropped.
            if (Logger.Detailed == null)
                return;

            token = token ?? new Token(string.Empty);
            // DateTime.Now is taken here on the caller's thread, so the event keeps the time of
            // the call even though the processor writes it later.
            Logger.Detailed.Log(level, new Event(DateTime.Now, (int) level, token.RedirectToken, messageFormat, messageParams));
        }

        /// <summary>
        /// Extension giving the file name minus its last extension, for example App.1.log gives
        /// App.1.
        /// </summary>
        public static string NameWithoutExtension(this FileInfo fi)
        {
            return Path.GetFileNameWithoutExtension(fi.Name);
        }

        public static void ReReadDetailedLoggerConfiguration()
        {
            Detailed.ReadConfiguration();
        }

        /// <summary>
        /// Owns medium registration, configuration reading and the queue processor; only one
        /// instance exists, created as Logger.Detailed.
        /// </summary>
        public class DetailedLogger
        {
            #region Fields

            internal const string cJaltaRen = "jaltaRen";

            #endregion

            #region Constructors

            /// <summary>
            /// Configuration is read before the thread starts, so events enqueued during the read
            /// wait in the queue until the thread drains them; the thread is a background thread
            /// and does not keep the process alive.
            /// </summary>
            internal DetailedLogger()
            {
                ReadConfiguration();
                Thread logThread = new Thread(ProcessLogQueueEvents)
                                       {
                                           Name = "Logging Processor Thread",
                                           IsBackground = true,
                                           Priority = ThreadPriority.BelowNormal
                                       };

                logThread.Start();
            }

            #endregion

            #region Properties

            /// <summary>
            /// Global ceiling checked by AllowLog: a level passes when its numeric value is at or
            /// below this value.
            /// </summary>
            public Level LoggingLevel { get; set; }

            /// <summary>
            /// Each read resolves, and if needed creates, the per-user log folder, so it can touch
            /// the file system.
            /// </summary>
            public string LoggingDirectory
            {
                get { return GetPrivateLogFolder(); }
            }
            #endregion

            #region Class Methods

            /// <summary>
            /// Falls back to the Personal folder itself when the ZENVAFENLogs subfolder cannot be
            /// created.
            /// </summary>
            public static string GetUserPersonalLogDirectory()
            {
                string userLogDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string logDir = Path.Combine(userLogDir, "ZENVAFENLogs");
                if (!Directory.Exists(logDir))
                {
                    try
                    {
                        Directory.CreateDirectory(logDir);
                    }
                    catch
                    {
                        return userLogDir;
                    }
                }
                return logDir;
            }

            /// <summary>
            /// Each filter is used as a name prefix inside the per-user log folder, so App removes
            /// App.log, App.2.log and Application.log alike; only IOException is caught and logged,
            /// and other exceptions from Delete propagate to the caller.
            /// </summary>
            public void DeleteLogFiles(params string[] aDeleteFilters)
            {
                string lLogDir = GetUserPersonalLogDirectory();

                IEnumerable<string> lFilesToDelete = from aFilter in aDeleteFilters
                                                     from aFile in Directory.GetFiles(lLogDir, aFilter + "*")
                                                     select aFile;

                foreach (string lFile in lFilesToDelete)
                {
                    try
                    {
                        File.Delete(lFile);
                    }
                    catch (IOException e)
                    {
                        this.Log(Level.Warning, "Unable to delete log file {0} because {1}", lFile, e);
                    }
                }
            }

            /// <summary>
            /// Polls once a second until the queue is empty and the processor has reset
            /// mMessageEnqueued; checking only Count would return while the last dequeued event is
            /// still being written.
            /// </summary>
            public void WaitUntilFinishedProcessing()
            {
                bool lSleeping = mMessageEnqueued.WaitOne(0);
                while (lSleeping || mLogQueue.Count > 0)
                {
                    Thread.Sleep(1000);
                    lSleeping = mMessageEnqueued.WaitOne(0);
                }
            }

            /// <summary>
            /// Reads the 32-bit registry view; LogsDir wins over InstallDir\Logs, and if the key or
            /// both values are missing the application base directory is used with the default
            /// console level.
            /// </summary>
            public void SetupStandardLoggingToLogsDir()
            {
                using (RegistryKey rkConfigBlock = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common\"))
                {
                    string logsDir = rkConfigBlock?.GetValue("LogsDir") as string;
                    string installDir = rkConfigBlock?.GetValue("InstallDir") as string;
                    if (logsDir != null)
                        SetupStandardLogging(logsDir);
                    else if (installDir != null)
                        SetupStandardLogging(Path.Combine(installDir, "Logs"));
                    else
                        SetupStandardLogging();
                }
            }

            public void SetupStandardLogging(Level consoleLoggingLevel = Level.Verbose)
            {
                SetupStandardLogging(AppDomain.CurrentDomain.BaseDirectory, consoleLoggingLevel);
            }

            public void SetupStandardLogging(string fullyQualifiedDirectory, Level consoleLoggingLevel = Level.Verbose)
            {
                // The file name comes from CreateLogName plus the configured extension, so it
                // always has a period before the extension.
                SetupStandardLogging(fullyQualifiedDirectory, CreateLogName() + Properties.Settings.Default.LogFileExtension, consoleLoggingLevel);
            }

            /// <summary>
            /// The configured level is applied first, before any medium is registered, so it
            /// governs everything enqueued afterwards.
            /// </summary>
            public void SetupStandardLogging(string fullyQualifiedDirectory, string fileName, Level consoleLoggingLevel = Level.Verbose)
            {
                LoggingLevel = (Level)Properties.Settings.Default.LoggingLevel;

                if (string.IsNullOrEmpty(fullyQualifiedDirectory))
                {
                    fullyQualifiedDirectory = AppDomain.CurrentDomain.BaseDirectory;
                }

                if (string.IsNullOrEmpty(fileName))
                {
                    throw new Exception("No File Name was specified");
                }

                // Splits at the last period: App.log gives App and .log; a leading period as in
                // .log gives 0 and is refused like a name with no period.
                int lPeriodPos = fileName.LastIndexOf('.');

                if (lPeriodPos <= 0)
                {
                    throw new Exception("No extension was specified for the file name -> " + fileName);
                }

                string lSansExtension = fileName.Substring(0, lPeriodPos);
                string lExtension = fileName.Substring(lPeriodPos, fileName.Length - lPeriodPos);

                // Make sure that the folders exist
                if (!Directory.Exists(fullyQualifiedDirectory))
                {
                    Directory.CreateDirectory(fullyQualifiedDirectory);
                }

                if (Environment.UserInteractive)
                {
                    // The console medium goes under the empty token, so it becomes a fallback
                    // target and receives only events no redirect token claims.
                    AddLoggerMedium(consoleLoggingLevel, new ConsoleLogger(), string.Empty, false);
                }

                string lProcessName = Process.GetCurrentProcess().ProcessName;
                // Counts every running process sharing this name, this one included; with three
                // instances the file App.log becomes App.3.log, so concurrent instances write to
                // separate files.
                int lProcessCount = Process.GetProcessesByName(lProcessName).Length;

                if (lProcessCount > 1)
                {
                    // This is not the only instance of itself running, make a copy
                    lSansExtension = lSansExtension + '.' + lProcessCount;
                }

                // Registered at Trace under the empty token; the rollover size converts megabytes
                // to bytes, so 10 becomes 10485760.
                AddLoggerMedium(new TextLogger(Path.Combine(fullyQualifiedDirectory, lSansExtension + lExtension),
                    Properties.Settings.Default.LogFileRolloverSizeInMB * (1024 * 1024), Properties.Settings.Default.NumberOfLogFilesToRetain, true)
                {
                    UseFlatFileFormat = true,
                    LogEventHeaderLast = Properties.Settings.Default.LogEvenHeadersLast
                });

                try
                {
                    // Level.Warning keeps this below Verbose, which AddLoggerMedium refuses for
                    // the jaltaRen event log.
                    AddLoggerMedium(Level.Warning, new EventViewerLogger(lSansExtension, cJaltaRen), string.Empty, false);
                }
                catch (Exception ex)
                {
                    DisplayUnloggableMessage(ex);
                }

                // Unhandled exceptions in the AppDomain are queued at Error under an empty header;
                // this handler is added on every call of this method.
                AppDomain.CurrentDomain.UnhandledException +=
                    (aSender, aException) =>
                    Log(Level.Error, new Event(DateTime.Now, 1, string.Empty, "Unhandled exception {0}", aException.ExceptionObject));

                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    this.Log(Level.Info, "SetupStandardLogging Owner: {0}", entryAssembly.Location);
                }

                // Lets a later change of the LoggingLevel setting take effect without restarting.
                Properties.Settings.Default.PropertyChanged += OnPropertyChanged;
            }

            /// <summary>
            /// Same registry lookup as SetupStandardLoggingToLogsDir, but the final fallback passes
            /// the base directory and the caller's file name to the web setup.
            /// </summary>
            public void SetupWebStandardLoggingToLogsDir(string aFileName)
            {
                using (RegistryKey rkConfigBlock = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common\"))
                {
                    string logsDir = rkConfigBlock?.GetValue("LogsDir") as string;
                    string installDir = rkConfigBlock?.GetValue("InstallDir") as string;
                    if (logsDir != null)
                        SetupWebStandardLogging(logsDir, aFileName);
                    else if (installDir != null)
                        SetupWebStandardLogging(Path.Combine(installDir, "Logs"), aFileName);
                    else
                        SetupWebStandardLogging(AppDomain.CurrentDomain.BaseDirectory, aFileName);
                }
            }

            /// <summary>
            /// Web variant that takes the file name from the caller; unlike SetupStandardLogging it
            /// registers the console medium at Trace.
            /// </summary>
            public void SetupWebStandardLogging(string aFullQualifiedDirectory, string aFileName)
            {
                if (string.IsNullOrEmpty(aFullQualifiedDirectory))
                {
                    aFullQualifiedDirectory = AppDomain.CurrentDomain.BaseDirectory;
                }

                if (string.IsNullOrEmpty(aFileName))
                {
                    throw new Exception("No File Name was specified");
                }

                int lPeriodPos = aFileName.LastIndexOf('.');

                if (lPeriodPos <= 0)
                {
                    throw new Exception("No extension was specified for the file name -> " + aFileName);
                }

                string lSansExtension = aFileName.Substring(0, lPeriodPos);
                string lExtension = aFileName.Substring(lPeriodPos, aFileName.Length - lPeriodPos);

                // Make sure that the folders exist
                if (!Directory.Exists(aFullQualifiedDirectory))
                {
                    Directory.CreateDirectory(aFullQualifiedDirectory);
                }

                // The level is Verbose while the mediums are registered and is replaced by the
                // configured level below, before the owner message is queued, so that message is
                // subject to the configured level.
                LoggingLevel = Level.Verbose;
                if (Environment.UserInteractive)
                {
                    AddLoggerMedium(new ConsoleLogger());
                }

                string lProcessName = Process.GetCurrentProcess().ProcessName;
                int lProcessCount = Process.GetProcessesByName(lProcessName).Length;

                if (lProcessCount > 1)
                {
                    // This is not the only instance of itself running, make a copy
                    lSansExtension = lSansExtension + '.' + lProcessCount;
                }

                AddLoggerMedium(new TextLogger(Path.Combine(aFullQualifiedDirectory, lSansExtension + lExtension),
                    Properties.Settings.Default.LogFileRolloverSizeInMB * (1024 * 1024), Properties.Settings.Default.NumberOfLogFilesToRetain, true)
                {
                    UseFlatFileFormat = true,
                    LogEventHeaderLast = Properties.Settings.Default.LogEvenHeadersLast
                });

                try
                {
                    AddLoggerMedium(Level.Warning, new EventViewerLogger(lSansExtension, cJaltaRen), string.Empty, false);
                }
                catch (Exception e)
                {
                    DisplayUnloggableMessage(e);
                }

                LoggingLevel = (Level)Properties.Settings.Default.LoggingLevel;
                AppDomain.CurrentDomain.UnhandledException +=
                    (aSender, aException) =>
                    Log(Level.Error, new Event(DateTime.Now, 1, string.Empty, "Unhandled exception {0}", aException.ExceptionObject));

                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    this.Log(Level.Info, "SetupStandardLogging Owner: {0}", entryAssembly.Location);
                }

                Properties.Settings.Default.PropertyChanged += OnPropertyChanged;
            }

            /// <summary>
            /// Registers under the empty token at Trace, so the medium is a fallback target limited
            /// only by the global level and filters.
            /// </summary>
            public void AddLoggerMedium(ILoggerMedium aMedium)
            {
                AddLoggerMedium(Level.Trace, aMedium, string.Empty, false);
            }

            /// <summary>
            /// Adds the medium only when no medium of exactly the same runtime type already sits
            /// under the empty token.
            /// </summary>
            public void AddLoggerMediumUniqueType(ILoggerMedium aMedium)
            {
                AddLoggerMedium(Level.Trace, aMedium, string.Empty, true);
            }

            /// <summary>
            /// The token is trimmed before use, so it must not be null; a token of spaces lands
            /// under the empty, fallback key.
            /// </summary>
            public void AddLoggerMedium(Level aLevel, ILoggerMedium aMedium, string aToken, bool onlyOneTypeAllowed = false)
            {
                aToken = aToken.Trim();
                // Verbose traffic would flood the shared jaltaRen event log, so verbose event
                // logging must target its own log name.
                if ((aMedium is EventViewerLogger) && aLevel == Level.Verbose &&
                    cJaltaRen.Equals(((EventViewerLogger)aMedium).EventLogName))
                {
                    throw new InvalidOperationException("Verbose event viewer logging to the jaltaRen event viewer is not allowed.  If you want to write Verbose logs to the event log, create a new one.");
                }

                // Holding this lock also keeps GetMediumsFor from resolving against a half-updated
                // dictionary.
                lock (mLoggingMediumsBundle)
                {
                    List<ILoggerMedium> lMediumsForToken;
                    if (!mLoggingMediumsBundle.TryGetValue(aToken, out lMediumsForToken))
                    {
                        lMediumsForToken = new List<ILoggerMedium>();
                        mLoggingMediumsBundle.Add(aToken, lMediumsForToken);
                    }

                    // The level is stored on the medium itself, and it is set even when the
                    // duplicate-type check below then refuses to add it; a medium registered under
                    // several tokens keeps the last level given.
                    aMedium.LogLevel = aLevel;

                    if (!onlyOneTypeAllowed || lMediumsForToken.All(med => med.GetType() != aMedium.GetType()))
                        lMediumsForToken.Add(aMedium);

                    // Any change can alter which mediums match a header, so the whole cache is
                    // discarded rather than patched.
                    mTokenMediumLookup.Clear();
                }
            }

            /// <summary>
            /// The token must match the stored, trimmed key exactly; a missing token does nothing.
            /// </summary>
            public void RemoveLoggingMedium(string token)
            {
                List<ILoggerMedium> lMediumsForToken;
                lock (mLoggingMediumsBundle)
                {
                    if (mLoggingMediumsBundle.TryGetValue(token, out lMediumsForToken))
                    {
                        foreach (IDisposable aMedium in lMediumsForToken.OfType<IDisposable>())
                        {
                            try
                            {
                                aMedium.Dispose();
                            }
                            catch (Exception lEx)
                            {
                                // Queuing this warning takes no medium lock, so logging while this
                                // lock is held cannot block on it.
                                Logger.Log(Level.Warning, "Could not dispose of logger with token: {0}:  {1}", token, lEx);
                            }
                        }

                        mLoggingMediumsBundle.Remove(token);
                        mTokenMediumLookup.Clear();
                    }
                }
            }
            /// <summary>
            /// The same rule as ShouldLog, checked against this instance's LoggingLevel.
            /// </summary>
            public bool AllowLog(Level aLevel)
            {
                return (int)aLevel <= (int)LoggingLevel;
            }

            /// <summary>
            /// Events are dropped unless the global level allows them and their Message is
            /// non-empty.
            /// </summary>
            internal void Log(Level level, Event aEvent)
            {
                if (AllowLog(level) && !string.IsNullOrEmpty(aEvent.Message))
                {
                    // Below capacity the event is appended; at capacity the oldest pending event
                    // is discarded first, so the newest events survive a flood, and mSkippedEvents
                    // records the loss.
                    if (mLogQueue.Count < cMaxLogQueueSize)
                    {
                        mLogQueue.Enqueue(aEvent);
                        mMessageEnqueued.Set();
                    }
                    else if (mLogQueue.Count >= cMaxLogQueueSize)
                    {
                        mLogQueue.Dequeue();
                        mLogQueue.Enqueue(aEvent);
                        mSkippedEvents = true;
                        mMessageEnqueued.Set();
                    }
                }
            }

            /// <summary>
            /// Empties both dictionaries without disposing the mediums, unlike RemoveLoggingMedium.
            /// </summary>
            internal void RemoveAllMediums()
            {
                lock (mLoggingMediumsBundle)
                {
                    mLoggingMediumsBundle.Clear();
                    mTokenMediumLookup.Clear();
                }
            }

            /// <summary>
            /// Redirects are read before filters; any failure escaping either goes to Trace only,
            /// so a bad config never stops logging from starting.
            /// </summary>
            internal void ReadConfiguration()
            {
                try
                {
                    SetupRedirects();
                    SetupFilters();
                }
                catch (Exception exception)
                {
                    DisplayUnloggableMessage(exception);
                }
            }

            /// <summary>
            /// Uses the LogNameOverride setting when present; a failure reading settings is
            /// ignored, and the name then falls back to the entry assembly name and lastly the
            /// process name.
            /// </summary>
            private static string CreateLogName()
            {
                string logNameOverride = "";
                try
                {
                    logNameOverride = Properties.Settings.Default.LogNameOverride ?? string.Empty;
                }
                catch { }

                Assembly entryAssembly = Assembly.GetEntryAssembly();

                if ((entryAssembly != null) && (string.IsNullOrEmpty(logNameOverride)))
                {
                    logNameOverride = entryAssembly.GetName().Name;
                }

                if (string.IsNullOrEmpty(logNameOverride))
                {
                    logNameOverride = Process.GetCurrentProcess().ProcessName;
                }

                return logNameOverride;
            }

            /// <summary>
            /// Each active LogVerbosityFilter maps comma-separated headers to a maximum level. A
            /// header listed again takes the level read last.
            /// </summary>
            private void SetupFilters()
            {
                ConfigurationSectionGroup sectionGroup;

                // This section is for Web only
                if (HttpContext.Current != null)
                {
                    // Under ASP.NET the site's root web.config is used; elsewhere the executable's
                    // config file.
                    sectionGroup = WebConfigurationManager.OpenWebConfiguration("~").
                        GetSectionGroup("LogFilters");
                }
                else
                {
                    sectionGroup = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)
                                                       .GetSectionGroup(
                                                           "LogFilters");
                }

                // Filters are only added or overwritten, never cleared, so entries from an earlier
                // read stay in force after a re-read.
                if ((sectionGroup != null) && (sectionGroup.Sections.Count > 0))
                {
                    foreach (ConfigurationSection section in sectionGroup.Sections)
                    {
                        try
                        {
                            // A section that is not a LogVerbosityFilter throws here and is
                            // reported and skipped without affecting other sections.
                            var logFilter = (LogVerbosityFilter)section;

                            if (!logFilter.IsActive)
                            {
                                continue;
                            }

                            // Entries are split on commas but not trimmed, so each piece is used
                            // as the key exactly as written.
                            string[] filterTokens = logFilter.FilterToken.Split(',');
                            foreach (string filterToken in filterTokens)
                            {
                                lock (mLogVerbosityFilters)
                                {
                                    mLogVerbosityFilters[filterToken] = (Level)logFilter.LogLevel;
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            DisplayUnloggableMessage(exception);
                        }
                    }

                    // Queued whenever the group has sections, even when every filter in it was
                    // inactive.
                    Log(Level.Info, new Event(DateTime.Now, 3, string.Empty, "Log verbosity filter activated"));
                }
            }

            /// <summary>
            /// Each active LogRedirectSection routes headers starting with its caller prefixes to
            /// the mediums its targets describe.
            /// </summary>
            private void SetupRedirects()
            {
                System.Configuration.Configuration config = (HttpContext.Current != null)
                                           ? WebConfigurationManager.OpenWebConfiguration("~")
                                           : ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                ConfigurationSectionGroup sectionGroup = config.GetSectionGroup("LogRedirects");

                if ((sectionGroup != null) && (sectionGroup.Sections.Count > 0))
                {
                    // Shares one medium instance among all targets of this read with the same type
                    // and key, so they write through the same object rather than opening the same
                    // file twice.
                    var mediaMap = new Dictionary<string, ILoggerMedium>();
                    foreach (ConfigurationSection sect in sectionGroup.Sections)
                    {
                        try
                        {
                            var logRedirectSection = (LogRedirectSection)sect;

                            if (logRedirectSection.IsActive)
                            {
                                // Prefixes are split on commas, trimmed and stripped of empty
                                // entries, so A, B gives A and B.
                                string[] callerPrefixes = logRedirectSection.CallerPrefix.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                List<string> callers = callerPrefixes.Select(prefix => prefix.Trim()).ToList();
                                // Tracks callers already cleared in this section, so their earlier
                                // mediums are removed once before the first target is added and
                                // later targets add alongside it.
                                var removedCallers = new HashSet<string>();
                                foreach (LogMediaTarget target in logRedirectSection.MediaTargetCollection)
                                {
                                    ILoggerMedium aMedium = null;

                                    string mediaTypeKeyPair = string.Format("{0}|{1}", target.MediaType, target.Key);
                                    if (mediaMap.ContainsKey(mediaTypeKeyPair))
                                    {
                                        aMedium = mediaMap[mediaTypeKeyPair];
                                    }
                                    else if (target.MediaType == "textFile")
                                    {
                                        string baseLogLocation = string.Empty;
                                        // For server the folder comes from LogsDir, else
                                        // InstallDir\Logs; if neither gives a value, or base is
                                        // anything else, the per-user folder is used.
                                        if (target.BaseLogLocation.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            using (RegistryKey commonKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common", false))
                                            if (commonKey != null)
                                            {
                                                baseLogLocation = commonKey.GetValue("LogsDir", "").ToString();
                                                if (string.IsNullOrEmpty(baseLogLocation))
                                                    baseLogLocation = Path.Combine(commonKey.GetValue("InstallDir", "").ToString(), "Logs");
                                            }
                                        }

                                        if (string.IsNullOrEmpty(baseLogLocation))
                                        {
                                            baseLogLocation = GetPrivateLogFolder();
                                        }

                                        // Remove all trailing '\\'s
                                        while (baseLogLocation.EndsWith("\\"))
                                        {
                                            baseLogLocation = baseLogLocation.TrimEnd(char.Parse(@"\"));
                                        }

                                        if (!Directory.Exists(baseLogLocation))
                                        {
                                            Directory.CreateDirectory(baseLogLocation);
                                        }

                                        baseLogLocation = baseLogLocation + @"\" + target.FilePath;
                                        aMedium = new TextLogger(baseLogLocation, target.MaxFileSize, target.MaxFiles, target.DeleteOldFiles) 
                                        { UseFlatFileFormat = target.UseFlatFileFormat, LogEventHeaderLast = target.LogEventHeaderLast };
                                    }
                                    else if (target.MediaType == "eventViewer")
                                    {
                                        aMedium = new EventViewerLogger(target.EventLogSource, target.EventLogName, target.MaxEntries, target.AlwaysOverwrite);
                                    }

                                    // Targets of any other media type leave aMedium null and are
                                    // skipped.
                                    if (aMedium != null)
                                    {
                                        // Only a positive MaxLogLevel registers the medium;
                                        // otherwise it is still created and cached in mediaMap but
                                        // receives no events.
                                        if (target.MaxLogLevel > 0)
                                        {
                                            foreach (string key in callers)
                                            {
                                                try
                                                {
                                                    // RemoveLoggingMedium disposes what it removes, so
                                                    // redirects from the previous read are replaced
                                                    // rather than accumulated.
                                                    if (removedCallers.Add(key))
                                                        RemoveLoggingMedium(key);
                                                }
                                                catch (Exception e)
                                                {
                                                    DisplayUnloggableMessage(e);
                                                }

                                                AddLoggerMedium((Level)target.MaxLogLevel, aMedium, key);
                                            }
                                        }

                                        if (!mediaMap.ContainsKey(mediaTypeKeyPair))
                                        {
                                            mediaMap[mediaTypeKeyPair] = aMedium;
                                        }
                                    }
                                }

                                Log(Level.Info, new Event(DateTime.Now, 3, string.Empty, "Setup Logging Redirects for {0}",
                                                          string.Join(";", callers)));
                            }
                        }
                        catch (Exception exception)
                        {
                            DisplayUnloggableMessage(exception);
                        }
                    }
                }
            }

            /// <summary>
            /// Goes to Trace instead of the queue, since failures here happen while logging itself
            /// is being set up.
            /// </summary>
            private static void DisplayUnloggableMessage(Exception aException)
            {
                string lMessage = "Error occurred setting up redirects:  " + aException;
                Trace.WriteLine(lMessage);
            }

            /// <summary>
            /// Runs for the life of the process on the background thread; it is the only consumer
            /// of mLogQueue.
            /// </summary>
            private static void ProcessLogQueueEvents()
            {
                while (true)
                {
                    if (mLogQueue.Count <= 0)
                    {
                        // Reset before waiting so the next enqueue wakes the thread; the 10-second
                        // timeout rechecks the queue in case a Set was missed.
                        mMessageEnqueued.Reset();
                        mMessageEnqueued.WaitOne(10000, false);
                        continue;
                    }

                    while (mLogQueue.Count > 0)
                    {
                        var aEvent = (Event)mLogQueue.Dequeue();
                        if (!aEvent.IsEvaluated)
                        {
                            // Evaluate runs here on the processor thread for events not yet
                            // evaluated, keeping that work off the callers' threads.
                            aEvent.Evaluate();
                        }

                        Level levelForFilter;
                        bool lPassesFilter;
                        lock (mLogVerbosityFilters)
                        {
                            // An event passes when there are no filters, when its header has no
                            // filter, or when its level is at or below that header's filter level.
                            lPassesFilter = mLogVerbosityFilters.Count <= 0 ||
                                !mLogVerbosityFilters.TryGetValue(aEvent.Header, out levelForFilter) || aEvent.Level <= levelForFilter;
                        }
                        // If we have any verbosity filters and if the log has a filter level and the event safisfies the verbosity, then log. Otherwise skip it
                        if (lPassesFilter)
                        {
                            IEnumerable<ILoggerMedium> lMediumsForEvent = GetMediumsFor(aEvent);

                            // With no medium for this event, including none under the empty token,
                            // it goes back to the tail of the queue and the thread sleeps a
                            // second, so events logged before setup wait for a medium instead of
                            // being lost.
                            if (lMediumsForEvent == null)
                            {
                                mLogQueue.Enqueue(aEvent);
                                Thread.Sleep(1000);
                            }
                            else
                            {
                                LogEvent(lMediumsForEvent, aEvent);

                                // 97.5 percent of 1000 is 975, the count below which the queue is
                                // treated as recovered.
                                if (mLogQueue.Count < (cMaxLogQueueSize * .975))
                                {
                                    mSpaceOnQueue.Set();
                                }

                                // The first event written after a drop also writes one warning to
                                // the same mediums; once the warning is out and the queue is under
                                // 975, the flags reset and an end notice follows; neither notice
                                // goes through the verbosity filters.
                                if (mSkippedEvents && !mSkippedLogs)
                                {
                                    mSkippedLogs = true;
                                    LogEvent(lMediumsForEvent,
                                             new Event("Event(s) dropped",
                                                "WARNING: DUE TO EXCESSIVE LOGGING AND LIMITED QUEUE SIZE, ONE OR MORE EVENTS WERE DROPPED!"));
                                }
                                else if (mSkippedEvents && mSkippedLogs &&
                                         mLogQueue.Count < (cMaxLogQueueSize * .975))
                                {
                                    mSkippedEvents = false;
                                    mSkippedLogs = false;
                                    LogEvent(lMediumsForEvent,
                                             new Event("End of event(s) dropped",
                                                "Event queue has returned to below 90% of it's capacity"));
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Mediums from every non-empty token that prefixes the header are combined, so Foo and
            /// Foo.Bar both serve header Foo.Bar.Baz; only when none match are the empty-token
            /// mediums used, and null is returned and nothing cached when those are missing too.
            /// </summary>
            private static IEnumerable<ILoggerMedium> GetMediumsFor(Event aEvent)
            {
                lock (mLoggingMediumsBundle)
                {
                    if (!mTokenMediumLookup.TryGetValue(aEvent.Header, out List<ILoggerMedium> lMediumsForHeader))
                    {
                        lMediumsForHeader = mLoggingMediumsBundle
                                                .Where(pair => pair.Key != string.Empty && aEvent.Header.StartsWith(pair.Key))
                                                .SelectMany(aPair => aPair.Value).ToList();

                        lMediumsForHeader = (!lMediumsForHeader.IsNullOrEmpty() || mLoggingMediumsBundle.TryGetValue(string.Empty, out lMediumsForHeader)) ? lMediumsForHeader : null;
                        if (lMediumsForHeader != null)
                        {
                            // The cached list is a copy, so the caller can enumerate it outside
                            // the lock while mediums are added to the registered lists.
                            lMediumsForHeader = lMediumsForHeader.ToList();
                            mTokenMediumLookup.Add(aEvent.Header, lMediumsForHeader);
                        }
                    }

                    return lMediumsForHeader;
                }
            }

            /// <summary>
            /// Each medium applies its own level, and an exception from one medium is swallowed so
            /// the rest still receive the event and the processor thread keeps running.
            /// </summary>
            private static void LogEvent(IEnumerable<ILoggerMedium> mediums, Event aEvent)
            {
                foreach (ILoggerMedium lMedium in mediums)
                {
                    if (aEvent.Level <= lMedium.LogLevel)
                    {
                        try
                        {
                            lMedium.LogEvent(aEvent);
                        }
                        catch (Exception) { }
                    }
                }
            }

            /// <summary>
            /// Returns Personal\ZENVAFENLogs, creating it if needed, and falls back to the Personal
            /// folder when creation fails.
            /// </summary>
            private static string GetPrivateLogFolder()
            {
                string userLogDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string logDir = Path.Combine(userLogDir, "ZENVAFENLogs");
                if (!Directory.Exists(logDir))
                {
                    try
                    {
                        Directory.CreateDirectory(logDir);
                    }
                    catch
                    {
                        return userLogDir;
                    }
                }
                return logDir;
            }
            /// <summary>
            /// Only the LoggingLevel setting is watched; a change also pushes the
            /// RuntimeRedirectLoggingLevel setting to RuntimeRedirects.
            /// </summary>
            private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs aArgs)
            {
                if (aArgs.PropertyName.Equals("LoggingLevel", StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        LoggingLevel = (Level)Properties.Settings.Default.LoggingLevel;
                        RuntimeRedirects.UpdateLogLevel((Level)Properties.Settings.Default.RuntimeRedirectLoggingLevel);
                        Log(Level.Info, new Event(DateTime.Now, 3, string.Empty, "Logging level change detected. Changing level to {0}", LevelName.Of(Properties.Settings.Default.LoggingLevel)));
                    }
                    catch (ConfigurationErrorsException e)
                    {
                        // The error is queued under the previous level, and only after that is the
                        // level forced to Info.
                        Log(Level.Error, new Event(DateTime.Now, 1, string.Empty, "Error checking config settings. Please ensure that your configuration file is valid. This error has been handled and we are hard coding logging level to eInfo {0}", e.Message));
                        Logger.Detailed.LoggingLevel = Level.Info;
                    }
                }
            }

            #endregion
        }
        #endregion
    }
}
