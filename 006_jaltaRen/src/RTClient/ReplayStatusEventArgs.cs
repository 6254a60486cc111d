/*
 * Carries a replay status message to handlers, reading the replayed day, the status type and a
 * percentage straight from the stored message.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class ReplayStatusEventArgs : EventArgs
    {
        protected SrvrReplayStatusMsg m_msg;

        public ReplayStatusEventArgs(SrvrReplayStatusMsg msg)
        {
            m_msg = msg;
        }

        public DateTime Day
        {
            get { return m_msg.Day; }
        }

        public ReplayStatusTypes StatusType
        {
            get { return m_msg.StatusType; }
        }

        public Int32 Percentage
        {
            get { return m_msg.Percentage; }
        }
    }
}
