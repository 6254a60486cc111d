namespace jaltaRen.Framework.Common.Logging.Core
{
    /// <summary>
    /// This interface specifies the methods of a local logger medium. The local logger medium is reponsible for logging events to a single or multiple loggin destinations (like text file, event log, ...) and send all events that should be sent to a remote logging destination to the configured remote logger.
    /// </summary>
    public interface ILocalLogger
    {
        /// <summary>
        /// Specifies the remote logger to which the logged events are to be sent to, when a local logger medium logs an event with the destination to remote.
        /// </summary>
        IRemoteLogger RemoteLogger { get; set; }
        /// <summary>
        /// Adds a logger medium to the event logger.
        /// </summary>
        /// <param name="eventLevel">Severity level of the event that shall be logged by the specified logger medium.</param>
        /// <param name="loggerMedium">Logging medium to be used to log an event.</param>
        void AddLoggerMedium(Level eventLevel, ILoggerMedium loggerMedium);
        /// <summary>
        /// Removes a logger medium from the event logger.
        /// </summary>
        /// <param name="eventLevel">Level at which the logger medium must be removed.</param>
        /// <param name="loggerMedium">Logger medium to be removed.</param>
        void RemoveLoggerMedium(Level eventLevel, ILoggerMedium loggerMedium);
        /// <summary>
        /// Returns all the logging mediums at the first logging destination for the specified log level.
        /// </summary>
        /// <param name="eventLevel">Level at which a the logger medium is set.</param>
        /// <returns>Logger Mediums at the first destination for the specified log level.</returns>
        ILoggerMedium[] GetLoggerMediums(Level eventLevel);
        /// <summary>
        /// Sets the logging destination for a specific ILoggerMedium implemenetation.
        /// </summary>
        /// <param name="eventLevel">Level of the logger medium for which to change the logging destination.</param>
        /// <param name="loggerMedium">ILoggerMedium implementation for which to change the logging destination.</param>
        /// <param name="loggingDestination">Logging destination to which the logger medium should log the events.</param>
        void SetLoggingDestination(Level eventLevel, ILoggerMedium loggerMedium, ELoggingDestination loggingDestination);
        /// <summary>
        /// Activates or deactivates the local logger for a particular log level.
        /// </summary>
        /// <param name="eventLevel">Log level for which to activate or deactivate the logging.</param>
        /// <param name="loggingActive">True to activate, false to deactivate local logging.</param>
        void ActivateLogging(Level eventLevel, bool loggingActive);
        /// <summary>
        /// Returns a flag indicating whether local logging is active for a level or not.
        /// </summary>
        /// <param name="eventLevel">Level for which to get the activity state.</param>
        /// <returns>True if the logging is active, false otherwise.</returns>
        bool GetLoggingActive(Level eventLevel);
            
    }
}
