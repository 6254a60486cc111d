/*
 * Sets up process-wide logging once, and gives level helpers that put the severity in front of
 * each message before passing it to the shared Logger. Initialize adds a text-file medium and sets
 * the level. The helpers only call Logger.Log and do not depend on Initialize having run.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using Microsoft.Win32;

namespace jaltaRen.RTClient.Interop
{
    internal static class LoggerUtil
    {
        
        const string LoggerConfigRegistryKey = @"HKEY_CURRENT_USER\Software\VB and VBA Program Settings\CyberAED\Outlook Plugin\Logging";
        /// <summary>
        /// s_lock and s_initialized form a double-checked guard: the unlocked test skips the lock
        /// once set, and the locked test stops two racing callers from both adding a medium.
        /// </summary>
        static object s_lock = new System.Object();
        static bool s_initialized = false;

       
        public static void Initialize(string path, string filename, int loggingLevel)
        {
            string strMethodName = "LoggerUtil - Initialize";
            if (!s_initialized)
            {
                lock (s_lock)
                {
                    if (!s_initialized)
                    {
                        // The log file is path and filename joined with a backslash, so path
                        // "logs" and filename "a.txt" give "logs\a.txt".
                        TextLogger medium = new TextLogger(string.Format(@"{0}\{1}",path, filename), 10240000, 2, true);
                        medium.UseFlatFileFormat = true;
                        Logger.Detailed.AddLoggerMedium(medium);

                        // Levels outside 0 to 4 fall back to 3: a request of 7 is stored as 3,
                        // while 0 and 4 pass unchanged.
                        if(loggingLevel < 0 || loggingLevel > 4)
                            loggingLevel = 3;
                        Logger.Detailed.LoggingLevel = (Framework.Common.Logging.Level)loggingLevel;

                        s_initialized = true;
                    }
                    else
                    {
                        // Only reached when another caller finished initializing between the two
                        // checks; calls that already see the flag set return without logging
                        // anything.
                        LogWarning(strMethodName, "Logger has already been initialized");
                    }
                }
            }
        }

        public static void LogError( string source, string message, params object[] arg )
        {
            Logger.Log(Level.Error, "ERROR - "+message, arg);
        }

        public static void LogWarning(string source, string message, params  object[] arg  )
        {
            Logger.Log(Level.Warning, "WARNING - " + message, arg);
        }

        public static void LogInfo( string source, string message, params object[] arg )
        {
            Logger.Log(Level.Info, "INFO - " + message, arg);
        }

        public static void LogComment( string source, string message, params object[] arg )
        {
            Logger.Log(Level.Comment, "COMMENT - " + message, arg);
        }
    }
}
