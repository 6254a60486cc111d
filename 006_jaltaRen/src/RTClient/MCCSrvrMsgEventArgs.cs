/*
 * Carries one MCC server message to MCCRouting and MCCChatRouting subscribers, exposing its key,
 * ticket number, subtype and body read from the readonly stored message.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class MCCSrvrMsgEventArgs : EventArgs
    {
        private readonly MCCSrvrMsg m_msg;

        public MCCSrvrMsgEventArgs(MCCSrvrMsg msg)
        {
            m_msg = msg;
        }

        public Guid Pkey
        {
            get { return m_msg.Pkey; }
        }

        public int TicketNumber
        {
            get { return m_msg.TicketNumber; }
        }

        public MCCSrvrMsgTypes MCCMsgType
        {
            get { return m_msg.MCCMsgType; }
        }

        public string MsgBody
        {
            get { return m_msg.MsgBody; }
        }
    }
}
