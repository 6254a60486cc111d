using System;
using System.Collections.Generic;

namespace Log4Brarenia
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Static entry point for the library. All state is held in static fields, so every caller in
    /// the process shares one log directory, one level filter and one background queue.
    /// </summary>
    public static class Logger
    {
        #region Data Members

        /// <summary>
        /// Private processor that logs the messages in a separate thread. We don't want
        /// our API limiting the thread that they run on.
        /// </summary>
        static CommandProcessor _logCommandProcessor = null;

        /// <summary>
        /// Guards creation of the log processor.
        /// </summary>
        static readonly object _logProcessorLock = new object();

        /// <summary>
        /// Gets or sets the logLevel.
        /// </summary>
        /// <value>Log level type.</value>
        static LevelEnum _logLevel = LevelEnum.Debug;

        /// <summary>
        /// The _log file directory.
        /// </summary>
        static string _logDirectoryPath = string.Empty;

        /// <summary>
        /// Prefix for the file names.
        /// </summary>
        static string _logFileNamePrefix = "EventLog";

        /// <summary>
        /// Suffix for the file names.
        /// </summary>
        static string _logFileNameSuffix = ".log";

        /// <summary>
        /// Date/time format for the file name.
        /// </summary>
        static string _logFileNameDateFormat = " yyyy-MM-dd";

        /// <summary>
        /// Number of days to keep a log file.
        /// </summary>
        static TimeSpan _logFileLifespan = TimeSpan.FromDays(30);

        /// <summary>
        /// This contains the the full path of the log file where the messsages are beig recorded
        /// </summary>
        static string _logFilePath = string.Empty;

        /// <summary>
        /// EventLog for logging errors in case the regular log fails to log messages, this will ensure that the messages are still logged.
        /// </summary>
        static EventLog _eventLog = null;

        /// <summary>
        /// Holds the details about the assembly  that triggers the log write
        /// </summary>
        static Assembly _callingAssembly;

        #endregion

        #region Methods

        #region Log Message wrappers

        public static void logError(string logMessage)
        {
            log(logMessage, LevelEnum.Error);
        }

        public static void logWarning(string logMessage)
        {
            log(logMessage, LevelEnum.Warn);
        }

        public static void logDebug(string logMessage)
        {
            log(logMessage, LevelEnum.Debug);
        }

        public static void logFatal(string logMessage)
        {
            log(logMessage, LevelEnum.Fatal);
        }

        public static void logInfo(string logMessage)
        {
            log(logMessage, LevelEnum.Info);
        }

        public static void logAudit(string logMessage)
        {
            log(logMessage, LevelEnum.Audit);
        }

        #endregion

        /// <summary>
        /// Starts the log thread if it is not running, and queues a log event
        /// command.
        /// </summary>
        public static void log(string logMessage, LevelEnum logLevel)
        {
            // Start the log thread if it is not running.
            lock (_logProcessorLock)
            {
                if (null == _logCommandProcessor)
                {
                    // The queue thread is created and started on the first log call rather than at
                    // type load, so nothing runs until something is logged.
                    _logCommandProcessor = new CommandProcessor("Log Queue");
                    _logCommandProcessor.start();
                }
            }

            // Check if the log filename needs updating.
            // If we will need to update the log file name, cleanup the log files.
            if (isNewFileNeeded())
            { 
                // Cleanup runs on its own thread, so the caller returns without waiting for the
                // directory scan to finish.
                startLogCleanupAsync();
                // The path is updated before the audit lines below are logged. Those recursive log
                // calls then see a matching file name and skip this block, so they cannot recurse
                // a second time.
                _logFilePath = getFileName(DateTime.Now);

                //Get info about the calling assembly and log it
                _callingAssembly = getClientAssembly();

                // These audit lines are queued ahead of the message that caused the file change.
                // Each new day's file therefore starts with details of the assembly that made the
                // first call that day.
                log(getLogVariable("Module.Name", _callingAssembly.ManifestModule.Name), LevelEnum.Audit);
                log(getLogVariable("Version", _callingAssembly.ToString()), LevelEnum.Audit);
                log(getLogVariable("Codebase",_callingAssembly.CodeBase), LevelEnum.Audit);
                log(getLogVariable("ImageRuntimeVersion",_callingAssembly.ImageRuntimeVersion), LevelEnum.Audit);
            }

            // Queue a log command for logging a message.
            LogCommand cmdLog = new LogCommand();
            cmdLog.level = logLevel;
            // The time is stamped here, on the caller's thread, so entries record when they were
            // logged rather than when the queue wrote them.
            cmdLog.timeStamp = DateTime.Now;
            cmdLog.threadId = Thread.CurrentThread.ManagedThreadId;
            cmdLog.message = logMessage;
            // The level filter is applied only later, in LogCommand.execute, so every message is
            // queued whatever logLevel is set to.
            _logCommandProcessor.enqueueCommand(cmdLog);
        }

        /// <summary>
        /// Returns the assembly of the first caller on the call stack outside this class.
        /// </summary>
        private static Assembly getClientAssembly()
        {
            StackTrace trace = new StackTrace();
            for (int i = 0; i < trace.FrameCount; i++)
            {
                MethodBase method = trace.GetFrame(i).GetMethod();
                if (null != method && null != method.DeclaringType && method.DeclaringType != typeof(Logger))
                {
                    return method.DeclaringType.Assembly;
                }
            }
            return typeof(Logger).Assembly;
        }

        /// <summary>
        /// This method is used to format the paramaters and the values so
        /// that the paramters become easier to read on the logs.
        /// For ex: calling this method with the arguments: getLogVariable("Name", "value")
        /// will return the value &lt;Name=value&gt;
        /// </summary>
        public static string getLogVariable(string variableName, string value)
        {
            return "<" + variableName + "=" + value + ">";
        }

        /// <summary>
        /// This method writes the log messages to the event log in event the
        /// attempt to write to the log file fails. 
        /// </summary>
        public static void writeEventLog(string message, LevelEnum level)
        {
            string safeMessage = String.Empty;

            // Continuation lines are indented by eight spaces so that a multi-line message reads
            // as one event.
            safeMessage += message.Replace(Environment.NewLine, Environment.NewLine + "        ");

            // GetEntryAssembly returns null when the process has no managed entry point, so the
            // assembly of this library is used as the event source name instead.
            Assembly assembly = Assembly.GetEntryAssembly();
            if (null == assembly)
            {
                assembly = Assembly.GetExecutingAssembly();
            }

            // Creating an event source needs administrative rights. Without them, this call or the
            // check before it can throw, and the exception goes back to the caller.
            if (!EventLog.SourceExists(assembly.GetName().Name))
            {
                EventLog.CreateEventSource(assembly.GetName().Name, assembly.GetName().Name);
            }

            if (null == _eventLog)
            {
                // The EventLog instance is created once and reused. Its source is fixed from the
                // assembly name on the first call.
                _eventLog = new EventLog(
                    assembly.GetName().Name,
                    ".",
                    assembly.GetName().Name);
            }

            _eventLog.WriteEntry(safeMessage, getEventLogEntryType(level));
        }

        #region Event Log Controlling Methods

        /// <summary>
        /// This method converts the Log Level to the corresponding Event Log Entry Type
        /// and returns the related value.
        /// </summary>
        private static EventLogEntryType getEventLogEntryType(LevelEnum level)
        {
            switch (level)
            {
                case (LevelEnum.Audit):
                    {
                        return EventLogEntryType.SuccessAudit;
                    }
                case (LevelEnum.Debug):
                    {
                        return EventLogEntryType.Information;
                    }
                case (LevelEnum.Error):
                    {
                        return EventLogEntryType.Error;
                    }
                case (LevelEnum.Fatal):
                    {
                        return EventLogEntryType.Error;
                    }
                case (LevelEnum.Info):
                    {
                        return EventLogEntryType.Information;
                    }
                case (LevelEnum.Warn):
                    {
                        return EventLogEntryType.Warning;
                    }
                default:
                    {
                        // Any level not listed above is recorded as a failure audit.
                        return EventLogEntryType.FailureAudit;
                    }
            }
        }

        #endregion

        /// <summary>
        /// Gets the log full file path and file name to be used for writing.
        /// </summary>
        private static string getFileName(DateTime datetime)
        {
            // Only the directory part is lower-cased; the prefix, date and suffix keep their case.
            // Example: "C:\Logs\" with the default settings on 5 March 2024 gives
            // "c:\logs\EventLog 2024-03-05.log".
            return _logDirectoryPath.ToLower()
                + _logFileNamePrefix
                + datetime.ToString(_logFileNameDateFormat)
                + _logFileNameSuffix;
        }

        /// <summary>
        /// Checks to see if a new file is needed for logging.
        /// </summary>
        private static bool isNewFileNeeded()
        {
            // Check if a new log file needs to be created.
            if (getFileName(DateTime.Now) != _logFilePath)
            {
                // Because the name depends on the date, the first message after midnight switches
                // to a new day's file. It also triggers another cleanup pass.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a Async thread for finding the expires log files and removing them
        /// </summary>
        private static void startLogCleanupAsync()
        {
            // Start thread to cleanup expired log files.
            Thread threadCleanupExpiredLogFiles = new Thread(removeExpiredLogFile);
            threadCleanupExpiredLogFiles.Start();
        }

        /// <summary>
        /// Method to Remove the expired log files
        /// </summary>
        private static void removeExpiredLogFile()
        {
            // Scan for expired log files.
            string[] files;
            try
            {
                files = Directory.GetFiles(_logDirectoryPath);
            }
            catch (Exception exception)
            {
                log("Unable to scan log directory: '" + _logDirectoryPath + "' "
                    + Environment.NewLine + exception.ToString(), LevelEnum.Error);
                return;
            }

            foreach (string filename in files)
            {
                // Get safe filename.
                string filenameOnly = filename.Substring(_logDirectoryPath.Length);

                // Check if filename matches pattern.
                if (filenameOnly.StartsWith(_logFileNamePrefix) &&
                    filenameOnly.EndsWith(_logFileNameSuffix))
                {
                    // Get encoded datetime.
                    string datetime =
                        filenameOnly.Substring(
                            _logFileNamePrefix.Length,
                            (filenameOnly.Length - _logFileNamePrefix.Length - _logFileNameSuffix.Length));

                    // TryParse reads the date text, leading space included, using the current
                    // culture. If the text does not parse, the file is skipped and never deleted.
                    DateTime dateTime;

                    // Check if datetime encoding is expired.
                    if (DateTime.TryParse(datetime, out dateTime)
                        && ((DateTime.Now - dateTime) > _logFileLifespan))
                    {
                        // Attempt to remove the expired log file.
                        try
                        {
                            // The file is rebuilt from the configured directory plus the bare
                            // name. This relies on the directory having the trailing backslash
                            // that the setter adds.
                            File.Delete(_logDirectoryPath + filenameOnly);
                        }
                        catch (Exception exception)
                        {
                            // A failed delete goes through the normal log queue, so it is written
                            // to the current day's file.
                            log(
                                "Unable to cleanup expired log file: '"
                                + filename + "' " + Environment.NewLine + exception.ToString(),
                                LevelEnum.Error);
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the full path to the log directory, not including the filename.
        /// </summary>
        public static string logDirectoryPath
        {
            get
            {
                return _logDirectoryPath;
            }

            set
            {
                _logDirectoryPath = value;

                // Ensure that the path ends with '\'.
                if (!_logDirectoryPath.EndsWith("\\"))
                {
                    // File names are built by plain concatenation, so the separator has to be
                    // present.
                    _logDirectoryPath += "\\";
                }
            }
        }

        /// <summary>
        /// Check to see if it is possible to write the log to a file
        /// </summary>
        public static bool isUnableToWriteLogFile { get; internal set; }
       
        /// <summary>
        /// Gets the full path of the current log file.
        /// </summary>
        public static string logFilePath
        {
            get
            {
                return _logFilePath;
            }
        }

        /// <summary>
        /// Gets or sets the prefix to be used with the file name.
        /// </summary>
        public static string logFileNamePrefix
        {
            get
            {
                return _logFileNamePrefix;
            }

            set
            {
                _logFileNamePrefix = value;
            }
        }

        /// <summary>
        /// Gets or sets the suffix to be used with the file name.
        /// </summary>
        public static string logFileNameSuffix
        {
            get
            {
                return _logFileNameSuffix;
            }

            set
            {
                _logFileNameSuffix = value;
            }
        }

        /// <summary>
        /// Gets or sets the format to be used with timestamps preceeding
        /// each log file.
        /// </summary>
        public static string logFileNameDateFormat
        {
            get
            {
                return _logFileNameDateFormat;
            }

            set
            {
                // This is only a rough check that the year, month and day appear somewhere. The
                // cleanup code must also be able to parse the formatted text back into a date, or
                // old files will never be removed.
                if (value.Contains("yy") && value.Contains("M") && value.Contains("d"))
                {
                    _logFileNameDateFormat = value;
                }
                else
                {
                    throw (new Exception("Invalid time format: " + value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the date/time lifespen of each log file.
        /// </summary>
        public static TimeSpan logFileLifespan
        {
            get
            {
                return _logFileLifespan;
            }

            set
            {
                _logFileLifespan = value;
            }
        }

        /// <summary>
        /// gets or sets the log level 
        /// </summary>
        public static LevelEnum logLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }

        /// <summary>
        /// Defines what kind of level of log messages should be logged. Settings the value means that the log
        /// and all the messages will the levels above it will be logged.
        /// </summary>
        public enum LevelEnum
        {
            /// <summary>
            /// Lower values are more severe. A message is written when its value is less than or
            /// equal to logLevel, so Audit (-1) always passes and Debug (4) passes only at the
            /// Debug setting.
            /// </summary>
            Audit = -1,
            Fatal = 0,
            Error = 1,
            Warn = 2,
            Info = 3,
            Debug = 4
        }

        #endregion
    }
}
