using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Common.WaveLib
{
    /// <summary>
    /// Simple logging facility to make it easier for us to verify that things are working, and if there
    /// are errors they are reported properly as they practically kill the sound subsystem unless dealt with 
    /// properly.
    /// </summary>
    public class LoggerUtil
    {
        /// <summary>
        /// Log an INFO message
        /// </summary>
        public static void LogEvent(string header, string message)
        {
            // The header and message are joined with a single space. The same layout is used at
            // every level.
            Logger.Log(Level.Info, "{0} {1}", header, message);
        }

        /// <summary>
        /// Log an ERROR message to the log. 
        /// </summary>
        public static void LogError(string header, string message)
        {
            Logger.Log(Level.Error, "{0} {1}", header, message);
        }

        /// <summary>
        /// This overload adds the stack trace as a third field after the message.
        /// </summary>
        public static void LogError(string header, string message, string stackTrace)
        {
            Logger.Log(Level.Error, "{0} {1} {2}", header, message, stackTrace);
        }



        /// <summary>
        /// Log a WARNING message.
        /// </summary>
        public static void LogWarning(string header, string message)
        {
            Logger.Log(Level.Warning, "{0} {1}", header, message);
        }

        /// <summary>
        /// Log an COMMENT message.
        /// </summary>
        public static void LogComment(string header, string message)
        {
            // Comment messages are written at Verbose level, not at Info level.
            Logger.Log(Level.Verbose, "{0} {1}", header, message);
        }
    }
}
