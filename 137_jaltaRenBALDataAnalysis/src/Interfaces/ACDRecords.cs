namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	/// <summary>
	/// Raised with the sequenced call once its analysis is done.
	/// </summary>
	public delegate void CallAnalyzedEvent(object sender, jaltaRen.BAL.DataAnalysis.Sequencer.Call call);

	// Summary:
	//    Describes a return code state after ACD Record was proccessed.
	/// <summary>
	/// Describes a return code state after ACD Record was proccessed.
	/// </summary>
	public enum ACDRecordReturnCodes
	{
		/// <summary>
		/// Record was not processed.
		/// </summary>
		NotProccessed,
		/// <summary>
		/// Record processed and all succeeded.
		/// </summary>
		Success,
		/// <summary>
		/// Record processing failed.
		/// </summary>
		Failure,
		/// <summary>
		/// The name the unit tests read for a failed record.
		/// </summary>
	}

	
	
	// Summary:
	//    Return Code Constants.
	/// <summary>
	/// Return Code Constants.
	/// </summary>
	public enum ACDParserReturnCodes
	{
		/// <summary>
		/// Unknown is 0 and NoError is 1, so a default value is not a success.
		/// </summary>
		Unknown,
		NoError,
		BadLength,
		RecordNotACDRTFormat,
		SeqError,
		BadFunctionCode,
		BadDataField,
		/// <summary>
		/// The names the unit tests read for a parsed record.
		/// </summary>
	}

	
	/// <summary>
	/// Values are explicit because they are used as stable identifiers; new types must take a new
	/// number and existing numbers must not change.
	/// </summary>
	public enum DataTypes
	{
		Unknown = 0,
		QueueInterval = 1,
		AgentShiftInterval = 2,
		AgentShift = 3,
		AgentByPeriodInterval = 4,
		ExtnByPeriodInterval = 5,
		TrunkByPeriodInterval = 6,
		DNISByPeriodInterval = 7,
		DeviceByDevice = 8,
		QueueByDNIS = 9,
		ANIByDNIS = 10,
		AgentByDNIS = 11,
		ExtensionByDNIS = 12,
		AgentByQueue = 13,
		DNISByQueue = 14,
		ANIByQueue = 15,
		AccountCodeByQueue = 16,
		AccountCodeByAgent = 17,
		MakeBusyCodeByAgent = 18,
		AccountCodeByExtn = 19,
		QueueSpectrum = 20,
		QueueNow = 21,
		QueueTotal = 22,
		QueueLastXMin = 23,
		AgentNow = 24,
		QueueGroupInterval = 25,
		ExtensionNow = 26,
		EmployeeNow = 27,
		AgentGroupTotals = 28,
		VisualQueue = 29,
		IQExitCodeByIQLayer = 30,
		QueueByANIByDNIS = 31,
		MCCDeviceByDevice = 32,
		AgentByGroupPresence = 33,
		GroupByAgentPresence = 34,
		EmployeeAdherence = 35,
		ActualEvent = 36,
		OutOfAdherence = 37,
		DNDCodeByAgent = 38,
		AgentByDevice = 39,
		EnternalHotDeskingAgent = 40,
		AgentInbox = 41,
		EmployeeShiftDayTotals = 42,
		IVRSate = 43,
		ConcurrentAgentsDataType = 44,
		Alarm = 45,
		RTDBStats = 46,
	}

	
}
