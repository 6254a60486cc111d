/*
 * Sets up logging for the whole collector process once. It registers the Windows event log source,
 * makes sure a log directory exists and starts the detailed logger. It then keeps the logger's
 * level in step with the LoggingLevel setting. Level changes are only picked up once Setup has
 * run. LogInfo and LogDebug pass a message straight to the shared Logger at a fixed level.
 */
using System;
using System.IO;
using System.Configuration;
using System.ComponentModel;

using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Registry;
using jaltaRen.Services.Collector.Properties;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Only static members are used; the protected constructor means only subclasses can create an
    /// instance.
    /// </summary>
    public class CollectorLogger
    {
        public const string MissingMiTAIMonitorsLoggingToken = "MitaiNodeMissingMonitors";
        public const string BufferDataToken = "BufferDataToken";

        /// <summary>
        /// Set only after every step of Setup succeeds, so a Setup that throws part way through can
        /// be retried by a later call.
        /// </summary>
        private static Boolean m_bInitialized = false;

        protected CollectorLogger()
        {
        }
        
        public static void Setup()
        {
            try
            {
                if (!m_bInitialized)
                {
                    SetUpEventLog("jaltaRen", "Collector");

                    string logsDir = V46110ZENVAFENCommon.Instance.LogsDir;
                    if (!Directory.Exists(logsDir))
                    {
                        try
                        {
                            Directory.CreateDirectory(logsDir);
                        }
                        catch
                        {
                            // Falls back to a Logs folder relative to the current directory. If
                            // creating that also throws, the outer catch ends Setup with
                            // m_bInitialized still false.
                            logsDir = ".\\Logs";
                            if (!Directory.Exists(logsDir))
                            {
                                Directory.CreateDirectory(logsDir);
                            }
                        }
                    }

                    // Standard logging starts at eDebug and is narrowed at once to the configured
                    // level; the int setting is cast straight to Level.
                    Logger.Detailed.SetupStandardLogging(logsDir, Level.eDebug);
                    int logLevel = GetLoggingLevel();
                    Logger.Detailed.LoggingLevel = (Level)logLevel;

                    // After WatchConfiguration, a change to LoggingLevel raises PropertyChanged
                    // and this handler applies the new level without a restart; other property
                    // names are ignored.
                    Settings.Default.WatchConfiguration();
                    Settings.Default.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        try
                        {
                            if (e.PropertyName.Equals("LoggingLevel", StringComparison.InvariantCultureIgnoreCase))
                            {
                                try
                                {
                                    Logger.Detailed.LoggingLevel = (Level)Settings.Default.LoggingLevel;
                                    Logger.Log(Level.eInfo, "Logging level change detected. Changing level to {0}", (Level)Settings.Default.LoggingLevel);
                                }
                                catch (ConfigurationErrorsException ex)
                                {
                                    // If reading the setting fails, the level is pinned to eInfo
                                    // rather than left at its previous value.
                                    Logger.Log(Level.eError, "Error checking config settings. Please ensure that your configuration file is invalid. This error has been handled and we are hard coding logging level to eInfo {0}", ex.Message);
                                    Logger.Detailed.LoggingLevel = Level.eInfo;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.eError, "Unable to configure logging level @ runtime {0}", ex);
                        }
                    };
                    
                    m_bInitialized = true;
                }
            }
            catch
            {
            }
        }

        public static void LogInfo(String eventMsg)
        {
            Logger.Log(Level.eInfo, eventMsg);
        }

        public static void LogDebug(String eventMsg)
        {
            Logger.Log(Level.eDebug, eventMsg);
        }

        /// <summary>
        /// Makes sourceName write to logName. An existing source bound to another log, compared
        /// case-insensitively, is deleted and re-created, and a missing source is created. Any
        /// exception is swallowed, so Setup goes on without the event log.
        /// </summary>
        private static void SetUpEventLog(string logName, string sourceName)
        {
            try
            {
                if (System.Diagnostics.EventLog.SourceExists(sourceName))
                {
                    if (!System.Diagnostics.EventLog.LogNameFromSourceName(sourceName, ".").ToUpper().Equals(logName.ToUpper()))
                    {
                        System.Diagnostics.EventLog.DeleteEventSource(sourceName, ".");
                        System.Diagnostics.EventLog.CreateEventSource(sourceName, logName);
                    }
                }
                else
                {
                    System.Diagnostics.EventLog.CreateEventSource(sourceName, logName);
                }
            }
            catch (Exception) { }
        }

        protected static int GetLoggingLevel()
        {
            return Settings.Default.LoggingLevel;
        }
    }
}
