using System;

namespace jaltaRen.Log4Net
{
    interface ILogger
    {
        void Dispose();
        /// <summary>
        /// Overloads without loggerName leave the choice of logger to the implementation.
        /// </summary>
        void Log(string loggerName, Level level, Exception ex, string message);
        void Log(string loggerName, Level level, string message);
        void Log(string loggerName, Level level, Exception ex);
        /// <summary>
        /// messageParams are formatting arguments for messageFormat, in the manner of
        /// string.Format.
        /// </summary>
        void Log(string loggerName, Level level, Exception ex, string messageFormat, params object[] messageParams);
        void Log(string loggerName, Level level, string messageFormat, params object[] messageParams);
        void Log(Level level, Exception ex, string message);
        void Log(Level level, string message);
        void Log(Level level, Exception ex);
        void Log(Level level, Exception ex, string messageFormat, params object[] messageParams);
        void Log(Level level, string messageFormat, params object[] messageParams);
    }

    // The type enumeration for logging purposes
    public enum LoggerType
    {
        CLIENT,
        SERVER,
        UNKNOWN,
        // The kinds Logger.SetLogFolder places logs by: the user's documents, or the LogsDir
        // of the machine's registry.
        TEMPORARY,
        LOCAL,
        NETWORK
    }

    // Defines the log levels allowed
    public enum Level
    {
        /// <summary>
        /// This is this namespace's own enum, not log4net's Level. Values run from most severe
        /// (FATAL = 0) to least (VERBOSE = 4).
        /// </summary>
        FATAL,
        ERROR,
        WARNING,
        INFO,
        VERBOSE
    }
}
