using System;

namespace jaltaRen.Framework.Common.Logging.Core
{
    /// <summary>
    /// Represents a remote logger medium.
    /// </summary>
    public interface IRemoteLogger
    {
        /// <summary>
        /// Logs a non-local event.
        /// </summary>
        /// <param name="eventToLog">Display text / Event or calling class</param>
        /// <param name="loggerType">LoggingMedium to use</param>
        /// <returns>if medium was loggable</returns>
        /// <remarks>Converts object destinations to strings</remarks>
        bool LogEvent(Event eventToLog, Type loggerType);
    }
}
