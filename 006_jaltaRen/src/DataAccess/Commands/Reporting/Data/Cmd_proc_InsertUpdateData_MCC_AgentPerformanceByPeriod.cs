/*
 * Runs the stored procedure [dbo].[proc_InsertUpdateData_MCC_AgentPerformanceByPeriod] once per
 * Execute call. A caller supplies a connection string and any of the PIn_ properties, then calls
 * Execute. Execute builds a SqlCommand that binds each property to a named procedure parameter,
 * runs it, and keeps the row count and the procedure's return value for RecordsAffected and
 * ReturnValue to read. Each input is backed by a Sql-typed field plus a flag that its setter
 * raises, and Execute checks both to decide whether a parameter gets a value. ToString renders the
 * same inputs as positional exec text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	public partial class Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod
	{

		#region class constructors
		/// <summary>
		/// Chains to the string constructor with the value of
		/// ConnectionUtilty.GetConnectionString(), so the instance already has a connection string
		/// that a later ConnectionString assignment can replace.
		/// </summary>
		public Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod()
			: this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string _connectionString = string.Empty;

		/// <summary>
		/// Stays -1 until an Execute call gets through ExecuteNonQuery; a call that throws earlier
		/// leaves the previous value in place.
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// Starts at 0 and is written only when the procedure hands back a non-null return value,
		/// so on a reused instance a missing return value leaves the earlier one visible.
		/// </summary>
		protected int _returnValue;


		/// <summary>
		/// Each *Set flag records that the matching PIn_ setter ran, even when it stored
		/// SqlGuid.Null or SqlInt32.Null. No member of this class clears the flags, so they persist
		/// across repeated Execute calls on one instance.
		/// </summary>
		protected bool _fKAgentSet;

		/// <summary>
		/// Starts as SqlGuid.Null; together with _fKAgentSet this tells "never assigned" apart from
		/// "assigned null", and every SqlInt32 field below pairs with its flag the same way.
		/// </summary>
		protected SqlGuid _fKAgent = SqlGuid.Null;

		protected bool _DateKeySet;

		protected SqlInt32 _DateKey = SqlInt32.Null;

		protected bool _TimeKeySet;

		protected SqlInt32 _TimeKey = SqlInt32.Null;

		protected bool _TotalShiftDurationSecsSet;

		protected SqlInt32 _TotalShiftDurationSecs = SqlInt32.Null;

		protected bool _NoReplyCntSet;

		protected SqlInt32 _NoReplyCnt = SqlInt32.Null;

		protected bool _RequeuedCntSet;

		protected SqlInt32 _RequeuedCnt = SqlInt32.Null;

		protected bool _AccountCodesEnteredCntSet;

		protected SqlInt32 _AccountCodesEnteredCnt = SqlInt32.Null;

		protected bool _MakeBusyCntSet;

		protected SqlInt32 _MakeBusyCnt = SqlInt32.Null;

		protected bool _MakeBusyDurationSecsSet;

		protected SqlInt32 _MakeBusyDurationSecs = SqlInt32.Null;

		protected bool _ReadingCntSet;

		protected SqlInt32 _ReadingCnt = SqlInt32.Null;

		protected bool _ReadingDurationSecsSet;

		protected SqlInt32 _ReadingDurationSecs = SqlInt32.Null;

		protected bool _ReadingHoldCntSet;

		protected SqlInt32 _ReadingHoldCnt = SqlInt32.Null;

		protected bool _ReadingHoldDurationSecsSet;

		protected SqlInt32 _ReadingHoldDurationSecs = SqlInt32.Null;

		protected bool _IdleDurationSecsSet;

		protected SqlInt32 _IdleDurationSecs = SqlInt32.Null;

		protected bool _SystemMakeBusyCntSet;

		protected SqlInt32 _SystemMakeBusyCnt = SqlInt32.Null;

		protected bool _SystemMakeBusyDurationSecsSet;

		protected SqlInt32 _SystemMakeBusyDurationSecs = SqlInt32.Null;

		protected bool _CompletedCntSet;

		protected SqlInt32 _CompletedCnt = SqlInt32.Null;

		protected bool _CompletedDurationSecsSet;

		protected SqlInt32 _CompletedDurationSecs = SqlInt32.Null;

		protected bool _JunkCntSet;

		protected SqlInt32 _JunkCnt = SqlInt32.Null;




		public Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod(string connectionString)
		{
			ConnectionString = connectionString;
		}
		#endregion
  
		#region public properties

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		
		/// <summary>
		/// Holds the procedure's RETURN status from the most recent Execute that received one;
		/// there is no setter, so only Execute changes it.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}


		/// <summary>
		/// Row count from ExecuteNonQuery in the last completed Execute, or -1 before any.
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}


		

		/// <summary>
		/// Any assignment here, null included, raises _fKAgentSet so Execute attaches the value.
		/// Every other PIn_ property follows this same store-then-flag pattern.
		/// </summary>
		public SqlGuid PIn_FKAgent
		{
			get{ return _fKAgent; }
			set
			{
				_fKAgent = value;
				_fKAgentSet = true;
			}
		}


		public SqlInt32 PIn_DateKey
		{
			get{ return _DateKey; }
			set
			{
				_DateKey = value;
				_DateKeySet = true;
			}
		}


		public SqlInt32 PIn_TimeKey
		{
			get{ return _TimeKey; }
			set
			{
				_TimeKey = value;
				_TimeKeySet = true;
			}
		}


		public SqlInt32 PIn_TotalShiftDurationSecs
		{
			get{ return _TotalShiftDurationSecs; }
			set
			{
				_TotalShiftDurationSecs = value;
				_TotalShiftDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_NoReplyCnt
		{
			get{ return _NoReplyCnt; }
			set
			{
				_NoReplyCnt = value;
				_NoReplyCntSet = true;
			}
		}


		public SqlInt32 PIn_RequeuedCnt
		{
			get{ return _RequeuedCnt; }
			set
			{
				_RequeuedCnt = value;
				_RequeuedCntSet = true;
			}
		}


		public SqlInt32 PIn_AccountCodesEnteredCnt
		{
			get{ return _AccountCodesEnteredCnt; }
			set
			{
				_AccountCodesEnteredCnt = value;
				_AccountCodesEnteredCntSet = true;
			}
		}


		public SqlInt32 PIn_MakeBusyCnt
		{
			get{ return _MakeBusyCnt; }
			set
			{
				_MakeBusyCnt = value;
				_MakeBusyCntSet = true;
			}
		}


		public SqlInt32 PIn_MakeBusyDurationSecs
		{
			get{ return _MakeBusyDurationSecs; }
			set
			{
				_MakeBusyDurationSecs = value;
				_MakeBusyDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_ReadingCnt
		{
			get{ return _ReadingCnt; }
			set
			{
				_ReadingCnt = value;
				_ReadingCntSet = true;
			}
		}


		public SqlInt32 PIn_ReadingDurationSecs
		{
			get{ return _ReadingDurationSecs; }
			set
			{
				_ReadingDurationSecs = value;
				_ReadingDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_ReadingHoldCnt
		{
			get{ return _ReadingHoldCnt; }
			set
			{
				_ReadingHoldCnt = value;
				_ReadingHoldCntSet = true;
			}
		}


		public SqlInt32 PIn_ReadingHoldDurationSecs
		{
			get{ return _ReadingHoldDurationSecs; }
			set
			{
				_ReadingHoldDurationSecs = value;
				_ReadingHoldDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_IdleDurationSecs
		{
			get{ return _IdleDurationSecs; }
			set
			{
				_IdleDurationSecs = value;
				_IdleDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_SystemMakeBusyCnt
		{
			get{ return _SystemMakeBusyCnt; }
			set
			{
				_SystemMakeBusyCnt = value;
				_SystemMakeBusyCntSet = true;
			}
		}


		public SqlInt32 PIn_SystemMakeBusyDurationSecs
		{
			get{ return _SystemMakeBusyDurationSecs; }
			set
			{
				_SystemMakeBusyDurationSecs = value;
				_SystemMakeBusyDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_CompletedCnt
		{
			get{ return _CompletedCnt; }
			set
			{
				_CompletedCnt = value;
				_CompletedCntSet = true;
			}
		}


		public SqlInt32 PIn_CompletedDurationSecs
		{
			get{ return _CompletedDurationSecs; }
			set
			{
				_CompletedDurationSecs = value;
				_CompletedDurationSecsSet = true;
			}
		}


		public SqlInt32 PIn_JunkCnt
		{
			get{ return _JunkCnt; }
			set
			{
				_JunkCnt = value;
				_JunkCntSet = true;
			}
		}


		#endregion

		#region public methods

		/// <summary>
		/// Creates and disposes its own connection on every call. Parameters are bound by name, so
		/// the order of the Add calls doesn't matter, but each name must match the procedure's
		/// signature. Exceptions from opening or executing reach the caller.
		/// </summary>
		public virtual void Execute()
		{
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{

				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_InsertUpdateData_MCC_AgentPerformanceByPeriod]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

				// Declared as a ReturnValue parameter so the procedure's RETURN status can be read
				// back after ExecuteNonQuery.
				System.Data.SqlClient.SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				parameterReturnValue.Direction	= System.Data.ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter parameterFKAgent = cmd.Parameters.Add("@FKAgent", System.Data.SqlDbType.UniqueIdentifier);
				parameterFKAgent.Direction = System.Data.ParameterDirection.Input;
				// The value is attached when the setter was called or the field is non-null;
				// otherwise Value is left unassigned. For example, PIn_FKAgent = SqlGuid.Null
				// makes the flag true, so a database NULL is sent. Never touching the property
				// leaves the flag false and the field null, so no value is attached. Every
				// parameter below uses the same test.
				if (_fKAgentSet || !PIn_FKAgent.IsNull)
				{
					parameterFKAgent.Value = PIn_FKAgent;
				}

				System.Data.SqlClient.SqlParameter parameterDateKey = cmd.Parameters.Add("@DateKey", System.Data.SqlDbType.Int);
				parameterDateKey.Direction = System.Data.ParameterDirection.Input;
				if (_DateKeySet || !PIn_DateKey.IsNull)
				{
					parameterDateKey.Value = PIn_DateKey;
				}

				System.Data.SqlClient.SqlParameter parameterTimeKey = cmd.Parameters.Add("@TimeKey", System.Data.SqlDbType.Int);
				parameterTimeKey.Direction = System.Data.ParameterDirection.Input;
				if (_TimeKeySet || !PIn_TimeKey.IsNull)
				{
					parameterTimeKey.Value = PIn_TimeKey;
				}

				// Procedure names don't mirror the property names: PIn_TotalShiftDurationSecs
				// feeds @ShiftDuration, PIn_NoReplyCnt feeds @NoReplyNeeded, PIn_RequeuedCnt feeds
				// @RequeueCount, and so on below. Renaming either side means rechecking this
				// mapping.
				System.Data.SqlClient.SqlParameter parameterTotalShiftDurationSecs = cmd.Parameters.Add("@ShiftDuration", System.Data.SqlDbType.Int);
				parameterTotalShiftDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_TotalShiftDurationSecsSet || !PIn_TotalShiftDurationSecs.IsNull)
				{
					parameterTotalShiftDurationSecs.Value = PIn_TotalShiftDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterNoReplyCnt = cmd.Parameters.Add("@NoReplyNeeded", System.Data.SqlDbType.Int);
				parameterNoReplyCnt.Direction = System.Data.ParameterDirection.Input;
				if (_NoReplyCntSet || !PIn_NoReplyCnt.IsNull)
				{
					parameterNoReplyCnt.Value = PIn_NoReplyCnt;
				}

				System.Data.SqlClient.SqlParameter parameterRequeuedCnt = cmd.Parameters.Add("@RequeueCount", System.Data.SqlDbType.Int);
				parameterRequeuedCnt.Direction = System.Data.ParameterDirection.Input;
				if (_RequeuedCntSet || !PIn_RequeuedCnt.IsNull)
				{
					parameterRequeuedCnt.Value = PIn_RequeuedCnt;
				}

				System.Data.SqlClient.SqlParameter parameterAccountCodesEnteredCnt = cmd.Parameters.Add("@AccountCodeEntered", System.Data.SqlDbType.Int);
				parameterAccountCodesEnteredCnt.Direction = System.Data.ParameterDirection.Input;
				if (_AccountCodesEnteredCntSet || !PIn_AccountCodesEnteredCnt.IsNull)
				{
					parameterAccountCodesEnteredCnt.Value = PIn_AccountCodesEnteredCnt;
				}

				System.Data.SqlClient.SqlParameter parameterMakeBusyCnt = cmd.Parameters.Add("@MakeBusyCount", System.Data.SqlDbType.Int);
				parameterMakeBusyCnt.Direction = System.Data.ParameterDirection.Input;
				if (_MakeBusyCntSet || !PIn_MakeBusyCnt.IsNull)
				{
					parameterMakeBusyCnt.Value = PIn_MakeBusyCnt;
				}

				System.Data.SqlClient.SqlParameter parameterMakeBusyDurationSecs = cmd.Parameters.Add("@MakeBusyDuration", System.Data.SqlDbType.Int);
				parameterMakeBusyDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_MakeBusyDurationSecsSet || !PIn_MakeBusyDurationSecs.IsNull)
				{
					parameterMakeBusyDurationSecs.Value = PIn_MakeBusyDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterReadingCnt = cmd.Parameters.Add("@ReadingCount", System.Data.SqlDbType.Int);
				parameterReadingCnt.Direction = System.Data.ParameterDirection.Input;
				if (_ReadingCntSet || !PIn_ReadingCnt.IsNull)
				{
					parameterReadingCnt.Value = PIn_ReadingCnt;
				}

				System.Data.SqlClient.SqlParameter parameterReadingDurationSecs = cmd.Parameters.Add("@ReadingDuration", System.Data.SqlDbType.Int);
				parameterReadingDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_ReadingDurationSecsSet || !PIn_ReadingDurationSecs.IsNull)
				{
					parameterReadingDurationSecs.Value = PIn_ReadingDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterReadingHoldCnt = cmd.Parameters.Add("@ReadingHoldCount", System.Data.SqlDbType.Int);
				parameterReadingHoldCnt.Direction = System.Data.ParameterDirection.Input;
				if (_ReadingHoldCntSet || !PIn_ReadingHoldCnt.IsNull)
				{
					parameterReadingHoldCnt.Value = PIn_ReadingHoldCnt;
				}

				System.Data.SqlClient.SqlParameter parameterReadingHoldDurationSecs = cmd.Parameters.Add("@ReadingHoldDuration", System.Data.SqlDbType.Int);
				parameterReadingHoldDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_ReadingHoldDurationSecsSet || !PIn_ReadingHoldDurationSecs.IsNull)
				{
					parameterReadingHoldDurationSecs.Value = PIn_ReadingHoldDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterIdleDurationSecs = cmd.Parameters.Add("@IdleDuration", System.Data.SqlDbType.Int);
				parameterIdleDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_IdleDurationSecsSet || !PIn_IdleDurationSecs.IsNull)
				{
					parameterIdleDurationSecs.Value = PIn_IdleDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterSystemMakeBusyCnt = cmd.Parameters.Add("@SystemMakeBusyCount", System.Data.SqlDbType.Int);
				parameterSystemMakeBusyCnt.Direction = System.Data.ParameterDirection.Input;
				if (_SystemMakeBusyCntSet || !PIn_SystemMakeBusyCnt.IsNull)
				{
					parameterSystemMakeBusyCnt.Value = PIn_SystemMakeBusyCnt;
				}

				System.Data.SqlClient.SqlParameter parameterSystemMakeBusyDurationSecs = cmd.Parameters.Add("@SystemMakeBusyDuration", System.Data.SqlDbType.Int);
				parameterSystemMakeBusyDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_SystemMakeBusyDurationSecsSet || !PIn_SystemMakeBusyDurationSecs.IsNull)
				{
					parameterSystemMakeBusyDurationSecs.Value = PIn_SystemMakeBusyDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterCompletedCnt = cmd.Parameters.Add("@CompletedCount", System.Data.SqlDbType.Int);
				parameterCompletedCnt.Direction = System.Data.ParameterDirection.Input;
				if (_CompletedCntSet || !PIn_CompletedCnt.IsNull)
				{
					parameterCompletedCnt.Value = PIn_CompletedCnt;
				}

				System.Data.SqlClient.SqlParameter parameterCompletedDurationSecs = cmd.Parameters.Add("@CompletedDuration", System.Data.SqlDbType.Int);
				parameterCompletedDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if (_CompletedDurationSecsSet || !PIn_CompletedDurationSecs.IsNull)
				{
					parameterCompletedDurationSecs.Value = PIn_CompletedDurationSecs;
				}

				System.Data.SqlClient.SqlParameter parameterJunkCnt = cmd.Parameters.Add("@JunkCount", System.Data.SqlDbType.Int);
				parameterJunkCnt.Direction = System.Data.ParameterDirection.Input;
				if (_JunkCntSet || !PIn_JunkCnt.IsNull)
				{
					parameterJunkCnt.Value = PIn_JunkCnt;
				}



				// The connection opens only after every parameter is built, so an exception while
				// building never leaves a connection open.
				cn.Open();

				// Stores whatever row count ExecuteNonQuery reports for the procedure's
				// statements.
				_recordsAffected = cmd.ExecuteNonQuery();

				// Skips both null and DBNull before the unboxing cast. The (int) cast relies on
				// the value being a boxed Int32, which matches the SqlDbType.Int declaration of
				// @RETURN_VALUE.
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != System.DBNull.Value)
				{
					_returnValue = (int) (parameterReturnValue.Value);
				}
			}
			finally
			{
				// Runs whether or not the call threw. The connection is closed only if it reached
				// the Open state, then both objects are disposed, and any exception continues to
				// the caller afterwards.
				if (cn.State == System.Data.ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Produces readable exec text; Execute never runs it. Arguments are positional and follow
		/// the static Execute overload's parameter order rather than Execute's Add order, so this
		/// order matters if the text is run by hand. Null inputs print as "Null" through the Sql
		/// types' ToString, e.g. an unset PIn_JunkCnt yields " Null ,". Only the GUID is quoted,
		/// and the last argument has no trailing comma.
		/// </summary>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_MCC_AgentPerformanceByPeriod]");

		
			result.Append(string.Format(" '{0}' ,", PIn_FKAgent));
			result.Append(string.Format(" {0} ,", PIn_DateKey));
			result.Append(string.Format(" {0} ,", PIn_TimeKey));
			result.Append(string.Format(" {0} ,", PIn_TotalShiftDurationSecs));
			result.Append(string.Format(" {0} ,", PIn_IdleDurationSecs));
			result.Append(string.Format(" {0} ,", PIn_CompletedCnt));
			result.Append(string.Format(" {0} ,", PIn_CompletedDurationSecs));
			result.Append(string.Format(" {0} ,", PIn_ReadingCnt));
			result.Append(string.Format(" {0} ,", PIn_ReadingDurationSecs));
			result.Append(string.Format(" {0} ,", PIn_ReadingHoldCnt));
			result.Append(string.Format(" {0} ,", PIn_ReadingHoldDurationSecs));
			result.Append(string.Format(" {0} ,", PIn_RequeuedCnt));
			result.Append(string.Format(" {0} ,", PIn_NoReplyCnt));
			result.Append(string.Format(" {0} ,", PIn_JunkCnt));
			result.Append(string.Format(" {0} ,", PIn_AccountCodesEnteredCnt));
			result.Append(string.Format(" {0} ,", PIn_MakeBusyCnt));
			result.Append(string.Format(" {0} ,", PIn_MakeBusyDurationSecs));
			result.Append(string.Format(" {0} ,", PIn_SystemMakeBusyCnt));
			result.Append(string.Format(" {0} ", PIn_SystemMakeBusyDurationSecs));

			return result.ToString();
		}


		#endregion
	}
}
