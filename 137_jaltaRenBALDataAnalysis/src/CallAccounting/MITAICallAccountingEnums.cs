namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
	using System;

		// Summary:
		//    Transfer/Conference Flags - this value is used to determine
	//    the type of a transfer was made
	/// <summary>
	/// Transfer/Conference Flags - this value is used to determine
	///the type of a transfer was made
	/// </summary>
	public enum TransConfFlag
	{
		/// <summary>
		/// Unknown type.
		/// </summary>
		Unknown,
		/// <summary>
		/// When transfering a call, the party with which the call is transfered notices
		///and knows when a transfer is in place. supervised.
		/// </summary>
		SupervisedTransfer,
		/// <summary>
		/// when transfering a call, the party with which the call is transfered not notices or knows
		///that a transer was performed. Blind transfer. unsupervised.
		/// </summary>
		UnSupervisedTransfer,
		/// <summary>
		/// Conference - all partis to the transfer employee all participate
		///in a conference and all add/drop apply.
		/// </summary>
		ConferenceCall,
		/// <summary>
		/// Path interflowed to another queue.
		/// </summary>
		PathInterflowing,
		/// <summary>
		/// Call unavalibale. Path unavailable.
		/// </summary>
		PathUnavailable
	}


	
		// Summary:
		//    Call directions.
	/// <summary>
	/// Call directions.
	/// </summary>
	public enum CallDirection
	{
		/// <summary>
		/// Unknown is the default 0 value, so an unset direction reads as Unknown.
		/// </summary>
		Unknown,
		Incomming,
		Outgoing
	}
	
	
	/// <summary>
	/// NoCallCostingType is 0, so an unset costing type means no costing was applied.
	/// </summary>
	public enum CostingCallType
	{
		NoCallCostingType,
		InternalCallCostingType,
		InformationOutboundCallCostingType,
		LocalOutboundCallCostingType,
		LocalInboundCallCostingType,
		InStateOutboundLDCallCostingType,
		OutOfStateOutboundLDCallCostingType,
		TollFreeInboundCallCostingType,
		TollFreeOutboundCallCostingType,
		InternationalOutboundCallCostingType,
		LocalOperatorCallCostingType,
		CollectAndCallingCardCallCostingType,
		LongDistanceOperatorCallCostingType,
		InternationalOperatorAssistedCallCostingType,
		AlternateCarrierLongDistanceCallCostingType,
		TollChargeLongDistance,
		Internal = 16,
	}


	
	
	/// <summary>
	/// NoTollFraud is 0, so a default value reports no toll fraud; every other member names one
	/// rule that flagged the call.
	/// </summary>
	public enum CostingTollFraudType
	{
		NoTollFraud,
		UnauthorizedTrunkOutboundCall,
		UnauthorizedCountry,
		UnauthorizedNPA,
		SMDRDataCollectionError,
		CostAboveMaxAllowed,
		NumberNotAllowed
	}
}
