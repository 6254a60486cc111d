/*
 * Routes Lync messages to the shared logger under one fixed token at four levels, from error down
 * to verbose. SetupLogging configures standard logging into the logs directory from the settings,
 * at the verbose level.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class LyncLogger
    {
        static readonly Token mToken = new Token("PowerShell-Lync");
        
        public static void SetupLogging()
        {
            Logger.Detailed.SetupStandardLogging(BAL.Settings.Common.LogsDir, Level.Verbose);
        }

        public static void LogError(string message)
        {
            Logger.Log(Level.Error, mToken, message);
        }
        public static void LogWarning(string message)
        {
            Logger.Log(Level.Warning, mToken, message);
        }
        /// <summary>
        /// Comments are written at the Info level.
        /// </summary>
        public static void LogComment(string message)
        {
            Logger.Log(Level.Info, mToken, message);
        }
        public static void LogVerbose(string message)
        {
            Logger.Log(Level.Verbose, mToken, message);
        }
    }
}
