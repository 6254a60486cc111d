namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
			// Summary:
			//    Represents an ActualTimeEventRecord domain object data, which contains 
			//    event id, event type, event's actual start and end time.
			//
	/// <summary>
	/// Represents an ActualTimeEventRecord domain object data, which contains 
	/// event id, event type, event's actual start and end time.
	/// </summary>
	public class ActualTimeEventRecord : AdherenceDataRecord
	{
		private System.Guid m_eventID;
		private EventType m_eventType;
		private System.DateTime m_actualStart;
		private System.DateTime m_actualEnd;

			//    Constructor for ActualTimeEventRecord type.
			//
			// Parameters:
			//   eventID:
			//    An ide value for the event
			//
			//   eventType:
			//    An EventType value for the injested event
			//
			//   actualStart:
			//    The start time of the actual time record.
			//
		/// <summary>
		/// Constructor for ActualTimeEventRecord type.
		/// </summary>
		/// <param name="eventID">An ide value for the event</param>
		/// <param name="eventType">An EventType value for the injested event</param>
		/// <param name="actualStart">The start time of the actual time record.</param>
		public ActualTimeEventRecord(System.Guid eventID, EventType eventType, System.DateTime actualStart)
		{
			// The record starts open: ActualEnd is DateTime.MinValue until the event is closed.
			m_eventID = eventID;
			m_eventType = eventType;
			m_actualStart = actualStart;
			// DateTime.MinValue is the "still open" marker; any code testing whether the event has
			// ended compares against it.
			m_actualEnd = System.DateTime.MinValue;
		}

		//
			// Summary:
			//    ID of scheduled event..
			
		/// <summary>
		/// ID of scheduled event..
		/// </summary>
		public System.Guid EventID
		{
			get
			{
				return m_eventID;
			}
		}
		
		//
			// Summary:
			//    Event type.
			
		/// <summary>
		/// Event type.
		/// </summary>
		public EventType EventType
		{
			get
			{
				return m_eventType;
			}
		}

		//
			// Summary:
			//    Get/Set Actual Start Time.
			
		/// <summary>
		/// Get/Set Actual Start Time.
		/// </summary>
		public System.DateTime ActualStart
		{
			get
			{
				return m_actualStart;
			}
			set
			{
				// Setting the start does not touch ActualEnd, so a start moved past an existing
				// end leaves a negative span for anyone who subtracts them.
				m_actualStart = value;
			}
		}
		
		//
			// Summary:
			//    Get/Set Employee's Actual End Time of a 
			//    schedueled/actual event, once time is Set it suppose to 
			//    trigger the internal summarizes of Out of Adherence.
			
		/// <summary>
		/// Get/Set Employee's Actual End Time of a 
		/// schedueled/actual event, once time is Set it suppose to 
		/// trigger the internal summarizes of Out of Adherence.
		/// </summary>
		public System.DateTime ActualEnd
		{
			get
			{
				return m_actualEnd;
			}
			set
			{
				// This setter only stores the value; no summarization is run from here despite the
				// summary text.
				m_actualEnd = value;
			}
		}
	}

	
}
