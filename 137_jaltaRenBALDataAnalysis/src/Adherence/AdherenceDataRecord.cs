namespace jaltaRen.BAL.DataAnalysis.Adherence
{
			// Summary:
			//    Base Adherence Event Record. All adherence statistical records will
			//    implement this class.
			//
	/// <summary>
	/// Base Adherence Event Record. All adherence statistical records will
	/// implement this class.
	/// </summary>
	public abstract class AdherenceDataRecord
	{
		/// <summary>
		/// Constructor of Base Class AdherenceDataRecord.
		/// </summary>
		protected AdherenceDataRecord()
		{
		}
	}

	
}
