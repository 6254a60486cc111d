namespace jaltaRen.BAL.DataAnalysis
{
	/// <summary>
	/// Callbacks used to report progress and completion of a summarization run.
	/// </summary>
	public delegate void SummarizeStatusUpdate(object sender, SummarizeStatusUpdateEventArgs e);
	public delegate void SummarizeProcessingCompleted(object sender, SummarizeProcessingCompletedEventArgs e);
	
	
		/// <summary>
		/// Processing stages reported during a run; the declared order is not the order the stages
		/// run in, since Finished precedes Collecting.
		/// </summary>
		public enum Stage
	{
		LoadDatabase,
		Summarize,
		DeleteStats,
		SendToSQL,
		Finished,
		Collecting,
		Sequencing,
		Traffic,
		ProcessOAIData,
		FlushReport,
		Summarizing,
		AddToHHourList,
		PopulateHHour,
	}
	
	
	/// <summary>
	/// Success is 0 and Failure is 1, so a default value reads as Success.
	/// </summary>
	public enum SummarizeCompletedReturnCodes
	{
		Success,
		Failure,
		ProblemOccurred = 2,
	}

	
}
namespace jaltaRen.BAL.DataAnalysis.Adherence
{
			// Summary:
			//    Employee State Types.
			
	/// <summary>
	/// Employee State Types.
	/// </summary>
	public enum AgentStates : byte
	{
		//
			// Summary:
			//    Employee Unknown Status.
			
		/// <summary>
		/// Employee Unknown Status.
		/// </summary>
		Unknown,
		//
			// Summary:
			//    Employee IDLE status - available.
			
		/// <summary>
		/// Employee IDLE status - available.
		/// </summary>
		Idle,
		//
			// Summary:
			//    Employee Ringing status - phone ringing.
			
		/// <summary>
		/// Employee Ringing status - phone ringing.
		/// </summary>
		Ringing,
		//
			// Summary:
			//    Employee ACD State - ACD.
			
		/// <summary>
		/// Employee ACD State - ACD.
		/// </summary>
		ACD,
		//
			// Summary:
			//    Employee ACD State - Hold.
			
		/// <summary>
		/// Employee ACD State - Hold.
		/// </summary>
		Hold,
		//
			// Summary:
			//    Employee ACD State - Make Busy.
			
		/// <summary>
		/// Employee ACD State - Make Busy.
		/// </summary>
		MakeBusy,
		Logged_Out = 6,
		ACW = 7,
		Not_Ready = 8,
		Available = 9,
		NotAvailable = 10,
	}

	
}
