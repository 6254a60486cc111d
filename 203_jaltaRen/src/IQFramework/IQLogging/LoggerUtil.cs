using System;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.IQInterfaces;

namespace jaltaRen.IQFramework.IQLogging
{
    /// <summary>
    /// The telephony services' logging: each line names the class and method it comes from and
    /// goes to the shared Logger under a token named after its eLogType (no type: the default
    /// token). Init adds the service's log file once per process.
    /// </summary>
    public static class LoggerUtil
    {
        private static readonly object sLock = new object();
        private static bool sInitialized;

        public static void Init(string logFilename)
        {
            if (string.IsNullOrEmpty(logFilename))
                return;
            lock (sLock)
            {
                if (sInitialized)
                    return;
                TextLogger medium = new TextLogger(logFilename, 10240000, 2, true);
                medium.UseFlatFileFormat = true;
                Logger.Detailed.AddLoggerMedium(medium);
                sInitialized = true;
            }
        }

        /// <summary>"Class.Method" of a method, as the log lines name their source.</summary>
        public static string ClassMethod(MethodBase method)
        {
            if (method == null)
                return string.Empty;
            return method.DeclaringType == null ? method.Name : method.DeclaringType.Name + "." + method.Name;
        }

        public static void LogError(MethodBase method, Exception exception) { Write(Level.Error, ClassMethod(method), null, exception.Message, exception.StackTrace); }
        public static void LogError(MethodBase method, string message, string stackTrace) { Write(Level.Error, ClassMethod(method), null, message, stackTrace); }
        public static void LogError(string classMethod, eLogType logType, string message, string stackTrace) { Write(Level.Error, classMethod, logType, message, stackTrace); }
        public static void LogWarning(MethodBase method, string message) { Write(Level.Warning, ClassMethod(method), null, message, null); }
        public static void LogWarning(string classMethod, eLogType logType, string message) { Write(Level.Warning, classMethod, logType, message, null); }
        public static void LogEvent(MethodBase method, eLogType logType, string message) { Write(Level.Info, ClassMethod(method), logType, message, null); }
        public static void LogEvent(string classMethod, eLogType logType, string message) { Write(Level.Info, classMethod, logType, message, null); }
        public static void LogComment(MethodBase method, string message) { Write(Level.Comment, ClassMethod(method), null, message, null); }
        public static void LogComment(MethodBase method, eLogType logType, string message) { Write(Level.Comment, ClassMethod(method), logType, message, null); }
        public static void LogComment(string classMethod, eLogType logType, string message) { Write(Level.Comment, classMethod, logType, message, null); }
        public static void LogVerbose(string classMethod, eLogType logType, string message) { Write(Level.Verbose, classMethod, logType, message, null); }

        private static void Write(Level level, string classMethod, eLogType? logType, string message, string stackTrace)
        {
            Token token = new Token(logType.HasValue ? logType.Value.ToString() : string.Empty);
            if (string.IsNullOrEmpty(stackTrace))
                Logger.Log(level, token, "{0} - {1}", classMethod, message);
            else
                Logger.Log(level, token, "{0} - {1}{2}{3}", classMethod, message, Environment.NewLine, stackTrace);
        }
    }
}
