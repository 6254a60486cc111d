// Stand-in for MassTransit 2.x: the bus's logging hooks (MassTransit.Logging). The default
// logger writes to System.Diagnostics.Trace; Logger.UseLogger puts another in its place.
using System;
using System.Diagnostics;

namespace MassTransit.Logging
{
    public delegate object LogOutputProvider();

    public class LogLevel : IComparable<LogLevel>
    {
        public static readonly LogLevel None = new LogLevel("None", 0);
        public static readonly LogLevel Fatal = new LogLevel("Fatal", 1);
        public static readonly LogLevel Error = new LogLevel("Error", 2);
        public static readonly LogLevel Warn = new LogLevel("Warn", 3);
        public static readonly LogLevel Info = new LogLevel("Info", 4);
        public static readonly LogLevel Debug = new LogLevel("Debug", 5);
        public static readonly LogLevel All = new LogLevel("All", 6);

        readonly int mCode;
        LogLevel(string name, int code) { Name = name; mCode = code; }
        public string Name { get; }

        public int CompareTo(LogLevel other) => mCode.CompareTo(other.mCode);
        public static bool operator >(LogLevel a, LogLevel b) => a.mCode > b.mCode;
        public static bool operator <(LogLevel a, LogLevel b) => a.mCode < b.mCode;
        public static bool operator >=(LogLevel a, LogLevel b) => a.mCode >= b.mCode;
        public static bool operator <=(LogLevel a, LogLevel b) => a.mCode <= b.mCode;
        public override string ToString() => Name;
    }

    public interface ILog
    {
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }
        void Log(LogLevel level, object obj);
        void Log(LogLevel level, object obj, Exception exception);
        void Log(LogLevel level, LogOutputProvider messageProvider);
        void LogFormat(LogLevel level, string format, params object[] args);
        void LogFormat(LogLevel level, IFormatProvider formatProvider, string format, params object[] args);
        void Debug(object message);
        void Debug(object message, Exception exception);
        void Debug(LogOutputProvider messageProvider);
        void DebugFormat(string format, params object[] args);
        void DebugFormat(IFormatProvider provider, string format, params object[] args);
        void Info(object message);
        void Info(object message, Exception exception);
        void Info(LogOutputProvider messageProvider);
        void InfoFormat(string format, params object[] args);
        void InfoFormat(IFormatProvider provider, string format, params object[] args);
        void Warn(object message);
        void Warn(object message, Exception exception);
        void Warn(LogOutputProvider messageProvider);
        void WarnFormat(string format, params object[] args);
        void WarnFormat(IFormatProvider provider, string format, params object[] args);
        void Error(object message);
        void Error(object message, Exception exception);
        void Error(LogOutputProvider messageProvider);
        void ErrorFormat(string format, params object[] args);
        void ErrorFormat(IFormatProvider provider, string format, params object[] args);
        void Fatal(object message);
        void Fatal(object message, Exception exception);
        void Fatal(LogOutputProvider messageProvider);
        void FatalFormat(string format, params object[] args);
        void FatalFormat(IFormatProvider provider, string format, params object[] args);
    }

    public interface ILogger
    {
        ILog Get(string name);
    }

    public static class Logger
    {
        static ILogger sLogger = new TraceLogger();

        public static ILogger Current => sLogger;
        public static void UseLogger(ILogger logger) { sLogger = logger; }
        public static ILog Get<T>() => Get(typeof(T));
        public static ILog Get(Type type) => Get(type.FullName);

        /// <summary>Asks the current logger at each call, so a later UseLogger reaches earlier logs too.</summary>
        public static ILog Get(string name) => new CurrentLog(name);

        class CurrentLog : ILog
        {
            readonly string mName;
            public CurrentLog(string name) { mName = name; }
            ILog L => sLogger.Get(mName);
            public bool IsDebugEnabled => L.IsDebugEnabled;
            public bool IsInfoEnabled => L.IsInfoEnabled;
            public bool IsWarnEnabled => L.IsWarnEnabled;
            public bool IsErrorEnabled => L.IsErrorEnabled;
            public bool IsFatalEnabled => L.IsFatalEnabled;
            public void Log(LogLevel level, object obj) => L.Log(level, obj);
            public void Log(LogLevel level, object obj, Exception exception) => L.Log(level, obj, exception);
            public void Log(LogLevel level, LogOutputProvider messageProvider) => L.Log(level, messageProvider);
            public void LogFormat(LogLevel level, string format, params object[] args) => L.LogFormat(level, format, args);
            public void LogFormat(LogLevel level, IFormatProvider formatProvider, string format, params object[] args) => L.LogFormat(level, formatProvider, format, args);
            public void Debug(object message) => L.Debug(message);
            public void Debug(object message, Exception exception) => L.Debug(message, exception);
            public void Debug(LogOutputProvider messageProvider) => L.Debug(messageProvider);
            public void DebugFormat(string format, params object[] args) => L.DebugFormat(format, args);
            public void DebugFormat(IFormatProvider provider, string format, params object[] args) => L.DebugFormat(provider, format, args);
            public void Info(object message) => L.Info(message);
            public void Info(object message, Exception exception) => L.Info(message, exception);
            public void Info(LogOutputProvider messageProvider) => L.Info(messageProvider);
            public void InfoFormat(string format, params object[] args) => L.InfoFormat(format, args);
            public void InfoFormat(IFormatProvider provider, string format, params object[] args) => L.InfoFormat(provider, format, args);
            public void Warn(object message) => L.Warn(message);
            public void Warn(object message, Exception exception) => L.Warn(message, exception);
            public void Warn(LogOutputProvider messageProvider) => L.Warn(messageProvider);
            public void WarnFormat(string format, params object[] args) => L.WarnFormat(format, args);
            public void WarnFormat(IFormatProvider provider, string format, params object[] args) => L.WarnFormat(provider, format, args);
            public void Error(object message) => L.Error(message);
            public void Error(object message, Exception exception) => L.Error(message, exception);
            public void Error(LogOutputProvider messageProvider) => L.Error(messageProvider);
            public void ErrorFormat(string format, params object[] args) => L.ErrorFormat(format, args);
            public void ErrorFormat(IFormatProvider provider, string format, params object[] args) => L.ErrorFormat(provider, format, args);
            public void Fatal(object message) => L.Fatal(message);
            public void Fatal(object message, Exception exception) => L.Fatal(message, exception);
            public void Fatal(LogOutputProvider messageProvider) => L.Fatal(messageProvider);
            public void FatalFormat(string format, params object[] args) => L.FatalFormat(format, args);
            public void FatalFormat(IFormatProvider provider, string format, params object[] args) => L.FatalFormat(provider, format, args);
        }
    }

    /// <summary>Writes warnings and worse to System.Diagnostics.Trace.</summary>
    public class TraceLogger : ILogger
    {
        public ILog Get(string name) => new TraceLog(name);

        class TraceLog : ILog
        {
            readonly string mName;
            public TraceLog(string name) { mName = name; }
            public bool IsDebugEnabled => false;
            public bool IsInfoEnabled => false;
            public bool IsWarnEnabled => true;
            public bool IsErrorEnabled => true;
            public bool IsFatalEnabled => true;

            void Write(LogLevel level, object message, Exception ex = null)
            {
                if (level > LogLevel.Warn) return;
                Trace.WriteLine(string.Format("{0} {1}: {2}{3}", level, mName, message, ex == null ? "" : Environment.NewLine + ex));
            }

            public void Log(LogLevel level, object obj) => Write(level, obj);
            public void Log(LogLevel level, object obj, Exception exception) => Write(level, obj, exception);
            public void Log(LogLevel level, LogOutputProvider messageProvider) { if (level <= LogLevel.Warn) Write(level, messageProvider()); }
            public void LogFormat(LogLevel level, string format, params object[] args) => Write(level, string.Format(format, args));
            public void LogFormat(LogLevel level, IFormatProvider formatProvider, string format, params object[] args) => Write(level, string.Format(formatProvider, format, args));
            public void Debug(object message) => Write(LogLevel.Debug, message);
            public void Debug(object message, Exception exception) => Write(LogLevel.Debug, message, exception);
            public void Debug(LogOutputProvider messageProvider) => Log(LogLevel.Debug, messageProvider);
            public void DebugFormat(string format, params object[] args) => LogFormat(LogLevel.Debug, format, args);
            public void DebugFormat(IFormatProvider provider, string format, params object[] args) => LogFormat(LogLevel.Debug, provider, format, args);
            public void Info(object message) => Write(LogLevel.Info, message);
            public void Info(object message, Exception exception) => Write(LogLevel.Info, message, exception);
            public void Info(LogOutputProvider messageProvider) => Log(LogLevel.Info, messageProvider);
            public void InfoFormat(string format, params object[] args) => LogFormat(LogLevel.Info, format, args);
            public void InfoFormat(IFormatProvider provider, string format, params object[] args) => LogFormat(LogLevel.Info, provider, format, args);
            public void Warn(object message) => Write(LogLevel.Warn, message);
            public void Warn(object message, Exception exception) => Write(LogLevel.Warn, message, exception);
            public void Warn(LogOutputProvider messageProvider) => Log(LogLevel.Warn, messageProvider);
            public void WarnFormat(string format, params object[] args) => LogFormat(LogLevel.Warn, format, args);
            public void WarnFormat(IFormatProvider provider, string format, params object[] args) => LogFormat(LogLevel.Warn, provider, format, args);
            public void Error(object message) => Write(LogLevel.Error, message);
            public void Error(object message, Exception exception) => Write(LogLevel.Error, message, exception);
            public void Error(LogOutputProvider messageProvider) => Log(LogLevel.Error, messageProvider);
            public void ErrorFormat(string format, params object[] args) => LogFormat(LogLevel.Error, format, args);
            public void ErrorFormat(IFormatProvider provider, string format, params object[] args) => LogFormat(LogLevel.Error, provider, format, args);
            public void Fatal(object message) => Write(LogLevel.Fatal, message);
            public void Fatal(object message, Exception exception) => Write(LogLevel.Fatal, message, exception);
            public void Fatal(LogOutputProvider messageProvider) => Log(LogLevel.Fatal, messageProvider);
            public void FatalFormat(string format, params object[] args) => LogFormat(LogLevel.Fatal, format, args);
            public void FatalFormat(IFormatProvider provider, string format, params object[] args) => LogFormat(LogLevel.Fatal, provider, format, args);
        }
    }
}
