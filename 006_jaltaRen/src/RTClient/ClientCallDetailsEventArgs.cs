/*
 * Carries a call details server message to handlers, reading its timestamp, media key, call
 * identifier and call information text from the stored message each time a property is read.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class ClientCallDetailsEventArgs : EventArgs
    {
        protected ClientCallDetailsServerMsg m_msg;

        public ClientCallDetailsEventArgs(ClientCallDetailsServerMsg msg)
        {
            m_msg = msg;
        }

        public DateTime TimeStamp
        {
            get { return m_msg.TimeStamp; }
        }

        public Guid Media
        {
            get { return m_msg.Media; }
        }

        public string MiTAICallID
        {
            get { return m_msg.MiTAICallID; }
        }

        public string CallInfo
        {
            get { return m_msg.CallInfo; }
        }
    }
}
