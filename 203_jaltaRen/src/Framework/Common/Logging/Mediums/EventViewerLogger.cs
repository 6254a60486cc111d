using System;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
    /// <summary>
    /// Writes events to a Windows event log and creates or moves the event source as needed;
    /// creating sources and writing under HKLM require administrative rights.
    /// </summary>
    public class EventViewerLogger : ILoggerMedium
    {
        private readonly System.Diagnostics.EventLog m_eventLog;
        private readonly int m_maxNumEntries;
        private const string c_PATHTO_EVENTLOG = @"SYSTEM\CurrentControlSet\Services\EventLog\";
        private const string c_JALTAREN = "jaltaRen";
        private const string c_RETENTION = "Retention";


        /// <summary>
        /// Gets/sets whether to overwrite the full log file format with a flat file format
        /// for the work-log entries that are logged to event viewer.
        /// </summary>
        public bool UseFlatFileFormat { get; set; }

        /// <summary>
        /// Gets the name of the Event Log, such as "Application", to which the object 
        /// instance is connected.
        /// </summary>
        public string EventLogName
        {
            get;
            private set;
        }

        public EventViewerLogger(string eventLogName) : this(eventLogName, 0)
        {
        }

        /// <summary>
        /// Creates a new instance of the EventViewerLogger with the ability to specify the 
        /// maximum number of entries allowed in the event viewer.
        /// </summary>
        /// <param name="eventLogName">
        /// This is the name that shows up in the event viewer under Application and 
        /// Services Logs.
        /// </param>
        public EventViewerLogger(string eventLogName, int maxEntries) :
            this("6120Logger", eventLogName, maxEntries)
        {
        }


        /// <summary>
        /// Creates new instance of the EventViewerLogger class with the ability
        /// to specify an event source that is different then the event log.
        /// </summary>
        /// <param name="eventLogSource">string - The source to which entries 
        /// will be written.</param>
        /// <param name="eventLogName">string - The name of the event log to be created.
        /// This is the name that shows up in the event viewer under Application and 
        /// Services Logs.</param>
        public EventViewerLogger(string eventLogSource, string eventLogName) :
            this(eventLogSource, eventLogName, 0)
        {
        }

        /// <summary>
        /// Creates new instance of the EventViewerLogger class with the ability
        /// to specify an event source that is different then the event log.
        /// </summary>
        /// <param name="eventLogSource">string - The source to which entries 
        /// will be written.</param>
        /// <param name="eventLogName">string - The name of the event log to be created.
        /// This is the name that shows up in the event viewer under Application and 
        /// Services Logs.</param>
        /// <param name="maxEntries">
        /// integer - specify the maximum number of log entries to keep in event log.
        /// </param>
        public EventViewerLogger(string eventLogSource, string eventLogName, int maxEntries) :
            this(eventLogSource, eventLogName, maxEntries, false)
        {
        }

        /// <summary>
        /// Creates the event logger with option to override maximum log file entry rules
        /// </summary>
        /// <param name="eventLogSource">THe source for entries that will be logged to the event viewer</param>
        /// <param name="eventLogName">the name of the event log to be written to</param>
        /// <param name="maxEntries">the maximum number of logged events to accumulate in the log</param>
        /// <param name="alwaysOverwrite">Determines whether the the log enforces the 
        /// maximum entries count or not</param>
        public EventViewerLogger(string eventLogSource, string eventLogName, 
            int maxEntries, bool alwaysOverwrite)
        {
            // Zero is allowed and means no limit, despite the message text.
            if (maxEntries < 0)
            {
                throw new ArgumentOutOfRangeException("maxEntries", (object)maxEntries, 
                    "maxEntries should be > 0");
            }

            // A source can belong to only one log, so an existing source registered to another log
            // is deleted and re-created under eventLogName. Name comparison ignores case.
            if (EventLog.SourceExists(eventLogSource))
            {
                string logName = EventLog.LogNameFromSourceName(eventLogSource, ".");

                if (string.Compare(logName, eventLogName, true) != 0)
                {
					EventLog.DeleteEventSource(eventLogSource);
					EventLog.CreateEventSource(eventLogSource, eventLogName);
                }
            }
			else
			{
				EventLog.CreateEventSource(eventLogSource, eventLogName);
			}


            m_eventLog = new System.Diagnostics.EventLog(eventLogName,
                ".", eventLogSource);


            EventLogName = eventLogName;
            m_maxNumEntries = maxEntries;

			// Ensure that the Source array sub-key exists in the registry.
			// Otherwise, GetEvents will not work on this EventLog.
			try
			{
				// Any failure while checking the registry, such as a missing subkey causing a null
				// dereference in the chain, is swallowed by the outer catch.
				RegistryKey regkey = null;
				try
				{
					regkey = Microsoft.Win32.Registry.LocalMachine
						.OpenSubKey("SYSTEM")
						.OpenSubKey("CurrentControlSet")
						.OpenSubKey("Services")
						.OpenSubKey("Eventlog")
						.OpenSubKey(this.EventLogName, true);

					if ((regkey != null) && (regkey.GetValue("Sources") == null))
                    {
						regkey.SetValue("Sources", new string[0]);
                    }
				}
				finally
				{
					if (regkey != null)
                    {
                        regkey.Close();
                    }
				}
			}
			catch (Exception)
			{
			}

            // Every time a source is created, by default, it will reset the Retention.
            // The following snippet sets the retention again to 0 after source creation
            // so entries are always overwritten.
            try
            {
                // This always writes Retention under the fixed "jaltaRen" key, whatever
                // eventLogName is.
                if (alwaysOverwrite)
                {
                    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(c_PATHTO_EVENTLOG + c_JALTAREN).SetValue(c_RETENTION, 0, RegistryValueKind.DWord);
                }
            }
            catch(Exception)
            {
                // avoid breaking any other parts of the application for performing a
                // workaround that is not mandatory.
            }
        }

        #region ILogRepository Members

        /// <summary>
        /// Gets the name of this instance: The event logger.
        /// </summary>
        public string Name
        {
            get
            {
                return "EventViewerLogger";
            }
        }

        /// <summary>
        /// Gets/sets the log level of the event viewer logger.
        /// </summary>
        public Level LogLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Logs the event to the event viewer.
        /// </summary>
        /// <param name="eventToLog">The event to log.</param>
        /// <returns>True if the event was written or did not need writing; false if
        /// writing failed or the maximum number of entries has been reached.
        /// </returns>
        public bool LogEvent(Event eventToLog)
        {
            // The entry cap is never enforced by overwriting; once the log holds maxEntries
            // entries, new events are refused with false.
            lock (this)
            {
                if (m_maxNumEntries == 0)
                {
                    return logToEventLog(eventToLog);
                }

                // Counts every entry in the log, including entries from other sources.
                int numEntries = m_eventLog.Entries.Count;
                if (numEntries < m_maxNumEntries)
                {
                    return logToEventLog(eventToLog);
                }

                return false;
            }
        }

        public Event[] GetEvents(object filter)
        {
            throw new NotImplementedException("This method has not yet been implemented");
        }

        public Event[] GetEvents()
        {
            throw new NotImplementedException("This method has not yet been implemented");
        }


        #endregion

        /// <summary>
        /// Logs event to event viewer Application Logs or Services Logs.
        /// </summary>
        /// <param name="eventObject">The object that data is retrieved from
        /// to log</param>
        /// <remarks>Only events marked to be logged to the event viewer are written.
        /// </remarks>
        private bool logToEventLog(Event eventObject)
        {
            bool bSuccess = true;
            // Events not flagged for the event viewer are skipped but still count as success.
            if (eventObject.LogToEventViewer)
            {
                string eventTitle = eventObject.Header;
                string message = eventObject.Message;
                string stackTrace = eventObject.StackTrace;

                try
                {
                    StringBuilder builder = new StringBuilder(50);
                    builder.AppendFormat("{0}\r\n\r\n{1}", eventTitle, message);
                    if (!string.IsNullOrEmpty(stackTrace))
                    {
                        builder.AppendFormat("\r\nStack Trace:\r\n{0}", stackTrace);
                    }

                    try
                    {
                        EventLogEntryType type = GetEntryType(eventObject.EventLevel);

                        m_eventLog.WriteEntry(builder.ToString(), type);

                    }
                    catch
                    {
                        bSuccess = false;
                    }
                }
                catch
                {
                    bSuccess = false;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Deterines what type of message log should sent into windows event log 
        /// application.  This strictly lives for logging purposes in terms of determining
        /// what exact type of message will go into  events viewer.
        /// </summary>
        /// <param name="eventLevel"></param>
        /// <returns></returns>
        private static EventLogEntryType GetEntryType(int eventLevel)
        {
            // Levels -1 and 1 map to Error and 2 maps to Warning; every other value becomes
            // Information.
            EventLogEntryType type;
            switch (eventLevel)
            {
                case -1:
                    type = EventLogEntryType.Error;
                    break;
                case 1:
                    type = EventLogEntryType.Error;
                    break;
                case 2:
                    type = EventLogEntryType.Warning;
                    break;
                default:
                    type = EventLogEntryType.Information;
                    break;
            }

            return type;
        }

    }
}
