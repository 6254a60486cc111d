/*
 * Client message holding an opaque softphone payload in RawData, which stays null until set; the
 * parameterless form leaves the sequence number at -1.
 */
namespace jaltaRen.RTStream
{
    public class SoftphoneClientMsg : ClientMsg
    {
        private byte[] m_rawData;

        public byte[] RawData
        {
            get { return m_rawData; }
            set { m_rawData = value; }
        }


        public SoftphoneClientMsg(short seqNumber)
            : base(seqNumber)
        {
            m_type = (byte)ClientMsgType.SoftphoneClientMessage;
        }

        public SoftphoneClientMsg()
            : this(-1)
        { }
    }
}
