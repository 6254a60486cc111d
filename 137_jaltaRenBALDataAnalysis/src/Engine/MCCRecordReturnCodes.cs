namespace jaltaRen.BAL.DataAnalysis.Engine
{
	// Summary:
	//    Describes a state of an MCC record after been processed.
	/// <summary>
	/// Describes a state of an MCC record after been processed.
	/// </summary>
	public enum MCCRecordReturnCodes
	{
		//
			// Summary:
			//    Record was not processed.
		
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
		Failure
	}

}
