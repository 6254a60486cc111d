using jaltaRen.RTStream;

using System;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Server message that reports the statistics of a data stream.
    /// </summary>
    public class StreamStatsMsg : SrvrMsg
    {
        protected Int16 m_node = 0;
        protected Byte m_streamType;
        protected int m_recordsToday = 0;
        protected int m_errorsToday = 0;
        protected string[] m_records;

        /// <summary>
        /// Holds DateTime.MinValue until the constructor sets it.
        /// </summary>
        protected DateTime m_dtLastRecordReceived;


        public Int16 Node
        {
            get { return m_node; }
        }


        public byte StreamType
        {
            get { return m_streamType; }
        }


        public int RecordsToday
        {
            get { return m_recordsToday; }
        }


        public int ErrorsToday
        {
            get { return m_errorsToday; }
        }


        public string[] Records
        {
            get { return m_records; }
        }


        public DateTime DateOfLastRecordReceived
        {
            get { return m_dtLastRecordReceived; }
        }

        /// <summary>
        /// Constructor that takes a sequence number.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <param name="node"></param>
        /// <param name="streamType"></param>
        /// <param name="recordsToday"></param>
        /// <param name="errorsToday"></param>
        /// <param name="records"></param>
        /// <param name="dtLastRecordReceived"></param>
        public StreamStatsMsg(Int16 seqNumber, Int16 node, StreamType streamType, int recordsToday, 
            int errorsToday, string[] records, DateTime dtLastRecordReceived)
            : base(seqNumber)
        {
            // Fixed message type code for stream statistics; changing it breaks any receiver that
            // dispatches on this number.
            m_type = 16;
            m_node = node;
            // The stream type is stored narrowed to a byte, so only enum values from 0 to 255
            // survive intact.
            m_streamType = (Byte)streamType;
            m_recordsToday = recordsToday;
            m_errorsToday = errorsToday;
            // The caller's array is stored by reference, so later changes to it show through
            // Records.
            m_records = records;
            m_dtLastRecordReceived = dtLastRecordReceived;
        }


        /// <summary>
        /// Constructor that does not take a sequence number
        /// </summary>
        /// <param name="node"></param>
        /// <param name="streamType"></param>
        /// <param name="recordsToday"></param>
        /// <param name="errorsToday"></param>
        /// <param name="records"></param>
        /// <param name="dtLastRecordReceived"></param>
        public StreamStatsMsg(Int16 node, StreamType streamType, int recordsToday, int errorsToday, 
            string[] records, DateTime dtLastRecordReceived)
            : this(-1, node, streamType, recordsToday, errorsToday, records, dtLastRecordReceived)
        {
        }
    }			
}
