namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	using System;
		
			// Summary:
			//    Represents an OutOfAdherenceSummary domain object.
			
	/// <summary>
	/// Represents an OutOfAdherenceSummary domain object.
	/// </summary>
	public class OutOfAdherenceSummary : AdherenceDataRecord
	{
		/// <summary>
		/// These fields are public as well as wrapped by properties, so they can be changed without
		/// going through the setters.
		/// </summary>
		public System.Guid m_eventID;
		public System.TimeSpan m_totalTime;
		public float m_adherencePercentage;

			//    Initializes new instance of OutOfAdherenceSummary.
			
		/// <summary>
		/// Initializes new instance of OutOfAdherenceSummary.
		/// </summary>
		public OutOfAdherenceSummary(System.Guid eventID, System.TimeSpan totalTime)
		{
			m_eventID = eventID;
			m_totalTime = totalTime;
			// The percentage starts at 0 and is only ever filled in from outside through
			// AdherencePercentage.
			m_adherencePercentage = 0.0F;
		}
		
		//
			// Summary:
			//    Returns summary's event unique identifier.
			
		/// <summary>
		/// Returns summary's event unique identifier.
		/// </summary>
		public System.Guid EventID
		{
			get
			{
				return m_eventID;
			}
		}
		
		//
			// Summary:
			//    Returns summary's total time of out of adherence.
			//
			// Remarks:
			//    Set property exists here to 
			//    speed up the collection process.
			
		/// <summary>
		/// Returns summary's total time of out of adherence.
		///Set property exists here to 
		///speed up the collection process.
		/// </summary>
		public System.TimeSpan TotalTime
		{
			get
			{
				return m_totalTime;
			}
			set
			{
				// TotalTime is writable so a collector can accumulate into one summary instead of
				// building a new one per addition.
				m_totalTime = value;
			}
		}

		//
			// Summary:
			//    Returns adherence in percentage.
			
		/// <summary>
		/// Returns adherence in percentage.
		/// </summary>
		public float AdherencePercentage
		{
			get
			{
				return m_adherencePercentage;
			}
			set
			{
				m_adherencePercentage = value;
			}
		}
	}

	
}
