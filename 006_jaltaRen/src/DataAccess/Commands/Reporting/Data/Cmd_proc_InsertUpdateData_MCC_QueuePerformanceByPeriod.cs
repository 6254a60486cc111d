/*
 * Wraps one call to the stored procedure
 * [dbo].[proc_InsertUpdateData_MCC_QueuePerformanceByPeriod], which takes a queue GUID, a date
 * key, a time key and 30 further integer counts and durations. Callers either fill the PIn_
 * properties on an instance and call Execute, or use the static Execute overload, which does both
 * in one step. Each setter stores its value and raises a matching flag, and Execute reads those
 * flags to decide, per parameter, whether to assign a value or leave the parameter unassigned.
 * After the call, RecordsAffected and ReturnValue expose the ExecuteNonQuery count and the
 * procedure's return code. ToString renders the same inputs as exec statement text and does not
 * touch the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;


namespace jaltaRen.DataAccess.Commands.Reporting.Data {
	/// <summary>
	/// An instance holds one set of inputs and can be executed more than once. Values and flags
	/// persist across calls, so reusing an instance resends every earlier setting; create a new
	/// instance to start again with nothing supplied.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod
	{
		protected int _returnValue;
		/// <summary>
		/// One flag per input parameter, false until the matching PIn_ setter runs. No code clears
		/// a flag once it is raised, so the parameter is sent on every later Execute of this
		/// instance, even when its value is Null.
		/// </summary>
		protected bool _fKQueueSet;
		protected bool _DateKeySet;
		protected bool _TimeKeySet;
		protected bool _OfferedSet;
		protected bool _DeliveredToQueueCntSet;
		protected bool _ReadingCntSet;
		protected bool _ReadingTimeToAnswerSecsSet;
		protected bool _ServiceCntSet;
		protected bool _ReadingDurationSecsSet;
		protected bool _CompletedCntSet;
		protected bool _CompletedTimeToAnswerSecsSet;
		protected bool _CompletedDurationSecsSet;
		protected bool _HoldCntSet;
		protected bool _HoldDurationSecsSet;
		protected bool _RepliedToCntSet;
		protected bool _NoReplyCntSet;
		protected bool _JunkCntSet;
		protected bool _ContinuingCaseCntSet;
		protected bool _AnswerBy1OrUnknownCntSet;
		protected bool _AnswerBy2CntSet;
		protected bool _AnswerBy3CntSet;
		protected bool _AnswerBy4CntSet;
		protected bool _InterflowCntSet;
		protected bool _InterflowDurationSecsSet;
		protected bool _UnavailableCntSet;
		protected bool _RequeueCntSet;
		protected bool _TransferInToQueueCntSet;
		protected bool _TransferOutToQueueCntSet;
		protected bool _TransferOutToAgentCntSet;
		protected bool _TransferOutToOtherCntSet;
		protected bool _ShortAbandonCntSet;
		protected bool _LongAbandonCntSet;
		protected bool _TimeToAbandonSecsSet;


		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString() and chains to
		/// the string constructor. The static Execute also goes through this constructor and then
		/// overwrites ConnectionString.
		/// </summary>
		public Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod() : this(ConnectionUtilty.GetConnectionString())
		{
		}


		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until an Execute call succeeds; it then holds what ExecuteNonQuery returned.
		/// That count can itself be -1, for example when the procedure runs with SET NOCOUNT ON.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Every value starts as SQL Null. Together with a false flag, this is the state Execute
		/// treats as not supplied.
		/// </summary>
		protected SqlGuid _fKQueue = SqlGuid.Null;
		protected SqlInt32 _DateKey = SqlInt32.Null;
		protected SqlInt32 _TimeKey = SqlInt32.Null;
		protected SqlInt32 _Offered = SqlInt32.Null;
		protected SqlInt32 _DeliveredToQueueCnt = SqlInt32.Null;
		protected SqlInt32 _ReadingCnt = SqlInt32.Null;
		protected SqlInt32 _ReadingTimeToAnswerSecs = SqlInt32.Null;
		protected SqlInt32 _ServiceCnt = SqlInt32.Null;
		protected SqlInt32 _ReadingDurationSecs = SqlInt32.Null;
		protected SqlInt32 _CompletedCnt = SqlInt32.Null;
		protected SqlInt32 _CompletedTimeToAnswerSecs = SqlInt32.Null;
		protected SqlInt32 _CompletedDurationSecs = SqlInt32.Null;
		protected SqlInt32 _HoldCnt = SqlInt32.Null;
		protected SqlInt32 _HoldDurationSecs = SqlInt32.Null;
		protected SqlInt32 _RepliedToCnt = SqlInt32.Null;
		protected SqlInt32 _NoReplyCnt = SqlInt32.Null;
		protected SqlInt32 _JunkCnt = SqlInt32.Null;
		protected SqlInt32 _ContinuingCaseCnt = SqlInt32.Null;
		protected SqlInt32 _AnswerBy1OrUnknownCnt = SqlInt32.Null;
		protected SqlInt32 _AnswerBy2Cnt = SqlInt32.Null;
		protected SqlInt32 _AnswerBy3Cnt = SqlInt32.Null;
		protected SqlInt32 _AnswerBy4Cnt = SqlInt32.Null;
		protected SqlInt32 _InterflowCnt = SqlInt32.Null;
		protected SqlInt32 _InterflowDurationSecs = SqlInt32.Null;
		protected SqlInt32 _UnavailableCnt = SqlInt32.Null;
		protected SqlInt32 _RequeueCnt = SqlInt32.Null;
		protected SqlInt32 _TransferInToQueueCnt = SqlInt32.Null;
		protected SqlInt32 _TransferOutToQueueCnt = SqlInt32.Null;
		protected SqlInt32 _TransferOutToAgentCnt = SqlInt32.Null;
		protected SqlInt32 _TransferOutToOtherCnt = SqlInt32.Null;
		protected SqlInt32 _ShortAbandonCnt = SqlInt32.Null;
		protected SqlInt32 _LongAbandonCnt = SqlInt32.Null;
		protected SqlInt32 _TimeToAbandonSecs = SqlInt32.Null;

		/// <summary>
		/// The string is stored without any check. An empty or malformed value only fails once
		/// Execute builds or opens the SqlConnection.
		/// </summary>
		public Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod(string connectionString)
		{
			this.ConnectionString = connectionString;
		}


		/// <summary>
		/// Read on each Execute call, so changing it between calls points the next call at a
		/// different database.
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}


		/// <summary>
		/// Written only by Execute, after the procedure returns a non-null code; see _returnValue
		/// for when it keeps an older value.
		/// </summary>
		public int ReturnValue
		{
			get {	return _returnValue; }
		}


		/// <summary>
		/// Reflects the last successful Execute only; a call that throws leaves the previous count
		/// in place.
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}


		/// <summary>
		/// Every PIn_ property follows this pattern. The setter stores the value and raises its
		/// flag, so assigning SqlGuid.Null or SqlInt32.Null still counts as supplied and sends an
		/// explicit SQL NULL instead of leaving the parameter to the procedure's default.
		/// </summary>
		public SqlGuid PIn_FKQueue
		{
			get { return _fKQueue; }
			set { _fKQueue = value;	_fKQueueSet = true; }
		}


		public SqlInt32 PIn_DateKey
		{
			get { return _DateKey; }
			set { _DateKey = value;	_DateKeySet = true; }
		}


		public SqlInt32 PIn_TimeKey
		{
			get { return _TimeKey; }
			set { _TimeKey = value;	_TimeKeySet = true; }
		}


		public SqlInt32 PIn_Offered
		{
			get { return _Offered; }
			set { _Offered = value;	_OfferedSet = true; }
		}


		public SqlInt32 PIn_DeliveredToQueueCnt
		{
			get { return _DeliveredToQueueCnt; }
			set { _DeliveredToQueueCnt = value;	_DeliveredToQueueCntSet = true; }
		}


		public SqlInt32 PIn_ReadingCnt
		{
			get { return _ReadingCnt; }
			set { _ReadingCnt = value;	_ReadingCntSet = true; }
		}


		public SqlInt32 PIn_ReadingTimeToAnswerSecs
		{
			get { return _ReadingTimeToAnswerSecs; }
			set { _ReadingTimeToAnswerSecs = value;	_ReadingTimeToAnswerSecsSet = true; }
		}


		public SqlInt32 PIn_ServiceCnt
		{
			get { return _ServiceCnt; }
			set { _ServiceCnt = value;	_ServiceCntSet = true; }
		}


		public SqlInt32 PIn_ReadingDurationSecs
		{
			get { return _ReadingDurationSecs; }
			set { _ReadingDurationSecs = value;	_ReadingDurationSecsSet = true; }
		}


		public SqlInt32 PIn_CompletedCnt
		{
			get { return _CompletedCnt; }
			set { _CompletedCnt = value;	_CompletedCntSet = true; }
		}


		public SqlInt32 PIn_CompletedTimeToAnswerSecs
		{
			get { return _CompletedTimeToAnswerSecs; }
			set { _CompletedTimeToAnswerSecs = value;	_CompletedTimeToAnswerSecsSet = true; }
		}


		public SqlInt32 PIn_CompletedDurationSecs
		{
			get { return _CompletedDurationSecs; }
			set { _CompletedDurationSecs = value;	_CompletedDurationSecsSet = true; }
		}


		public SqlInt32 PIn_HoldCnt
		{
			get { return _HoldCnt; }
			set { _HoldCnt = value;	_HoldCntSet = true; }
		}


		public SqlInt32 PIn_HoldDurationSecs
		{
			get { return _HoldDurationSecs; }
			set { _HoldDurationSecs = value;	_HoldDurationSecsSet = true; }
		}


		public SqlInt32 PIn_RepliedToCnt
		{
			get { return _RepliedToCnt; }
			set { _RepliedToCnt = value;	_RepliedToCntSet = true; }
		}


		public SqlInt32 PIn_NoReplyCnt
		{
			get { return _NoReplyCnt; }
			set { _NoReplyCnt = value;	_NoReplyCntSet = true; }
		}


		public SqlInt32 PIn_JunkCnt
		{
			get { return _JunkCnt; }
			set { _JunkCnt = value;	_JunkCntSet = true; }
		}


		public SqlInt32 PIn_ContinuingCaseCnt
		{
			get { return _ContinuingCaseCnt; }
			set { _ContinuingCaseCnt = value;	_ContinuingCaseCntSet = true; }
		}


		public SqlInt32 PIn_AnswerBy1OrUnknownCnt
		{
			get { return _AnswerBy1OrUnknownCnt; }
			set { _AnswerBy1OrUnknownCnt = value;	_AnswerBy1OrUnknownCntSet = true; }
		}


		public SqlInt32 PIn_AnswerBy2Cnt
		{
			get { return _AnswerBy2Cnt; }
			set { _AnswerBy2Cnt = value;	_AnswerBy2CntSet = true; }
		}


		public SqlInt32 PIn_AnswerBy3Cnt
		{
			get { return _AnswerBy3Cnt; }
			set { _AnswerBy3Cnt = value;	_AnswerBy3CntSet = true; }
		}


		public SqlInt32 PIn_AnswerBy4Cnt
		{
			get { return _AnswerBy4Cnt; }
			set { _AnswerBy4Cnt = value;	_AnswerBy4CntSet = true; }
		}


		public SqlInt32 PIn_InterflowCnt
		{
			get { return _InterflowCnt; }
			set { _InterflowCnt = value;	_InterflowCntSet = true; }
		}


		public SqlInt32 PIn_InterflowDurationSecs
		{
			get { return _InterflowDurationSecs; }
			set { _InterflowDurationSecs = value;	_InterflowDurationSecsSet = true; }
		}


		public SqlInt32 PIn_UnavailableCnt
		{
			get { return _UnavailableCnt; }
			set { _UnavailableCnt = value;	_UnavailableCntSet = true; }
		}


		public SqlInt32 PIn_RequeueCnt
		{
			get { return _RequeueCnt; }
			set { _RequeueCnt = value;	_RequeueCntSet = true; }
		}


		public SqlInt32 PIn_TransferInToQueueCnt
		{
			get { return _TransferInToQueueCnt; }
			set { _TransferInToQueueCnt = value;	_TransferInToQueueCntSet = true; }
		}


		public SqlInt32 PIn_TransferOutToQueueCnt
		{
			get { return _TransferOutToQueueCnt; }
			set { _TransferOutToQueueCnt = value;	_TransferOutToQueueCntSet = true; }
		}


		public SqlInt32 PIn_TransferOutToAgentCnt
		{
			get { return _TransferOutToAgentCnt; }
			set { _TransferOutToAgentCnt = value;	_TransferOutToAgentCntSet = true; }
		}


		public SqlInt32 PIn_TransferOutToOtherCnt
		{
			get { return _TransferOutToOtherCnt; }
			set { _TransferOutToOtherCnt = value;	_TransferOutToOtherCntSet = true; }
		}


		public SqlInt32 PIn_ShortAbandonCnt
		{
			get { return _ShortAbandonCnt; }
			set { _ShortAbandonCnt = value;	_ShortAbandonCntSet = true; }
		}


		public SqlInt32 PIn_LongAbandonCnt
		{
			get { return _LongAbandonCnt; }
			set { _LongAbandonCnt = value;	_LongAbandonCntSet = true; }
		}


		public SqlInt32 PIn_TimeToAbandonSecs
		{
			get { return _TimeToAbandonSecs; }
			set { _TimeToAbandonSecs = value;	_TimeToAbandonSecsSet = true; }
		}


		/// <summary>
		/// Builds a new SqlCommand and SqlConnection on each call, adds the return-value parameter
		/// and the 33 inputs, runs the procedure and copies back the row count and return code.
		/// Exceptions from the connection or the procedure reach the caller, and the finally block
		/// still closes and disposes both objects.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				// With CommandType.StoredProcedure, SqlClient calls the procedure by name and
				// binds parameters by their @ names. The names added below must therefore match
				// the procedure's signature exactly, and renaming a C# property does not change
				// what is sent.
				cmd.CommandText = @"[dbo].[proc_InsertUpdateData_MCC_QueuePerformanceByPeriod]";
				cmd.CommandType = CommandType.StoredProcedure;

				// The ReturnValue direction captures the integer the procedure passes to RETURN.
				// It can only be read after ExecuteNonQuery has finished.
				SqlParameter prm_ReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_ReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter prm_FKQueue 	 = cmd.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
				prm_FKQueue.Direction = ParameterDirection.Input;
				// A parameter gets a Value when its setter has run, or when the field holds a
				// non-null value, for example one a subclass wrote through the protected field.
				// Otherwise Value stays null, and SqlClient then sends the parameter as DEFAULT so
				// the procedure's own default applies. If the procedure declares no default for
				// it, SQL Server rejects the call as missing a parameter.
				if (_fKQueueSet || !PIn_FKQueue.IsNull)
				{
					// The SqlGuid is assigned as it is; a Null SqlGuid reaches the server as SQL
					// NULL.
					prm_FKQueue.Value = PIn_FKQueue;
				}

				SqlParameter prm_DateKey 	 = cmd.Parameters.Add("@DateKey", SqlDbType.Int);
				prm_DateKey.Direction = ParameterDirection.Input;
				if (_DateKeySet || !PIn_DateKey.IsNull)
				{
					prm_DateKey.Value = PIn_DateKey;
				}

				SqlParameter prm_TimeKey 	 = cmd.Parameters.Add("@TimeKey", SqlDbType.Int);
				prm_TimeKey.Direction = ParameterDirection.Input;
				if (_TimeKeySet || !PIn_TimeKey.IsNull)
				{
					prm_TimeKey.Value = PIn_TimeKey;
				}

				SqlParameter prm_Offered 	 = cmd.Parameters.Add("@Offered", SqlDbType.Int);
				prm_Offered.Direction = ParameterDirection.Input;
				if (_OfferedSet || !PIn_Offered.IsNull)
				{
					prm_Offered.Value = PIn_Offered;
				}

				// Parameter names do not mirror property names. Here DeliveredToQueueCnt becomes
				// @DeliveredToQueueCount, and the same Cnt-to-Count change applies to every
				// counter below.
				SqlParameter prm_DeliveredToQueueCnt 	 = cmd.Parameters.Add("@DeliveredToQueueCount", SqlDbType.Int);
				prm_DeliveredToQueueCnt.Direction = ParameterDirection.Input;
				if (_DeliveredToQueueCntSet || !PIn_DeliveredToQueueCnt.IsNull)
				{
					prm_DeliveredToQueueCnt.Value = PIn_DeliveredToQueueCnt;
				}

				SqlParameter prm_ReadingCnt 	 = cmd.Parameters.Add("@ReadingCount", SqlDbType.Int);
				prm_ReadingCnt.Direction = ParameterDirection.Input;
				if (_ReadingCntSet || !PIn_ReadingCnt.IsNull)
				{
					prm_ReadingCnt.Value = PIn_ReadingCnt;
				}

				// The Secs suffix is dropped on the SQL side, so PIn_ReadingTimeToAnswerSecs is
				// sent as @ReadingTimeToAnswer. The same holds for each duration and
				// time-to-answer value that follows.
				SqlParameter prm_ReadingTimeToAnswerSecs 	 = cmd.Parameters.Add("@ReadingTimeToAnswer", SqlDbType.Int);
				prm_ReadingTimeToAnswerSecs.Direction = ParameterDirection.Input;
				if (_ReadingTimeToAnswerSecsSet || !PIn_ReadingTimeToAnswerSecs.IsNull)
				{
					prm_ReadingTimeToAnswerSecs.Value = PIn_ReadingTimeToAnswerSecs;
				}

				SqlParameter prm_ServiceCnt 	 = cmd.Parameters.Add("@ServiceCount", SqlDbType.Int);
				prm_ServiceCnt.Direction = ParameterDirection.Input;
				if (_ServiceCntSet || !PIn_ServiceCnt.IsNull)
				{
					prm_ServiceCnt.Value = PIn_ServiceCnt;
				}

				SqlParameter prm_ReadingDurationSecs 	 = cmd.Parameters.Add("@ReadingDuration", SqlDbType.Int);
				prm_ReadingDurationSecs.Direction = ParameterDirection.Input;
				if (_ReadingDurationSecsSet || !PIn_ReadingDurationSecs.IsNull)
				{
					prm_ReadingDurationSecs.Value = PIn_ReadingDurationSecs;
				}

				SqlParameter prm_CompletedCnt 	 = cmd.Parameters.Add("@CompletedCount", SqlDbType.Int);
				prm_CompletedCnt.Direction = ParameterDirection.Input;
				if (_CompletedCntSet || !PIn_CompletedCnt.IsNull)
				{
					prm_CompletedCnt.Value = PIn_CompletedCnt;
				}

				SqlParameter prm_CompletedTimeToAnswerSecs 	 = cmd.Parameters.Add("@CompletedTimeToAnswer", SqlDbType.Int);
				prm_CompletedTimeToAnswerSecs.Direction = ParameterDirection.Input;
				if (_CompletedTimeToAnswerSecsSet || !PIn_CompletedTimeToAnswerSecs.IsNull)
				{
					prm_CompletedTimeToAnswerSecs.Value = PIn_CompletedTimeToAnswerSecs;
				}

				SqlParameter prm_CompletedDurationSecs 	 = cmd.Parameters.Add("@CompletedDuration", SqlDbType.Int);
				prm_CompletedDurationSecs.Direction = ParameterDirection.Input;
				if (_CompletedDurationSecsSet || !PIn_CompletedDurationSecs.IsNull)
				{
					prm_CompletedDurationSecs.Value = PIn_CompletedDurationSecs;
				}

				SqlParameter prm_HoldCnt 	 = cmd.Parameters.Add("@HoldCount", SqlDbType.Int);
				prm_HoldCnt.Direction = ParameterDirection.Input;
				if (_HoldCntSet || !PIn_HoldCnt.IsNull)
				{
					prm_HoldCnt.Value = PIn_HoldCnt;
				}

				SqlParameter prm_HoldDurationSecs 	 = cmd.Parameters.Add("@HoldDuration", SqlDbType.Int);
				prm_HoldDurationSecs.Direction = ParameterDirection.Input;
				if (_HoldDurationSecsSet || !PIn_HoldDurationSecs.IsNull)
				{
					prm_HoldDurationSecs.Value = PIn_HoldDurationSecs;
				}

				SqlParameter prm_RepliedToCnt 	 = cmd.Parameters.Add("@RepliedToCount", SqlDbType.Int);
				prm_RepliedToCnt.Direction = ParameterDirection.Input;
				if (_RepliedToCntSet || !PIn_RepliedToCnt.IsNull)
				{
					prm_RepliedToCnt.Value = PIn_RepliedToCnt;
				}

				SqlParameter prm_NoReplyCnt 	 = cmd.Parameters.Add("@NoReplyCount", SqlDbType.Int);
				prm_NoReplyCnt.Direction = ParameterDirection.Input;
				if (_NoReplyCntSet || !PIn_NoReplyCnt.IsNull)
				{
					prm_NoReplyCnt.Value = PIn_NoReplyCnt;
				}

				SqlParameter prm_JunkCnt 	 = cmd.Parameters.Add("@JunkCount", SqlDbType.Int);
				prm_JunkCnt.Direction = ParameterDirection.Input;
				if (_JunkCntSet || !PIn_JunkCnt.IsNull)
				{
					prm_JunkCnt.Value = PIn_JunkCnt;
				}

				SqlParameter prm_ContinuingCaseCnt 	 = cmd.Parameters.Add("@ContinuingCaseCount", SqlDbType.Int);
				prm_ContinuingCaseCnt.Direction = ParameterDirection.Input;
				if (_ContinuingCaseCntSet || !PIn_ContinuingCaseCnt.IsNull)
				{
					prm_ContinuingCaseCnt.Value = PIn_ContinuingCaseCnt;
				}

				// The name keeps the digit and "OrUnknown" unchanged; only Cnt becomes Count,
				// giving @AnswerBy1OrUnknownCount.
				SqlParameter prm_AnswerBy1OrUnknownCnt 	 = cmd.Parameters.Add("@AnswerBy1OrUnknownCount", SqlDbType.Int);
				prm_AnswerBy1OrUnknownCnt.Direction = ParameterDirection.Input;
				if (_AnswerBy1OrUnknownCntSet || !PIn_AnswerBy1OrUnknownCnt.IsNull)
				{
					prm_AnswerBy1OrUnknownCnt.Value = PIn_AnswerBy1OrUnknownCnt;
				}

				SqlParameter prm_AnswerBy2Cnt 	 = cmd.Parameters.Add("@AnswerBy2Count", SqlDbType.Int);
				prm_AnswerBy2Cnt.Direction = ParameterDirection.Input;
				if (_AnswerBy2CntSet || !PIn_AnswerBy2Cnt.IsNull)
				{
					prm_AnswerBy2Cnt.Value = PIn_AnswerBy2Cnt;
				}

				SqlParameter prm_AnswerBy3Cnt 	 = cmd.Parameters.Add("@AnswerBy3Count", SqlDbType.Int);
				prm_AnswerBy3Cnt.Direction = ParameterDirection.Input;
				if (_AnswerBy3CntSet || !PIn_AnswerBy3Cnt.IsNull)
				{
					prm_AnswerBy3Cnt.Value = PIn_AnswerBy3Cnt;
				}

				SqlParameter prm_AnswerBy4Cnt 	 = cmd.Parameters.Add("@AnswerBy4Count", SqlDbType.Int);
				prm_AnswerBy4Cnt.Direction = ParameterDirection.Input;
				if (_AnswerBy4CntSet || !PIn_AnswerBy4Cnt.IsNull)
				{
					prm_AnswerBy4Cnt.Value = PIn_AnswerBy4Cnt;
				}

				SqlParameter prm_InterflowCnt 	 = cmd.Parameters.Add("@InterflowCount", SqlDbType.Int);
				prm_InterflowCnt.Direction = ParameterDirection.Input;
				if (_InterflowCntSet || !PIn_InterflowCnt.IsNull)
				{
					prm_InterflowCnt.Value = PIn_InterflowCnt;
				}

				SqlParameter prm_InterflowDurationSecs 	 = cmd.Parameters.Add("@InterflowDuration", SqlDbType.Int);
				prm_InterflowDurationSecs.Direction = ParameterDirection.Input;
				if (_InterflowDurationSecsSet || !PIn_InterflowDurationSecs.IsNull)
				{
					prm_InterflowDurationSecs.Value = PIn_InterflowDurationSecs;
				}

				SqlParameter prm_UnavailableCnt 	 = cmd.Parameters.Add("@UnavailableCount", SqlDbType.Int);
				prm_UnavailableCnt.Direction = ParameterDirection.Input;
				if (_UnavailableCntSet || !PIn_UnavailableCnt.IsNull)
				{
					prm_UnavailableCnt.Value = PIn_UnavailableCnt;
				}

				SqlParameter prm_RequeueCnt 	 = cmd.Parameters.Add("@RequeueCount", SqlDbType.Int);
				prm_RequeueCnt.Direction = ParameterDirection.Input;
				if (_RequeueCntSet || !PIn_RequeueCnt.IsNull)
				{
					prm_RequeueCnt.Value = PIn_RequeueCnt;
				}

				SqlParameter prm_TransferInToQueueCnt 	 = cmd.Parameters.Add("@TransferInToQueueCount", SqlDbType.Int);
				prm_TransferInToQueueCnt.Direction = ParameterDirection.Input;
				if (_TransferInToQueueCntSet || !PIn_TransferInToQueueCnt.IsNull)
				{
					prm_TransferInToQueueCnt.Value = PIn_TransferInToQueueCnt;
				}

				SqlParameter prm_TransferOutToQueueCnt 	 = cmd.Parameters.Add("@TransferOutToQueueCount", SqlDbType.Int);
				prm_TransferOutToQueueCnt.Direction = ParameterDirection.Input;
				if (_TransferOutToQueueCntSet || !PIn_TransferOutToQueueCnt.IsNull)
				{
					prm_TransferOutToQueueCnt.Value = PIn_TransferOutToQueueCnt;
				}

				SqlParameter prm_TransferOutToAgentCnt 	 = cmd.Parameters.Add("@TransferOutToAgentCount", SqlDbType.Int);
				prm_TransferOutToAgentCnt.Direction = ParameterDirection.Input;
				if (_TransferOutToAgentCntSet || !PIn_TransferOutToAgentCnt.IsNull)
				{
					prm_TransferOutToAgentCnt.Value = PIn_TransferOutToAgentCnt;
				}

				SqlParameter prm_TransferOutToOtherCnt 	 = cmd.Parameters.Add("@TransferOutToOtherCount", SqlDbType.Int);
				prm_TransferOutToOtherCnt.Direction = ParameterDirection.Input;
				if (_TransferOutToOtherCntSet || !PIn_TransferOutToOtherCnt.IsNull)
				{
					prm_TransferOutToOtherCnt.Value = PIn_TransferOutToOtherCnt;
				}

				SqlParameter prm_ShortAbandonCnt 	 = cmd.Parameters.Add("@ShortAbandonCount", SqlDbType.Int);
				prm_ShortAbandonCnt.Direction = ParameterDirection.Input;
				if (_ShortAbandonCntSet || !PIn_ShortAbandonCnt.IsNull)
				{
					prm_ShortAbandonCnt.Value = PIn_ShortAbandonCnt;
				}

				SqlParameter prm_LongAbandonCnt 	 = cmd.Parameters.Add("@LongAbandonCount", SqlDbType.Int);
				prm_LongAbandonCnt.Direction = ParameterDirection.Input;
				if (_LongAbandonCntSet || !PIn_LongAbandonCnt.IsNull)
				{
					prm_LongAbandonCnt.Value = PIn_LongAbandonCnt;
				}

				// This is the last input. It matches the last value in ToString, the only one
				// written without a trailing comma.
				SqlParameter prm_TimeToAbandonSecs 	 = cmd.Parameters.Add("@TimeToAbandon", SqlDbType.Int);
				prm_TimeToAbandonSecs.Direction = ParameterDirection.Input;
				if (_TimeToAbandonSecsSet || !PIn_TimeToAbandonSecs.IsNull)
				{
					prm_TimeToAbandonSecs.Value = PIn_TimeToAbandonSecs;
				}

				// The connection opens only after every parameter is built, so a failure while
				// building parameters never leaves a connection open.
				conn.Open();
				// The row count is stored before the return value is read. If the procedure raises
				// an error, the exception skips both assignments and the previous values of both
				// results remain.
				_recordsAffected = cmd.ExecuteNonQuery();

				// Guards against a null or DBNull return value. The cast expects the Int parameter
				// to hold a boxed int; for example, a procedure ending in RETURN 1 gives
				// ReturnValue 1.
				if (prm_ReturnValue.Value != null && prm_ReturnValue.Value != DBNull.Value)
				{
					_returnValue = (int)prm_ReturnValue.Value;
				}
			}
			finally
			{
				// Close runs only if Open was reached; Dispose then releases the connection
				// whatever its state, including when Open itself threw.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
		}


		/// <summary>
		/// Produces readable exec statement text for logs or manual replay. It is built separately
		/// from Execute, ignores the Set flags, and lists all 33 values by position rather than by
		/// @ name, so its order must track the procedure's parameter order.
		/// </summary>
		public override string ToString()
		{
			// The dateformat prefix is fixed text placed ahead of the exec; none of the values
			// appended here is a date.
			StringBuilder str = new StringBuilder(@"set dateformat mdy;exec [dbo].[proc_InsertUpdateData_MCC_QueuePerformanceByPeriod]");

			// Only the queue GUID is quoted. Each value goes through its own ToString, so a
			// SqlGuid.Null appears as 'Null' inside the quotes.
			str.Append(string.Format(" '{0}' ,", this.PIn_FKQueue));
			// Integers are written unquoted. A DateKey holding 7 appends " 7 ,", and an unset one
			// appends " Null ,".
			str.Append(string.Format(" {0} ,", this.PIn_DateKey));
			str.Append(string.Format(" {0} ,", this.PIn_TimeKey));
			str.Append(string.Format(" {0} ,", this.PIn_Offered));
			str.Append(string.Format(" {0} ,", this.PIn_DeliveredToQueueCnt));
			str.Append(string.Format(" {0} ,", this.PIn_ReadingCnt));
			str.Append(string.Format(" {0} ,", this.PIn_ReadingTimeToAnswerSecs));
			str.Append(string.Format(" {0} ,", this.PIn_ServiceCnt));
			str.Append(string.Format(" {0} ,", this.PIn_ReadingDurationSecs));
			str.Append(string.Format(" {0} ,", this.PIn_CompletedCnt));
			str.Append(string.Format(" {0} ,", this.PIn_CompletedTimeToAnswerSecs));
			str.Append(string.Format(" {0} ,", this.PIn_CompletedDurationSecs));
			str.Append(string.Format(" {0} ,", this.PIn_HoldCnt));
			str.Append(string.Format(" {0} ,", this.PIn_HoldDurationSecs));
			str.Append(string.Format(" {0} ,", this.PIn_RepliedToCnt));
			str.Append(string.Format(" {0} ,", this.PIn_NoReplyCnt));
			str.Append(string.Format(" {0} ,", this.PIn_JunkCnt));
			str.Append(string.Format(" {0} ,", this.PIn_ContinuingCaseCnt));
			str.Append(string.Format(" {0} ,", this.PIn_AnswerBy1OrUnknownCnt));
			str.Append(string.Format(" {0} ,", this.PIn_AnswerBy2Cnt));
			str.Append(string.Format(" {0} ,", this.PIn_AnswerBy3Cnt));
			str.Append(string.Format(" {0} ,", this.PIn_AnswerBy4Cnt));
			str.Append(string.Format(" {0} ,", this.PIn_InterflowCnt));
			str.Append(string.Format(" {0} ,", this.PIn_InterflowDurationSecs));
			str.Append(string.Format(" {0} ,", this.PIn_UnavailableCnt));
			str.Append(string.Format(" {0} ,", this.PIn_RequeueCnt));
			str.Append(string.Format(" {0} ,", this.PIn_TransferInToQueueCnt));
			str.Append(string.Format(" {0} ,", this.PIn_TransferOutToQueueCnt));
			str.Append(string.Format(" {0} ,", this.PIn_TransferOutToAgentCnt));
			str.Append(string.Format(" {0} ,", this.PIn_TransferOutToOtherCnt));
			str.Append(string.Format(" {0} ,", this.PIn_ShortAbandonCnt));
			str.Append(string.Format(" {0} ,", this.PIn_LongAbandonCnt));
			// The final value has no trailing comma. With TimeToAbandonSecs at 12, the text ends
			// "... , 12 ".
			str.Append(string.Format(" {0} ", this.PIn_TimeToAbandonSecs));
			return str.ToString();
		}


		/// <summary>
		/// Sets all 33 properties from the arguments, so every flag is raised and every parameter
		/// is sent, with Null arguments sent as explicit SQL NULL. The procedure's own defaults
		/// never apply through this path. The instance is not returned, so its ReturnValue and
		/// RecordsAffected cannot be read after the call.
		/// </summary>
		public static void Execute(string connectionString, 
		SqlGuid fKQueue, SqlInt32 dateKey, SqlInt32 timeKey, SqlInt32 offered, SqlInt32 deliveredToQueueCnt, SqlInt32 readingCnt, SqlInt32 readingTimeToAnswerSecs, SqlInt32 serviceCnt, SqlInt32 readingDurationSecs, SqlInt32 completedCnt, SqlInt32 completedTimeToAnswerSecs, SqlInt32 completedDurationSecs, SqlInt32 holdCnt, SqlInt32 holdDurationSecs, SqlInt32 repliedToCnt, SqlInt32 noReplyCnt, SqlInt32 junkCnt, SqlInt32 continuingCaseCnt, SqlInt32 answerBy1OrUnknownCnt, SqlInt32 answerBy2Cnt, SqlInt32 answerBy3Cnt, SqlInt32 answerBy4Cnt, SqlInt32 interflowCnt, SqlInt32 interflowDurationSecs, SqlInt32 unavailableCnt, SqlInt32 requeueCnt, SqlInt32 transferInToQueueCnt, SqlInt32 transferOutToQueueCnt, SqlInt32 transferOutToAgentCnt, SqlInt32 transferOutToOtherCnt, SqlInt32 shortAbandonCnt, SqlInt32 longAbandonCnt, SqlInt32 timeToAbandonSecs)
		{
			// The default constructor still calls ConnectionUtilty.GetConnectionString(), and the
			// next line replaces that result with connectionString.
			Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod();
			cmd.ConnectionString = connectionString;
		cmd.PIn_FKQueue = fKQueue;
		cmd.PIn_DateKey = dateKey;
		cmd.PIn_TimeKey = timeKey;
		cmd.PIn_Offered = offered;
		cmd.PIn_DeliveredToQueueCnt = deliveredToQueueCnt;
		cmd.PIn_ReadingCnt = readingCnt;
		cmd.PIn_ReadingTimeToAnswerSecs = readingTimeToAnswerSecs;
		cmd.PIn_ServiceCnt = serviceCnt;
		cmd.PIn_ReadingDurationSecs = readingDurationSecs;
		cmd.PIn_CompletedCnt = completedCnt;
		cmd.PIn_CompletedTimeToAnswerSecs = completedTimeToAnswerSecs;
		cmd.PIn_CompletedDurationSecs = completedDurationSecs;
		cmd.PIn_HoldCnt = holdCnt;
		cmd.PIn_HoldDurationSecs = holdDurationSecs;
		cmd.PIn_RepliedToCnt = repliedToCnt;
		cmd.PIn_NoReplyCnt = noReplyCnt;
		cmd.PIn_JunkCnt = junkCnt;
		cmd.PIn_ContinuingCaseCnt = continuingCaseCnt;
		cmd.PIn_AnswerBy1OrUnknownCnt = answerBy1OrUnknownCnt;
		cmd.PIn_AnswerBy2Cnt = answerBy2Cnt;
		cmd.PIn_AnswerBy3Cnt = answerBy3Cnt;
		cmd.PIn_AnswerBy4Cnt = answerBy4Cnt;
		cmd.PIn_InterflowCnt = interflowCnt;
		cmd.PIn_InterflowDurationSecs = interflowDurationSecs;
		cmd.PIn_UnavailableCnt = unavailableCnt;
		cmd.PIn_RequeueCnt = requeueCnt;
		cmd.PIn_TransferInToQueueCnt = transferInToQueueCnt;
		cmd.PIn_TransferOutToQueueCnt = transferOutToQueueCnt;
		cmd.PIn_TransferOutToAgentCnt = transferOutToAgentCnt;
		cmd.PIn_TransferOutToOtherCnt = transferOutToOtherCnt;
		cmd.PIn_ShortAbandonCnt = shortAbandonCnt;
		cmd.PIn_LongAbandonCnt = longAbandonCnt;
		cmd.PIn_TimeToAbandonSecs = timeToAbandonSecs;
			// Runs the instance Execute, so its exceptions reach the caller of this static method
			// unchanged.
			cmd.Execute();
		}
	}
}
