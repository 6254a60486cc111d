/*
 * Carries a batch of monitor messages to the server as one client message tagged BatchMonitor; the
 * list passed in is kept by reference, so later changes made by the caller show through
 * MonitorMsgs.
 */
using System.Collections.Generic;

using jaltaRen.RTStream;

namespace jaltaRen.RTStream
{
    public class BatchMonitorClientMsg : ClientMsg
    {
        protected List<MonitorMsg> m_monitorMsgs = new List<MonitorMsg>();


        public BatchMonitorClientMsg(short sequenceNumber, List<MonitorMsg> messages)
            : base(sequenceNumber)
        {
            m_type = (byte)ClientMsgType.BatchMonitor;
            m_monitorMsgs = messages;
        }

        public BatchMonitorClientMsg(List<MonitorMsg> messages)
            : this(-1, messages) { }


        public List<MonitorMsg> MonitorMsgs
        {
            get { return m_monitorMsgs; }
        }
    }
}
