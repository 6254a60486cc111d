namespace jaltaRen.BAL.DataAnalysis.Adherence
{
			// Summary:
			//    Out of Adherence Record changed notification handler signature.
			//
			// Parameters:
			//   e:
			//    Argument contains information about Out of Adherence Record that has changed.
			//
	/// <summary>
	/// Out of Adherence Record changed notification handler signature.
	/// </summary>
	public delegate void OutOfAdherenceRecordChangedHandler(OutOfAdherenceRecordChangedEventArg e);
	
		// Summary:
		//    Actual Employee record was closed/opened.
		//
		// Parameters:
		//   e:
		//    Argument contains information about employee and time event.
		//
	/// <summary>
	/// Actual Employee record was closed/opened.
	/// </summary>
	public delegate void ActualTimeEventRecordChangedHandler(ActualTimeEventRecordChangedEventArg e);
	
		// Summary:
		//    The employee in/out of adherence change handler.
		//
		// Parameters:
		//   e:
		//    Argument contains information about employee, it adherence
		//    status, and current mode (ACD State Mode)
		// Remarks:
		//    This event is generated when the employee's ACD state changes
		//    or when the actual time event changes (which can indicate in or out of
		//    adherence.
		//
	/// <summary>
	/// The employee in/out of adherence change handler.
	/// </summary>
	public delegate void EmployeeAdherenceChangedHandler(EmployeeAdherenceChangedEventArg e);
	
		// Summary:
		//    Out of Adherence Summary Changed Handler.
		//
		// Parameters:
		//   summary:
		//    Out of Adherence Summary contains the data of adherence for
		//    specific interval (same as ADH Page interval).
		//
		// Remarks:
		//    In can be any time during time interval duration in sequencer
		//    (Data streamer or any other place that call sequencer) that needs
		//    this information.
		//    The time for which out of adherence is calculated determined by 
		//    summarization DSP_ADHERENCE_DURATION setting.
		//    First coming summary is for the current time e.g current time: 
		//    Noon, granuality: 30 mins - Noon, 12:30 - Noon, 13:00 - Noon, 13:30.
	/// <summary>
	/// Out of Adherence Summary Changed Handler.
	/// </summary>
	public delegate void OutOfAdherenceSummaryChangedHandler(OutOfAdherenceSummary summary);
		
}
