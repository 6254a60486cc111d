using System;
using System.Configuration;
using System.Diagnostics;


namespace jaltaRen.Installations
{
	public class Diagnostics
	{
		// SetUpEventLog
		//
		// Creates a new event log source.  If the log already exists with a different name,
		// the log is deleted and recreated.
		public static void SetUpEventLog(string logName, string sourceName)
		{
			try
			{
				if (EventLog.SourceExists(sourceName))
				{
					// A source can belong to only one log, so a source bound to another log is
					// deleted and then created again under logName.
					if (!EventLog.LogNameFromSourceName(sourceName, ".").Equals(logName, StringComparison.InvariantCultureIgnoreCase))
					{
						EventLog.DeleteEventSource(sourceName, ".");
						EventLog.CreateEventSource(sourceName, logName);
					}
				}
				else
					EventLog.CreateEventSource(sourceName, logName);
			}
			catch (Exception)
			{
			}
		}

		// GetLoggingLevel
		//
		// Retrieves the logging level from the app.config.
		public static int GetLoggingLevel()
		{
			try
			{
                // A missing key converts to 0. Text that is not a number throws, and the level
                // falls back to 3.
                return Convert.ToInt32(ConfigurationManager.AppSettings["LoggingLevel"]);
			}
			catch
			{
                return 3;
			}
		}
    }
}
