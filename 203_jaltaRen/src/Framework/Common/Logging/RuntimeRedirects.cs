using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;

namespace jaltaRen.Framework.Common.Logging
{
    /// <summary>
    /// Redirects set up while the process runs: events whose header starts with a token go to a
    /// text file of their own, at the RuntimeRedirectLoggingLevel setting, as configured redirects
    /// do. A new redirect for a token replaces the mediums registered for that exact token.
    /// </summary>
    public class RuntimeRedirects
    {
        private readonly Dictionary<string, ILoggerMedium> mRedirects = new Dictionary<string, ILoggerMedium>();

        public void SetupRedirects(FileInfo aLogFile, string aToken)
        {
            aToken = aToken.Trim();
            if (aLogFile.Directory != null && !aLogFile.Directory.Exists)
            {
                aLogFile.Directory.Create();
            }

            var lMedium = new TextLogger(aLogFile.FullName,
                Properties.Settings.Default.LogFileRolloverSizeInMB * (1024 * 1024), Properties.Settings.Default.NumberOfLogFilesToRetain, true)
            {
                UseFlatFileFormat = true,
                LogEventHeaderLast = Properties.Settings.Default.LogEvenHeadersLast
            };

            lock (mRedirects)
            {
                Logger.Detailed.RemoveLoggingMedium(aToken);
                Logger.Detailed.AddLoggerMedium((Level)Properties.Settings.Default.RuntimeRedirectLoggingLevel, lMedium, aToken);
                mRedirects[aToken] = lMedium;
            }
        }

        /// <summary>
        /// Removes and disposes the mediums of the token; a token without a redirect is ignored.
        /// </summary>
        public void RemoveRedirects(string aToken)
        {
            aToken = aToken.Trim();
            lock (mRedirects)
            {
                if (mRedirects.Remove(aToken))
                {
                    Logger.Detailed.RemoveLoggingMedium(aToken);
                }
            }
        }

        public void UpdateLogLevel(Level aLevel)
        {
            lock (mRedirects)
            {
                foreach (ILoggerMedium lMedium in mRedirects.Values)
                {
                    lMedium.LogLevel = aLevel;
                }
            }
        }
    }
}
