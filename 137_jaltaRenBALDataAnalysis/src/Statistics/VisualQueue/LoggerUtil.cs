/*
 * Wraps Logger with one static level setting shared by all callers. Each method checks that
 * setting, then logs under a fixed Token, with the source string placed directly in front of the
 * message and the arguments passed on.
 */
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    internal static class LoggerUtil
    {
        #region Fields

        /** Default to verbose */
        private static LoggingLevel s_loggingLevel = LoggingLevel.Comment;

        #endregion Fields

        /// <summary>
        /// The level is static, so a change applies to every later call from any caller.
        /// </summary>
        public static void SetLoggingLevel(LoggingLevel level)
        {
            s_loggingLevel = level;
        }

        public static void LogError(string source, string message, params object[] arg)
        {
            if (s_loggingLevel >= LoggingLevel.Error)
            {
                // Source and message are joined with no separator, so callers must supply any
                // spacing. The arguments are left to Logger to apply.
                Logger.Log(Level.Error, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil"), source + message, arg);
            }
        }

        public static void LogWarning(string source, string message, params object[] arg)
        {
            if (s_loggingLevel >= LoggingLevel.Warning)
            {
                Logger.Log(Level.Warning, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil") , source + message, arg);
            }
        }
        public static void LogInfo(string source, string message, params object[] arg)
        {
            if (s_loggingLevel >= LoggingLevel.Info)
            {
                Logger.Log(Level.Information, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil"), source + message, arg);
            }
        }

        public static void LogComment(string source, string message, params object[] arg)
        {
            // Comment logging also asks Logger.ShouldLog, so a message is passed on only when both
            // this class's level and Logger allow it.
            if (s_loggingLevel >= LoggingLevel.Comment)
            {
                if (Logger.ShouldLog(Level.Comment))
                {
                    Logger.Log(Level.Comment, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil"), source + message, arg);
                }
            }
        }
    }
}
