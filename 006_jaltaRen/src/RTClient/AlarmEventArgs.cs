/*
 * Carries one alarm message to event handlers and reads its node number and alarm flag bits
 * straight from that message on each access.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class AlarmEventArgs : EventArgs
    {
        protected AlarmMsg m_msg;

        public AlarmEventArgs(AlarmMsg msg)
        {
            m_msg = msg;
        }

        public Int32 NodeID
        {
            get { return m_msg.Node; }
        }

        public UInt32 AlarmFlags
        {
            get { return m_msg.Flags; }
        }
    }
}
