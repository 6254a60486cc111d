namespace jaltaRen.Framework.Common.Logging.Core
{
    /// <summary>
    /// LogLevel is settable, so a medium's threshold can change after it has been added.
    /// </summary>
    public interface ILoggerMedium
    {
        //Name of the medium
        string Name { get; }

        //log reporting level used to determine if we should log this event
        Level LogLevel { get; set; }

        //log the event
        bool LogEvent(Event eventToLog);

        //get the events that have been logged
        Event[] GetEvents();
        //returns all logged events matching an event filter.
        Event[] GetEvents(object filter);
    }
}
