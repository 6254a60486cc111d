/*
 * Adds a one-call static form of the stored procedure command that builds an instance, assigns
 * every input and runs the instance Execute.
 */
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	public partial class Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod
	{
		
		/// <summary>
		/// The object initializer assigns every PIn_ property, so every *Set flag becomes true and
		/// each parameter gets an explicit value; a SqlInt32.Null argument therefore reaches the
		/// procedure as a database NULL. The default constructor first reads
		/// ConnectionUtilty.GetConnectionString(), and the initializer then replaces that value
		/// with connectionString. ReturnValue and RecordsAffected are discarded, and exceptions
		/// propagate.
		/// </summary>
		public static void Execute(
			string connectionString
			, SqlGuid fKAgent
			, SqlInt32 dateKey
			, SqlInt32 timeKey
			, SqlInt32 shiftDuration
			, SqlInt32 idleDuration
			, SqlInt32 completedCount
			, SqlInt32 completedDuration
			, SqlInt32 readingCount
			, SqlInt32 readingDuration
			, SqlInt32 readingHoldCount
			, SqlInt32 readingHoldDuration
			, SqlInt32 requeueCount
			, SqlInt32 noReplyNeeded
			, SqlInt32 junkCount
			, SqlInt32 accountCodeEntered
			, SqlInt32 makeBusyCount
			, SqlInt32 makeBusyDuration
			, SqlInt32 systemMakeBusyCount
			, SqlInt32 systemMakeBusyDuration
		)
		{
			(new Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod()
			{
				ConnectionString = connectionString
				, PIn_FKAgent = fKAgent
				, PIn_DateKey = dateKey
				, PIn_TimeKey = timeKey
				, PIn_TotalShiftDurationSecs = shiftDuration
				, PIn_IdleDurationSecs = idleDuration
				, PIn_CompletedCnt = completedCount
				, PIn_CompletedDurationSecs = completedDuration
				, PIn_ReadingCnt = readingCount
				, PIn_ReadingDurationSecs = readingDuration
				, PIn_ReadingHoldCnt = readingHoldCount
				, PIn_ReadingHoldDurationSecs = readingHoldDuration
				, PIn_RequeuedCnt = requeueCount
				, PIn_NoReplyCnt = noReplyNeeded
				, PIn_JunkCnt = junkCount
				, PIn_AccountCodesEnteredCnt = accountCodeEntered
				, PIn_MakeBusyCnt = makeBusyCount
				, PIn_MakeBusyDurationSecs = makeBusyDuration
				, PIn_SystemMakeBusyCnt = systemMakeBusyCount
				, PIn_SystemMakeBusyDurationSecs = systemMakeBusyDuration
			}).Execute();
		}
		

	}
}
