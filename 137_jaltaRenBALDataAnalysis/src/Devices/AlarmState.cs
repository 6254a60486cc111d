namespace jaltaRen.BAL.DataAnalysis.Devices
{
		// Summary:
		//    Describes a device alarm state.
	/// <summary>
	/// Describes a device alarm state.
	/// </summary>
	public enum AlarmState
	{
		/// <summary>
		/// Device should raise an alarm event.
		/// </summary>
		RaiseMe,
		/// <summary>
		/// Device already raised an alarm.
		/// </summary>
		AlreadyRaised,
		/// <summary>
		/// Device alarm should be cleared.
		/// </summary>
		ClearMe
	}

	
}
