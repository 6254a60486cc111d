using System;

namespace jaltaRen.Framework.Common.Logging.Core
{
    /// <summary>
    /// Server side of the event publishing mechanism.
    /// </summary>
    public interface IEventServer
    {
        /// <summary>
        /// Returns all the logged events of a specified ILoggerMedium implementation.
        /// </summary>
        /// <param name="loggerMedium">ILoggerMedium implementation type.</param>
        /// <returns>All logged events.</returns>
        Event[] GetLoggedEvents(Type loggerMedium);
        /// <summary>
        /// Returns all the logged events of the specified ILoggerMedium implementation type according to a filter.
        /// </summary>
        /// <param name="loggerMedium">ILoggerMedium implementation type.</param>
        /// <param name="filter">Logged event filter criteria.</param>
        /// <returns>All logged events that match the filter criteria.</returns>
        Event[] GetLoggedEvents(Type loggerMedium, object filter);
    }
}
