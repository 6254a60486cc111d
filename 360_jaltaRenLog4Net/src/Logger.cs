using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections.Generic;

using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;
using log4net.Repository.Hierarchy;


namespace jaltaRen.Log4Net
{
    /// <summary>
    /// A custom Log4Net logger
    /// </summary>
    /// <seealso cref="SingletonBase&lt;Logger&gt;" />
    /// <seealso cref="IDisposable" />
    /// <seealso cref="jaltaRen.Log4Net.ILogger" />
    public sealed class Logger : SingletonBase<Logger>, IDisposable, ILogger
    {
        #region private constants

        private const string cDEFAULT_LOG_FOLDER = "ZENVAFENLogs";
        private const string cDEFAULT_LOG_NAME = "DefaultLog";
        private const string cPFREGHIVE_COMMON_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string cPFREGHIVE_COMMON_SUBKEY_64 = @"SOFTWARE\Wow6432Node\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string cPFREGHIVE_COMMON_LOGSDIR = "LogsDir";
        #endregion private constants

        #region private constructors

        private Logger() { }

        #endregion private constructors

        #region private statics

        private static readonly ILog _logger = LogManager.GetLogger(typeof(Logger));
        /// <summary>
        /// The flag that tells us whether or not to bother looking for
        /// an app.config file to determine the configuration parameters 
        /// for the Logger.  If you are going to use log4net.config or
        /// something other than app.config, then you should set this I
        /// flag to false before the first call to a Setup method.
        /// </summary>
        public static bool AppDomainConfigFileEnabled = true;

        #endregion private statics

        #region public static - properties

        /// <summary>
        /// Determines whether this instance is setup.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is setup; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSetup
        {
            get { return LogManager.GetRepository().Configured; }
        }

        /// <summary>
        /// Gets the log file paths.
        /// </summary>
        /// <returns>
        ///   The files of all rolling file appenders in the repository.
        /// </returns>
        public static List<string> LogFilePath
        {
            get 
            {
                List<string> logFilePath = new List<string>();

                IAppender[] appenders = LogManager.GetRepository().GetAppenders();

                foreach(IAppender appender in appenders)
                {
                    if(appender is RollingFileAppender)
                    {
                        logFilePath.Add((appender as RollingFileAppender).File);
                    }
                }

                return logFilePath;
            }
        }

        #endregion public static - properties

        #region public static - methods

        #region Setup
        /// <summary>
        ///  Establishes the log4net config file (prefers App.Config, but will fall back on
        ///  log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        ///  logger, it is reasonably inexpensive to create another instance of the logger.
        ///  
        ///  Also, by default if there is a "LogName" in the configuration file, that will be different
        ///  from the name specified here for defaults, but will not be overridden.
        /// </summary>
        public static void Setup()
        { Setup(LoggerType.UNKNOWN, string.Empty, null, null); }

        /// <summary>
        ///  Establishes the log4net config file (prefers App.Config, but will fall back on
        ///  log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        ///  logger, it is reasonably inexpensive to create another instance of the logger.
        /// 
        ///  This is the method you want to use if you want the logs written to a non-standard place.
        ///  
        ///  Also, by default if there is a "LogName" in the configuration file, that will be different
        ///  from the name specified here, but will not be overridden.
        /// </summary>
        /// <param name="loggerType">Defines logs writing to temporary, local, or network specific folders</param>
        public static void Setup(LoggerType loggerType)
        { Setup(loggerType, string.Empty, null, null); }

        /// <summary>  
        ///  Establishes the log4net config file (prefers App.Config, but will fall back on
        ///  log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        ///  logger, it is reasonably inexpensive to create another instance of the logger.
        ///  
        ///  This is the method you want to use if you are using different files for logs in different
        ///  bits of your code.  The net result is that you are able to specify what the log name should
        ///  be, which will supercede the defined Log4Net.config file filename if one is provided.
        /// </summary>
        /// <param name="logName">Defines log name, in the event that you don't like the name in the log4net configuration file</param>
        public static void Setup(string logName)
        { Setup(LoggerType.UNKNOWN, logName, null, null); }

        /// <summary>  
        ///  Establishes the log4net config file (prefers App.Config, but will fall back on
        ///  log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        ///  logger, it is reasonably inexpensive to create another instance of the logger.
        ///  
        ///  This is the method you want to use if you are using different files for logs in different
        ///  bits of your code.  The net result is that you are able to specify what the log name should
        ///  be, which will supercede the defined Log4Net.config file filename if one is provided.
        ///  
        ///  If you specify LoggerType.UNKNOWN then the log file folder is created below the
        ///  current directory.
        /// </summary>
        /// <param name="loggerType">Defines logs writing to temporary, local, or network specific folders</param>
        /// <param name="logName">Defines log name, in the event that you don't like the name in the log4net configuration file</param>
        public static void Setup(LoggerType loggerType, string logName)
        { Setup(loggerType, logName, null, null); }

        /// <summary>  
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        ///
        /// This is the method you want to use if you are using different files for logs in different
        /// bits of your code.  The net result is that you are able to specify what the log name should
        /// be, which will supercede the defined Log4Net.config file filename if one is provided.
        /// </summary>
        /// <param name="logName">Defines log name, in the event that you don't like the name in the log4net configuration file</param>
        /// <param name="configFile">Path to FileInfo of configuration file</param>
        public static void Setup(string logName, FileInfo configFile)
        { Setup(LoggerType.UNKNOWN, logName, configFile, null); }

        /// <summary>
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        /// 
        /// Local and network logger types read the log folder from the registry.
        ///
        /// This is the method you want to use if you are using different files for logs in different
        /// bits of your code.  The net result is that you are able to specify what the log name should
        /// be, which will supercede the defined Log4Net.config file filename if one is provided.
        /// </summary>
        /// <param name="loggerType">Defines logs writing to temporary, local, or network specific folders</param>
        /// <param name="logName">Defines log name, in the event that you don't like the name in the log4net configuration file</param>
        /// <param name="configFile">Path to FileInfo of configuration file</param>
        public static void Setup(LoggerType loggerType, string logName, FileInfo configFile)
        { Setup(loggerType, logName, configFile, null); }
        /// <summary>  
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        ///
        /// This is the method you want to use if you are using different files for logs in different
        /// bits of your code.  The net result is that you are able to specify what the log name should
        /// be, which will supercede the defined Log4Net.config file filename if one is provided.
        /// </summary>
        /// <param name="logName">Defines log name, in the event that you don't like the name in the log4net configuration file</param>
        /// <param name="configFileURI">URI of the log4net configuration file</param>
        public static void Setup(string logName, Uri configFileURI)
        { Setup(LoggerType.UNKNOWN, logName, null, configFileURI); }

        /// <summary>  
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        /// 
        /// Local and network logger types read the log folder from the registry.
        ///
        /// This is the method you want to use if you are using different files for logs in different
        /// bits of your code.  The net result is that you are able to specify what the log name should
        /// be, which will supercede the defined Log4Net.config file filename if one is provided.
        /// </summary>
        /// <param name="loggerType">Defines logs writing to temporary, local, or network specific folders</param>
        /// <param name="logName">Defines log name, in the event that you don't like the name in the log4net configuration file</param>
        /// <param name="configFileURI">URI of the log4net configuration file</param>
        public static void Setup(LoggerType loggerType, string logName, Uri configFileURI)
        { Setup(loggerType, logName, null, configFileURI); }

        /// <summary>  
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        /// </summary>
        /// <param name="configFile">Path to FileInfo of configuration file</param>
        public static void Setup(FileInfo configFile)
        { Setup(LoggerType.UNKNOWN, string.Empty, configFile, null); }

        /// <summary>  
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        /// 
        /// Local and network logger types read the log folder from the registry.
        /// </summary>
        /// <param name="loggerType">Defines logs writing to temporary, local, or network specific folders</param>
        /// <param name="configFile">Path to FileInfo of configuration file</param>
        public static void Setup(LoggerType loggerType, FileInfo configFile)
        { Setup(loggerType, string.Empty, configFile, null); }

        /// <summary>
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        /// </summary>
        /// <param name="configFileURI">URI of the log4net configuration file</param>
        public static void Setup(Uri configFileURI)
        { Setup(LoggerType.UNKNOWN, string.Empty, null, configFileURI); }

        /// <summary>  
        /// Establishes the log4net config file (prefers App.Config, but will fall back on
        /// log4net.config (if one is set up) Once the config file is set up for Jaltaren log4net
        /// logger, it is reasonably inexpensive to create another instance of the logger.
        /// 
        /// Local and network logger types read the log folder from the registry.
        /// </summary>
        /// <param name="loggerType">Defines logs writing to temporary, local, or network specific folders</param>
        /// <param name="configFileURI">URI of the log4net configuration file</param>
        public static void Setup(LoggerType loggerType, Uri configFileURI)
        { Setup(loggerType, string.Empty, null, configFileURI); }


        private static void Setup(LoggerType loggerType, string logName, FileInfo configFile, Uri configFileURI)
        {
            try
            {
                if (!IsSetup)
                {
                    // The properties must be in GlobalContext before any configurator runs,
                    // because config files and the built-in appenders read LogName, LogFolder and
                    // the other properties when the appenders are created.
                    SetProperties(loggerType, ref logName);

                    // Try to create a logger from the configFile
                    if (SetupLog4Net(configFile)) return;

                    // Try to create a logger from the configFileURI
                    if (SetupLog4Net(configFileURI)) return;

                    // Try create a logger from either config based on AppDomainConfigFileEnabled value.
                    if (SetupLog4Net()) return;

                    // This is reached only if even the built-in appenders leave the repository
                    // unconfigured. It is caught just below, so Setup never throws to its caller.
                    throw new Exception("Could not setup the Jaltaren Logger component, no logs will be created...");
                }
            }
            catch (Exception e)
            {
                string errorMessage = string.Format("Problem setting up Jaltaren Logger component, no logs will be created. Perhaps you're missing the <configSections> attribute in your config file? {0}", e.Message);
                // In debug builds this stops in the debugger. In release builds only the dump file
                // records the failure.
                System.Diagnostics.Debug.Assert(false, errorMessage);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                // Frame 3 counts up the stack: 0 is GetCallingClassAndMethodName, 1 is this
                // method, 2 is the public overload or the Log method that called it, and 3 is the
                // code that asked for logging.
                GetCallingClassAndMethodName(3, out callingClass, out callingMethod);

                LogToDumpFile(errorMessage, callingClass, callingMethod);
            }
        }

        /// <summary>
        /// This method is called by each of the overloaded "Setup" methods.
        /// </summary>
        /// <param name="loggerType"></param>
        /// <param name="logName"></param>
        private static void SetProperties(LoggerType loggerType, ref string logName)
        {
            // The order matters. SetLogName can rewrite logName through ref, and SetCSVLogName and
            // SetLogFolder must see that stripped or defaulted value.
            SetClientName();
            SetLogName(ref logName);
            SetCSVLogName(logName);
            SetMyDocuments();
            SetLogFolder(loggerType, logName);
        }

        /// <summary>
        /// This method is used to set a GlobalContext "ClientName" in 
        /// cases where the configuration file does not specify the 
        /// ClientName.  
        /// </summary>
        private static void SetClientName()
        {
            try
            {
                // A ClientName that is already set, for example by SetCustomProperty or an earlier
                // setup, is kept. The host name is only a fallback.
                if (GlobalContext.Properties["ClientName"] == null)
                {
                    GlobalContext.Properties["ClientName"] = Dns.GetHostName();
                }
            }
            catch (Exception e)
            {
                string errorMessage = string.Format("Problem setting the ClientName. Exception message: {0}", e.Message);
                System.Diagnostics.Debug.Assert(false, errorMessage);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                // Frame 5 is the code that called Setup: 0 is GetCallingClassAndMethodName, 1 is
                // this method, 2 is SetProperties, 3 is the private Setup, and 4 is the public
                // overload.
                GetCallingClassAndMethodName(5, out callingClass, out callingMethod);

                LogToDumpFile(errorMessage, callingClass, callingMethod);
            }
        }

        /// <summary>
        /// This method is used to set a GlobalContext "LogName" in
        /// cases where the configuration file does not specify the 
        /// LogName.
        /// 
        /// The filename minus the extension is necessary for the 
        /// later steps throughout the code.  When it is not 
        /// overridden, we need to retrieve the name of the log.
        /// </summary>
        private static void SetLogName(ref string logName)
        {
            try
            {

                // If LogName is already present, it wins over the logName argument. The argument
                // is then replaced with the stored name without its extension.
                if (GlobalContext.Properties["LogName"] == null)
                {
                    // Make sure we can still have a sane value for the log name
                    // NOTE: We also append and ".log" after we have verified the default if necessary
                    // NOTE: If LogName starts with ".", we will default to cDEFAULT_LOG_NAME
                    if (string.IsNullOrEmpty(logName) || logName.IndexOf(".") == 0)
                    {
                        logName = cDEFAULT_LOG_NAME;
                    }
                    else
                    {
                        // Everything should be fine unless the logName as passed contains something like "trace.log"
                        // in which case we need to strip off the file type (i.e. ".log")  We need to keep the bare
                        // log name in some scenarios.
                        if (logName.IndexOf(".") > 0)
                        {
                            // Only the part before the first dot is kept. For example, "trace.log"
                            // becomes "trace" and "a.b.log" becomes "a", so the stored value is
                            // "a.log".
                            logName = logName.Substring(0, logName.IndexOf("."));
                        }
                    }

                    // The stored value always carries ".log". Callers of this method keep the bare
                    // name, which later becomes the log sub-folder and the CSV base name.
                    GlobalContext.Properties["LogName"] = string.Format("{0}.log", logName);
                }
                else
                {
                    // This block is here to make sure that we always strip off the file type
                    // as it can come from either the overloaded "Setup" methods or the web.config (app.config)
                    // file values.
                    logName = GlobalContext.Properties["LogName"] as string;
                    // The part up to the first dot is taken here as well. A stored name with no
                    // dot is used whole.
                    if (logName.IndexOf(".") >= 0)
                    {
                        logName = logName.Substring(0, logName.IndexOf("."));
                    }
                }
            }
            catch (Exception e)
            {
                // If this fails, LogName may stay unset, and the steps after it still run with
                // whatever logName holds.
                string errorMessage = string.Format("Problem setting the Log Name. Exception message: {0}", e.Message);
                System.Diagnostics.Debug.Assert(false, errorMessage);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                GetCallingClassAndMethodName(5, out callingClass, out callingMethod);

                LogToDumpFile(errorMessage, callingClass, callingMethod);
            }
        }

        /// <summary>
        /// This method is used to set a GlobalContext "CSVLogName" in 
        /// cases where the configuration file does not specify the 
        /// CSVLogName.  
        /// </summary>
        private static void SetCSVLogName(string logName)
        {
            try
            {
                /* NOTE: The CSV logger is an additional log4net appender based. What this means is that if
                 * an application calls the Logger Setup(LoggerType.TEMPORARY, sLogFileName) method with 
                 * a specific log name, that is the name that comes up first in this block of code. And thus, 
                 * if the app.config already has the <add key="CSVLogName" value="self-sketch.csv" /> key/value 
                 * set up, we will alwasy reference the self-sketch.csv file for logging purposes.
                */
                if (GlobalContext.Properties["CSVLogName"] == null)
                {
                    // A bare name of "trace" gives "trace.csv". A CSVLogName that is already set,
                    // for example from configuration, is never replaced.
                    GlobalContext.Properties["CSVLogName"] = string.Format("{0}.csv", logName);
                }
            }
            catch (Exception e)
            {
                string errorMessage = string.Format("Problem setting the CSV Log Name. Exception message: {0}", e.Message);
                System.Diagnostics.Debug.Assert(false, errorMessage);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                GetCallingClassAndMethodName(5, out callingClass, out callingMethod);

                LogToDumpFile(errorMessage, callingClass, callingMethod);
            }
        }


        /// <summary>
        /// This method is used to set a GlobalContext "MyDocuments" in 
        /// cases where the configuration file does not specify the 
        /// MyDocuments location. 
        /// </summary>
        private static void SetMyDocuments()
        {
            try
            {
                if (GlobalContext.Properties["MyDocuments"] == null)
                {
                    // SpecialFolder.Personal is the user's Documents folder. This value is only
                    // set when the property is absent.
                    GlobalContext.Properties["MyDocuments"] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            catch (Exception e)
            {
                string errorMessage = string.Format("Problem setting the My Documents property. Exception message: {0}", e.Message);
                System.Diagnostics.Debug.Assert(false, errorMessage);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                GetCallingClassAndMethodName(5, out callingClass, out callingMethod);

                LogToDumpFile(errorMessage, callingClass, callingMethod);
            }
        }

        /// <summary>
        /// If the logger type is temporary, logs go to {MyDocuments}\\ZENVAFENLogs.<br />
        /// If the logger type is local or network, logs go to the LogsDir value of the machine wide registry key.<br />
        /// Otherwise logs go below the current directory.<br />
        /// The log name (or the default log name) is then appended as a sub-folder:
        ///     LogFolder = {base folder}\\{log name}
        /// </summary>
        /// <param name="loggerType"></param>
        private static void SetLogFolder(LoggerType loggerType, string logName)
        {
            // If we don't have a "LogFolder" value in the GlobalContext, we need to try to set this up
            // as various elements of the logging functinality are looking for the GlobalContext
            // "LogFolder" value and will fail unless that is set.
            if (GlobalContext.Properties["LogFolder"] == null)
            {
                // This is the fallback base for the UNKNOWN type and for any failure below. It is
                // relative, so it resolves against the process's current directory.
                string sLogsDir = ".\\";

                // Based on loggerType argument, we will open a different location of the registry
                // specified by the loggerType argument.
                switch (loggerType)
                {
                    case LoggerType.TEMPORARY:
                        {
                            // Source: Environment.SpecialFolder.Personal  (USERS MyDocuments)
                            sLogsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), cDEFAULT_LOG_FOLDER);
                            break;
                        }
                    case LoggerType.LOCAL:
                    case LoggerType.NETWORK:
                        {
                            // Source: Registry  (JALTAREN_COMMON_SUBKEY <-> JALTAREN_COMMON_LOGSDIR)
                            try
                            {
                                // The Wow6432Node path is tried first and the plain path second.
                                // If neither key exists, the key is null and GetValue throws, and
                                // the catch keeps ".\".
                                using (RegistryKey rSftPfr = Registry.LocalMachine.OpenSubKey(cPFREGHIVE_COMMON_SUBKEY_64, false) ??
                                                             Registry.LocalMachine.OpenSubKey(cPFREGHIVE_COMMON_SUBKEY, false))
                                {
                                    // A missing LogsDir value returns the ".\" default, and the
                                    // check below treats it the same as an unconfigured folder.
                                    sLogsDir = rSftPfr.GetValue(cPFREGHIVE_COMMON_LOGSDIR, ".\\").ToString();
                                    // Only the exact string ".\" is redirected to
                                    // Documents\ZENVAFENLogs. Any other value from the registry,
                                    // including a relative one, is used as it stands.
                                    if (sLogsDir == ".\\")
                                    {
                                        sLogsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), cDEFAULT_LOG_FOLDER);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Despite the wording, a failure here does not always mean the
                                // current directory. sLogsDir keeps whatever value it had when the
                                // exception was thrown.
                                string errorMessage = string.Format("Could not open the jaltaren registry hive, log files will be stored in the current directory. Error: {0}", e.Message);
                                string callingClass = string.Empty;
                                string callingMethod = string.Empty;

                                GetCallingClassAndMethodName(5, out callingClass, out callingMethod);

                                LogToDumpFile(errorMessage, callingClass, callingMethod);
                            }
                            break;
                        }
                    default:
                        {
                            // Do nothing.
                            break;
                        }
                }

                // If the configured log path or the log file directory failed to be constructed, 
                // this will pick up the slack. The log file will exist at its base path.
                string logPath = Path.Combine(sLogsDir, string.IsNullOrEmpty(logName) ? cDEFAULT_LOG_NAME : logName);
                try
                {
                    // CreateDirectory also creates any missing parent folders, so a registry path
                    // that does not exist yet is built here.
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }

                    // The base folder is replaced by the sub-folder only after the directory
                    // exists. On failure, LogFolder stays the base folder.
                    sLogsDir = logPath;
                }
                catch (Exception e)
                {
                    string errorMessage = string.Format("We did not have the right to create the log sub-folder [{0}], log files will be stored in the base directory instead [{1}]. Error: {2}", logPath, sLogsDir, e.Message);
                    string callingClass = string.Empty;
                    string callingMethod = string.Empty;

                    GetCallingClassAndMethodName(5, out callingClass, out callingMethod);

                    LogToDumpFile(errorMessage, callingClass, callingMethod);
                }

                // We encapsulated the "Registry check" functionality into the this construct because
                // it is possible that the registry could return a null value which then is reflected
                // in the configured LogLocation.  This just defaults the configuration file to the current
                // location of the executable, which should not matter.
                GlobalContext.Properties["LogFolder"] = sLogsDir;
            }
        }

        /// <summary>
        /// This method sets up log4net from the given configuration file
        /// and watches that file for changes.
        /// </summary>
        private static bool SetupLog4Net(FileInfo configFile)
        {
            try
            {
                if (configFile != null)
                {
                    // A FileInfo that points to a missing file is reported and treated as failure
                    // rather than passed to log4net.
                    if (File.Exists(configFile.FullName))
                    {
                        // Timing the call is part of the success test below. A configuration
                        // counts only if it finished in under 30 seconds.
                        DateTime before = DateTime.Now;
                        // ConfigureAndWatch also keeps watching the file, so later edits to it
                        // reconfigure the repository while the process runs.
                        XmlConfigurator.ConfigureAndWatch(configFile);
                        DateTime after = DateTime.Now;
                        TimeSpan elapsed = after - before;

                        // A file that loads without error but defines no appenders leaves IsSetup
                        // false. It is then reported as invalid, and the next source is tried.
                        if (IsSetup && elapsed.TotalSeconds < 30)
                        {
                            return true;
                        }

                        throw new Exception(string.Format("The specified configuration file was invalid [{0}]", configFile.FullName));
                    }
                    
                    throw new Exception(string.Format("The specified configuration file did not exist [{0}]", configFile.FullName));
                }
            }
            catch(Exception e)
            {
                System.Diagnostics.Debug.Assert(false, e.Message);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                // Frame 4 is the code that called Setup: 0 is GetCallingClassAndMethodName, 1 is
                // this method, 2 is the private Setup, and 3 is the public overload.
                GetCallingClassAndMethodName(4, out callingClass, out callingMethod);

                LogToDumpFile(e.Message, callingClass, callingMethod);
            }            

            // A null configFile returns false without writing anything to the dump file, so the
            // next source is tried silently.
            return false;
        }

        /// <summary>
        /// This method takes a Uri to the .NET configuration file. 
        /// It is trusting that either it is a web.config or an app.config
        /// file as that seems to be the de facto standard.
        /// </summary>
        private static bool SetupLog4Net(Uri configFileURI)
        {
            try
            {
                if (configFileURI != null)
                {
                    // Configure with a Uri loads the document at that location once. Unlike the
                    // FileInfo path, it is not watched for changes.
                    XmlConfigurator.Configure(configFileURI);

                    if (IsSetup)
                    {
                        return true;
                    }

                    throw new Exception(string.Format("The specified configuration file URI was invalid [{0}]", configFileURI.ToString()));                    
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Assert(false, e.Message);

                string callingClass = string.Empty;
                string callingMethod = string.Empty;

                GetCallingClassAndMethodName(4, out callingClass, out callingMethod);

                LogToDumpFile(e.Message, callingClass, callingMethod);
            }

            // A null URI also falls through without a dump file entry.
            return false;
        }

        /// <summary>
        /// This method assumes the configuration is from the 
        /// .NET configuration file (web.config or app.config) 
        /// because that is the de facto standard.
        /// There are two rules for setting up the log4net logger here:
        /// 1) App.Config (is the official choice and shares the file
        ///     with the .NET framework as well), if AppDomainConfigFileEnabled is set.
        /// 2) If that is not available, we will build a default logger that
        ///     is a rolling file logger right into the log files location,
        ///     together with a debug logger.
        /// </summary>
        private static bool SetupLog4Net()
        {
            // When AppDomainConfigFileEnabled is false, the application config is never read, and
            // the built-in appenders are always used.
            if (AppDomainConfigFileEnabled == true)
            {
                // XmlConfigurator considers both "web.config" and "app.config"
                XmlConfigurator.Configure();
                if (IsSetup)
                {
                    return true;
                }
            }

            // Empty folder and name arguments make the appender take LogFolder and LogName from
            // GlobalContext. It keeps files of 2 MB with 10 backups, and no client name appears in
            // its lines.
            IAppender rollingFileAppenderConfiguration = CreateRollingFileAppender("RollingFileAppender", string.Empty, string.Empty, 2, 10, false);
            // Each BasicConfigurator.Configure call adds its appender to the root logger. Calling
            // it twice attaches both the file and debug appenders.
            BasicConfigurator.Configure(rollingFileAppenderConfiguration);

            IAppender debugAppenderConfiguration = CreateDebugAppender("DebugAppender", false);
            BasicConfigurator.Configure(debugAppenderConfiguration);

            if (IsSetup)
            {
                return true;
            }

            return false;
        }

        #endregion Setup

        #region logger and appender methods
        /// <summary>
        /// This does nothing if a logger with that name already exists, so its level and additivity
        /// are not changed on a second call.
        /// </summary>
        public static void AddNewLogger(string loggerName, Level level, bool isAdditive)
        {
            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                logger = LogManager.GetLogger(loggerName);

                log4net.Repository.Hierarchy.Logger log4netLogger = (log4net.Repository.Hierarchy.Logger)logger.Logger;

                // The level is looked up by its name in the hierarchy's level map. This relies on
                // the name of this Level matching a log4net level name.
                log4netLogger.Level = log4netLogger.Hierarchy.LevelMap[ToLog4NetLevelName(level)];
                // Additivity decides whether events also go to the parent loggers' appenders. The
                // short overload passes false, so events reach only this logger's own appenders.
                log4netLogger.Additivity = isAdditive;
            }
        }

        public static void AddNewLogger(string loggerName, Level level)
        {
            AddNewLogger(loggerName, level, false);
        }

        /// <summary>
        /// The logger must already exist, for example from AddNewLogger, or this throws. An
        /// appender name already in the repository is reused, and the size and folder arguments are
        /// then ignored.
        /// </summary>
        public static void AddNewRollingFileAppender(string loggerName, string appenderName, 
            string logFolder, string logName, int maxFileSizeInMB, int maxNumberOfFiles, bool includeClientName)
        {
            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                throw new Exception("No logger was found matching the provided logger name.");
            }

            log4net.Repository.Hierarchy.Logger log4netLogger = (log4net.Repository.Hierarchy.Logger)logger.Logger;
            IAppender appender = FindAppender(appenderName);
            
            if (appender == null)
            {
                log4netLogger.AddAppender(CreateRollingFileAppender(appenderName, logFolder, logName, maxFileSizeInMB, maxNumberOfFiles, includeClientName));
            }
            else
            {
                // The existing appender is attached only if this logger does not already hold an
                // appender with that name, so repeated calls do not duplicate output.
                if (log4netLogger.GetAppender(appenderName) == null)
                {
                    log4netLogger.AddAppender(appender);
                }
            }
        }

        public static void AddNewRollingFileAppender(string loggerName, string appenderName,
            string logFolder, string logName)
        {
            // The defaults are the same as the built-in setup: 2 MB files, 10 backups and no
            // client name.
            AddNewRollingFileAppender(loggerName, appenderName, logFolder, logName, 2, 10, false);
        }

        /// <summary>
        /// This follows the same rules as AddNewRollingFileAppender: the logger must exist, and an
        /// appender with the same name is reused rather than recreated.
        /// </summary>
        public static void AddNewDebugAppender(string loggerName, string appenderName, bool includeClientName)
        {
            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                throw new Exception("No logger was found matching the provided logger name.");
            }

            log4net.Repository.Hierarchy.Logger log4netLogger = (log4net.Repository.Hierarchy.Logger)logger.Logger;
            IAppender appender = FindAppender(appenderName);

            if (appender == null)
            {
                log4netLogger.AddAppender(CreateDebugAppender(appenderName, includeClientName));
            }
            else
            {
                if (log4netLogger.GetAppender(appenderName) == null)
                {
                    log4netLogger.AddAppender(appender);
                }
            }
        }

        public static void AddNewDebugAppender(string loggerName, string appenderName)
        {
            AddNewDebugAppender(loggerName, appenderName, false);
        }

        public static void OverrideLogLevel(Level level)
        {
            // The repository threshold filters events for every logger in the repository, in
            // addition to each logger's own level.
            LogManager.GetRepository().Threshold = LogManager.GetRepository().LevelMap[ToLog4NetLevelName(level)];
        }

        private static string ToLog4NetLevelName(Level level)
        {
            return level == Level.WARNING ? "WARN" : level.ToString();
        }
        #endregion logger and appender methods

        #region custom log property methods

        /// <summary>
        /// This method is used to set a custom log property in the GlobalContext dictionary.
        /// </summary>
        public static void SetCustomProperty(string propertyName, string propertyValue)
        {
            // Setting a property that Setup fills in, such as LogName, LogFolder or ClientName,
            // before the first Setup makes Setup keep that value instead of deriving one.
            GlobalContext.Properties[propertyName] = propertyValue;
        }
        #endregion custom log property methods

        #endregion public static - methods
        #region public - methods

        #region Log(Level, string); Log(Level, Exception, string);
        /// <summary>
        /// <para>Logs the specified message.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="message">An orphan message object.</param>
        public void Log(Level level, string message)
        {
            // Logging before any Setup triggers the default setup: UNKNOWN type, DefaultLog name
            // and no config file.
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            // A Level with no matching case is dropped without any output.
            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(_logger, message);
                    break;
                case Level.ERROR:
                    LogError(_logger, message);
                    break;
                case Level.WARNING:
                    LogWarning(_logger, message);
                    break;
                case Level.INFO:
                    LogInfo(_logger, message);
                    break;
                // VERBOSE maps to log4net's Debug level.
                case Level.VERBOSE:
                    LogVerbose(_logger, message);
                    break;
            }
        }

        /// <summary>
        /// <para>Logs the specified exception and message.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="ex">The exception to log, including its stack trace.</param>
        /// <param name="message">An orphan message object.</param>
        public void Log(Level level, Exception ex, string message)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(_logger, message, ex);
                    break;
                case Level.ERROR:
                    LogError(_logger, message, ex);
                    break;
                case Level.WARNING:
                    LogWarning(_logger, message, ex);
                    break;
                case Level.INFO:
                    LogInfo(_logger, message, ex);
                    break;
                case Level.VERBOSE:
                    LogVerbose(_logger, message, ex);
                    break;
            }
        }
        #endregion Log(Level, string); Log(Level, Exception, string);

        #region Log(Level, Exception);
        /// <summary>
        /// <para>Logs the specified exception as an orphan message.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="ex">The exception to log, including its stack trace.</param>
        public void Log(Level level, Exception ex)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(_logger, ex);
                    break;
                case Level.ERROR:
                    LogError(_logger, ex);
                    break;
                case Level.WARNING:
                    LogWarning(_logger, ex);
                    break;
                case Level.INFO:
                    LogInfo(_logger, ex);
                    break;
                case Level.VERBOSE:
                    LogVerbose(_logger, ex);
                    break;
            }
        }
        #endregion Log(Level, Exception);

        #region Log(Level, string, [params object[]]); Log(Level, Exception, string, [params object[]]);
        /// <summary>
        /// <para>Logs the specified message after formatting.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="messageFormat">A format string for the message to be logged.</param>
        /// <param name="messageParams">An array of one or more replacement parameters suitable to using as the second or more argument to String.Format.</param>
        public void Log(Level level, string messageFormat, params object[] messageParams)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            switch (level)
            {
                case Level.FATAL:
                    // string.Format runs before the level checks in LogFatalError and the other
                    // helpers. A format string that does not match its parameters throws here,
                    // even for a level that would not be written.
                    LogFatalError(_logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.ERROR:
                    LogError(_logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.WARNING:
                    LogWarning(_logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.INFO:
                    LogInfo(_logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.VERBOSE:
                    LogVerbose(_logger, string.Format(messageFormat, messageParams));
                    break;
            }
        }
        
        /// <summary>
        /// <para>Logs the specified exception and message (after formatting) as an orphan message.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="ex">The exception to log, including its stack trace.</param>
        /// <param name="messageFormat">A format string for the message to be logged.</param>
        /// <param name="messageParams">An array of one or more replacement parameters suitable to using as the second or more argument to String.Format.</param>
        public void Log(Level level, Exception ex, string messageFormat, params object[] messageParams)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(_logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.ERROR:
                    LogError(_logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.WARNING:
                    LogWarning(_logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.INFO:
                    LogInfo(_logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.VERBOSE:
                    LogVerbose(_logger, string.Format(messageFormat, messageParams), ex);
                    break;
            }
        }
        #endregion Log(Level, string, [params object[]]); Log(Level, Exception, string, [params object[]]);

        #region Log(string, Level, string); Log(string, Level, Exception, string);
        /// <summary>
        /// <para>Logs the specified message to a specific log repository.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="loggerName">Name of the logger to get the repository from for the log entry.</param>
        /// <param name="level">The log level.</param>
        /// <param name="message">An orphan message object.</param>
        public void Log(string loggerName, Level level, string message)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            // An unknown logger name falls back to the logger for this class instead of creating a
            // new one.
            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                logger = _logger;
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(logger, message);
                    break;
                case Level.ERROR:
                    LogError(logger, message);
                    break;
                case Level.WARNING:
                    LogWarning(logger, message);
                    break;
                case Level.INFO:
                    LogInfo(logger, message);
                    break;
                case Level.VERBOSE:
                    LogVerbose(logger, message);
                    break;
            }
        }

        /// <summary>
        /// <para>Logs the specified exception and message to a specific log repository.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="loggerName">Name of the logger to get the repository from for the log entry.</param>
        /// <param name="level">The log level.</param>
        /// <param name="ex">The exception to log, including its stack trace.</param>
        /// <param name="message">An orphan message object.</param>
        public void Log(string loggerName, Level level, Exception ex, string message)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                logger = _logger;
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(logger, message, ex);
                    break;
                case Level.ERROR:
                    LogError(logger, message, ex);
                    break;
                case Level.WARNING:
                    LogWarning(logger, message, ex);
                    break;
                case Level.INFO:
                    LogInfo(logger, message, ex);
                    break;
                case Level.VERBOSE:
                    LogVerbose(logger, message, ex);
                    break;
            }
        }
        #endregion Log(string, Level, string); Log(string, Level, Exception, string);

        #region Log(string, Level, Exception);
        /// <summary>
        /// <para>Logs the specified exception as an orphan message to a specific log repository.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="loggerName">Name of the logger to get the repository from for the log entry.</param>
        /// <param name="level">The log level.</param>
        /// <param name="ex">The exception to log, including its stack trace.</param>
        public void Log(string loggerName, Level level, Exception ex)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                logger = _logger;
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(logger, ex);
                    break;
                case Level.ERROR:
                    LogError(logger, ex);
                    break;
                case Level.WARNING:
                    LogWarning(logger, ex);
                    break;
                case Level.INFO:
                    LogInfo(logger, ex);
                    break;
                case Level.VERBOSE:
                    LogVerbose(logger, ex);
                    break;
            }
        }
        #endregion Log(string, Level, Exception);

        #region Log(string, Level string, [params object[]]); Log(string, Level, Exception, string, [params object[]]);

        /// <summary>
        /// <para>Logs the specified message (after formatting) to a specific log repository.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="loggerName">Name of the logger to get the repository from for the log entry.</param>
        /// <param name="level">The log level.</param>
        /// <param name="messageFormat"></param>
        /// <param name="messageParams">Parameters to pass through to string.Format so the message can be formatted.</param>
        public void Log(string loggerName, Level level, string messageFormat, params object[] messageParams)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }


            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                logger = _logger;
            }


            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.ERROR:
                    LogError(logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.WARNING:
                    LogWarning(logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.INFO:
                    LogInfo(logger, string.Format(messageFormat, messageParams));
                    break;
                case Level.VERBOSE:
                    LogVerbose(logger, string.Format(messageFormat, messageParams));
                    break;
            }
        }

        /// <summary>
        /// <para>Logs the specified exception and message (after formatting) to a specific log repository.</para>
        /// <para>Note that no stack frame is passed in meaning the caller will be outputted as Logger.Log</para>
        /// </summary>
        /// <param name="loggerName">Name of the logger to get the repository from for the log entry.</param>
        /// <param name="level">The log level.</param>
        /// <param name="ex">The exception to log, including its stack trace.</param>
        /// <param name="messageFormat"></param>
        /// <param name="messageParams">Parameters to pass through to string.Format so the message can be formatted.</param>
        public void Log(string loggerName, Level level, Exception ex, string messageFormat, params object[] messageParams)
        {
            if (!IsSetup)
            {
                Setup(LoggerType.UNKNOWN, string.Empty, null, null);
            }

            ILog logger = FindLogger(loggerName);

            if (logger == null)
            {
                logger = _logger;
            }

            switch (level)
            {
                case Level.FATAL:
                    LogFatalError(logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.ERROR:
                    LogError(logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.WARNING:
                    LogWarning(logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.INFO:
                    LogInfo(logger, string.Format(messageFormat, messageParams), ex);
                    break;
                case Level.VERBOSE:
                    LogVerbose(logger, string.Format(messageFormat, messageParams), ex);
                    break;
            }
        }
        #endregion Log(string, Level, string, [params object[]]); Log(string, Level, Exception, string, [params object[]]);

        #region Dispose
        public void Dispose() 
        {
            try
            {
                if(IsSetup)
                {
                    // The global properties are cleared first, so a later Setup derives LogName,
                    // LogFolder and the other properties again instead of reusing the old values.
                    GlobalContext.Properties.Clear();
                    LogManager.GetRepository().ResetConfiguration();
                    // Shutdown closes the appenders, which releases the log files. Clear then
                    // drops the loggers, so that FindLogger no longer finds them.
                    LogManager.GetRepository().Shutdown();
                    ((Hierarchy)LogManager.GetRepository()).Clear();
                }
            }
            catch
            {}            
        }
        #endregion Dispose

        #endregion public - methods

        #region private static   - methods

        #region private static   - logger and appender methods

        /// <summary>
        /// Creates the rolling file appender for the file management.
        /// </summary>
        private static IAppender CreateRollingFileAppender(string appenderName, string logFolder, string logName,
            int maxFileSizeInMB, int maxNumberOfFiles, bool includeClientName)
        {
            RollingFileAppender appender = new RollingFileAppender();

            appender.Name = appenderName;

            // Make sure that the LogName has a ".log" extension
            if (!string.IsNullOrEmpty(logName) && logName.IndexOf(".") < 0)
            {
                logName += ".log";
            }

            // Empty arguments fall back to the LogFolder and LogName set by Setup. This relies on
            // Setup having run first so that those properties exist.
            appender.File = Path.Combine(logFolder != string.Empty ? logFolder : GlobalContext.Properties["LogFolder"] as string, 
                logName != string.Empty ? logName : GlobalContext.Properties["LogName"] as string);
            appender.AppendToFile = true;
            // Files roll by size only. With 2 MB and 10 backups, at most 11 files exist at once:
            // the live file and up to 10 numbered backups.
            appender.RollingStyle = RollingFileAppender.RollingMode.Size;
            appender.MaximumFileSize = maxFileSizeInMB.ToString() + "MB";
            appender.MaxSizeRollBackups = maxNumberOfFiles;
            // With StaticLogFileName set, the live file always has the configured name, and older
            // files get numbered suffixes when the log rolls.
            appender.StaticLogFileName = true;
            // MinimalLock opens the file only for each write, so several processes can append to
            // the same log file.
            appender.LockingModel = new FileAppender.MinimalLock();

            ExtendedPatternLayout layoutPattern = new ExtendedPatternLayout();
            
            // The Class and Method properties are filled in just before each event by
            // SetCallingClassAndMethodNameGlobalContextProperties, so every line shows its real
            // caller.
            layoutPattern.ConversionPattern = "%-5level %date " +
                (includeClientName ? "[%property{ClientName}] " : string.Empty) +
                "%property{Class}.%property{Method}: %message%exception%newline";
            // log4net options take effect only after ActivateOptions, so the layout is activated
            // before the appender that uses it.
            layoutPattern.ActivateOptions();

            appender.Layout = layoutPattern;
            appender.ActivateOptions();

            return appender;
        }


        /// <summary>
        /// Creates the debug appender.
        /// </summary>
        private static IAppender CreateDebugAppender(string appenderName, bool includeClientName)
        {
            DebugAppender debugAppender = new DebugAppender();

            debugAppender.Name = appenderName;
            // ImmediateFlush writes each event to the debug output at once instead of buffering
            // it.
            debugAppender.ImmediateFlush = true;
            debugAppender.Layout = new PatternLayout("%-5level %date " +
                (includeClientName ? "[%property{ClientName}] " : string.Empty) +
                "%property{Class}.%property{Method}: %message%exception%newline");
            debugAppender.ActivateOptions();

            return debugAppender;
        }

        #endregion private statics - logger and appender methods

        #region private statics - logger and appender find methods
        private static ILog FindLogger(string loggerName)
        {
            ILog[] loggers = LogManager.GetCurrentLoggers();

            foreach (ILog logger in loggers)
            {
                if (logger.Logger.Name == loggerName)
                {
                    // GetLogger is called only after the name is confirmed, because GetLogger
                    // alone would create a new logger for any name.
                    return LogManager.GetLogger(loggerName);
                }
            }

            return null;
        }

        private static IAppender FindAppender(string appenderName)
        {
            // GetAppenders lists the appenders attached to loggers in the repository. An appender
            // that was created but never attached is not found here.
            IAppender[] appenders = LogManager.GetRepository().GetAppenders();

            foreach (IAppender appender in appenders)
            {
                if (appender.Name == appenderName)
                {
                    return appender;
                }
            }

            return null;
        }
        #endregion private statics - logger and appender find methods

        #endregion private statics - methods

        #region private  - methods

        #region Fatal error logging methods
        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        /// <param name="logger">The interface to send log entries to.</param>
        private void LogFatalError(ILog logger, string message)
        {
            if(logger.IsFatalEnabled)
            {
                // The caller is captured only when the level is enabled, so the stack walk is not
                // paid for messages that are filtered out.
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Fatal(message);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogFatalError(ILog logger, string message, Exception ex)
        {
            if (logger.IsFatalEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                // FormatEndOfMessage ends the text with punctuation and a space, so the exception
                // text that follows reads as a separate sentence.
                logger.Fatal(this.FormatEndOfMessage(message), ex);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogFatalError(ILog logger, Exception ex)
        {
            if (logger.IsFatalEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                // An exception logged without a message uses an empty message, so the line shows
                // only the exception.
                logger.Fatal(string.Empty, ex);
            }
        }
        #endregion Fatal error logging methods

        #region Error logging methods
        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        private void LogError(ILog logger, string message)
        {
            if (logger.IsErrorEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Error(message);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogError(ILog logger, string message, Exception ex)
        {
            if (logger.IsErrorEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Error(this.FormatEndOfMessage(message), ex);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogError(ILog logger, Exception ex)
        {
            if (logger.IsErrorEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Error(string.Empty, ex);
            }
        }
        #endregion Error logging methods

        #region Warning logging methods
        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        private void LogWarning(ILog logger, string message)
        {
            if (logger.IsWarnEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Warn(message);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogWarning(ILog logger, string message, Exception ex)
        {
            if (logger.IsWarnEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Warn(this.FormatEndOfMessage(message), ex);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogWarning(ILog logger, Exception ex)
        {
            if (logger.IsWarnEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Warn(string.Empty, ex);
            }
        }
        #endregion Warning logging methods

        #region Information logging methods
        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        private void LogInfo(ILog logger, string message)
        {
            if (logger.IsInfoEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Info(message);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogInfo(ILog logger, string message, Exception ex)
        {
            if (logger.IsInfoEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Info(this.FormatEndOfMessage(message), ex);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogInfo(ILog logger, Exception ex)
        {
            if (logger.IsInfoEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Info(string.Empty, ex);
            }
        }
        #endregion Information logging methods

        #region Verbose logging methods
        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        private void LogVerbose(ILog logger, string message)
        {
            if (logger.IsDebugEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Debug(message);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="message">The log/trace message.</param>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogVerbose(ILog logger, string message, Exception ex)
        {
            if (logger.IsDebugEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Debug(this.FormatEndOfMessage(message), ex);
            }
        }

        /// <summary>
        /// Encapsulates how our Logger class makes log/trace entries for debugging.
        /// </summary>
        /// <param name="ex">An exception to be included in the log/trace entry.</param>
        private void LogVerbose(ILog logger, Exception ex)
        {
            if (logger.IsDebugEnabled)
            {
                this.SetCallingClassAndMethodNameGlobalContextProperties();
                logger.Debug(string.Empty, ex);
            }
        }
        #endregion Verbose logging methods

        #region private logging support - methods

        /// <summary>
        /// This just saves some effort when we can't do a log write but we still want to record
        /// some information about the problems.
        /// </summary>
        /// <param name="message">The message to record.</param>
        private static void LogToDumpFile(string message, string callingClass, string callingMethod)
        {
            try
            {
                // We default to the MyDocuments folder of the current context if we can't get to a network
                // folder that would require VERY requirement of the client machine when trace might just
                // be that the network is down...

                string dumpFileLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), cDEFAULT_LOG_FOLDER);

                // If the directory get's by us, we will send it to the MyDocuments folder of the current context...
                if (!Directory.Exists(dumpFileLocation))
                {
                    // If the ZENVAFENLogs folder does not exist, the dump file goes directly into
                    // Documents. This method never creates that folder itself.
                    dumpFileLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                // There is always one dump file, DefaultLog.dmp, whatever log name is in use.
                string dumpFileName = cDEFAULT_LOG_NAME + ".dmp";
                string physicalFileName = Path.Combine(dumpFileLocation, dumpFileName);

                // We don't really care if the file exists or not, we can overwrite it without issue
                // because this is an error logging utility...
                if (!File.Exists(physicalFileName))
                {
                    File.Create(physicalFileName).Dispose();
                }

                // This StreamWriter constructor overwrites the file rather than appending to it,
                // so the dump file holds only the most recent failure.
                using (StreamWriter writeFileStream = new StreamWriter(physicalFileName))
                {
                    writeFileStream.WriteLine(string.Format("{0} - {1}.{2}: {3}",
                        DateTime.Now.ToString(), callingClass, callingMethod, message));
                }
            }
            catch { } // Fail silently - nothing but try/catch can save us if we can't write a file...
        }

        /// <summary>
        /// Encapsulates the means of adding a suffix to the message, so that calling
        /// log methods like Log.Info("my message") and Log.Info("This message failed?", exception) 
        /// will be the same but acutally add a dot after the first syntax and a question mark for
        /// the second...
        /// </summary>
        /// <param name="message">The original message to log.</param>
        /// <returns>A message with proper punctuation where it is needed.</returns>
        private string FormatEndOfMessage(string message)
        {
            // An empty message is returned unchanged, so that exception-only entries do not begin
            // with a stray ". ".
            if (message != string.Empty)
            {
                if (message.EndsWith(".") || message.EndsWith("!") || message.EndsWith("?"))
                {
                    // For example, "Done" becomes "Done. " and "Failed?" becomes "Failed? ", while
                    // "" stays "".
                    message += " ";
                }
                else
                {
                    message += ". ";
                }
            }

            return message;
        }

        private static bool IsNullOrEmpty(string str)
        {
            if(str == null || str == string.Empty) return true;
            
            return false;
        }

        /// <summary>
        /// This version of the method is less costly, but fails under some circumstances at clarifying
        /// the logger's calling method.  None of these circumstances currently apply to us, and we are
        /// using performance time to determine how to make a decision.
        /// </summary>
        private void SetCallingClassAndMethodNameGlobalContextProperties()
        {
            string callingClass = string.Empty;
            string callingMethod = string.Empty;
            
            // Frame 4 is the code that called Log: 0 is GetCallingClassAndMethodName, 1 is this
            // method, 2 is the LogError or other level helper, and 3 is the public Log overload.
            GetCallingClassAndMethodName(4, out callingClass, out callingMethod);
            
            // These are per-thread ThreadContext values, so with several threads logging at
            // once, each event shows the caller from its own thread.
            ThreadContext.Properties["Class"] = callingClass;
            ThreadContext.Properties["Method"] = callingMethod;
        }

        /// <summary>
        /// This version of the method takes quite awhile to do its job
        /// But it should give us an accurate answer on when it is being
        /// called as opposed to the first, which doesn't get it right.
        /// </summary>
        /// <param name="callingClass"></param>
        /// <param name="callingMethod"></param>
        private static void GetCallingClassAndMethodName(int frameIndex, out string callingClass, out string callingMethod)
        {
            callingClass = string.Empty;
            callingMethod = string.Empty;

            try
            {
                // Scoping all of the following calls allows us to let the "new" garbage be collected
                // after the top two attributes are set...
                {
                    StackTrace stackTrace = new StackTrace();
                    // A frame index beyond the stack depth makes GetFrame return null, and the
                    // resulting exception falls into the catch below. The caller then receives
                    // empty names.
                    callingClass = stackTrace.GetFrame(frameIndex).GetMethod().DeclaringType.ToString();
                    callingMethod = stackTrace.GetFrame(frameIndex).GetMethod().Name;
                }
            }
            catch (Exception e)
            {
                string errorMessage = string.Format("Could not retrieve the calling class and function names. Exception message: {0}", e.Message);
                System.Diagnostics.Debug.Assert(false, errorMessage);

                // Only the dump file records this failure, so a failed stack walk never stops the
                // message from being logged.
                Logger.LogToDumpFile(errorMessage, callingClass, callingMethod);
            }
        }
        #endregion private logging support - methods

        #endregion private - methods
    }
}
