/*
 * Device control request aimed at a visual queue. The DN goes into the base extension field with
 * an empty code, and the type byte is overwritten to VisualQueueCtrl after the base constructor
 * has set it.
 */
using System;

namespace jaltaRen.RTStream
{
    public class VisualQueueCtrlMsg : DeviceCtrlMsg
    {
        protected string m_globalID;
        protected DateTime m_timeOfferedToQueue;
        protected Guid m_callbackEmployee;

        public VisualQueueCtrlMsg(short sequenceNumber, Guid pkey, string DN, string globalID, DeviceCtrlActionType action, string caller = null)
            : base(sequenceNumber, pkey, DN, string.Empty, action, caller)
        {
            m_type = (byte)ClientMsgType.VisualQueueCtrl;
            m_globalID = globalID;
            // These defaults mean that no offered time and no callback employee were given.
            m_timeOfferedToQueue = DateTime.MinValue;
            m_callbackEmployee = Guid.Empty;
        }

        public VisualQueueCtrlMsg(short sequenceNumber, Guid pkey, string DN, string callID, 
            DateTime timeOfferedToQueue, Guid callbackEmployee, DeviceCtrlActionType action, string caller = null)
            : base(sequenceNumber, pkey, DN, string.Empty, action, caller)
        {
            m_type = (byte)ClientMsgType.VisualQueueCtrl;
            // The call id from this overload is stored as GlobalID, the same field the other
            // constructor fills.
            m_globalID = callID;
            m_timeOfferedToQueue = timeOfferedToQueue;
            m_callbackEmployee = callbackEmployee;
        }

        public string GlobalID
        {
            get { return m_globalID; }
        }

        public DateTime TimeOfferedToQueue
        {
            get { return m_timeOfferedToQueue; }
        }

        public Guid CallbackEmployee
        {
            get { return m_callbackEmployee; }
        }
    }
}
