/*
 * Sets up the proxy's logging once per process. It registers the Windows event log source, picks a
 * log directory, starts the framework's file logging, applies the configured level and then
 * follows runtime changes to the LoggingLevel setting. It also offers Log overloads under the
 * framework logger's name and passes each call straight through to it.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MitaiProxyServer.Properties;
using jaltaRen.Server.Registry;
namespace jaltaRen.MitaiProxyServer
{
	class Logger
	{
		/// <summary>
		/// Set only after every setup step succeeds; because Setup swallows all exceptions, a
		/// failed attempt leaves it false and a later call tries again.
		/// </summary>
		static private bool m_bInitialized = false;
		protected Logger()
		{
			//this should never be invoked
		}
		internal static void Setup()
		{
			try
			{
				if (!m_bInitialized)
				{
					SetUpEventLog("jaltaRen", "MiTAI Proxy Server");
					string logDirectory = jaltaRen.Server.Registry.V46110ZENVAFENCommon.Instance.LogsDir;
                    if (!Directory.Exists(logDirectory))
					{
						try
						{
							Directory.CreateDirectory(logDirectory);
						}
						catch
						{
							// If the configured directory cannot be created, logs go to a Logs
							// folder relative to the current working directory; if that also
							// fails, the outer catch ends setup.
							logDirectory = ".\\Logs";
							if (!Directory.Exists(logDirectory))
								Directory.CreateDirectory(logDirectory);
						}
					}

					string logFile = logDirectory + "\\" + "MiTAIProxyServerLog.log";

					// Logging starts at eDebug and is then set to the configured level just below.
					jaltaRen.Framework.Common.Logging.Logger.Detailed.SetupStandardLogging(logDirectory, logFile, jaltaRen.Framework.Common.Logging.Level.eDebug);

					int loggingLevel = GetLoggingLevel();
					// The integer setting is cast straight to Level; values outside the enum are
					// not rejected here.
					jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = (Level)loggingLevel;

					// watch the configuration file and update logging level @ runtime
					Properties.Settings.Default.WatchConfiguration();
					// Fires for a change to any setting; only a LoggingLevel change alters the
					// level, and a configuration error while reading it falls back to eInfo.
					Properties.Settings.Default.PropertyChanged += (sender, e) =>
																	 {
																		 try
																		 {
																			 if (e.PropertyName.Equals(@"LoggingLevel", System.StringComparison.InvariantCultureIgnoreCase))
																			 {
																				 try
																				 {
																					 jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = (Level)Properties.Settings.Default.LoggingLevel;
																					 jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "Logging level change detected. Changing level to {0}", (Level)Properties.Settings.Default.LoggingLevel);
																				 }
																				 catch (ConfigurationErrorsException cfge)
																				 {
																					 jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "Error checking config settings. Please ensure that your configuration file is invalid. This error has been handled and we are hard coding logging level to eInfo {0}", cfge.Message);
																					 jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = jaltaRen.Framework.Common.Logging.Level.eInfo;
																				 }
																			 }
																		 }
																		 catch (System.Exception ex)
																		 {
																			 jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "Unable to configure logging level @ runtime {0}", ex);
																		 }
																	 };
					m_bInitialized = true;
				}
			}
			catch
			{
			}
		}
		static private void SetUpEventLog(string logName, string sourceName)
		{
			try
			{
				// If the source is already registered under another log, with names compared
				// case-insensitively, it is deleted and recreated under logName; any failure here
				// is ignored and setup continues.
				if (EventLog.SourceExists(sourceName))
				{
					if (!EventLog.LogNameFromSourceName(sourceName, ".").ToUpper().Equals(logName.ToUpper()))
					{
						EventLog.DeleteEventSource(sourceName, ".");
						EventLog.CreateEventSource(sourceName, logName);
					}
				}
				else
				{
					EventLog.CreateEventSource(sourceName, logName);
				}
			}
			catch (System.Exception)
			{
			}
		}

		// The proxy's files call Logger.Log as the framework logger's; this class hides it, so it hands on.
		internal static void Log(Level level, string messageFormat, params object[] messageParams) { jaltaRen.Framework.Common.Logging.Logger.Log(level, messageFormat, messageParams); }
		internal static void Log(Level level, Token token, string messageFormat, params object[] messageParams) { jaltaRen.Framework.Common.Logging.Logger.Log(level, token, messageFormat, messageParams); }
		internal static void Log(object obj, Level level, string messageFormat, params object[] messageParams) { jaltaRen.Framework.Common.Logging.Logger.Log(obj, level, messageFormat, messageParams); }
		internal static void Log(object obj, System.Exception exception) { jaltaRen.Framework.Common.Logging.Logger.Log(obj, exception); }
		internal static void Log(System.Exception exception) { jaltaRen.Framework.Common.Logging.Logger.Log(exception); }

		/// <summary>
		/// Reads the level as an integer from the application settings.
		/// </summary>
		static int GetLoggingLevel()
		{
			return Properties.Settings.Default.LoggingLevel;
		}
	}
}
