/*
 * Holds the serializable settings for one watched service: its id, name, pulse interval and
 * whether it must register, exposed read-only. Chained constructors fill it, each adding one
 * setting to the previous.
 */
using System;

namespace jaltaRen.WatchDog
{
    [Serializable]
    public class WDConfig
    {
        protected Guid m_ID;
        protected string m_Name;
        protected bool m_PulseEnabled;
        protected Int32 m_PulseInterval;
        protected bool m_RegisterReqd;

        /// <summary>
        /// Static, so shared by every instance and set by no constructor.
        /// </summary>
        public static readonly int WD_DEFAULT_PORT = 57890;

        public WDConfig(Guid id, string name)
        {
            m_ID = id;
            m_Name = name;
            m_PulseEnabled = false;
            m_RegisterReqd = false;

        }

        public WDConfig(Guid id, string name, Int32 pulseInterval) : this(id, name)
        {
            // A zero or negative interval leaves pulsing off and PulseInterval at 0; for example
            // (id, "svc", 0) gives PulseEnabled false.
            if ( pulseInterval > 0 )
            {
                m_PulseInterval = pulseInterval;
                m_PulseEnabled = true;
            }
        }

        public WDConfig(Guid id, string name, Int32 pulseInterval, bool registerReqd) :
            this(id, name, pulseInterval)
        {
            // Set after the chained constructor, so registration can be required even when pulsing
            // is off.
            m_RegisterReqd = registerReqd;
        }


        public Int32 PulseInterval
        {
            get { return m_PulseInterval; }
        }


        public bool PulseEnabled
        {
            get { return m_PulseEnabled; }
        }

        public string ServiceName
        {
            get { return m_Name; }
        }

        public Guid ID
        {
            get { return m_ID; }
        }

        public bool RegisterRequired
        {
            get { return m_RegisterReqd; }
        }

    }
}
