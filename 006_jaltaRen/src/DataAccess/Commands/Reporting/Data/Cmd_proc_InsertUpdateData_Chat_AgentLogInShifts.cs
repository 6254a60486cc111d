/*
 * Runs one stored procedure call with thirty input values and reads back its row count and return
 * code. A caller sets a connection string and the PIn_ properties, then calls Execute. Execute
 * builds a SqlCommand with a return-value parameter and one input parameter per property, runs it
 * as a non-query, and stores RecordsAffected and ReturnValue on the instance. Each value field is
 * paired with a flag that its setter raises, and Execute reads both to choose between sending a
 * value, sending NULL, or leaving the parameter to the procedure's default. The static Execute
 * fills a new instance and runs it, and ToString renders the same values as exec text.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Text;
	
	/// <summary>
	/// Executes the stored procedure [dbo].[proc_InsertUpdateData_Chat_AgentLogInShifts].
	/// </summary>
	public class Cmd_proc_InsertUpdateData_Chat_AgentLogInShifts
	{
        #region ExecFields
        /// <summary>
        /// Starts empty and is replaced by either constructor. It is read only when Execute creates
        /// its SqlConnection, so changing it between calls sends later calls to the new database.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Holds -1 until Execute completes. ExecuteNonQuery also reports -1 when no insert, update
        /// or delete count is produced, so -1 alone does not show whether Execute has run.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Stays 0 until a run returns a non-null code. A later run that yields no code leaves the
        /// previous value in place, so a reused instance can report an earlier call's result.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Each parameter has a value field that starts at SQL null and a flag that starts false.
        /// The flag records that the setter was called, even with a Null value, which lets Execute
        /// tell "explicitly NULL" apart from "never given".
        /// </summary>
        protected SqlGuid _fKAgent = SqlGuid.Null;
        protected bool _fKAgentSet = false;
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        protected bool _midnightStartDateSet = false;
        protected SqlInt32 _fKWeekDay = SqlInt32.Null;
        protected bool _fKWeekDaySet = false;
        protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
        protected bool _fKTimeIntervalSet = false;
        /// <summary>
        /// Like the midnight and end values, ToString needs this value to be non-null because it
        /// formats it through .Value.
        /// </summary>
        protected SqlDateTime _startLoginDateTime = SqlDateTime.Null;
        protected bool _startLoginDateTimeSet = false;
        protected SqlDateTime _endLoginDateTime = SqlDateTime.Null;
        protected bool _endLoginDateTimeSet = false;
        /// <summary>
        /// The remaining SqlInt32 pairs follow the same rule as the fields above: Null plus a false
        /// flag means the parameter is never given a value.
        /// </summary>
        protected SqlInt32 _chatTotalShiftDurationSecs = SqlInt32.Null;
        protected bool _chatTotalShiftDurationSecsSet = false;
        protected SqlInt32 _chatSessionsConnectedCnt = SqlInt32.Null;
        protected bool _chatSessionsConnectedCntSet = false;
        protected SqlInt32 _chatSessionsConnectedTotalDurationSecs = SqlInt32.Null;
        protected bool _chatSessionsConnectedTotalDurationSecsSet = false;
        protected SqlInt32 _chatSessionsThatRequeuedCnt = SqlInt32.Null;
        protected bool _chatSessionsThatRequeuedCntSet = false;
        protected SqlInt32 _chatSessionsTransferredToThisAgentCnt = SqlInt32.Null;
        protected bool _chatSessionsTransferredToThisAgentCntSet = false;
        protected SqlInt32 _chatSessionsTransferredFromThisAgentToAnotherAgentCnt = SqlInt32.Null;
        protected bool _chatSessionsTransferredFromThisAgentToAnotherAgentCntSet = false;
        protected SqlInt32 _chatSessionsTransferredFromThisAgentToAnotherQueueCnt = SqlInt32.Null;
        protected bool _chatSessionsTransferredFromThisAgentToAnotherQueueCntSet = false;
        protected SqlInt32 _chatSessionsValidAccountCodeCnt = SqlInt32.Null;
        protected bool _chatSessionsValidAccountCodeCntSet = false;
        protected SqlInt32 _chatSessionsValidMkBusytCodeCnt = SqlInt32.Null;
        protected bool _chatSessionsValidMkBusytCodeCntSet = false;
        protected SqlInt32 _agentStateMakeBusyCnt = SqlInt32.Null;
        protected bool _agentStateMakeBusyCntSet = false;
        protected SqlInt32 _agentStateMakeBusyDurationSecs = SqlInt32.Null;
        protected bool _agentStateMakeBusyDurationSecsSet = false;
        protected SqlInt32 _agentStateChatConnectedCnt = SqlInt32.Null;
        protected bool _agentStateChatConnectedCntSet = false;
        protected SqlInt32 _agentStateChatConnectedDurationSecs = SqlInt32.Null;
        protected bool _agentStateChatConnectedDurationSecsSet = false;
        protected SqlInt32 _agentStateIdleDurationSecs = SqlInt32.Null;
        protected bool _agentStateIdleDurationSecsSet = false;
        protected SqlInt32 _maxAgentStateChatConnectedSecs = SqlInt32.Null;
        protected bool _maxAgentStateChatConnectedSecsSet = false;
        protected SqlInt32 _maxAgentStateMkBusySecs = SqlInt32.Null;
        protected bool _maxAgentStateMkBusySecsSet = false;
        protected SqlInt32 _maxAgentStateIdleSecs = SqlInt32.Null;
        protected bool _maxAgentStateIdleSecsSet = false;
        protected SqlInt32 _maxAgentStateRingingSecs = SqlInt32.Null;
        protected bool _maxAgentStateRingingSecsSet = false;
        protected SqlInt32 _agentStateSystemMakeBusyCnt = SqlInt32.Null;
        protected bool _agentStateSystemMakeBusyCntSet = false;
        protected SqlInt32 _agentStateSystemMakeBusyDurationSecs = SqlInt32.Null;
        protected bool _agentStateSystemMakeBusyDurationSecsSet = false;
        protected SqlInt32 _maxAgentStateSystemMkBusySecs = SqlInt32.Null;
        protected bool _maxAgentStateSystemMkBusySecsSet = false;
        protected SqlInt32 _agentStateChatShortConnectedCnt = SqlInt32.Null;
        protected bool _agentStateChatShortConnectedCntSet = false;
        protected SqlInt32 _agentStateRingingCnt = SqlInt32.Null;
        protected bool _agentStateRingingCntSet = false;
        /// <summary>
        /// This is the one ringing field whose name has no Secs suffix. It is passed through as
        /// given, with no conversion.
        /// </summary>
        protected SqlInt32 _agentStateRingingDuration = SqlInt32.Null;
        protected bool _agentStateRingingDurationSet = false;
		#endregion

		#region Constructors

		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString at construction
		/// time. The static Execute uses this constructor and then overwrites the string through
		/// its object initializer.
		/// </summary>
		public Cmd_proc_InsertUpdateData_Chat_AgentLogInShifts()
		{
			ConnectionString = ConnectionUtilty.GetConnectionString();
		}

        /// <summary>
        /// Stores the string as given, with no check. A null, empty or malformed string only fails
        /// once Execute creates or opens the connection.
        /// </summary>
        public Cmd_proc_InsertUpdateData_Chat_AgentLogInShifts(string connectionString)
        {
            ConnectionString = connectionString;
        }

		#endregion

		#region Public Properties

		/// <summary>
		/// Get/Set Property ConnectionString. 
		/// </summary>
		public string ConnectionString 
		{
			// Returns whatever was last assigned. Execute reads this when it builds its
			// connection, not when the property is set.
			get { return _connectionString; }
			// This setter raises no flag, unlike the parameter properties, because the connection
			// string is always used.
			set { _connectionString = value;}
		}

		/// <summary>
		/// Returns the return value from the stored procedure.
		/// </summary>
		public int ReturnValue
		{
			// Read-only to callers. It changes only inside Execute, and only when the procedure
			// produced a non-null return code.
			get { return _returnValue; }
		}

		/// <summary>
		/// The number of records affected by the procedure is set after the procedure executes.
		/// </summary>
		public int RecordsAffected
		{
			// Read-only to callers. It is overwritten by every successful Execute with the count
			// from ExecuteNonQuery.
			get { return _recordsAffected; }
		}

        /// <summary>
        /// Gets or sets parameter @FKAgent.
        /// </summary>
        public SqlGuid PIn_FKAgent
        {
            // Returns the stored SqlGuid as it is. This is SqlGuid.Null if the setter was never
            // called.
            get
            {
                return _fKAgent;
            }

            // Assigning any value, including SqlGuid.Null, marks the parameter as supplied.
            // Execute will then attach the value, so a Null assignment sends NULL rather than
            // leaving the parameter unset.
            set
            {
                _fKAgent = value;
                // The flag is never cleared once raised. After it is set, the parameter is always
                // sent on later Execute calls on this instance.
                _fKAgentSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @MidnightStartDate.
        /// </summary>
        public SqlDateTime PIn_MidnightStartDate
        {
            get
            {
                return _midnightStartDate;
            }

            // Assigning SqlDateTime.Null here still raises the flag. @MidnightStartDate is then
            // sent as NULL, and ToString will fail on this value.
            set
            {
                _midnightStartDate = value;
                _midnightStartDateSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @FKWeekDay.
        /// </summary>
        public SqlInt32 PIn_FKWeekDay
        {
            get
            {
                return _fKWeekDay;
            }

            // SqlInt32 can carry any 32-bit value or Null. Nothing here checks that the number is
            // a valid key for @FKWeekDay.
            set
            {
                _fKWeekDay = value;
                _fKWeekDaySet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @FKTimeInterval.
        /// </summary>
        public SqlInt32 PIn_FKTimeInterval
        {
            get
            {
                return _fKTimeInterval;
            }

            set
            {
                _fKTimeInterval = value;
                _fKTimeIntervalSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @StartLoginDateTime.
        /// </summary>
        public SqlDateTime PIn_StartLoginDateTime
        {
            get
            {
                return _startLoginDateTime;
            }

            // The start and end login values are stored independently. No ordering between them is
            // checked before they reach the procedure.
            set
            {
                _startLoginDateTime = value;
                _startLoginDateTimeSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @EndLoginDateTime.
        /// </summary>
        public SqlDateTime PIn_EndLoginDateTime
        {
            get
            {
                return _endLoginDateTime;
            }

            set
            {
                _endLoginDateTime = value;
                _endLoginDateTimeSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatTotalShiftDurationSecs.
        /// </summary>
        public SqlInt32 PIn_ChatTotalShiftDurationSecs
        {
            get
            {
                return _chatTotalShiftDurationSecs;
            }

            // Every count and duration setter below works the same way: store the value, raise the
            // flag. No value is range-checked, so negative numbers are passed through unchanged.
            set
            {
                _chatTotalShiftDurationSecs = value;
                _chatTotalShiftDurationSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsConnectedCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsConnectedCnt
        {
            get
            {
                return _chatSessionsConnectedCnt;
            }

            set
            {
                _chatSessionsConnectedCnt = value;
                _chatSessionsConnectedCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsConnectedTotalDurationSecs.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsConnectedTotalDurationSecs
        {
            get
            {
                return _chatSessionsConnectedTotalDurationSecs;
            }

            set
            {
                _chatSessionsConnectedTotalDurationSecs = value;
                _chatSessionsConnectedTotalDurationSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsThatRequeuedCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsThatRequeuedCnt
        {
            get
            {
                return _chatSessionsThatRequeuedCnt;
            }

            set
            {
                _chatSessionsThatRequeuedCnt = value;
                _chatSessionsThatRequeuedCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsTransferredToThisAgentCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsTransferredToThisAgentCnt
        {
            get
            {
                return _chatSessionsTransferredToThisAgentCnt;
            }

            set
            {
                _chatSessionsTransferredToThisAgentCnt = value;
                _chatSessionsTransferredToThisAgentCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsTransferredFromThisAgentToAnotherAgentCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt
        {
            get
            {
                return _chatSessionsTransferredFromThisAgentToAnotherAgentCnt;
            }

            set
            {
                _chatSessionsTransferredFromThisAgentToAnotherAgentCnt = value;
                _chatSessionsTransferredFromThisAgentToAnotherAgentCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsTransferredFromThisAgentToAnotherQueueCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt
        {
            get
            {
                return _chatSessionsTransferredFromThisAgentToAnotherQueueCnt;
            }

            set
            {
                _chatSessionsTransferredFromThisAgentToAnotherQueueCnt = value;
                _chatSessionsTransferredFromThisAgentToAnotherQueueCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsValidAccountCodeCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsValidAccountCodeCnt
        {
            get
            {
                return _chatSessionsValidAccountCodeCnt;
            }

            set
            {
                _chatSessionsValidAccountCodeCnt = value;
                _chatSessionsValidAccountCodeCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @ChatSessionsValidMkBusytCodeCnt.
        /// </summary>
        public SqlInt32 PIn_ChatSessionsValidMkBusytCodeCnt
        {
            get
            {
                return _chatSessionsValidMkBusytCodeCnt;
            }

            // The Mk/Busyt spelling must stay as it is. Execute uses the parameter name
            // @ChatSessionsValidMkBusytCodeCnt, which must match the procedure's declaration.
            set
            {
                _chatSessionsValidMkBusytCodeCnt = value;
                _chatSessionsValidMkBusytCodeCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateMakeBusyCnt.
        /// </summary>
        public SqlInt32 PIn_AgentStateMakeBusyCnt
        {
            get
            {
                return _agentStateMakeBusyCnt;
            }

            set
            {
                _agentStateMakeBusyCnt = value;
                _agentStateMakeBusyCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateMakeBusyDurationSecs.
        /// </summary>
        public SqlInt32 PIn_AgentStateMakeBusyDurationSecs
        {
            get
            {
                return _agentStateMakeBusyDurationSecs;
            }

            set
            {
                _agentStateMakeBusyDurationSecs = value;
                _agentStateMakeBusyDurationSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateChatConnectedCnt.
        /// </summary>
        public SqlInt32 PIn_AgentStateChatConnectedCnt
        {
            get
            {
                return _agentStateChatConnectedCnt;
            }

            set
            {
                _agentStateChatConnectedCnt = value;
                _agentStateChatConnectedCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateChatConnectedDurationSecs.
        /// </summary>
        public SqlInt32 PIn_AgentStateChatConnectedDurationSecs
        {
            get
            {
                return _agentStateChatConnectedDurationSecs;
            }

            set
            {
                _agentStateChatConnectedDurationSecs = value;
                _agentStateChatConnectedDurationSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateIdleDurationSecs.
        /// </summary>
        public SqlInt32 PIn_AgentStateIdleDurationSecs
        {
            get
            {
                return _agentStateIdleDurationSecs;
            }

            set
            {
                _agentStateIdleDurationSecs = value;
                _agentStateIdleDurationSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @MaxAgentStateChatConnectedSecs.
        /// </summary>
        public SqlInt32 PIn_MaxAgentStateChatConnectedSecs
        {
            get
            {
                return _maxAgentStateChatConnectedSecs;
            }

            set
            {
                _maxAgentStateChatConnectedSecs = value;
                _maxAgentStateChatConnectedSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @MaxAgentStateMkBusySecs.
        /// </summary>
        public SqlInt32 PIn_MaxAgentStateMkBusySecs
        {
            get
            {
                return _maxAgentStateMkBusySecs;
            }

            set
            {
                _maxAgentStateMkBusySecs = value;
                _maxAgentStateMkBusySecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @MaxAgentStateIdleSecs.
        /// </summary>
        public SqlInt32 PIn_MaxAgentStateIdleSecs
        {
            get
            {
                return _maxAgentStateIdleSecs;
            }

            set
            {
                _maxAgentStateIdleSecs = value;
                _maxAgentStateIdleSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @MaxAgentStateRingingSecs.
        /// </summary>
        public SqlInt32 PIn_MaxAgentStateRingingSecs
        {
            get
            {
                return _maxAgentStateRingingSecs;
            }

            set
            {
                _maxAgentStateRingingSecs = value;
                _maxAgentStateRingingSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateSystemMakeBusyCnt.
        /// </summary>
        public SqlInt32 PIn_AgentStateSystemMakeBusyCnt
        {
            get
            {
                return _agentStateSystemMakeBusyCnt;
            }

            set
            {
                _agentStateSystemMakeBusyCnt = value;
                _agentStateSystemMakeBusyCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateSystemMakeBusyDurationSecs.
        /// </summary>
        public SqlInt32 PIn_AgentStateSystemMakeBusyDurationSecs
        {
            get
            {
                return _agentStateSystemMakeBusyDurationSecs;
            }

            set
            {
                _agentStateSystemMakeBusyDurationSecs = value;
                _agentStateSystemMakeBusyDurationSecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @MaxAgentStateSystemMkBusySecs.
        /// </summary>
        public SqlInt32 PIn_MaxAgentStateSystemMkBusySecs
        {
            get
            {
                return _maxAgentStateSystemMkBusySecs;
            }

            set
            {
                _maxAgentStateSystemMkBusySecs = value;
                _maxAgentStateSystemMkBusySecsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateChatShortConnectedCnt.
        /// </summary>
        public SqlInt32 PIn_AgentStateChatShortConnectedCnt
        {
            get
            {
                return _agentStateChatShortConnectedCnt;
            }

            set
            {
                _agentStateChatShortConnectedCnt = value;
                _agentStateChatShortConnectedCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateRingingCnt.
        /// </summary>
        public SqlInt32 PIn_AgentStateRingingCnt
        {
            get
            {
                return _agentStateRingingCnt;
            }

            set
            {
                _agentStateRingingCnt = value;
                _agentStateRingingCntSet = true;
            }
        }

        /// <summary>
        /// Gets or sets parameter @AgentStateRingingDuration.
        /// </summary>
        public SqlInt32 PIn_AgentStateRingingDuration
        {
            get
            {
                return _agentStateRingingDuration;
            }

            // This is the last setter. The static Execute assigns it last, but order does not
            // matter because each setter touches only its own pair of fields.
            set
            {
                _agentStateRingingDuration = value;
                _agentStateRingingDurationSet = true;
            }
        }

		#endregion

		#region Execute

		/// <summary>
		/// Execute the command [dbo].[proc_InsertUpdateData_Chat_AgentLogInShifts].
		/// </summary>
		/// <returns>No value is returned from this command.</returns>
		public virtual void Execute()
		{
			// The command, connection and parameter handles are declared up front so the finally
			// block can reach cmd and con.
			SqlCommand cmd;
			SqlConnection con;
			SqlParameter param;
			SqlParameter returnValueParam;

			// Both objects are created before the try block so the finally block can always
			// dispose them. SqlConnection parses the string here, so a malformed string throws at
			// this point.
			cmd = new SqlCommand();
			con = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = con;
				// The bracketed, schema-qualified name is sent as the command text. Renaming the
				// procedure on the server requires changing this string and the one in ToString.
				cmd.CommandText = "[dbo].[proc_InsertUpdateData_Chat_AgentLogInShifts]";
				// With StoredProcedure, parameters are bound by their names, so the order of the
				// Add calls below does not affect Execute. It only mirrors the positional order
				// that ToString relies on.
				cmd.CommandType = CommandType.StoredProcedure;

				// This parameter receives the procedure's integer return code after execution.
				// Only the direction matters, not the name, for a ReturnValue parameter.
				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				// UniqueIdentifier matches the SqlGuid carried by PIn_FKAgent.
				param = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
                param.Direction = ParameterDirection.Input;
                // The parameter gets a value if the setter ran or the field is non-null. The
                // second test covers a derived class that writes the protected field directly
                // without raising the flag. If neither holds, Value stays null, and ADO.NET omits
                // the parameter, so the procedure's default applies or the call fails if the
                // parameter has none.
                if (_fKAgentSet || (PIn_FKAgent.IsNull == false))
                {
                    // An SqlGuid.Null assigned here is sent as database NULL, which differs from
                    // leaving Value null as in the skipped branch.
                    param.Value = PIn_FKAgent;
                }

                // SqlDbType.DateTime and SqlDateTime share the same supported range, so any
                // non-null SqlDateTime fits this parameter.
                param = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                if (_midnightStartDateSet || (PIn_MidnightStartDate.IsNull == false))
                {
                    param.Value = PIn_MidnightStartDate;
                }

                // Every Int parameter here is 32-bit, matching SqlInt32. The value passes to the
                // server without narrowing.
                param = cmd.Parameters.Add("@FKWeekDay", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_fKWeekDaySet || (PIn_FKWeekDay.IsNull == false))
                {
                    param.Value = PIn_FKWeekDay;
                }

                param = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_fKTimeIntervalSet || (PIn_FKTimeInterval.IsNull == false))
                {
                    param.Value = PIn_FKTimeInterval;
                }

                // The start and end login values use the same set-or-non-null rule. An unset one
                // is omitted rather than sent as NULL.
                param = cmd.Parameters.Add("@StartLoginDateTime", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                if (_startLoginDateTimeSet || (PIn_StartLoginDateTime.IsNull == false))
                {
                    param.Value = PIn_StartLoginDateTime;
                }

                param = cmd.Parameters.Add("@EndLoginDateTime", SqlDbType.DateTime);
                param.Direction = ParameterDirection.Input;
                if (_endLoginDateTimeSet || (PIn_EndLoginDateTime.IsNull == false))
                {
                    param.Value = PIn_EndLoginDateTime;
                }

                // From here on, each Int block repeats the pattern above: add by name, mark as
                // input, and attach the value only if it was set or is non-null.
                param = cmd.Parameters.Add("@ChatTotalShiftDurationSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatTotalShiftDurationSecsSet || (PIn_ChatTotalShiftDurationSecs.IsNull == false))
                {
                    param.Value = PIn_ChatTotalShiftDurationSecs;
                }

                param = cmd.Parameters.Add("@ChatSessionsConnectedCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsConnectedCntSet || (PIn_ChatSessionsConnectedCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsConnectedCnt;
                }

                param = cmd.Parameters.Add("@ChatSessionsConnectedTotalDurationSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsConnectedTotalDurationSecsSet || (PIn_ChatSessionsConnectedTotalDurationSecs.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsConnectedTotalDurationSecs;
                }

                param = cmd.Parameters.Add("@ChatSessionsThatRequeuedCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsThatRequeuedCntSet || (PIn_ChatSessionsThatRequeuedCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsThatRequeuedCnt;
                }

                param = cmd.Parameters.Add("@ChatSessionsTransferredToThisAgentCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsTransferredToThisAgentCntSet || (PIn_ChatSessionsTransferredToThisAgentCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsTransferredToThisAgentCnt;
                }

                // Long parameter names like this one must match the procedure's declaration
                // exactly. A mismatch surfaces as a server error only when ExecuteNonQuery runs.
                param = cmd.Parameters.Add("@ChatSessionsTransferredFromThisAgentToAnotherAgentCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsTransferredFromThisAgentToAnotherAgentCntSet || (PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt;
                }

                param = cmd.Parameters.Add("@ChatSessionsTransferredFromThisAgentToAnotherQueueCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsTransferredFromThisAgentToAnotherQueueCntSet || (PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt;
                }

                param = cmd.Parameters.Add("@ChatSessionsValidAccountCodeCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsValidAccountCodeCntSet || (PIn_ChatSessionsValidAccountCodeCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsValidAccountCodeCnt;
                }

                // This name keeps the same Mk/Busyt spelling as its property. Correcting only one
                // side would break the binding.
                param = cmd.Parameters.Add("@ChatSessionsValidMkBusytCodeCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_chatSessionsValidMkBusytCodeCntSet || (PIn_ChatSessionsValidMkBusytCodeCnt.IsNull == false))
                {
                    param.Value = PIn_ChatSessionsValidMkBusytCodeCnt;
                }

                param = cmd.Parameters.Add("@AgentStateMakeBusyCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateMakeBusyCntSet || (PIn_AgentStateMakeBusyCnt.IsNull == false))
                {
                    param.Value = PIn_AgentStateMakeBusyCnt;
                }

                param = cmd.Parameters.Add("@AgentStateMakeBusyDurationSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateMakeBusyDurationSecsSet || (PIn_AgentStateMakeBusyDurationSecs.IsNull == false))
                {
                    param.Value = PIn_AgentStateMakeBusyDurationSecs;
                }

                param = cmd.Parameters.Add("@AgentStateChatConnectedCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateChatConnectedCntSet || (PIn_AgentStateChatConnectedCnt.IsNull == false))
                {
                    param.Value = PIn_AgentStateChatConnectedCnt;
                }

                param = cmd.Parameters.Add("@AgentStateChatConnectedDurationSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateChatConnectedDurationSecsSet || (PIn_AgentStateChatConnectedDurationSecs.IsNull == false))
                {
                    param.Value = PIn_AgentStateChatConnectedDurationSecs;
                }

                param = cmd.Parameters.Add("@AgentStateIdleDurationSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateIdleDurationSecsSet || (PIn_AgentStateIdleDurationSecs.IsNull == false))
                {
                    param.Value = PIn_AgentStateIdleDurationSecs;
                }

                // The four Max parameters pass through as given. No relation to the matching
                // duration totals is checked here.
                param = cmd.Parameters.Add("@MaxAgentStateChatConnectedSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_maxAgentStateChatConnectedSecsSet || (PIn_MaxAgentStateChatConnectedSecs.IsNull == false))
                {
                    param.Value = PIn_MaxAgentStateChatConnectedSecs;
                }

                param = cmd.Parameters.Add("@MaxAgentStateMkBusySecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_maxAgentStateMkBusySecsSet || (PIn_MaxAgentStateMkBusySecs.IsNull == false))
                {
                    param.Value = PIn_MaxAgentStateMkBusySecs;
                }

                param = cmd.Parameters.Add("@MaxAgentStateIdleSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_maxAgentStateIdleSecsSet || (PIn_MaxAgentStateIdleSecs.IsNull == false))
                {
                    param.Value = PIn_MaxAgentStateIdleSecs;
                }

                param = cmd.Parameters.Add("@MaxAgentStateRingingSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_maxAgentStateRingingSecsSet || (PIn_MaxAgentStateRingingSecs.IsNull == false))
                {
                    param.Value = PIn_MaxAgentStateRingingSecs;
                }

                // The system make-busy trio follows the same set-or-non-null rule, so each can be
                // omitted independently of the others.
                param = cmd.Parameters.Add("@AgentStateSystemMakeBusyCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateSystemMakeBusyCntSet || (PIn_AgentStateSystemMakeBusyCnt.IsNull == false))
                {
                    param.Value = PIn_AgentStateSystemMakeBusyCnt;
                }

                param = cmd.Parameters.Add("@AgentStateSystemMakeBusyDurationSecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateSystemMakeBusyDurationSecsSet || (PIn_AgentStateSystemMakeBusyDurationSecs.IsNull == false))
                {
                    param.Value = PIn_AgentStateSystemMakeBusyDurationSecs;
                }

                param = cmd.Parameters.Add("@MaxAgentStateSystemMkBusySecs", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_maxAgentStateSystemMkBusySecsSet || (PIn_MaxAgentStateSystemMkBusySecs.IsNull == false))
                {
                    param.Value = PIn_MaxAgentStateSystemMkBusySecs;
                }

                param = cmd.Parameters.Add("@AgentStateChatShortConnectedCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateChatShortConnectedCntSet || (PIn_AgentStateChatShortConnectedCnt.IsNull == false))
                {
                    param.Value = PIn_AgentStateChatShortConnectedCnt;
                }

                param = cmd.Parameters.Add("@AgentStateRingingCnt", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateRingingCntSet || (PIn_AgentStateRingingCnt.IsNull == false))
                {
                    param.Value = PIn_AgentStateRingingCnt;
                }

                // This is the last input parameter. Its position matches the last argument
                // ToString writes, which has no trailing comma.
                param = cmd.Parameters.Add("@AgentStateRingingDuration", SqlDbType.Int);
                param.Direction = ParameterDirection.Input;
                if (_agentStateRingingDurationSet || (PIn_AgentStateRingingDuration.IsNull == false))
                {
                    param.Value = PIn_AgentStateRingingDuration;
                }

                // The connection opens only after all parameters are built, so an error while
                // building them never holds an open connection.
                con.Open();
				// The procedure runs here. Any result sets it emits are discarded, and the count
				// reflects rows touched by its insert, update or delete statements, or -1 if there
				// were none. Server errors are raised as exceptions and pass to the caller.
				_recordsAffected = cmd.ExecuteNonQuery();

				// The return value is filled in once ExecuteNonQuery completes. It is checked for
				// both null and DBNull before the cast so that a missing code leaves _returnValue
				// unchanged.
				if ((returnValueParam.Value != null) && (returnValueParam.Value != DBNull.Value))
				{
					// The unboxing cast assumes the ReturnValue parameter holds an Int32, as
					// declared with SqlDbType.Int when it was added.
					_returnValue = (int)returnValueParam.Value;
				}

			}
			finally
			{
				// There is no catch clause, so any exception from Open or ExecuteNonQuery still
				// reaches the caller after this cleanup. The state check avoids closing a
				// connection that never opened.
				if (con.State == ConnectionState.Open) con.Close();
				// The connection is disposed on every path, so one instance can run Execute
				// repeatedly, each time with a new connection.
				con.Dispose();
				// The command is disposed last. Its parameters are rebuilt on each Execute, so
				// nothing carries over between runs except the two result fields.
				cmd.Dispose();
			}
		}
		#endregion

		#region ToString

		/// <summary>
        /// Generates a SQL call to the procedure - use for debugging purposes only!
        /// </summary>
        /// <returns>SQL statement</returns>
        public override string ToString()
        {
			// Setting mdy makes the MM/dd/yyyy text below parse as month-day-year, whatever the
			// server's date format setting is.
			var sb = new StringBuilder("set dateformat mdy;");
			// The exec text uses positional arguments, so it is correct only while the appends
			// below follow the procedure's declared parameter order.
			sb.Append("exec [dbo].[proc_InsertUpdateData_Chat_AgentLogInShifts]");

			// The guid is quoted because a uniqueidentifier literal must be a string. Formatting
			// goes through SqlGuid's ToString.
			sb.Append(string.Format(" '{0}' ,", PIn_FKAgent));
			// The .Value call requires a non-null value. InvariantCulture keeps the '/' and ':'
			// separators fixed, whatever the thread's culture is.
			sb.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// Integers are written unquoted. A Null SqlInt32 prints as Null, which T-SQL reads as
			// the NULL keyword. Unlike Execute, this prints never-set parameters as NULL instead
			// of omitting them, so the text can differ from the real call when the procedure
			// defines defaults.
			sb.Append(string.Format(" {0} ,", PIn_FKWeekDay));
			sb.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			// The start value has the same non-null precondition and fixed format as the midnight
			// value.
			sb.Append(string.Format(" '{0}' ,", PIn_StartLoginDateTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// The end value also goes through .Value, so all three date parameters must be set to
			// non-null values before calling ToString.
			sb.Append(string.Format(" '{0}' ,", PIn_EndLoginDateTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// Each count and duration is appended with a trailing comma, since each one is
			// followed by another argument.
			sb.Append(string.Format(" {0} ,", PIn_ChatTotalShiftDurationSecs));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedCnt));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedTotalDurationSecs));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsThatRequeuedCnt));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredToThisAgentCnt));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsValidAccountCodeCnt));
			sb.Append(string.Format(" {0} ,", PIn_ChatSessionsValidMkBusytCodeCnt));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateMakeBusyCnt));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateMakeBusyDurationSecs));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateChatConnectedCnt));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateChatConnectedDurationSecs));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateIdleDurationSecs));
			// The four Max values are appended in the same relative order used when the parameters
			// are added in Execute.
			sb.Append(string.Format(" {0} ,", PIn_MaxAgentStateChatConnectedSecs));
			sb.Append(string.Format(" {0} ,", PIn_MaxAgentStateMkBusySecs));
			sb.Append(string.Format(" {0} ,", PIn_MaxAgentStateIdleSecs));
			sb.Append(string.Format(" {0} ,", PIn_MaxAgentStateRingingSecs));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateSystemMakeBusyCnt));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateSystemMakeBusyDurationSecs));
			sb.Append(string.Format(" {0} ,", PIn_MaxAgentStateSystemMkBusySecs));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateChatShortConnectedCnt));
			sb.Append(string.Format(" {0} ,", PIn_AgentStateRingingCnt));
			// The final argument omits the comma so the generated exec statement stays
			// syntactically valid.
			sb.Append(string.Format(" {0} ", PIn_AgentStateRingingDuration));
			// Returns the text without running anything, and no instance state is changed.
			return sb.ToString();
		}
		#endregion

		#region Static Execute

		/// <summary>
		/// Executes the procedure [dbo].[proc_InsertUpdateData_Chat_AgentLogInShifts]
		/// </summary>
        /// <param name="connectionString">The database to use</param>
		/// <param name="fKAgent">A value for the parameter @FKAgent</param>
		/// <param name="midnightStartDate">A value for the parameter @MidnightStartDate</param>
		/// <param name="fKWeekDay">A value for the parameter @FKWeekDay</param>
		/// <param name="fKTimeInterval">A value for the parameter @FKTimeInterval</param>
		/// <param name="startLoginDateTime">A value for the parameter @StartLoginDateTime</param>
		/// <param name="endLoginDateTime">A value for the parameter @EndLoginDateTime</param>
		/// <param name="chatTotalShiftDurationSecs">A value for the parameter @ChatTotalShiftDurationSecs</param>
		/// <param name="chatSessionsConnectedCnt">A value for the parameter @ChatSessionsConnectedCnt</param>
		/// <param name="chatSessionsConnectedTotalDurationSecs">A value for the parameter @ChatSessionsConnectedTotalDurationSecs</param>
		/// <param name="chatSessionsThatRequeuedCnt">A value for the parameter @ChatSessionsThatRequeuedCnt</param>
		/// <param name="chatSessionsTransferredToThisAgentCnt">A value for the parameter @ChatSessionsTransferredToThisAgentCnt</param>
		/// <param name="chatSessionsTransferredFromThisAgentToAnotherAgentCnt">A value for the parameter @ChatSessionsTransferredFromThisAgentToAnotherAgentCnt</param>
		/// <param name="chatSessionsTransferredFromThisAgentToAnotherQueueCnt">A value for the parameter @ChatSessionsTransferredFromThisAgentToAnotherQueueCnt</param>
		/// <param name="chatSessionsValidAccountCodeCnt">A value for the parameter @ChatSessionsValidAccountCodeCnt</param>
		/// <param name="chatSessionsValidMkBusytCodeCnt">A value for the parameter @ChatSessionsValidMkBusytCodeCnt</param>
		/// <param name="agentStateMakeBusyCnt">A value for the parameter @AgentStateMakeBusyCnt</param>
		/// <param name="agentStateMakeBusyDurationSecs">A value for the parameter @AgentStateMakeBusyDurationSecs</param>
		/// <param name="agentStateChatConnectedCnt">A value for the parameter @AgentStateChatConnectedCnt</param>
		/// <param name="agentStateChatConnectedDurationSecs">A value for the parameter @AgentStateChatConnectedDurationSecs</param>
		/// <param name="agentStateIdleDurationSecs">A value for the parameter @AgentStateIdleDurationSecs</param>
		/// <param name="maxAgentStateChatConnectedSecs">A value for the parameter @MaxAgentStateChatConnectedSecs</param>
		/// <param name="maxAgentStateMkBusySecs">A value for the parameter @MaxAgentStateMkBusySecs</param>
		/// <param name="maxAgentStateIdleSecs">A value for the parameter @MaxAgentStateIdleSecs</param>
		/// <param name="maxAgentStateRingingSecs">A value for the parameter @MaxAgentStateRingingSecs</param>
		/// <param name="agentStateSystemMakeBusyCnt">A value for the parameter @AgentStateSystemMakeBusyCnt</param>
		/// <param name="agentStateSystemMakeBusyDurationSecs">A value for the parameter @AgentStateSystemMakeBusyDurationSecs</param>
		/// <param name="maxAgentStateSystemMkBusySecs">A value for the parameter @MaxAgentStateSystemMkBusySecs</param>
		/// <param name="agentStateChatShortConnectedCnt">A value for the parameter @AgentStateChatShortConnectedCnt</param>
		/// <param name="agentStateRingingCnt">A value for the parameter @AgentStateRingingCnt</param>
		/// <param name="agentStateRingingDuration">A value for the parameter @AgentStateRingingDuration</param>
		/// <returns>No value is returned from this command.</returns>
		public static void Execute(string connectionString, SqlGuid fKAgent, SqlDateTime midnightStartDate, SqlInt32 fKWeekDay, SqlInt32 fKTimeInterval, SqlDateTime startLoginDateTime, SqlDateTime endLoginDateTime, SqlInt32 chatTotalShiftDurationSecs, SqlInt32 chatSessionsConnectedCnt, SqlInt32 chatSessionsConnectedTotalDurationSecs, SqlInt32 chatSessionsThatRequeuedCnt, SqlInt32 chatSessionsTransferredToThisAgentCnt, SqlInt32 chatSessionsTransferredFromThisAgentToAnotherAgentCnt, SqlInt32 chatSessionsTransferredFromThisAgentToAnotherQueueCnt, SqlInt32 chatSessionsValidAccountCodeCnt, SqlInt32 chatSessionsValidMkBusytCodeCnt, SqlInt32 agentStateMakeBusyCnt, SqlInt32 agentStateMakeBusyDurationSecs, SqlInt32 agentStateChatConnectedCnt, SqlInt32 agentStateChatConnectedDurationSecs, SqlInt32 agentStateIdleDurationSecs, SqlInt32 maxAgentStateChatConnectedSecs, SqlInt32 maxAgentStateMkBusySecs, SqlInt32 maxAgentStateIdleSecs, SqlInt32 maxAgentStateRingingSecs, SqlInt32 agentStateSystemMakeBusyCnt, SqlInt32 agentStateSystemMakeBusyDurationSecs, SqlInt32 maxAgentStateSystemMkBusySecs, SqlInt32 agentStateChatShortConnectedCnt, SqlInt32 agentStateRingingCnt, SqlInt32 agentStateRingingDuration)
		{
			// The default constructor runs first and fetches a connection string, which the
			// initializer then replaces. Because every property setter runs, all flags end up
			// true, so every parameter is sent, with Null arguments sent as NULL. The procedure's
			// defaults are never used on this path.
			var command = new Cmd_proc_InsertUpdateData_Chat_AgentLogInShifts
				{
					ConnectionString = connectionString,
					PIn_FKAgent = fKAgent,
					PIn_MidnightStartDate = midnightStartDate,
					PIn_FKWeekDay = fKWeekDay,
					PIn_FKTimeInterval = fKTimeInterval,
					PIn_StartLoginDateTime = startLoginDateTime,
					PIn_EndLoginDateTime = endLoginDateTime,
					PIn_ChatTotalShiftDurationSecs = chatTotalShiftDurationSecs,
					PIn_ChatSessionsConnectedCnt = chatSessionsConnectedCnt,
					PIn_ChatSessionsConnectedTotalDurationSecs = chatSessionsConnectedTotalDurationSecs,
					PIn_ChatSessionsThatRequeuedCnt = chatSessionsThatRequeuedCnt,
					PIn_ChatSessionsTransferredToThisAgentCnt = chatSessionsTransferredToThisAgentCnt,
					PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt = chatSessionsTransferredFromThisAgentToAnotherAgentCnt,
					PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt = chatSessionsTransferredFromThisAgentToAnotherQueueCnt,
					PIn_ChatSessionsValidAccountCodeCnt = chatSessionsValidAccountCodeCnt,
					PIn_ChatSessionsValidMkBusytCodeCnt = chatSessionsValidMkBusytCodeCnt,
					PIn_AgentStateMakeBusyCnt = agentStateMakeBusyCnt,
					PIn_AgentStateMakeBusyDurationSecs = agentStateMakeBusyDurationSecs,
					PIn_AgentStateChatConnectedCnt = agentStateChatConnectedCnt,
					PIn_AgentStateChatConnectedDurationSecs = agentStateChatConnectedDurationSecs,
					PIn_AgentStateIdleDurationSecs = agentStateIdleDurationSecs,
					PIn_MaxAgentStateChatConnectedSecs = maxAgentStateChatConnectedSecs,
					PIn_MaxAgentStateMkBusySecs = maxAgentStateMkBusySecs,
					PIn_MaxAgentStateIdleSecs = maxAgentStateIdleSecs,
					PIn_MaxAgentStateRingingSecs = maxAgentStateRingingSecs,
					PIn_AgentStateSystemMakeBusyCnt = agentStateSystemMakeBusyCnt,
					PIn_AgentStateSystemMakeBusyDurationSecs = agentStateSystemMakeBusyDurationSecs,
					PIn_MaxAgentStateSystemMkBusySecs = maxAgentStateSystemMkBusySecs,
					PIn_AgentStateChatShortConnectedCnt = agentStateChatShortConnectedCnt,
					PIn_AgentStateRingingCnt = agentStateRingingCnt,
					PIn_AgentStateRingingDuration = agentStateRingingDuration,
				};
            // Exceptions from the instance Execute propagate to the caller. The instance is not
            // returned, so its ReturnValue and RecordsAffected cannot be read by callers of this
            // overload.
            command.Execute();
		}
		#endregion
		
	}
	
}
#pragma warning restore 1591
