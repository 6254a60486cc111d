using System;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQFramework.IQLogging;

namespace jaltaRen.IQInterfaces
{
    /// <summary>
    /// A log line raised by a telephony controller, driver, port, auditor or buffer and handed up
    /// to the engine, which writes it by its level. A stack trace marks an error. Message carries
    /// the tags the senders add on the way up (Prefix, Section), in brackets before the text.
    /// </summary>
    public class TelephonyLogEventArgs : EventArgs
    {
        private readonly string mText;

        public TelephonyLogEventArgs(string classMethod, eLogLevel logLevel, eLogType logType, string message)
        {
            ClassMethod = classMethod;
            LogLevel = logLevel;
            LogType = logType;
            mText = message;
        }

        public TelephonyLogEventArgs(MethodBase method, eLogLevel logLevel, eLogType logType, string message)
            : this(LoggerUtil.ClassMethod(method), logLevel, logType, message) { }

        public TelephonyLogEventArgs(MethodBase method, string message, string stackTrace)
            : this(LoggerUtil.ClassMethod(method), eLogLevel.Error, eLogType.DBUG, message)
        {
            StackTrace = stackTrace;
        }

        /// <summary>
        /// A line of the shared Logger's levels (Trace as Comment, Fatal as Error), with its
        /// exception's stack trace if any.
        /// </summary>
        public TelephonyLogEventArgs(string source, Level level, string message, Exception exception)
            : this(source, level <= Level.Error ? eLogLevel.Error : level == Level.Warning ? eLogLevel.Warning
                : level == Level.Info ? eLogLevel.Event : level == Level.Verbose ? eLogLevel.Verbose : eLogLevel.Comment,
                eLogType.DBUG, message)
        {
            StackTrace = exception == null ? null : exception.StackTrace;
        }

        public string ClassMethod { get; private set; }
        public eLogLevel LogLevel { get; private set; }
        public eLogType LogType { get; private set; }
        public string StackTrace { get; private set; }
        public string Prefix { get; set; }
        public string Section { get; set; }

        public string Message
        {
            get { return Tag(Prefix) + Tag(Section) + Tags + mText; }
        }

        protected virtual string Tags
        {
            get { return string.Empty; }
        }

        protected static string Tag(object value)
        {
            string text = value == null ? null : value.ToString();
            return string.IsNullOrEmpty(text) ? string.Empty : "[" + text + "] ";
        }
    }

    /// <summary>
    /// A telephony log line about one device, tagged on its way up with its driver and controller.
    /// </summary>
    public class DeviceLogEventArgs : TelephonyLogEventArgs
    {
        public DeviceLogEventArgs(string classMethod, eLogLevel logLevel, eLogType logType, IDeviceID deviceID, string message)
            : base(classMethod, logLevel, logType, message)
        {
            DeviceID = deviceID;
        }

        public DeviceLogEventArgs(MethodBase method, eLogLevel logLevel, eLogType logType, IDeviceID deviceID, string message)
            : this(LoggerUtil.ClassMethod(method), logLevel, logType, deviceID, message) { }

        public DeviceLogEventArgs(MethodBase method, IDeviceID deviceID, string message, string stackTrace)
            : base(method, message, stackTrace)
        {
            DeviceID = deviceID;
        }

        public IDeviceID DeviceID { get; set; }
        public string DriverID { get; set; }
        public string ControllerID { get; set; }

        protected override string Tags
        {
            get { return Tag(ControllerID) + Tag(DriverID) + Tag(DeviceID); }
        }
    }
}
