/*
 * Pairs an outgoing client message with the local time it was wrapped, so later code can tell how
 * long the message has waited; both values are fixed at construction.
 */
using System;

namespace jaltaRen.RTClient
{
    internal class AckTicket
    {
        private DateTime m_startTime;
        private jaltaRen.RTStream.ClientMsg m_originatingMessage;

        public DateTime StartTime
        {
            get { return m_startTime; }
        }

        public jaltaRen.RTStream.ClientMsg OriginatingMessage
        {
            get { return m_originatingMessage; }
        }

        public AckTicket( jaltaRen.RTStream.ClientMsg originatingMessage )
        {
            m_originatingMessage = originatingMessage;
            m_startTime = System.DateTime.Now;
        }
    }
}
