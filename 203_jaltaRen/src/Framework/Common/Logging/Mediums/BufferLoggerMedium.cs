/*
 * Logs events as text into an in-memory TextRecordBuffer, which callers read back through Buffer.
 * The query methods return null instead of events.
 */
using System;
using jaltaRen.Utilities.Collections;
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
    /// <summary>
    /// An implementing class for ILogRepository that stores event information in a  
    /// memory buffer. This is an exception handling class for the 6120Logger.
    /// </summary>
    public class BufferLoggerMedium : ILoggerMedium
    {
        /// <summary>
        /// Created once in the constructor and never reassigned, so Buffer always returns the same
        /// instance.
        /// </summary>
        private TextRecordBuffer _eventLogBuffer;
        
        public TextRecordBuffer Buffer   
        {
            get
            {
                return _eventLogBuffer;
            }
        }

        public BufferLoggerMedium()
        {
            _eventLogBuffer = new TextRecordBuffer();
        }
        /// <summary>
        /// Returns null whatever the filter is, so callers must handle null.
        /// </summary>
        public Event[] GetEvents(object filter)
        {
            return null;
        }
        public Event[] GetEvents()
        {
            return null;
        }
        public bool LogEvent(Event eventToLog)
        {
            // Each record is written as "timestamp - header", then the message on the next line,
            // then a blank line. The method reports success without checking the write.
            _eventLogBuffer.WriteLine("{0} - {1}\r\n{2}\r\n", 
                eventToLog.TimeStamp, eventToLog.Header,eventToLog.Message);
            
            return true;
        }
        public string Name
        {
            get
            {
                return "Buffer Logger Medium";
            }
        }
        /// <summary>
        /// LogEvent does not read this level.
        /// </summary>
        public Level LogLevel
        {
            get ;
            set ;
        }
    }
}
