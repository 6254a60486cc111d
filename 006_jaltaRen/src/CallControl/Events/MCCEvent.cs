/*
 * Media-contact event carrying a call id, a queue id and the original offer time; its constructor
 * sets EventClass to MCCEvent in the shared header.
 */
using System;

namespace jaltaRen.CallControl.Events
{
	
	public class MCCEvent : BaseEvent
	{
		protected CallID m_callID;

		public CallID CallID
		{
			get { return m_callID; }
			set { m_callID = value; }
		}

		public Guid QueueID { get; set; }

		public DateTime OriginalOfferedTime { get; set; }

		public MCCEvent() : base()
		{
			EventClass = EventClass.MCCEvent;
		}
	}
}
