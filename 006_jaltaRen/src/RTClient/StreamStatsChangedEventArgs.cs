/*
 * Carries stream statistics for a node, reading counts, record strings and the last record date
 * from the stored message.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class StreamStatsChangedEventArgs : EventArgs
    {
        protected StreamStatsMsg m_msg;

        public StreamStatsChangedEventArgs(StreamStatsMsg msg)
        {
            m_msg = msg;
        }

        public Int32 NodeID
        {
            get { return m_msg.Node; }
        }

        public StreamType StreamType
        {
            // The raw stream type from the message is cast to the StreamType enum; a value with no
            // matching member still casts without error.
            get { return (StreamType)m_msg.StreamType; }
        }

        public Int32 RecordsToday
        {
            get { return m_msg.RecordsToday; }
        }

        public Int32 ErrorsToday
        {
            get { return m_msg.ErrorsToday; }
        }

        public string[] Records
        {
            get { return m_msg.Records; }
        }

        public DateTime DateOfLastRecordReceived
        {
            get { return m_msg.DateOfLastRecordReceived; }
        }
    }
}
