/*
 * Adapts MassTransit's ILog interface onto the static Framework.Common.Logging.Logger, mapping
 * Debug, Info, Warn, Error and Fatal onto the framework's Debug, Info, Warning, Error and Fatal
 * levels. Each level has the same set of entry points: a plain object message, a message with an
 * exception, a lazy message provider, and format calls with and without an IFormatProvider. The
 * generic Log and LogFormat methods pick the matching level method from a LogLevel and forward to
 * it. The class keeps no fields, so every call goes straight to the framework logger.
 */
namespace jaltaRen.MassTransit.quareRa.Logging
{
    using System;
    using System.Globalization;
    using global::MassTransit.Logging;

    /// <summary>
    /// Helps to log
    /// </summary>
    public class PFLog : ILog
    {

        /// <summary>
        /// Converts the message with ToString, so a null message throws NullReferenceException
        /// here. No enabled check is made; only the provider overloads test the level first.
        /// </summary>
        public void Debug(object message)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, message.ToString());
        }

        public void Debug(object message, Exception exception)
        {
            // String concatenation turns a null message or exception into empty text. For example,
            // "Send failed" plus an exception gives "Send failed", a line break, then the
            // exception's ToString output, which includes its stack trace.
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, message + Environment.NewLine + exception);
        }

        public void Debug(LogOutputProvider messageProvider)
        {
            // Tests the level before invoking the delegate, so a costly message is built only when
            // Debug output is wanted.
            if (!IsDebugEnabled)
            {
                return;
            }

            Debug(messageProvider());
        }

        public void DebugFormat(string format, params object[] args)
        {
            // Hands the raw format and args to the framework logger, which does the formatting;
            // the provider overload below formats locally instead.
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, format, args);
        }

        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            // Formats here with the given provider before logging. A placeholder beyond the
            // supplied args, such as "{1}" with one argument, makes string.Format throw
            // FormatException before anything is logged.
            Debug(string.Format(provider, format, args));
        }

        public void Info(object message)
        {
            // Same path as Debug(object): ToString first, so a null message throws.
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Info, message.ToString());
        }

        public void Info(object message, Exception exception)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Info, message + Environment.NewLine + exception);
        }

        public void Info(LogOutputProvider messageProvider)
        {
            // The provider delegate runs only when Info is enabled.
            if (!IsInfoEnabled)
            {
                return;
            }

            Info(messageProvider());
        }

        public void InfoFormat(string format, params object[] args)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Info, format, args);
        }

        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            Info(string.Format(provider, format, args));
        }

        public void Warn(object message)
        {
            // MassTransit's Warn maps onto the framework's Warning level.
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warning, message.ToString());
        }

        public void Warn(object message, Exception exception)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warning, message + Environment.NewLine + exception);
        }

        public void Warn(LogOutputProvider messageProvider)
        {
            // The provider delegate runs only when Warning is enabled.
            if (!IsWarnEnabled)
            {
                return;
            }

            Warn(messageProvider());
        }

        public void WarnFormat(string format, params object[] args)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warning, format, args);
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            Warn(string.Format(provider, format, args));
        }

        public void Error(object message)
        {
            // Same path as the other plain-message overloads, at Error level.
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, message.ToString());
        }

        public void Error(object message, Exception exception)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, message + Environment.NewLine + exception);
        }

        public void Error(LogOutputProvider messageProvider)
        {
            // The provider delegate runs only when Error is enabled.
            if (!IsErrorEnabled)
            {
                return;
            }

            Error(messageProvider());
        }

        public void ErrorFormat(string format, params object[] args)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, format, args);
        }

        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            Error(string.Format(provider, format, args));
        }

        public void Fatal(object message)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, message.ToString());
        }

        public void Fatal(object message, Exception exception)
        {
            // Joins the message and the exception with no line break between them, unlike the
            // other levels. Calling ToString explicitly means a null exception throws
            // NullReferenceException.
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, message + exception.ToString());
        }

        public void Fatal(LogOutputProvider messageProvider)
        {
            // The provider delegate runs only when Fatal is enabled.
            if (!IsFatalEnabled)
            {
                return;
            }

            Fatal(messageProvider());
        }

        public void FatalFormat(string format, params object[] args)
        {
            Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, format, args);
        }

        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            Fatal(string.Format(provider, format, args));
        }
        /// <summary>
        /// Each of these properties queries the framework logger on every read. Nothing is cached
        /// in this class.
        /// </summary>
        public bool IsDebugEnabled => Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.Debug);
        public bool IsInfoEnabled => Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.Info);
        public bool IsWarnEnabled => Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.Warning);
        public bool IsErrorEnabled => Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.Error);
        public bool IsFatalEnabled => Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.Fatal);

        /// <summary>
        /// Fatal, Error, Warn and Info are matched exactly. Any other level that compares at or
        /// above Debug is logged at Debug. A level that matches none of these tests is dropped
        /// without output.
        /// </summary>
        public void Log(LogLevel level, object obj)
        {
            if (level == LogLevel.Fatal)
            {
                Fatal(obj);
            }
            else if (level == LogLevel.Error)
            {
                Error(obj);
            }
            else if (level == LogLevel.Warn)
            {
                Warn(obj);
            }
            else if (level == LogLevel.Info)
            {
                Info(obj);
            }
            else if (level >= LogLevel.Debug)
            {
                Debug(obj);
            }
        }

        /// <summary>
        /// Dispatches the same way as Log(level, obj), forwarding the exception to the chosen
        /// level's two-argument overload.
        /// </summary>
        public void Log(LogLevel level, object obj, Exception exception)
        {
            if (level == LogLevel.Fatal)
            {
                Fatal(obj, exception);
            }
            else if (level == LogLevel.Error)
            {
                Error(obj, exception);
            }
            else if (level == LogLevel.Warn)
            {
                Warn(obj, exception);
            }
            else if (level == LogLevel.Info)
            {
                Info(obj, exception);
            }
            else if (level >= LogLevel.Debug)
            {
                Debug(obj, exception);
            }
        }

        /// <summary>
        /// Forwards the provider without invoking it, so the level methods' enabled checks still
        /// decide whether the delegate runs.
        /// </summary>
        public void Log(LogLevel level, LogOutputProvider messageProvider)
        {
            if (level == LogLevel.Fatal)
            {
                Fatal(messageProvider);
            }
            else if (level == LogLevel.Error)
            {
                Error(messageProvider);
            }
            else if (level == LogLevel.Warn)
            {
                Warn(messageProvider);
            }
            else if (level == LogLevel.Info)
            {
                Info(messageProvider);
            }
            else if (level >= LogLevel.Debug)
            {
                Debug(messageProvider);
            }
        }

        /// <summary>
        /// Formats with the invariant culture, so a value such as 1.5 is written "1.5" whatever the
        /// thread's culture.
        /// </summary>
        public void LogFormat(LogLevel level, string format, params object[] args)
        {
            if (level == LogLevel.Fatal)
            {
                // Routing through the provider overload means the string is built here, not by the
                // framework logger.
                FatalFormat(CultureInfo.InvariantCulture, format, args);
            }
            else if (level == LogLevel.Error)
            {
                ErrorFormat(CultureInfo.InvariantCulture, format, args);
            }
            else if (level == LogLevel.Warn)
            {
                WarnFormat(CultureInfo.InvariantCulture, format, args);
            }
            else if (level == LogLevel.Info)
            {
                InfoFormat(CultureInfo.InvariantCulture, format, args);
            }
            else if (level >= LogLevel.Debug)
            {
                DebugFormat(CultureInfo.InvariantCulture, format, args);
            }
        }

        /// <summary>
        /// Dispatches like LogFormat above but uses the caller's provider instead of the invariant
        /// culture.
        /// </summary>
        public void LogFormat(LogLevel level, IFormatProvider formatProvider, string format, params object[] args)
        {
            if (level == LogLevel.Fatal)
            {
                FatalFormat(formatProvider, format, args);
            }
            else if (level == LogLevel.Error)
            {
                ErrorFormat(formatProvider, format, args);
            }
            else if (level == LogLevel.Warn)
            {
                WarnFormat(formatProvider, format, args);
            }
            else if (level == LogLevel.Info)
            {
                InfoFormat(formatProvider, format, args);
            }
            else if (level >= LogLevel.Debug)
            {
                // Levels at or above Debug that matched no earlier branch are formatted with the
                // caller's provider and logged at Debug.
                DebugFormat(formatProvider, format, args);
            }
        }
    }
}
