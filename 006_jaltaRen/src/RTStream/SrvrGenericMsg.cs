using System;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Generic server message that carries only a message type
    /// </summary>
    public class SrvrGenericMsg : SrvrMsg
    {
        /// <summary>
        /// Constructor that takes a sequence number 
        /// </summary>
        /// <param name="seqNumber">Message Number</param>
        /// <param name="type">Message Type</param>
        public SrvrGenericMsg(Int16 seqNumber, SrvrMsgType type)
            : base(seqNumber)
        {
            // The enum value is narrowed to a byte, so a message type above 255 would wrap
            // silently.
            m_type = (byte)type;
        }

        /// <summary>
        /// Constructor that does not take a sequence number
        /// </summary>
        /// <param name="type">Message Type</param>
        public SrvrGenericMsg(SrvrMsgType type)
            : this(-1, type)
        {
        }
    }
}
