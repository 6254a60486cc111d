/*
 * One simulated DTMF digit with a pause before and after it. For XML each delay is exposed twice:
 * as a TimeSpan for code and as a tick count for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Ivr.Common.Simulator
{
    [Serializable]
    public class DTMFPattern
    {
        private TimeSpan m_prefixDelay;
        private TimeSpan m_suffixDelay;

        public eDigit DTMF { get; set; }

        [XmlIgnore]
        public TimeSpan PrefixDelay
        {
            get { return m_prefixDelay; }
            set { m_prefixDelay = value; }
        }

        /// <summary>
        /// XmlSerializer has no usable TimeSpan form, so the delay is written as ticks under the
        /// element name PrefixDelay; for example, 1.5 seconds is stored as 15000000.
        /// </summary>
        [XmlElement("PrefixDelay")]
        public long PrefixDelayTicks
        {
            get { return m_prefixDelay.Ticks; }
            set { m_prefixDelay = new TimeSpan(value); }
        }
        

        [XmlIgnore]
        public TimeSpan SuffixDelay 
        {
            get { return m_suffixDelay; }
            set { m_suffixDelay = value; }
        }

        [XmlElement("SuffixDelay")]
        public long SuffixDelayTicks
        {
            get { return m_suffixDelay.Ticks; }
            set { m_suffixDelay = new TimeSpan(value); }
        }
        

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it gives NOT_SET with zero delays.
        /// </summary>
        public DTMFPattern() :
            this(eDigit.NOT_SET)
        {
        }

        public DTMFPattern(eDigit dtmf) :
            this(dtmf, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(0))
        {
        }

        public DTMFPattern(eDigit dtmf, TimeSpan prefixDelay, TimeSpan suffixDelay)
        {
            this.DTMF = dtmf;
            this.PrefixDelay = prefixDelay;
            this.SuffixDelay = suffixDelay;
        }


    }
}
