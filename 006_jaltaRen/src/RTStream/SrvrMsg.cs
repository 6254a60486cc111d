/*
 * Base for all server messages. It keeps the sequence number and the raw type byte that subclasses
 * set in their constructors and that serializers dispatch on.
 */
using System;

using jaltaRen.RTStream;
using jaltaRen.Realtime;

namespace jaltaRen.RTStream
{
	public abstract class SrvrMsg
	{
        /// <summary>The sequence number of a message not numbered for acknowledgement yet.</summary>
        protected const short INVALID_ACK_SEQ_NUMBER = -1;

        protected SrvrMsg(short seqNumber)
        {
            m_seqNo = seqNumber;
        }

        protected SrvrMsg()
            : this(-1)	// Sequence numbers should be 0 thru n
        {
        }

		public short SeqNumber
		{
			get { return m_seqNo; }
		}

		public SrvrMsgType MsgType
		{
			// Reads back whatever byte the subclass stored; until a subclass assigns m_type, it is
			// 0.
			get { return (SrvrMsgType)m_type; }
		}

        public void SetSequenceNumber(short seqNo)
        {
            m_seqNo = seqNo;
        }

        public override string ToString()
        {
            return "SrvrMsg SeqNo [" + m_seqNo + "], Type [" + ((SrvrMsgType)m_type) + "]";
        }

		protected short m_seqNo;
        protected byte m_type;
	}
}
