namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
			// Summary:
			//    Represents an OutOfAdherenceRecord domain object.
			//
			// Value:
			//    [RO]    EventID         - Event Unique Identifier
			//    [RO]    EventType       - Event Type
			//    [RO]    StartTime       - Start time of out of adherence
			//    [RO]    OutOfAdherence  - Out of Adherence duration
			//    [RO]    ActualState     - Agent's actual state
			//    [RO]    ReasonCode      - If Agent made busy, this is the MB Code
			//    [RO]    EmployeeID      - Employee's ID
			//    [RW]    EndTime         - End time of out of adherence
			//
	/// <summary>
	/// Represents an OutOfAdherenceRecord domain object.
	/// </summary>
	public class OutOfAdherenceRecord : AdherenceDataRecord
	{
		/// <summary>
		/// Header Record Fields Declaration.
		/// </summary>
		private System.Guid m_eventID;
		private EventType m_eventType;
		private System.DateTime m_startTime;
		private System.DateTime m_endTime;
		private System.TimeSpan m_outOfAdherence;
		private byte m_actualState;
		private System.Guid m_reasonCode;
		private System.Guid m_employeeID;

			//    Constructor of OutOfAdherenceRecord type.
			//
			// Parameters:
			//   eventID:
			//     An ID of the event
			//
			//   eventType:
			//     The event type
			//
			//   startTime:
			//     The start time of the record
			//
			//   actualState:
			//     The agent's actual state
			//
			//   reasonCode:
			//     The reason of the record
			//
			//   employeeID:
			//     Guid of the employee
			//
		/// <summary>
		/// Constructor of OutOfAdherenceRecord type.
		/// </summary>
		/// <param name="eventID">An ID of the event</param>
		/// <param name="eventType">The event type</param>
		/// <param name="startTime">The start time of the record</param>
		/// <param name="actualState">The agent's actual state</param>
		/// <param name="reasonCode">The reason of the record</param>
		/// <param name="employeeID">Guid of the employee</param>
		public OutOfAdherenceRecord(System.Guid eventID, EventType eventType, System.DateTime startTime, byte actualState, System.Guid reasonCode, System.Guid employeeID)
		{
			m_eventID = eventID;
			m_eventType = eventType;

			m_startTime = startTime;
			// An OoA record begins open, with EndTime DateTime.MinValue and a zero duration, until
			// EndTime is assigned.
			m_endTime = System.DateTime.MinValue;
			m_outOfAdherence = System.TimeSpan.Zero;

			m_actualState = actualState;
			m_reasonCode = reasonCode;
			m_employeeID = employeeID;
		}
		
		//
			// Summary:
			//    Event ID
			
		/// <summary>
		/// Event ID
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
			//    Event Type.
			
		/// <summary>
		/// Event Type.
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
			//    Start time of the Out of Adherence period for employee.
			
		/// <summary>
		/// Start time of the Out of Adherence period for employee.
		/// </summary>
		public System.DateTime StartTime
		{
			get
			{
				return m_startTime;
			}
		}
		
		//
			// Summary:
			//    End Time of the Out of Adherence period, user can change this value at any time.
			//    Once this value is set, the OutOfAdherence will automaticly get
			//    calaculated and set.
			
		/// <summary>
		/// End Time of the Out of Adherence period, user can change thisvalue at any time.
		///Once this value is set, the OutOfAdherence will automaticly get
		///calaculated and set.
		/// </summary>
		public System.DateTime EndTime
		{
			get
			{
				return m_endTime;
			}
			set
			{
				// The field is stored before the check, so setting MinValue both reopens the
				// record and clears its duration.
				m_endTime = value;
				//
					// if the value is set to DateTime.Min
				
				if(m_endTime == System.DateTime.MinValue)
				{
					// Reopening resets the duration to zero rather than computing MinValue minus
					// StartTime, which would give a large negative span.
					m_outOfAdherence = System.TimeSpan.Zero;
					return;
				}
				
				// Duration follows EndTime minus StartTime, e.g. start 10:00 and end 10:25 gives
				// 00:25:00; an EndTime earlier than StartTime yields a negative span.
				m_outOfAdherence = m_endTime - StartTime;
			}
		}
		
		//
			// Summary:
			//    Returns the Out of Adherence duration. Calculated automaticly in
			//    EndTime Property.
			
		/// <summary>
		/// Returns the Out of Adherence duration. Calculated automaticly in 
		/// EndTime Property.
		/// </summary>
		public System.TimeSpan OutOfAdherence
		{
			get
			{
				return m_outOfAdherence;
			}
		}
		
		//
			// Summary:
			//    Actual state of agent during Out of Adherence.
			
		/// <summary>
		/// Actual state of agent during Out of Adherence.
		/// </summary>
		public byte ActualState
		{
			get
			{
				return m_actualState;
			}
		}
		
		//
			// Summary:
			//    Reason Code -  Make Busy Code durring out of adherence.
			
		/// <summary>
		/// Reason Code -  Make Busy Code durring out of adherence.
		/// </summary>
		public System.Guid ReasonCode
		{
			get
			{
				return m_reasonCode;
			}
		}
		
		//
			// Summary:
			//    Employee ID.
			
		/// <summary>
		/// Employee ID.
		/// </summary>
		public System.Guid EmployeeID
		{
			get
			{
				return m_employeeID;
			}
		}

	}

	
}
