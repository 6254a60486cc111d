using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Base of every realtime state data object: the device it is about and the kind of data it
    /// holds, which RealtimeMessageSerializer writes first and switches on when reading.
    /// </summary>
    public class BaseStateData
    {
        protected Guid m_pKey;
        protected StateDataType m_type;

        public BaseStateData(Guid pKey, StateDataType type)
        {
            m_pKey = pKey;
            m_type = type;
        }

        /// <summary>The key of the device (queue, agent, extension, ...) the data is about.</summary>
        public Guid PKey
        {
            get { return m_pKey; }
            set { m_pKey = value; }
        }

        public StateDataType Type
        {
            get { return m_type; }
        }

        /// <summary>Free text sent along with the data.</summary>
        public string Misc { get; set; }
    }
}
