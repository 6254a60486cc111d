namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
			// Summary:
			//    Base scheduled event (as schedule, vacation, ...ect) for
			//    iherence application.
	/// <summary>
	/// Base scheduled event (as schedule, vacation, ...ect) for
	/// iherence application.
	/// </summary>
	public abstract class ScheduledEvent
	{
		private System.Guid m_eventID;
		private System.Guid m_eventTypeID;
		private System.DateTime m_start;
		private System.DateTime m_end;
		private System.TimeSpan m_duration;
		/// <summary>
		/// Duration is fixed at construction from End minus Start; start and end cannot change
		/// afterwards, so it never goes stale. End before Start gives a negative duration.
		/// </summary>
		public ScheduledEvent(System.Guid eventID, System.Guid eventTypeID, System.DateTime start, System.DateTime end)
		{
			m_eventID = eventID;
			m_eventTypeID = eventTypeID;
			m_start = start;
			m_end = end;
			m_duration = this.End - this.Start;
		}
		
		public System.Guid EventID
		{
			get
			{
				return m_eventID;
			}
		}
		
		public System.Guid EventTypeID
		{
			get
			{
				return m_eventTypeID;
			}
		}
		
		//
			// Summary:
			//    Scheduled event start time.
		
		/// <summary>
		/// Scheduled event start time.
		/// </summary>
		public System.DateTime Start
		{
			get
			{
				return m_start;
			}
		}
		
		//
			// Summary:
			//    Scheduled event end time.
		
		/// <summary>
		/// Scheduled event end time.
		/// </summary>
		public System.DateTime End
		{
			get
			{
				return m_end;
			}
		}
		
		//
			// Summary:
			//    Scheduled event duration.
		
		/// <summary>
		/// Scheduled event duration.
		/// </summary>
		public System.TimeSpan Duration
		{
			get
			{
				return m_duration;
			}
		}
	}
	
	
		// Summary:
		//    Unscheduled event is just a place holder in unscheduled events.
	/// <summary>
	/// Unscheduled event is just a place holder in unscheduled events.
	/// </summary>
	public class UnScheduledEvent : ScheduledEvent
	{
		/// <summary>
		/// Spans DateTime.MinValue to DateTime.MaxValue with empty ids, so it covers any time; its
		/// Duration is the largest span DateTime allows.
		/// </summary>
		public UnScheduledEvent() : base(System.Guid.Empty, System.Guid.Empty, System.DateTime.MinValue, System.DateTime.MaxValue)
		{
		}
	}

	
}
namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
			// Summary:
			//    Shift Event follows scheduled event `s attributes -
			//    In this case shift event contains parent & child events
			//    in it (embedded events - eg: job events).
	/// <summary>
	/// Shift Event follows scheduled event `s attributes -
	/// In this case shift event contains parent & child events
	/// in it (embedded events - eg: job events).
	/// </summary>
	public class ShiftEvent : ScheduledEvent
	{
		private System.Guid m_employeeID;
		private System.Collections.Generic.List<EmbeddedEvent> m_embeddedEvents;

		/// <summary>
		/// [Constructor].
		/// </summary>
		/// <param name="employeeID">Employee owner of this shift.</param>
		/// <param name="eventID">Scheduled event ID.</param>
		/// <param name="eventTypeID">Scheduled event type ID.</param>
		/// <param name="start">Shift Start time.</param>
		/// <param name="end">Shift End time.</param>
		public ShiftEvent(System.Guid employeeID, System.Guid eventID, System.Guid eventTypeID, System.DateTime start, System.DateTime end) : base(eventID, eventTypeID, start, end)
		{
			this.m_employeeID = employeeID;
			// Each shift owns its own list of child events, starting empty.
			this.m_embeddedEvents = new System.Collections.Generic.List<EmbeddedEvent>();
		}
		
		//
			// Summary:
			//    Returns shift's emoployee key.
		
		public System.Guid EmployeeID
		{
			get
			{
				return m_employeeID;
			}
		}

		//
			// Summary:
			//    Adding child event (Break, Job, ..) 
			//    to the internal embedded events list.
		/// <summary>
		/// Adding child event (Break, Job, ..) 
		///to the internal embedded events list.
		/// </summary>
		public void AddEmbeddedEvent(EmbeddedEvent embeddedEvent)
		{
			// Contains uses reference equality because EmbeddedEvent does not override Equals, so
			// the same instance is added once but two equal-looking events are both kept.
			if (!m_embeddedEvents.Contains(embeddedEvent))
			{
				m_embeddedEvents.Add(embeddedEvent);
			}
		}
		
		//
			// Summary:
			//    Returns internal embededd events list.
			// Value:
			//    EmbeddedEvent[] list to the embedded events as (FLAT) array struct.

		/// <summary>
		/// Returns internal embededd events list.
		///EmbeddedEvent[] list to the embedded events as (FLAT) array struct.
		/// </summary>
		public EmbeddedEvent[] getEmbeddedEvents()
		{
			// Returns a copy, so callers cannot add or remove children except through
			// AddEmbeddedEvent.
			return m_embeddedEvents.ToArray();
		}
	}

	
}
namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
	// Jobs & Breaks are parent-child shift relationship, In this way,
	// job or break must have a parent - in some cases we might recognize 
	// a job in last position of shift - in that case is should represented
	// as a total time of Job of any other job event..
	/// <summary>
	///Jobs & Breaks are parent-child shift relationship, In this way,
	///job or break must have a parent - in some cases we might recognize 
	///a job in last position of shift - in that case is should represented
	///as a total time of Job of any other job event..
	/// </summary>
	public class EmbeddedEvent : ScheduledEvent
	{
		private ShiftEvent m_parentShift;
		private bool m_isJob;

		/// <param name="eventID">embedded event ID.</param>
		/// <param name="eventTypeID">embedded event type ID.</param>
		/// <param name="isJob">Indicate whether event type (Job - true, Break - false).</param>
		/// <param name="start">Start time.</param>
		/// <param name="end">End time.</param>
		/// <param name="parentShift">Parent event shift.</param>
		public EmbeddedEvent(System.Guid eventID, System.Guid eventTypeID, bool isJob, System.DateTime start, System.DateTime end, ShiftEvent parentShift) : base(eventID, eventTypeID, start, end)
		{
			// The parent is stored but this event is not added to the parent's list; the caller
			// must also call AddEmbeddedEvent on the shift.
			this.m_parentShift = parentShift;
			this.m_isJob = isJob;
		}
		
		//
			// Summary:
			//    Returns parent shift (if any).
		
		public ShiftEvent ParentShift
		{
			get
			{
				return m_parentShift;
			}
		}
		
		//
			// Summary:
			//    True - Job event embedded event.
			//    False - Break event embedded event.
		

		public bool IsJob
		{
			get
			{
				return m_isJob;
			}
		}
	}

	
}
