using System;

using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;

namespace jaltaRen.Forecasting
{
    /// <summary>
    /// Helper class containing default Logging initialization code
    /// </summary>
    public static class LoggingUtil
    {
        /// <summary>
        /// Initialize the logging mechanism for the application. Creates a flatfile logger,
        /// sets its location using the current user\Application Data folder, and instructs the
        /// Logger to log all messages to that file using the CACHED method.  No logging occurs at all
        /// until the Main() method explicitly calls Logger.ProcessLogCache().  This is true for any
        /// process, CAB or other wise.
        /// <param name="fileName">Filename of the log file to log messages to</param>
        /// </summary>
        public static void ConfigureLogging(string fileName)
        {
            try
            {
                // A failure here leaves the file logger unconfigured; the catch swallows it so
                // startup continues without file output.
                TextLogger logFile = new TextLogger(fileName, 10000000, 2);
                logFile.UseFlatFileFormat = true;
                Logger.Detailed.AddLoggerMedium(logFile);
                Logger.Detailed.LoggingLevel = Level.Detailed;

            }
            catch (Exception)
            {
                // just fall through and log to eventlog only
            }
            // Logged outside the try so the start marker is written even when the file logger
            // could not be added.
            Logger.Log(Level.Info, "*******************Starting********************", "Forecasting Plugin Starting");
        }

        public static void LogErrorMessage(string message)
        {
            // The message is passed as a format argument, so braces inside it are not treated as
            // placeholders.
            Logger.Log(Level.Error, "Forecasting Plugin::Error: {0}", message);
        }

        public static void LogMsg(string message)
        {
            Logger.Log(Level.Detailed, "Forecasting Plugin:: {0}", message);
        }
    }
}
