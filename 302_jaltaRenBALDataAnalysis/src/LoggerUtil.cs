/*
 * Filters log calls through one process-wide level, then passes them to the framework Logger with
 * the source prefixed to the message. SetLoggingLevel replaces the level for all callers, and each
 * Log method writes only when the stored level compares at or above its own threshold.
 */
namespace jaltaRen.BAL.DataAnalysis
{
    internal static class LoggerUtil
    {
        /// <summary>
        /// Starts at Comment and is shared by every caller until SetLoggingLevel replaces it.
        /// </summary>
        static jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggingLevel s_loggingLevel = Statistics.VisualQueue.LoggingLevel.Comment;

        public static void SetLoggingLevel(jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggingLevel level)
        {
            s_loggingLevel = level;
        }

        public static void LogError(string source, string message, params object[] arg)
        {
            // Error is written only when the stored level is at or above Error in the enum's
            // ordering. The source is joined to the message with " - ", so "Queue" and "lost" give
            // "Queue - lost", and arg is forwarded untouched.
            if (s_loggingLevel >= BAL.DataAnalysis.Statistics.VisualQueue.LoggingLevel.Error)
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, source + " - " + message, arg);
        }

        public static void LogWarning(string source, string message, params object[] arg)
        {
            if (s_loggingLevel >= BAL.DataAnalysis.Statistics.VisualQueue.LoggingLevel.Warning)
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, source + " - " + message, arg);
        }

        public static void LogInfo(string source, string message, params object[] arg)
        {
            if (s_loggingLevel >= BAL.DataAnalysis.Statistics.VisualQueue.LoggingLevel.Info)
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, source + " - " + message, arg);
        }

        public static void LogComment(string source, string message, params object[] arg)
        {
            // Same test against Comment; with the starting level of Comment, this check passes.
            if (s_loggingLevel >= BAL.DataAnalysis.Statistics.VisualQueue.LoggingLevel.Comment)
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.COMMENT, source + " - " + message, arg);
        }

    }
}
