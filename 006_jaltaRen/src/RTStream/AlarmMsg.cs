using System;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Server message that reports the alarm flags of a node.
    /// </summary>
    public class AlarmMsg : SrvrMsg
    {
        protected Int16 m_node = 0;
        /// <summary>
        /// Each bit is a separate alarm flag for the node; zero means no flags are set.
        /// </summary>
        protected UInt32 m_flags = 0;

        public Int16 Node
        {
            get { return m_node; }
        }


        public UInt32 Flags
        {
            get { return m_flags; }
        }



        /// <summary>
        /// Constructor that takes a sequence number.
        /// </summary>
        /// <param name="seqNumber"></param>
        /// <param name="node"></param>
        /// <param name="flags"></param>
        public AlarmMsg(Int16 seqNumber, Int16 node, UInt32 flags)
            : base(seqNumber)
        {
            // Fixed message type code for alarm messages; a receiver that dispatches on this
            // number must use the same value.
            m_type = 3;
            m_node = node;
            m_flags = flags;
        }


        /// <summary>
        /// Constructor that does not take a sequence number
        /// </summary>
        /// <param name="node"></param>
        /// <param name="flags"></param>
        public AlarmMsg(Int16 node, UInt32 flags)
            : this(-1, node, flags)
        {
        }
    }
}
