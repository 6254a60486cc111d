/*
 * Wraps a single call to the SQL Server stored procedure
 * [dbo].[proc_InsertUpdateData_EMail_AgentsLogInShifts], which takes an agent key, a shift's
 * midnight start date, weekday and time-interval keys, login start and end times, and a long run
 * of e-mail and agent-state counters and durations. Callers fill the PIn_ properties, each of
 * which stores a SqlTypes value and raises a matching flag, then call Execute. Execute opens a
 * connection, binds each value by name, runs the procedure and keeps the row count and return code
 * in RecordsAffected and ReturnValue. The static Execute overload does the same in one step by
 * filling every property from its arguments, and ToString renders the values as a positional exec
 * script.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// An instance holds one set of procedure inputs plus the results of its last Execute, and it
	/// has no static state. Properties can be changed and Execute called again, but flags raised by
	/// earlier assignments stay raised.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_EMail_AgentsLogInShifts
	{
        /// <summary>
        /// Procedure return code copied out by Execute. It stays 0 until a run returns a non-null
        /// value, and it keeps an earlier run's code if a later run returns none.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// One flag per input parameter, 37 in all. The flag is raised by that property's setter
        /// and never lowered. Execute reads it to tell a value that was explicitly assigned, even
        /// to Null, from one that was never touched. Only an untouched Null parameter is left
        /// without a value.
        /// </summary>
        protected bool _fKAgentSet;
        protected bool _midnightStartDateSet;
        protected bool _fKWeekDaySet;
        protected bool _fKTimeIntervalSet;
        protected bool _startLoginDateTimeSet;
        protected bool _endLoginDateTimeSet;
        protected bool _eMailTotalShiftDurationSecsSet;
        protected bool _eMailsThatNeededNoReplyCntSet;
        protected bool _eMailsThatRecalledFromHoldCntSet;
        protected bool _eMailsThatRequeuedCntSet;
        protected bool _eMailsTransferredToThisAgentCntSet;
        protected bool _eMailsTransferredfFromThisAgentToAnotherAgentCntSet;
        protected bool _eMailsTransferredfFromThisAgentToAnotherQueueCntSet;
        protected bool _eMailValidAccountCodeCntSet;
        protected bool _eMailValidMkBusytCodeCntSet;
        protected bool _agentStateMakeBusyCntSet;
        protected bool _agentStateMakeBusyDurationSecsSet;
        protected bool _agentStateReadingEMailCntSet;
        protected bool _agentStateReadingEMailDurationSecsSet;
        protected bool _agentStateReadingEMailHoldCntSet;
        protected bool _agentStateReadingEMailHoldDurationSecsSet;
        protected bool _agentStateIdleDurationSecsSet;
        protected bool _maxAgentStateReadingEMailSecsSet;
        protected bool _maxAgentStateReadingEMailHoldSecsSet;
        protected bool _maxAgentStateMkBusySecsSet;
        protected bool _maxAgentStateIdleSecsSet;
        protected bool _agentStateSystemMakeBusyCntSet;
        protected bool _agentStateSystemMakeBusyDurationSecsSet;
        protected bool _maxAgentStateSystemMkBusySecsSet;
        protected bool _agentStateRingingCntSet;
        protected bool _agentStateRingingDurationSet;
        protected bool _eMailsCompletedCntSet;
        protected bool _eMailsCompletedDurationSecsSet;
        protected bool _eMailsShortCntSet;
        protected bool _maxAgentStateRingingSecsSet;
        protected bool _eMailsJunkCntSet;
        protected bool _emailsRepliedToCntSet;
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString() through the
        /// string constructor. The static Execute overload uses this constructor and then
        /// overwrites ConnectionString.
        /// </summary>
        public Cmd_proc_InsertUpdateData_EMail_AgentsLogInShifts() : this( ConnectionUtilty.GetConnectionString() ){}
        /// <summary>
        /// Read by Execute to build a new SqlConnection on each run. It is not checked here, so a
        /// bad value shows up only when Execute opens the connection.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Starts at -1 so "not yet run" is distinct from a real count. Execute replaces it with
        /// the ExecuteNonQuery result, which is also -1 when the procedure suppresses row counts
        /// with SET NOCOUNT ON.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Every parameter value starts as its type's Null. With the flags this gives three states
        /// per input: untouched (Null, flag down), set to Null (flag up) and set to a value (flag
        /// up).
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKAgent = System.Data.SqlTypes.SqlGuid.Null;
        protected System.Data.SqlTypes.SqlDateTime _midnightStartDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKWeekDay = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlDateTime _startLoginDateTime = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlDateTime _endLoginDateTime = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailTotalShiftDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsThatNeededNoReplyCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsThatRecalledFromHoldCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsThatRequeuedCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsTransferredToThisAgentCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsTransferredfFromThisAgentToAnotherAgentCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsTransferredfFromThisAgentToAnotherQueueCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailValidAccountCodeCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailValidMkBusytCodeCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateMakeBusyCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateMakeBusyDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateReadingEMailCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateReadingEMailDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateReadingEMailHoldCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateReadingEMailHoldDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateIdleDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _maxAgentStateReadingEMailSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _maxAgentStateReadingEMailHoldSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _maxAgentStateMkBusySecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _maxAgentStateIdleSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateSystemMakeBusyCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateSystemMakeBusyDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _maxAgentStateSystemMkBusySecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateRingingCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateRingingDuration = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsCompletedCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsCompletedDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsShortCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _maxAgentStateRingingSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _eMailsJunkCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _emailsRepliedToCnt = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>
		/// Stores the given string as is. No connection is opened until Execute runs.
		/// </summary>
		public Cmd_proc_InsertUpdateData_EMail_AgentsLogInShifts( string connectionString )
		{
			ConnectionString = connectionString;
		}
		/// <summary>
		/// Can be changed between runs, because each Execute reads it again when it builds its
		/// connection.
		/// </summary>
		public string ConnectionString
		{
			set
			{
				_connectionString = value;
			}
			get
			{
				return _connectionString;
			}
		}
        /// <summary>
        /// Gets the return value.
        /// </summary>
        public int ReturnValue
        {
            // Not cleared at the start of Execute, so read it only after a run that completed.
            get {return _returnValue;}
        }
        /// <summary>
        /// Gets the number of records affected.
        /// </summary>
        public int RecordsAffected
        {
            // Reflects only the most recent ExecuteNonQuery that completed, and is -1 before any
            // run.
            get { return _recordsAffected; }
        }

        public System.Data.SqlTypes.SqlGuid PIn_FKAgent
        {
            set
            {
                _fKAgent = value;
                // Raising the flag here, whatever the value, is what lets Execute pass an explicit
                // NULL rather than omit the parameter.
                _fKAgentSet = true;
            }
            get
            {
                return _fKAgent;
            }
        }
        public System.Data.SqlTypes.SqlDateTime PIn_MidnightStartDate
        {
            set
            {
                _midnightStartDate = value;
                _midnightStartDateSet = true;
            }
            get
            {
                return _midnightStartDate;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_FKWeekDay
        {
            set
            {
                _fKWeekDay = value;
                _fKWeekDaySet = true;
            }
            get
            {
                return _fKWeekDay;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_FKTimeInterval
        {
            set
            {
                _fKTimeInterval = value;
                _fKTimeIntervalSet = true;
            }
            get
            {
                return _fKTimeInterval;
            }
        }
        public System.Data.SqlTypes.SqlDateTime PIn_StartLoginDateTime
        {
            set
            {
                _startLoginDateTime = value;
                _startLoginDateTimeSet = true;
            }
            get
            {
                return _startLoginDateTime;
            }
        }
        public System.Data.SqlTypes.SqlDateTime PIn_EndLoginDateTime
        {
            set
            {
                _endLoginDateTime = value;
                _endLoginDateTimeSet = true;
            }
            get
            {
                return _endLoginDateTime;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailTotalShiftDurationSecs
        {
            set
            {
                _eMailTotalShiftDurationSecs = value;
                _eMailTotalShiftDurationSecsSet = true;
            }
            get
            {
                return _eMailTotalShiftDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatNeededNoReplyCnt
        {
            set
            {
                _eMailsThatNeededNoReplyCnt = value;
                _eMailsThatNeededNoReplyCntSet = true;
            }
            get
            {
                return _eMailsThatNeededNoReplyCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatRecalledFromHoldCnt
        {
            set
            {
                _eMailsThatRecalledFromHoldCnt = value;
                _eMailsThatRecalledFromHoldCntSet = true;
            }
            get
            {
                return _eMailsThatRecalledFromHoldCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatRequeuedCnt
        {
            set
            {
                _eMailsThatRequeuedCnt = value;
                _eMailsThatRequeuedCntSet = true;
            }
            get
            {
                return _eMailsThatRequeuedCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsTransferredToThisAgentCnt
        {
            set
            {
                _eMailsTransferredToThisAgentCnt = value;
                _eMailsTransferredToThisAgentCntSet = true;
            }
            get
            {
                return _eMailsTransferredToThisAgentCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt
        {
            set
            {
                _eMailsTransferredfFromThisAgentToAnotherAgentCnt = value;
                _eMailsTransferredfFromThisAgentToAnotherAgentCntSet = true;
            }
            get
            {
                return _eMailsTransferredfFromThisAgentToAnotherAgentCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt
        {
            set
            {
                _eMailsTransferredfFromThisAgentToAnotherQueueCnt = value;
                _eMailsTransferredfFromThisAgentToAnotherQueueCntSet = true;
            }
            get
            {
                return _eMailsTransferredfFromThisAgentToAnotherQueueCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailValidAccountCodeCnt
        {
            set
            {
                _eMailValidAccountCodeCnt = value;
                _eMailValidAccountCodeCntSet = true;
            }
            get
            {
                return _eMailValidAccountCodeCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailValidMkBusytCodeCnt
        {
            set
            {
                _eMailValidMkBusytCodeCnt = value;
                _eMailValidMkBusytCodeCntSet = true;
            }
            get
            {
                return _eMailValidMkBusytCodeCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateMakeBusyCnt
        {
            set
            {
                _agentStateMakeBusyCnt = value;
                _agentStateMakeBusyCntSet = true;
            }
            get
            {
                return _agentStateMakeBusyCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateMakeBusyDurationSecs
        {
            set
            {
                _agentStateMakeBusyDurationSecs = value;
                _agentStateMakeBusyDurationSecsSet = true;
            }
            get
            {
                return _agentStateMakeBusyDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateReadingEMailCnt
        {
            set
            {
                _agentStateReadingEMailCnt = value;
                _agentStateReadingEMailCntSet = true;
            }
            get
            {
                return _agentStateReadingEMailCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateReadingEMailDurationSecs
        {
            set
            {
                _agentStateReadingEMailDurationSecs = value;
                _agentStateReadingEMailDurationSecsSet = true;
            }
            get
            {
                return _agentStateReadingEMailDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateReadingEMailHoldCnt
        {
            set
            {
                _agentStateReadingEMailHoldCnt = value;
                _agentStateReadingEMailHoldCntSet = true;
            }
            get
            {
                return _agentStateReadingEMailHoldCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateReadingEMailHoldDurationSecs
        {
            set
            {
                _agentStateReadingEMailHoldDurationSecs = value;
                _agentStateReadingEMailHoldDurationSecsSet = true;
            }
            get
            {
                return _agentStateReadingEMailHoldDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateIdleDurationSecs
        {
            set
            {
                _agentStateIdleDurationSecs = value;
                _agentStateIdleDurationSecsSet = true;
            }
            get
            {
                return _agentStateIdleDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentStateReadingEMailSecs
        {
            set
            {
                _maxAgentStateReadingEMailSecs = value;
                _maxAgentStateReadingEMailSecsSet = true;
            }
            get
            {
                return _maxAgentStateReadingEMailSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentStateReadingEMailHoldSecs
        {
            set
            {
                _maxAgentStateReadingEMailHoldSecs = value;
                _maxAgentStateReadingEMailHoldSecsSet = true;
            }
            get
            {
                return _maxAgentStateReadingEMailHoldSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentStateMkBusySecs
        {
            set
            {
                _maxAgentStateMkBusySecs = value;
                _maxAgentStateMkBusySecsSet = true;
            }
            get
            {
                return _maxAgentStateMkBusySecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentStateIdleSecs
        {
            set
            {
                _maxAgentStateIdleSecs = value;
                _maxAgentStateIdleSecsSet = true;
            }
            get
            {
                return _maxAgentStateIdleSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateSystemMakeBusyCnt
        {
            set
            {
                _agentStateSystemMakeBusyCnt = value;
                _agentStateSystemMakeBusyCntSet = true;
            }
            get
            {
                return _agentStateSystemMakeBusyCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateSystemMakeBusyDurationSecs
        {
            set
            {
                _agentStateSystemMakeBusyDurationSecs = value;
                _agentStateSystemMakeBusyDurationSecsSet = true;
            }
            get
            {
                return _agentStateSystemMakeBusyDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentStateSystemMkBusySecs
        {
            set
            {
                _maxAgentStateSystemMkBusySecs = value;
                _maxAgentStateSystemMkBusySecsSet = true;
            }
            get
            {
                return _maxAgentStateSystemMkBusySecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateRingingCnt
        {
            set
            {
                _agentStateRingingCnt = value;
                _agentStateRingingCntSet = true;
            }
            get
            {
                return _agentStateRingingCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateRingingDuration
        {
            set
            {
                _agentStateRingingDuration = value;
                _agentStateRingingDurationSet = true;
            }
            get
            {
                return _agentStateRingingDuration;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsCompletedCnt
        {
            set
            {
                _eMailsCompletedCnt = value;
                _eMailsCompletedCntSet = true;
            }
            get
            {
                return _eMailsCompletedCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsCompletedDurationSecs
        {
            set
            {
                _eMailsCompletedDurationSecs = value;
                _eMailsCompletedDurationSecsSet = true;
            }
            get
            {
                return _eMailsCompletedDurationSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsShortCnt
        {
            set
            {
                _eMailsShortCnt = value;
                _eMailsShortCntSet = true;
            }
            get
            {
                return _eMailsShortCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentStateRingingSecs
        {
            set
            {
                _maxAgentStateRingingSecs = value;
                _maxAgentStateRingingSecsSet = true;
            }
            get
            {
                return _maxAgentStateRingingSecs;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EMailsJunkCnt
        {
            set
            {
                _eMailsJunkCnt = value;
                _eMailsJunkCntSet = true;
            }
            get
            {
                return _eMailsJunkCnt;
            }
        }
        public System.Data.SqlTypes.SqlInt32 PIn_EmailsRepliedToCnt
        {
            set
            {
                _emailsRepliedToCnt = value;
                _emailsRepliedToCntSet = true;
            }
            get
            {
                return _emailsRepliedToCnt;
            }
        }
		/// <summary>
		/// Execute
		/// </summary>
		public virtual void Execute()
		{
            // A fresh command and connection are built on every call and disposed in the finally
            // block, so nothing outlives one run.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection( ConnectionString );
	        // There is no catch, so exceptions from Open or ExecuteNonQuery reach the caller. In
	        // that case RecordsAffected and ReturnValue keep their previous values.
	        try
            {
                cmd.Connection = cn;
                // With CommandType.StoredProcedure, parameters are matched to the procedure by
                // name. Their order in the collection therefore does not have to follow the
                // procedure's declaration, unlike the positional text ToString produces.
                cmd.CommandText = "[dbo].[proc_InsertUpdateData_EMail_AgentsLogInShifts]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter param;
                // The ReturnValue direction receives the integer from the procedure's RETURN
                // statement, not anything from a result set. The parameter is kept in returnParam
                // so it can be read after the run.
                SqlParameter returnParam = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
                returnParam.Direction = ParameterDirection.ReturnValue;
				// Each input goes through the same three steps: add it by name with its SQL type,
				// mark it Input, then assign Value only when the property was set or holds a
				// non-null value.
				param = cmd.Parameters.Add( "@FKAgent", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
                // When this test is false, Value stays null and SqlClient leaves the parameter out
                // of the call. The procedure's declared default then applies, and SQL Server
                // rejects the call if it has none. When the test is true, a SqlGuid.Null value is
                // sent as SQL NULL. For example, never touching PIn_FKAgent omits @FKAgent, while
                // assigning SqlGuid.Null sends @FKAgent = NULL.
                if( _fKAgentSet || ! PIn_FKAgent.IsNull )
                {
					param.Value = PIn_FKAgent;
				}
				// The three DateTime parameters take SqlDateTime values directly. Any date outside
				// SQL datetime's range is already rejected when the SqlDateTime is constructed,
				// before it reaches this point.
				param = cmd.Parameters.Add( "@MidnightStartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
                if( _midnightStartDateSet || ! PIn_MidnightStartDate.IsNull )
                {
					param.Value = PIn_MidnightStartDate;
				}
				// Every parameter from here on is an Int carrying a SqlInt32, under the same
				// set-or-non-null rule.
				param = cmd.Parameters.Add( "@FKWeekDay", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _fKWeekDaySet || ! PIn_FKWeekDay.IsNull )
                {
					param.Value = PIn_FKWeekDay;
				}
				param = cmd.Parameters.Add( "@FKTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _fKTimeIntervalSet || ! PIn_FKTimeInterval.IsNull )
                {
					param.Value = PIn_FKTimeInterval;
				}
				param = cmd.Parameters.Add( "@StartLoginDateTime", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
                if( _startLoginDateTimeSet || ! PIn_StartLoginDateTime.IsNull )
                {
					param.Value = PIn_StartLoginDateTime;
				}
				param = cmd.Parameters.Add( "@EndLoginDateTime", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
                if( _endLoginDateTimeSet || ! PIn_EndLoginDateTime.IsNull )
                {
					param.Value = PIn_EndLoginDateTime;
				}
				param = cmd.Parameters.Add( "@EMailTotalShiftDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailTotalShiftDurationSecsSet || ! PIn_EMailTotalShiftDurationSecs.IsNull )
                {
					param.Value = PIn_EMailTotalShiftDurationSecs;
				}
				param = cmd.Parameters.Add( "@EMailsThatNeededNoReplyCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsThatNeededNoReplyCntSet || ! PIn_EMailsThatNeededNoReplyCnt.IsNull )
                {
					param.Value = PIn_EMailsThatNeededNoReplyCnt;
				}
				param = cmd.Parameters.Add( "@EMailsThatRecalledFromHoldCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsThatRecalledFromHoldCntSet || ! PIn_EMailsThatRecalledFromHoldCnt.IsNull )
                {
					param.Value = PIn_EMailsThatRecalledFromHoldCnt;
				}
				param = cmd.Parameters.Add( "@EMailsThatRequeuedCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsThatRequeuedCntSet || ! PIn_EMailsThatRequeuedCnt.IsNull )
                {
					param.Value = PIn_EMailsThatRequeuedCnt;
				}
				param = cmd.Parameters.Add( "@EMailsTransferredToThisAgentCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsTransferredToThisAgentCntSet || ! PIn_EMailsTransferredToThisAgentCnt.IsNull )
                {
					param.Value = PIn_EMailsTransferredToThisAgentCnt;
				}
				// This parameter name and the one below are long and unusual, and they must match
				// the procedure's spelling character for character.
				param = cmd.Parameters.Add( "@EMailsTransferredfFromThisAgentToAnotherAgentCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsTransferredfFromThisAgentToAnotherAgentCntSet || ! PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt.IsNull )
                {
					param.Value = PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt;
				}
				param = cmd.Parameters.Add( "@EMailsTransferredfFromThisAgentToAnotherQueueCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsTransferredfFromThisAgentToAnotherQueueCntSet || ! PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt.IsNull )
                {
					param.Value = PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt;
				}
				param = cmd.Parameters.Add( "@EMailValidAccountCodeCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailValidAccountCodeCntSet || ! PIn_EMailValidAccountCodeCnt.IsNull )
                {
					param.Value = PIn_EMailValidAccountCodeCnt;
				}
				param = cmd.Parameters.Add( "@EMailValidMkBusytCodeCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailValidMkBusytCodeCntSet || ! PIn_EMailValidMkBusytCodeCnt.IsNull )
                {
					param.Value = PIn_EMailValidMkBusytCodeCnt;
				}
				param = cmd.Parameters.Add( "@AgentStateMakeBusyCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateMakeBusyCntSet || ! PIn_AgentStateMakeBusyCnt.IsNull )
                {
					param.Value = PIn_AgentStateMakeBusyCnt;
				}
				param = cmd.Parameters.Add( "@AgentStateMakeBusyDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateMakeBusyDurationSecsSet || ! PIn_AgentStateMakeBusyDurationSecs.IsNull )
                {
					param.Value = PIn_AgentStateMakeBusyDurationSecs;
				}
				param = cmd.Parameters.Add( "@AgentStateReadingEMailCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateReadingEMailCntSet || ! PIn_AgentStateReadingEMailCnt.IsNull )
                {
					param.Value = PIn_AgentStateReadingEMailCnt;
				}
				param = cmd.Parameters.Add( "@AgentStateReadingEMailDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateReadingEMailDurationSecsSet || ! PIn_AgentStateReadingEMailDurationSecs.IsNull )
                {
					param.Value = PIn_AgentStateReadingEMailDurationSecs;
				}
				param = cmd.Parameters.Add( "@AgentStateReadingEMailHoldCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateReadingEMailHoldCntSet || ! PIn_AgentStateReadingEMailHoldCnt.IsNull )
                {
					param.Value = PIn_AgentStateReadingEMailHoldCnt;
				}
				param = cmd.Parameters.Add( "@AgentStateReadingEMailHoldDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateReadingEMailHoldDurationSecsSet || ! PIn_AgentStateReadingEMailHoldDurationSecs.IsNull )
                {
					param.Value = PIn_AgentStateReadingEMailHoldDurationSecs;
				}
				param = cmd.Parameters.Add( "@AgentStateIdleDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateIdleDurationSecsSet || ! PIn_AgentStateIdleDurationSecs.IsNull )
                {
					param.Value = PIn_AgentStateIdleDurationSecs;
				}
				param = cmd.Parameters.Add( "@MaxAgentStateReadingEMailSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _maxAgentStateReadingEMailSecsSet || ! PIn_MaxAgentStateReadingEMailSecs.IsNull )
                {
					param.Value = PIn_MaxAgentStateReadingEMailSecs;
				}
				param = cmd.Parameters.Add( "@MaxAgentStateReadingEMailHoldSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _maxAgentStateReadingEMailHoldSecsSet || ! PIn_MaxAgentStateReadingEMailHoldSecs.IsNull )
                {
					param.Value = PIn_MaxAgentStateReadingEMailHoldSecs;
				}
				param = cmd.Parameters.Add( "@MaxAgentStateMkBusySecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _maxAgentStateMkBusySecsSet || ! PIn_MaxAgentStateMkBusySecs.IsNull )
                {
					param.Value = PIn_MaxAgentStateMkBusySecs;
				}
				param = cmd.Parameters.Add( "@MaxAgentStateIdleSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _maxAgentStateIdleSecsSet || ! PIn_MaxAgentStateIdleSecs.IsNull )
                {
					param.Value = PIn_MaxAgentStateIdleSecs;
				}
				param = cmd.Parameters.Add( "@AgentStateSystemMakeBusyCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateSystemMakeBusyCntSet || ! PIn_AgentStateSystemMakeBusyCnt.IsNull )
                {
					param.Value = PIn_AgentStateSystemMakeBusyCnt;
				}
				param = cmd.Parameters.Add( "@AgentStateSystemMakeBusyDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateSystemMakeBusyDurationSecsSet || ! PIn_AgentStateSystemMakeBusyDurationSecs.IsNull )
                {
					param.Value = PIn_AgentStateSystemMakeBusyDurationSecs;
				}
				param = cmd.Parameters.Add( "@MaxAgentStateSystemMkBusySecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _maxAgentStateSystemMkBusySecsSet || ! PIn_MaxAgentStateSystemMkBusySecs.IsNull )
                {
					param.Value = PIn_MaxAgentStateSystemMkBusySecs;
				}
				param = cmd.Parameters.Add( "@AgentStateRingingCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateRingingCntSet || ! PIn_AgentStateRingingCnt.IsNull )
                {
					param.Value = PIn_AgentStateRingingCnt;
				}
				param = cmd.Parameters.Add( "@AgentStateRingingDuration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _agentStateRingingDurationSet || ! PIn_AgentStateRingingDuration.IsNull )
                {
					param.Value = PIn_AgentStateRingingDuration;
				}
				param = cmd.Parameters.Add( "@EMailsCompletedCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsCompletedCntSet || ! PIn_EMailsCompletedCnt.IsNull )
                {
					param.Value = PIn_EMailsCompletedCnt;
				}
				param = cmd.Parameters.Add( "@EMailsCompletedDurationSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsCompletedDurationSecsSet || ! PIn_EMailsCompletedDurationSecs.IsNull )
                {
					param.Value = PIn_EMailsCompletedDurationSecs;
				}
				param = cmd.Parameters.Add( "@EMailsShortCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsShortCntSet || ! PIn_EMailsShortCnt.IsNull )
                {
					param.Value = PIn_EMailsShortCnt;
				}
				param = cmd.Parameters.Add( "@MaxAgentStateRingingSecs", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _maxAgentStateRingingSecsSet || ! PIn_MaxAgentStateRingingSecs.IsNull )
                {
					param.Value = PIn_MaxAgentStateRingingSecs;
				}
				param = cmd.Parameters.Add( "@EMailsJunkCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                if( _eMailsJunkCntSet || ! PIn_EMailsJunkCnt.IsNull )
                {
					param.Value = PIn_EMailsJunkCnt;
				}
				param = cmd.Parameters.Add( "@EmailsRepliedToCnt", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
                // This is the last input, so every parameter exists before the connection is
                // opened.
                if( _emailsRepliedToCntSet || ! PIn_EmailsRepliedToCnt.IsNull )
                {
					param.Value = PIn_EmailsRepliedToCnt;
				}
                // The connection is opened only after all parameters are built, so a failure while
                // building them never leaves a connection open.
                cn.Open();
                // The server's count of rows affected by the procedure's statements, which is -1
                // when counts are suppressed.
                _recordsAffected = cmd.ExecuteNonQuery();
                // Skips the cast when the run produced no return value, leaving _returnValue as it
                // was instead of throwing.
                if( returnParam.Value != null && returnParam.Value != DBNull.Value )
                {
                    // The return parameter is declared Int, so its Value arrives as a boxed int
                    // and unboxes directly.
                    _returnValue = (int)returnParam.Value;
                }
            }
            finally
            {
                // Runs whether the procedure succeeded or threw. The state check skips Close when
                // Open itself failed.
                if( cn.State == ConnectionState.Open )
                    cn.Close();
                // Once disposed, neither the connection nor the command can be reused, so the next
                // Execute builds new ones.
                cn.Dispose();
                cmd.Dispose();
            }
		}
        /// <summary>
        /// Builds a readable T-SQL batch for the same call with the values written inline. Unlike
        /// Execute, it passes every value positionally and prints each one whether set or not. It
        /// therefore matches the procedure only while the procedure declares its parameters in this
        /// same order.
        /// </summary>
        public override string ToString()
        {
            // set dateformat mdy makes SQL Server read the quoted dates below as month/day/year,
            // whatever the session's language default would be, matching the MM/dd/yyyy pattern.
            StringBuilder buff = new StringBuilder( "set dateformat mdy;exec [dbo].[proc_InsertUpdateData_EMail_AgentsLogInShifts]" );
			// A SqlGuid prints as hyphenated text, or as the word Null, which then appears inside
			// the quotes as 'Null'.
			buff.Append( string.Format( " '{0}' ,", PIn_FKAgent ) ) ;
			// The invariant culture and a fixed 24-hour pattern make the text the same on every
			// machine. For example, a time of 2:05:09 PM is written as 14:05:09 after the
			// month/day/year part.
			buff.Append( string.Format( " '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)) ) ;
			// Integers are written unquoted, so a Null SqlInt32 appears as the bare word Null,
			// which T-SQL reads as NULL.
			buff.Append( string.Format( " {0} ,", PIn_FKWeekDay ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_FKTimeInterval ) ) ;
			buff.Append( string.Format( " '{0}' ,", PIn_StartLoginDateTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)) ) ;
			buff.Append( string.Format( " '{0}' ,", PIn_EndLoginDateTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailTotalShiftDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsThatNeededNoReplyCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsThatRecalledFromHoldCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsThatRequeuedCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsTransferredToThisAgentCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailValidAccountCodeCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailValidMkBusytCodeCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateMakeBusyCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateMakeBusyDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateReadingEMailCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateReadingEMailDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateReadingEMailHoldCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateReadingEMailHoldDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateIdleDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_MaxAgentStateReadingEMailSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_MaxAgentStateReadingEMailHoldSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_MaxAgentStateMkBusySecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_MaxAgentStateIdleSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateSystemMakeBusyCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateSystemMakeBusyDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_MaxAgentStateSystemMkBusySecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateRingingCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_AgentStateRingingDuration ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsCompletedCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsCompletedDurationSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsShortCnt ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_MaxAgentStateRingingSecs ) ) ;
			buff.Append( string.Format( " {0} ,", PIn_EMailsJunkCnt ) ) ;
			// The final argument is written without a trailing comma so the exec statement ends
			// cleanly.
			buff.Append( string.Format( " {0} ", PIn_EmailsRepliedToCnt ) ) ;
            // The text is only returned; nothing here sends it to the server.
            return buff.ToString();
        }
		/// <summary>
		/// Execute
		/// </summary>
		public static void Execute( 
			string connectionString
			, System.Data.SqlTypes.SqlGuid fKAgent
			, System.Data.SqlTypes.SqlDateTime midnightStartDate
			, System.Data.SqlTypes.SqlInt32 fKWeekDay
			, System.Data.SqlTypes.SqlInt32 fKTimeInterval
			, System.Data.SqlTypes.SqlDateTime startLoginDateTime
			, System.Data.SqlTypes.SqlDateTime endLoginDateTime
			, System.Data.SqlTypes.SqlInt32 eMailTotalShiftDurationSecs
			, System.Data.SqlTypes.SqlInt32 eMailsThatNeededNoReplyCnt
			, System.Data.SqlTypes.SqlInt32 eMailsThatRecalledFromHoldCnt
			, System.Data.SqlTypes.SqlInt32 eMailsThatRequeuedCnt
			, System.Data.SqlTypes.SqlInt32 eMailsTransferredToThisAgentCnt
			, System.Data.SqlTypes.SqlInt32 eMailsTransferredfFromThisAgentToAnotherAgentCnt
			, System.Data.SqlTypes.SqlInt32 eMailsTransferredfFromThisAgentToAnotherQueueCnt
			, System.Data.SqlTypes.SqlInt32 eMailValidAccountCodeCnt
			, System.Data.SqlTypes.SqlInt32 eMailValidMkBusytCodeCnt
			, System.Data.SqlTypes.SqlInt32 agentStateMakeBusyCnt
			, System.Data.SqlTypes.SqlInt32 agentStateMakeBusyDurationSecs
			, System.Data.SqlTypes.SqlInt32 agentStateReadingEMailCnt
			, System.Data.SqlTypes.SqlInt32 agentStateReadingEMailDurationSecs
			, System.Data.SqlTypes.SqlInt32 agentStateReadingEMailHoldCnt
			, System.Data.SqlTypes.SqlInt32 agentStateReadingEMailHoldDurationSecs
			, System.Data.SqlTypes.SqlInt32 agentStateIdleDurationSecs
			, System.Data.SqlTypes.SqlInt32 maxAgentStateReadingEMailSecs
			, System.Data.SqlTypes.SqlInt32 maxAgentStateReadingEMailHoldSecs
			, System.Data.SqlTypes.SqlInt32 maxAgentStateMkBusySecs
			, System.Data.SqlTypes.SqlInt32 maxAgentStateIdleSecs
			, System.Data.SqlTypes.SqlInt32 agentStateSystemMakeBusyCnt
			, System.Data.SqlTypes.SqlInt32 agentStateSystemMakeBusyDurationSecs
			, System.Data.SqlTypes.SqlInt32 maxAgentStateSystemMkBusySecs
			, System.Data.SqlTypes.SqlInt32 agentStateRingingCnt
			, System.Data.SqlTypes.SqlInt32 agentStateRingingDuration
			, System.Data.SqlTypes.SqlInt32 eMailsCompletedCnt
			, System.Data.SqlTypes.SqlInt32 eMailsCompletedDurationSecs
			, System.Data.SqlTypes.SqlInt32 eMailsShortCnt
			, System.Data.SqlTypes.SqlInt32 maxAgentStateRingingSecs
			, System.Data.SqlTypes.SqlInt32 eMailsJunkCnt
			, System.Data.SqlTypes.SqlInt32 eMailsRepliedToCnt
			)
		{
			// Creates an instance, assigns every property from the arguments and runs it.
			// RecordsAffected and ReturnValue are lost with the instance when this method returns.
			Cmd_proc_InsertUpdateData_EMail_AgentsLogInShifts p = new Cmd_proc_InsertUpdateData_EMail_AgentsLogInShifts();
			// Replaces the string the default constructor fetched from ConnectionUtilty, so the
			// caller's connection string is the one used.
			p.ConnectionString = connectionString;
			// Every setter runs here, so every flag is raised. Unlike the instance path, no
			// parameter is ever left out of the call, and any Null argument reaches the procedure
			// as SQL NULL rather than letting its default apply.
			p.PIn_FKAgent = fKAgent; 
			p.PIn_MidnightStartDate = midnightStartDate; 
			p.PIn_FKWeekDay = fKWeekDay; 
			p.PIn_FKTimeInterval = fKTimeInterval; 
			p.PIn_StartLoginDateTime = startLoginDateTime; 
			p.PIn_EndLoginDateTime = endLoginDateTime; 
			p.PIn_EMailTotalShiftDurationSecs = eMailTotalShiftDurationSecs; 
			p.PIn_EMailsThatNeededNoReplyCnt = eMailsThatNeededNoReplyCnt; 
			p.PIn_EMailsThatRecalledFromHoldCnt = eMailsThatRecalledFromHoldCnt; 
			p.PIn_EMailsThatRequeuedCnt = eMailsThatRequeuedCnt; 
			p.PIn_EMailsTransferredToThisAgentCnt = eMailsTransferredToThisAgentCnt; 
			p.PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt = eMailsTransferredfFromThisAgentToAnotherAgentCnt; 
			p.PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt = eMailsTransferredfFromThisAgentToAnotherQueueCnt; 
			p.PIn_EMailValidAccountCodeCnt = eMailValidAccountCodeCnt; 
			p.PIn_EMailValidMkBusytCodeCnt = eMailValidMkBusytCodeCnt; 
			p.PIn_AgentStateMakeBusyCnt = agentStateMakeBusyCnt; 
			p.PIn_AgentStateMakeBusyDurationSecs = agentStateMakeBusyDurationSecs; 
			p.PIn_AgentStateReadingEMailCnt = agentStateReadingEMailCnt; 
			p.PIn_AgentStateReadingEMailDurationSecs = agentStateReadingEMailDurationSecs; 
			p.PIn_AgentStateReadingEMailHoldCnt = agentStateReadingEMailHoldCnt; 
			p.PIn_AgentStateReadingEMailHoldDurationSecs = agentStateReadingEMailHoldDurationSecs; 
			p.PIn_AgentStateIdleDurationSecs = agentStateIdleDurationSecs; 
			p.PIn_MaxAgentStateReadingEMailSecs = maxAgentStateReadingEMailSecs; 
			p.PIn_MaxAgentStateReadingEMailHoldSecs = maxAgentStateReadingEMailHoldSecs; 
			p.PIn_MaxAgentStateMkBusySecs = maxAgentStateMkBusySecs; 
			p.PIn_MaxAgentStateIdleSecs = maxAgentStateIdleSecs; 
			p.PIn_AgentStateSystemMakeBusyCnt = agentStateSystemMakeBusyCnt; 
			p.PIn_AgentStateSystemMakeBusyDurationSecs = agentStateSystemMakeBusyDurationSecs; 
			p.PIn_MaxAgentStateSystemMkBusySecs = maxAgentStateSystemMkBusySecs; 
			p.PIn_AgentStateRingingCnt = agentStateRingingCnt; 
			p.PIn_AgentStateRingingDuration = agentStateRingingDuration; 
			p.PIn_EMailsCompletedCnt = eMailsCompletedCnt; 
			p.PIn_EMailsCompletedDurationSecs = eMailsCompletedDurationSecs; 
			p.PIn_EMailsShortCnt = eMailsShortCnt; 
			p.PIn_MaxAgentStateRingingSecs = maxAgentStateRingingSecs; 
			p.PIn_EMailsJunkCnt = eMailsJunkCnt; 
			p.PIn_EmailsRepliedToCnt = eMailsRepliedToCnt; 
            // Any exception from the instance Execute passes straight to this method's caller.
            p.Execute();
		}
	}
}
