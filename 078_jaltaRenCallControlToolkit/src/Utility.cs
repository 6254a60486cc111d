using System;
using System.Configuration;
using System.IO;

namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// Toolkit helpers: settings from the program's appSettings, the log that Global configures
    /// (Toolkit.Logging.*), device and call keys, and state conversions.
    /// </summary>
    internal static class Utility
    {
        private static readonly object logSync = new object();

        internal static string GetConfigurationValue(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        internal static int GetConfigurationValueAsInteger(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetConfigurationValue(key, null), out value) ? value : defaultValue;
        }

        internal static void LogError(string message) { LogCustom("error", message); }

        internal static void LogWarning(string message) { LogCustom("warning", message); }

        internal static void LogVerbose(string message) { LogCustom("information", message); }

        internal static void LogException(Exception ex) { LogCustom("error", ex.ToString()); }

        /// <summary>
        /// Appends the message to Toolkit.Logging.Path\Toolkit.Logging.File when logging is on and
        /// its type is one of Toolkit.Logging.Type (an event type name may be listed there too).
        /// </summary>
        internal static void LogCustom(string type, string message)
        {
            if (!Global.LoggingEnabled || !Global.LoggingType.ContainsKey(type))
                return;

            lock (logSync)
            {
                File.AppendAllText(Path.Combine(Global.LoggingPath, Global.LoggingFile),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, type, message, Environment.NewLine));
            }
        }

        internal static string MakeDeviceKey(string deviceID, string pbxIPAddress, string deviceType)
        {
            return deviceID + "|" + pbxIPAddress + "|" + deviceType;
        }

        /// <summary>
        /// Call id first, then '|' (Voice cuts the call id back out at the first '|').
        /// </summary>
        internal static string MakeCallKey(string callID, Guid nodeKey)
        {
            return callID + "|" + nodeKey;
        }

        /// <summary>
        /// The voice state of an extension, as the realtime server reports it; the tree holds no
        /// other mapping by device type or reporting flag, so the code is kept.
        /// </summary>
        internal static jaltaRen.Realtime.eAGENT_STATES GetVoiceState(DeviceType deviceType, sbyte eventState, bool reportingOn)
        {
            return (jaltaRen.Realtime.eAGENT_STATES)eventState;
        }

        /// <summary>
        /// Maps the call control record's state by name; a name QueueCallState lacks gives Unknown.
        /// </summary>
        internal static QueueCallState Convert(jaltaRen.CallControl.Events.CallState state)
        {
            string name = state.ToString();
            return Enum.IsDefined(typeof(QueueCallState), name) ? (QueueCallState)Enum.Parse(typeof(QueueCallState), name) : QueueCallState.Unknown;
        }
    }
}
