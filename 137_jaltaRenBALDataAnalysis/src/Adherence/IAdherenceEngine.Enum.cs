namespace jaltaRen.BAL.DataAnalysis.Adherence
{
			// Summary:
			//    The Adherence Engine events.
			//
	/// <summary>
	/// The Adherence Engine events.
	/// </summary>
	public enum EngineEventType : byte
	{
		/// <summary>
		/// ADH Pulse.
		/// </summary>
		/// <remarks>
		/// This also can check initiate summarization data.
		/// </remarks>
		Pulse,
		/// <summary>
		/// ACD State Change.
		/// </summary>
		/// <remarks>
		/// This event will initiate an in or out of adherence check.
		/// This event caused by change in agent's ACD State (DND, MB, ...).
		/// </remarks>
		AgentStateChange,
		/// <summary>
		/// Employee's profile refresh event
		/// </summary>
		/// <remarks>
		/// This event will cause the engine to generate calculate in/out of
		/// adherence status for employee, adjust out of adherence records,
		/// and actual time event records.
		/// </remarks>
		EmployeeRefresh,
		/// <summary>
		/// Adherence data refresh event.
		/// </summary>
		/// <remarks>
		/// This event will cause the engine to generate calculate in/out of
		/// adherence status for ALL employee, update out of adherence records,
		/// and actual time event records.
		/// </remarks>
		AdherenceDataRefresh,
		/// <summary>
		/// Shift, Job refresh event.
		/// </summary>
		/// <remarks>
		/// This event will cause the engine to generate sershedueled event information.
		/// </remarks>
		ScheduledEventRefresh,
		/// <summary>
		/// schedueled events refresh event.
		/// </summary>
		/// <remarks>
		/// This event will cause the engine to refresh all scheduled events information.
		/// </remarks>
		AllScheduledEventsRefresh,
		AdherenceCalculatorPulse = 6,
	}

	/// <summary>
	/// Engine Mode - Real-time, Auditor, Summarize.
	/// </summary>
	public enum EngineMode : byte
	{
		/// <summary>
		/// Real-time mode (for activity monitor).
		/// </summary>
		RealTime,
		/// <summary>
		/// Auditor mode (for historical review).
		/// </summary>
		Auditor,
		/// <summary>
		/// Calculates summarization data.
		/// </summary>
		Summarize,
	}

	/// <summary>
	/// Describes the state of Engine - Stopped, Running, Pause.
	/// </summary>
	public enum EngineState : byte
	{
		/// <summary>
		/// Engine stopped.
		/// </summary>
		Stopped,
		/// <summary>
		/// Engine Running.
		/// </summary>
		Running,
		/// <summary>
		/// Engine in pause state.
		/// </summary>
		Paused,
	}

	
}
namespace jaltaRen.BAL.DataAnalysis.Adherence
{
		
	
			// Summary:
			//    Event Types.
			//
	/// <summary>
	/// Event Types.
	/// </summary>
	public enum EventType : byte
	{
		/// <summary>
		/// [Scheduled] Shift.
		/// </summary>
		Shift,
		/// <summary>
		/// [Scheduled] Job.
		/// </summary>
		Job,
		/// <summary>
		/// [Scheduled] Break.
		/// </summary>
		Break,
		/// <summary>
		/// [Scheduled] Time off.
		/// </summary>
		Timeoff,
		/// <summary>
		/// [Scheduled] Unavailable.
		/// </summary>
		Unavailable,
		/// <summary>
		/// [Scheduled] Shadow.
		/// </summary>
		Shadow,
		/// <summary>
		/// Unassigned time
		///Unassigned time is not Actual time event, 
		///but it is part of adherence.
		/// </summary>
		Unassigned,
		/// <summary>
		/// None.
		/// </summary>
		None
	}

	
}
