/*
 * Server answer to a connection attempt; Accepted is the single Boolean sent as its body, and -1
 * is the default sequence number.
 */
namespace jaltaRen.RTStream
{
    public class SrvrConnectionAckMsg : SrvrMsg
    {
		protected bool m_bRC;

        public bool Accepted
        {
            get { return m_bRC; }
        }

        public SrvrConnectionAckMsg(short seqNumber, bool bRC)
            : base(seqNumber)
		{
			m_type = (byte)SrvrMsgType.SrvrConnect;
			m_bRC = bRC;
		}

        public SrvrConnectionAckMsg(bool bRC)
            : this(-1, bRC)
        {
        }

	} 
}
