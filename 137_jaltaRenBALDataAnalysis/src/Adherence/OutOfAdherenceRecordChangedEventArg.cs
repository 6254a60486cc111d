namespace jaltaRen.BAL.DataAnalysis.Adherence
{
			// Summary:
			//    Structure to describe Out of Adherence Event.
			//
	/// <summary>
	/// Structure to describe Out of Adherence Event.
	/// </summary>
	public struct OutOfAdherenceRecordChangedEventArg
	{
		//
			// Summary:
			//    OoA Operation.
			//
		/// <summary>
		/// OoA Operation.
		/// </summary>
		public jaltaRen.Realtime.AdherenceRecordsOperation Operation;
		//
			// Summary:
			//    The Out of Adherence record.
			//
		/// <summary>
		/// The Out of Adherence record.
		/// </summary>
		public OutOfAdherenceRecord Record;
		/// <summary>
		/// Initializes new instance of OutOfAdherenceRecordChangedEventArg.
		/// </summary>
		/// <param name="operation">OoA Operation.</param>
		/// <param name="record">The Out of Adherence record.</param>
		public OutOfAdherenceRecordChangedEventArg(jaltaRen.Realtime.AdherenceRecordsOperation operation, OutOfAdherenceRecord record)
		{
			// The fields are public and the struct is copied by value, so a handler that changes
			// Operation changes only its own copy; Record is a class reference, so changes made
			// through it reach the shared OutOfAdherenceRecord.
			Operation = operation;
			Record = record;
		}
	}

	
}
