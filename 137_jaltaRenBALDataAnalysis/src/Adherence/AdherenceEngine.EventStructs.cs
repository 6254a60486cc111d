namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
			// Summary:
			//    Employee Time Event and Adherence Change Argument.
			//
	/// <summary>
	/// Employee Time Event and Adherence Change Argument.
	/// </summary>
	public struct ActualTimeEventRecordChangedEventArg
	{
		/// <summary>
		/// Actual Time Event Operation -- open or close.
		/// </summary>
		public jaltaRen.Realtime.AdherenceRecordsOperation Operation;
		/// <summary>
		/// Employee Key.
		/// </summary>
		public System.Guid EmployeeID;
		/// <summary>
		/// Actual Time Event record.
		/// </summary>
		/// <remarks>
		/// This ActualTimeEventRecord is also carrying information on 
		/// (if any) out of adherence event records along with open/close 
		/// in/out of adherence information. But this record is a copy of 
		/// original ActualTimeEventRecord. Any change in this record doesn’t 
		/// reflect anything on original ActualTimeEventRecord.
		/// </remarks>
		public ActualTimeEventRecord Record;
		/// <summary>
		/// [Constructor] Initialize new instance of ActualTimeEventRecordChangedEventArg.
		/// </summary>
		/// <param name="operation">Actual Time Event Operation -- open or close.</param>
		/// <param name="employeeID">Employee ID.</param>
		/// <param name="record">Actual Time Event record.</param>
		public ActualTimeEventRecordChangedEventArg(jaltaRen.Realtime.AdherenceRecordsOperation operation, System.Guid employeeID, ActualTimeEventRecord record)
		{
			// Fields are set in a different order from the parameter list; the order does not
			// matter here because each assignment is independent.
			Operation = operation;
			Record = record;
			EmployeeID = employeeID;
		}
	}

	
}
namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		/// <summary>
		/// Internal bookkeeping of one round of changes to an employee's adherence records; it is
		/// not exposed to handlers outside the assembly.
		/// </summary>
		internal struct AdherenceRecordsChanges
	{
		/// <summary>
		/// Time at which changes where done to Employee Adherence Records.
		/// </summary>
		public System.DateTime TimeStamp;
		/// <summary>
		/// Event Id of Actual Time Event Record (just opened).
		/// </summary>
		public System.Guid ActualTimeEventRecordAffected;
		/// <summary>
		/// Actual Time Event Record operation.
		/// </summary>
		public jaltaRen.Realtime.AdherenceRecordsOperation ActualTimeEventRecordAction;
		/// <summary>
		/// Only meaningful when ActualTimeEventRecordAction reports a close; as a struct field it
		/// stays DateTime.MinValue when never assigned.
		/// </summary>
		public System.DateTime ActualTimeEventRecordClosedDateTime;
		/// <summary>
		/// Event Id of Out of Adherence Record (if closed).
		/// </summary>
		public System.Guid OutOfAdherenceRecordClosed;
		/// <summary>
		/// Event Id of Out of Adherence Record (if created).
		/// </summary>
		public System.Guid OutOfAdherenceRecordCreated;
	}

	/// <summary>
	/// Structure contains parameters to fire and Employee Adherence Change Event.
	/// </summary>
	public struct EmployeeAdherenceChangedEventArg
	{
		/// <summary>
		/// ID of employee whose adherence status was changed.
		/// </summary>
		public System.Guid EmployeeID;
		/// <summary>
		/// Indicates employee's in adhernce status. True - Employee is in adherence,
		/// False - Employee is out of adherence.
		/// </summary>
		public bool InAdherence;
		/// <summary>
		/// Current agent ACD State (DND, loged out, Make busy, ...ect).
		/// </summary>
		public AgentStates ACDState;
		/// <summary>
		/// Make busy code if any, empty Guid if not applicable.
		/// </summary>
		public System.Guid MakeBusyCode;
		/// <summary>
		/// Event ID.
		/// </summary>
		public System.Guid TimeEventID;
		/// <summary>
		/// Event Type.
		/// </summary>
		public EventType TimeEventType;
		/// <summary>
		/// Actual time (start) of the current event.
		/// </summary>
		public System.DateTime TimeEventActualStart;
		/// <summary>
		/// [Constructor] Initializes new or an instance of Employee Adherence Change argument class.
		/// </summary>
		/// <param name="employeeID">ID of employee whose adherence state changed.</param>
		/// <param name="inAdherence">Indicates whether employee in adherence (True) or not (False).</param>
		/// <param name="acdState">Current agent ACD State (DND, loged out, Make busy, ...ect).</param>
		/// <param name="makeBusyCode">Make busy code if any, empty Guid if not applicable.</param>
		/// <param name="timeEventID">Employee ActualTimeEventID</param>
		/// <param name="timeEventType">Employee ActualTimeEventType</param>
		/// <param name="timeEventActualStart">Employee's lates actual time event start time.</param>
		public EmployeeAdherenceChangedEventArg(System.Guid employeeID, bool inAdherence, AgentStates acdState, System.Guid makeBusyCode, System.Guid timeEventID, EventType timeEventType, System.DateTime timeEventActualStart)
		{
			// Every field must be assigned before a struct constructor returns, so all seven
			// parameters are copied even when MakeBusyCode is Guid.Empty.
			EmployeeID = employeeID;
			InAdherence = inAdherence;
			ACDState = acdState;
			MakeBusyCode = makeBusyCode;
			TimeEventID = timeEventID;
			TimeEventType = timeEventType;
			TimeEventActualStart = timeEventActualStart;
		}

	}

		// Summary:
		//    Class describes Agent State Change. used in Adh. Engine to hold
	//    agent ACD State changes.
	/// <summary>Class describes Agent State Change. used in Adh. Engine to hold
	/// agent ACD State changes.</summary>
	public struct AgentStateChange
	{
	    /// <summary>Employee Key.</summary>
		public System.Guid EmployeeID;
		/// <summary>Media Key.</summary>
		public System.Guid MediaPkey;
		/// <summary>Date and time Of the arrival of this record to the ADH Engine.</summary>
		public System.DateTime DateTimeOfChange;
		/// <summary>ACD State.</summary>
		public AgentStates AgentState;
		/// <summary>Reason Code or make busy Code.</summary>
		public System.Guid ReasonCode;
		/// <summary>
		/// Initialize new or an instance of Agent state change.
		/// </summary>
		/// <param name="employeeID">Employee Key.</param>
		/// <param name="mediaPkey">Media Key.</param>
		/// <param name="dateTimeOfChange">Date and time Of the arrival of this record to the ADH Engine.</param>
		/// <param name="agentState">ACD State.</param>
		/// <param name="reasonCode">Reason Code or make busy Code.</param>
		public AgentStateChange(System.Guid employeeID, System.Guid mediaPkey, System.DateTime dateTimeOfChange, AgentStates agentState, System.Guid reasonCode)
		{
			// DateTimeOfChange is the arrival time at the engine, not the time the switch
			// reported, so two changes queued together can carry nearly equal times.
			this.EmployeeID = employeeID;
			this.MediaPkey = mediaPkey;
			this.DateTimeOfChange = dateTimeOfChange;
			this.AgentState = agentState;
			this.ReasonCode = reasonCode;
		}
	}
		
		// Summary:
		//    Structure contains parameters to push an engine event into the engine's events queue.
		//
	/// <summary>
	/// Structure contains parameters to push an engine event into the engine's events queue.
	/// </summary>
	public struct EngineEvent
	{
		/// <summary>
		/// Event Type.
		/// </summary>
		public EngineEventType EventType;
		/// <summary>
		/// Event parameter.
		/// </summary>
		public object EventParameter;
		/// <summary>
		/// Initializes new instance of EngineEvent structure.
		/// </summary>
		/// <param name="eventType">Event Type.</param>
		public EngineEvent(EngineEventType eventType)
		{
			// Events such as refreshes carry no payload, so EventParameter is left null; consumers
			// must check EventType before casting the parameter.
			this.EventType = eventType;
			this.EventParameter = null;
		}
		/// <summary>
		/// Initializes new instance of EngineEvent Structure.
		/// </summary>
		/// <param name="eventType">Event type.</param>
		/// <param name="eventParameter">Event parameter.</param>
		public EngineEvent(EngineEventType eventType, object eventParameter)
		{
			// EventParameter is typed object, so a struct payload such as AgentStateChange or
			// ACDRecordsPulse is boxed here and must be unboxed to the exact type by the consumer.
			this.EventType = eventType;
			this.EventParameter = eventParameter;
		}
	}
	
		// Summary:
		//    Structure contains parameters to push Pulse event into the engine -
	//    In summarization those pulses cause the system to update adherence 
	//    data (OoA & Actual Events).
	/// <summary>
	/// Structure contains parameters to push Pulse event into the engine -
	/// In summarization those pulses cause the system to update adherence 
	/// data (OoA & Actual Events).
	/// </summary>
	public struct ACDRecordsPulse
	{
		/// <summary>
		/// Unique key of acd record.
		/// </summary>
		public System.Guid MediaPkey;
		/// <summary>
		/// Time of end of collection.
		/// </summary>
		public System.DateTime ServerTime;
		/// <summary>
		/// Initializes new instance of ACDRecordsPulse structure.
		/// </summary>
		/// <param name="mediaPkey">Unique key of acd record.</param>
		/// <param name="serverTime">Time of end of collection.</param>
		public ACDRecordsPulse(System.Guid mediaPkey, System.DateTime serverTime)
		{
			// ServerTime marks the end of collection, so data up to this moment is treated as
			// complete for the record identified by MediaPkey.
			this.MediaPkey = mediaPkey;
			this.ServerTime = serverTime;
		}
	}

	
}
