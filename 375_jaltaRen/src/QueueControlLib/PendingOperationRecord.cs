using System;


namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// This class represents response lag.  This means is there is a > response when operation is requested and actual response time.  Example
    /// there is a delay between when operation is requested and it's response is detected in the data record.  No control comes back from routing
    /// server, but rather it times out and must be resent.  When the record shows up, it has to be removed from pending queue.
    /// </summary>
    public class PendingOperationRecord 
    {
        /// <summary>
        /// Type of the pending operation
        /// </summary>
        public enum OPERATION_TYPE {
            SET_QUEUE_DND,
            REM_QUEUE_DND,
            SET_DEVICE_DND,
            REM_DEVICE_DND
        }

        private int m_nOperationID;
        public int OperationID
        {
            get{ return m_nOperationID; }
        }

        private DateTime m_StartTime;
        public DateTime StartTime
        {
            get{ return m_StartTime; }    
        }

        private string m_strReason;
        public string Reason
        {
            get{ return m_strReason; }
        }

        private OPERATION_TYPE m_OperationType;
        public OPERATION_TYPE OperationType
        {
            get{ return m_OperationType; }
        }

        /// <summary>
        /// Callers supply the ID and start time; this record only holds them for matching and
        /// timeout checks.
        /// </summary>
        public PendingOperationRecord(int operationID, DateTime startTime, OPERATION_TYPE type, string reason)
        {
            m_nOperationID = operationID;
            m_StartTime = startTime;
            m_OperationType = type;
            m_strReason = reason;
        }

        public override string ToString()
        {
            // ID and reason are left out of this text.
            return String.Format("StartTime:[{0}] Type:[{1}]", m_StartTime, m_OperationType);
        }
    }
}
