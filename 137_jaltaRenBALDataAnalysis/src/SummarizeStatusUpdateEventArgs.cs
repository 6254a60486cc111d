/*
 * Holds a Stage, a day and a message. All three are set once by the constructor and exposed
 * through read-only properties, so the object cannot change after construction.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis
{
	public class SummarizeStatusUpdateEventArgs
	{
		public SummarizeStatusUpdateEventArgs(Stage stage, DateTime currentDay, string message)
		{
			this.m_CurrentDay = currentDay;
			this.m_Stage = stage;
			this.m_Message = message;
		}

		public string Message
		{
			get { return this.m_Message; }
		}

		public Stage CurrentStage
		{
			get { return this.m_Stage; }
		}

		public DateTime CurrentDay
		{
			get { return this.m_CurrentDay; }
		}
		private DateTime m_CurrentDay;
		private string m_Message;
		private Stage m_Stage;
	}
}
