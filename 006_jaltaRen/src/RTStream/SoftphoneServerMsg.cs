using System;
using System.Text;
using jaltaRen.RTStream.Softphone;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// wrapper to send Softphone Server Outgoing Message 
    /// </summary>
    public class SoftphoneServerMsg : SrvrMsg
    {
        bool m_isAck;
        byte[] m_rawData;

        public bool IsAck
        {
            get { return m_isAck; }
            set { m_isAck = value; }
        }

        public byte[] RawData
        {
            get { return m_rawData; }
            set { m_rawData = value; }
        }

        /// <summary>
        /// constructor that takes tag and raw data as parameter
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="rawData"></param>
        public SoftphoneServerMsg(Int16 seqNo, byte[] rawData)
            : base()
        {
            // The base constructor without a number is used, so the sequence number is set here
            // directly.
            m_seqNo = seqNo;
            // Fixed message type code for softphone server messages.
            m_type = 23;
            m_rawData = rawData;
            // New messages start as non-acks; callers set IsAck after construction.
            m_isAck = false;
        }

        /// <summary>
        /// constructor that does not take any parameter
        /// </summary>
        public SoftphoneServerMsg()
            : this(-1, null)
        {
        }

        public override string ToString()
        {
            Softphone.ServerMessage serverMessage;
            // Decodes RawData on every call; a message built with the parameterless
            // constructor, where RawData is null, has no type to show.
            if (this.RawData == null)
                return base.ToString() + " SoftphoneServerMsg Type:[]";
            serverMessage = Softphone.SoftphoneServerMessageSerializer.Deserialize(this.RawData, 0, this.RawData.Length);
            StringBuilder strb = new StringBuilder();
            strb.Append(base.ToString());
            strb.Append(" ");
            strb.Append(String.Format("SoftphoneServerMsg Type:[{0}]", serverMessage.SoftphoneMessageType));
            return strb.ToString();
        }
    }
}
