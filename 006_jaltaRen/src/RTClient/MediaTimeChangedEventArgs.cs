/*
 * Wraps a PBX time message for a node; the two time setters write into the wrapped message itself,
 * so a handler's change is seen by anything else holding that message.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class MediaTimeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// False until a caller sets FirstNode; the constructor leaves it unset.
        /// </summary>
        protected bool m_firstNode;
        protected PBXTimeMsg m_msg;

        public MediaTimeChangedEventArgs(PBXTimeMsg msg)
        {
            m_msg = msg;
        }

        public Int16 NodeID
        {
            get { return m_msg.Media; }
        }

        public DateTime ACDTime
        {
            get { return m_msg.ACDTime; }
            set { m_msg.ACDTime = value; }
        }

        public DateTime SMDRTime
        {
            get { return m_msg.SMDRTime; }
            set { m_msg.SMDRTime = value; }
        }

        public bool FirstNode
        {
            get { return m_firstNode; }
            set { m_firstNode = value; }
        }
    }
}
