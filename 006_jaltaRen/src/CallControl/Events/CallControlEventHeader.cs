/*
 * Holds the descriptive fields of a call-control event: what kind of event it is, when it happened
 * by event and server clock, the UTC offset parts, the directory numbers involved and a monitor
 * handle. Every value is set through public setters after construction, and nothing here links or
 * checks one field against another.
 */
using System;

namespace jaltaRen.CallControl.Events
{
	public class CallControlEventHeader
	{
		protected EventType m_eventType;
		protected EventClass m_eventClass;
		protected DateTime m_eventTime;
        protected DateTime mServerTime;
		protected string m_DN;
		protected string m_lineDN;
        protected UInt32 m_hMon;

		public EventType EventType
        {
			get { return m_eventType; }
			set { m_eventType = value; }
		}
		public EventClass EventClass 
		{ 
			get { return m_eventClass; } 
			set { m_eventClass = value; }
		}
		public DateTime EventTime 
		{ 
			get { return m_eventTime; } 
			set { m_eventTime = value; }
		}

        public DateTime ServerTime
        {
            get { return mServerTime; }
            set { mServerTime = value; }
        }
        /// <summary>
        /// The hour and minute offsets are stored separately from EventTime and ServerTime, and
        /// nothing applies them to either time.
        /// </summary>
        public Int32 HourUtcOffSet { get; set; }
        public Int32 MinuteUtcOffSet { get; set; }
		public string DN
        {
			get { return m_DN; }
			set { m_DN = value; }
		}
		public string LineDN 
		{ 
			get { return m_lineDN; } 
			set { m_lineDN = value; }
		}
        /// <summary>
        /// Exposes m_hMon as an unsigned 32-bit value under the name Monitor.
        /// </summary>
        public UInt32 Monitor 
		{ 
			get { return m_hMon; } 
			set { m_hMon = value; }
        }


        /// <summary>
        /// Create an event header object.
        /// </summary>
        public CallControlEventHeader()
		{
			
		}
    }
}
