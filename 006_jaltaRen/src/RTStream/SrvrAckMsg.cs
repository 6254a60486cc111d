/*
 * Server reply to one client message, matched to it by ClientMsgTag and carrying a result-code
 * type and a code.
 */
using jaltaRen.RTStream;

namespace jaltaRen.RTStream
{
    public class SrvrAckMsg : SrvrMsg
    {
		protected short m_clientMsgTag;
		protected RealtimeRCType m_eRCType;
		protected int m_rc;
        /// <summary>
        /// ServerMessageSerializer does not write this field, so an ack built by deserialization
        /// has it null until something assigns it.
        /// </summary>
        protected ClientMsg m_originatingMessage;

        public short ClientMsgTag
        {
            get { return m_clientMsgTag; }
        }

        public RealtimeRCType RCType
        {
            get { return m_eRCType; }
        }

        public int RC
        {
            get { return m_rc; }
        }

        public ClientMsg OriginatingMessage
        {
            get { return m_originatingMessage; }
            set { m_originatingMessage = value; }
        }

        public SrvrAckMsg(short seqNumber, short clientMsgTag, RealtimeRCType rcType, int rc)
            : this(seqNumber, clientMsgTag, rcType, rc, null)
        {
        }

        public SrvrAckMsg(short seqNumber, short clientMsgTag, RealtimeRCType rcType, int rc, ClientMsg originatingMessage)
            : base(seqNumber)
        {
			m_type = (byte)SrvrMsgType.Ack;
			m_clientMsgTag = clientMsgTag;
			m_eRCType = rcType;
			m_rc = rc;
            this.m_originatingMessage = originatingMessage;
		}

        /// <summary>
        /// Leaves the sequence number at -1 so it can be numbered later through SetSequenceNumber.
        /// </summary>
        public SrvrAckMsg(short clientMsgTag, RealtimeRCType rcType, int rc)
            : this(-1, clientMsgTag, rcType, rc)
        {
        }

	}
}
