using System;
using jaltaRen.RTStream;

using jaltaRen.Realtime;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Server message that carries state data
    /// </summary>
    public class SrvrStatMsg : SrvrMsg
    {
        protected BaseStateData m_Data;

        public BaseStateData Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        /// <summary>
        /// Constructor that takes a sequence number 
        /// </summary>
        public SrvrStatMsg(Int16 seqNumber, SrvrMsgType type, BaseStateData data)
            : base(seqNumber)
        {
            // The type comes from the caller, so one class carries several kinds of state message;
            // it is narrowed to a byte.
            m_type = (byte)type;
            Data = data;
        }

        /// <summary>
        /// Constructor that does not take a sequence number
        /// </summary>
        public SrvrStatMsg(SrvrMsgType type, BaseStateData data)
            : this(-1, type, data)
        {
        }

        public override string ToString()
        {
            // Appends the state data's own string form; a null Data prints as an empty suffix.
            return base.ToString() + string.Format(" - {0}", this.m_Data);
        }

    }
}
