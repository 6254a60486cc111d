/*
 * Calls the stored procedure [dbo].[proc_InsertUpdateData_Chat_AgentLogInInterval] once per
 * Execute, with 23 inputs: an agent key, a midnight start date, weekday and time-interval keys,
 * and nineteen integer counts and durations. Callers set the PIn_ properties, then call Execute.
 * Each property setter also raises a matching flag, which lets Execute tell an input that was
 * never set from one set on purpose to SQL NULL. Execute opens its own connection, binds one input
 * parameter per property plus a return-value parameter, and runs the procedure with
 * ExecuteNonQuery. It stores the row count in RecordsAffected and the return code in ReturnValue.
 * ToString writes the same call as a positional T-SQL exec statement, and the static Execute
 * overload sets every input and runs the call in one step.
 */
namespace jaltaRen.DataAccess.Commands.Reporting.Data {
    /// <summary>
    /// Holds no open resources between calls, because each Execute creates and disposes its own
    /// connection and command. Only the connection string, the input values, their flags and the
    /// last results persist on an instance, so a reused instance carries all of them into its next
    /// call.
    /// </summary>
    public class Cmd_proc_InsertUpdateData_Chat_AgentLogInInterval {
        /// <summary>
        /// Stays 0 until an Execute gets a non-null return code back. A later call that yields
        /// DBNull leaves the earlier value in place.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// There is one flag per input, and only that input's property setter sets it to true. The
        /// setter sets it even when the assigned value is Null, and nothing in the class ever
        /// clears it. Execute reads the flag to decide whether to bind the stored value: an
        /// explicit Null is sent as SQL NULL, while an input never assigned gets no value at all.
        /// </summary>
        protected bool _fKAgentSet;
        protected bool _midnightStartDateSet;
        protected bool _fKWeekDaySet;
        protected bool _fKTimeIntervalSet;
        protected bool _chatTotalShiftDurationSecsSet;
        protected bool _chatLogInsThisIntervalCntSet;
        protected bool _chatSessionsConnectedCntSet;
        protected bool _chatSessionsConnectedTotalDurationSecsSet;
        protected bool _chatSessionsThatRequeuedCntSet;
        protected bool _chatSessionsTransferredToThisAgentCntSet;
        protected bool _chatSessionsTransferredFromThisAgentToAnotherAgentCntSet;
        protected bool _chatSessionsTransferredFromThisAgentToAnotherQueueCntSet;
        protected bool _chatSessionsValidAccountCodeCntSet;
        protected bool _chatSessionsValidMkBusytCodeCntSet;
        protected bool _agentStateMakeBusyCntSet;
        protected bool _agentStateMakeBusyDurationSecsSet;
        protected bool _agentStateIdleDurationSecsSet;
        protected bool _agentStateSystemMakeBusyCntSet;
        protected bool _agentStateSystemMakeBusyDurationSecsSet;
        protected bool _agentStateChatShortConnectedCntSet;
        protected bool _agentStateRingingCntSet;
        protected bool _agentStateRingingDurationSet;
        /// <summary>
        /// Execute never resets the flags, so once a property has been assigned on an instance, its
        /// value is bound again on every later Execute of that instance.
        /// </summary>
        protected bool _chatLogOutsThisIntervalCntSet;

        /// <summary>
        /// Chains to the string constructor using ConnectionUtilty.GetConnectionString(). That call
        /// runs on every parameterless construction, including inside the static Execute, which
        /// then replaces the result with its own argument.
        /// </summary>
        public Cmd_proc_InsertUpdateData_Chat_AgentLogInInterval() : this(ConnectionUtilty.GetConnectionString()) {
        }

        /// <summary>
        /// Both constructors overwrite this empty default. Execute passes the value straight to a
        /// new SqlConnection.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// -1 means no Execute has reached ExecuteNonQuery on this instance yet. After a call it
        /// holds what ExecuteNonQuery returned, which can also be -1 when the procedure reports no
        /// affected rows.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Every input starts as its SqlTypes Null rather than a CLR default, so an untouched
        /// property reads IsNull and Execute, with no flag raised either, leaves that parameter
        /// without a value.
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKAgent = System.Data.SqlTypes.SqlGuid.Null;
        /// <summary>
        /// SqlDateTime covers only the SQL Server datetime range, so converting an out-of-range
        /// DateTime into this property throws before Execute is ever reached.
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _midnightStartDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKWeekDay = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatTotalShiftDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatLogInsThisIntervalCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsConnectedCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsConnectedTotalDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsThatRequeuedCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsTransferredToThisAgentCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsTransferredFromThisAgentToAnotherAgentCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsTransferredFromThisAgentToAnotherQueueCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsValidAccountCodeCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatSessionsValidMkBusytCodeCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateMakeBusyCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateMakeBusyDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateIdleDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateSystemMakeBusyCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateSystemMakeBusyDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateChatShortConnectedCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateRingingCnt = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _agentStateRingingDuration = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _chatLogOutsThisIntervalCnt = System.Data.SqlTypes.SqlInt32.Null;

        /// <summary>
        /// Only stores the string; no connection is created or opened until Execute runs.
        /// </summary>
        public Cmd_proc_InsertUpdateData_Chat_AgentLogInInterval(string connectionString) {
            // Assigned through the property rather than the field, so anything the setter does
            // also happens at construction.
            ConnectionString = connectionString;
        }
        
        /// <summary>
        /// Can be changed between calls, because each Execute reads it once when it builds a new
        /// connection.
        /// </summary>
        public string ConnectionString {
            get {
                return _connectionString;
            }
            // There is no validation here. A malformed, empty or null string surfaces only when
            // Execute constructs or opens the SqlConnection.
            set {
                _connectionString = value;
            }
        }
        
        /// <summary>
        /// Holds the procedure's return code from the most recent Execute that produced one, and 0
        /// before any such call.
        /// </summary>
        public int ReturnValue {
            get {
                return _returnValue;
            }
        }
        
        /// <summary>
        /// Callers can only read this; only Execute writes it.
        /// </summary>
        public int RecordsAffected {
            get {
                return _recordsAffected;
            }
        }

        /// <summary>
        /// Every PIn_ property follows this shape: the getter returns the stored value whether or
        /// not it was ever set, and the setter stores the value and raises the input's flag.
        /// Assigning SqlGuid.Null here therefore still marks the input as set.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKAgent {
            get {
                return _fKAgent;
            }
            set {
                _fKAgent = value;
				_fKAgentSet = true;
            }
        }

        /// <summary>
        /// Execute binds this as SqlDbType.DateTime. ToString reads its Value, so it must be
        /// non-null before ToString is called.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime PIn_MidnightStartDate {
            get {
                return _midnightStartDate;
            }
            set {
                _midnightStartDate = value;
				_midnightStartDateSet = true;
            }
        }

        /// <summary>
        /// No range or key check is done here or in Execute. Any Int32, or Null, passes through to
        /// the procedure unchanged.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 PIn_FKWeekDay {
            get {
                return _fKWeekDay;
            }
            set {
                _fKWeekDay = value;
				_fKWeekDaySet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_FKTimeInterval {
            get {
                return _fKTimeInterval;
            }
            set {
                _fKTimeInterval = value;
				_fKTimeIntervalSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatTotalShiftDurationSecs {
            get {
                return _chatTotalShiftDurationSecs;
            }
            set {
                _chatTotalShiftDurationSecs = value;
				_chatTotalShiftDurationSecsSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatLogInsThisIntervalCnt {
            get {
                return _chatLogInsThisIntervalCnt;
            }
            set {
                _chatLogInsThisIntervalCnt = value;
				_chatLogInsThisIntervalCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsConnectedCnt {
            get {
                return _chatSessionsConnectedCnt;
            }
            set {
                _chatSessionsConnectedCnt = value;
				_chatSessionsConnectedCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsConnectedTotalDurationSecs {
            get {
                return _chatSessionsConnectedTotalDurationSecs;
            }
            set {
                _chatSessionsConnectedTotalDurationSecs = value;
				_chatSessionsConnectedTotalDurationSecsSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsThatRequeuedCnt {
            get {
                return _chatSessionsThatRequeuedCnt;
            }
            set {
                _chatSessionsThatRequeuedCnt = value;
				_chatSessionsThatRequeuedCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsTransferredToThisAgentCnt {
            get {
                return _chatSessionsTransferredToThisAgentCnt;
            }
            set {
                _chatSessionsTransferredToThisAgentCnt = value;
				_chatSessionsTransferredToThisAgentCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt {
            get {
                return _chatSessionsTransferredFromThisAgentToAnotherAgentCnt;
            }
            set {
                _chatSessionsTransferredFromThisAgentToAnotherAgentCnt = value;
				_chatSessionsTransferredFromThisAgentToAnotherAgentCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt {
            get {
                return _chatSessionsTransferredFromThisAgentToAnotherQueueCnt;
            }
            set {
                _chatSessionsTransferredFromThisAgentToAnotherQueueCnt = value;
				_chatSessionsTransferredFromThisAgentToAnotherQueueCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsValidAccountCodeCnt {
            get {
                return _chatSessionsValidAccountCodeCnt;
            }
            set {
                _chatSessionsValidAccountCodeCnt = value;
				_chatSessionsValidAccountCodeCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_ChatSessionsValidMkBusytCodeCnt {
            get {
                return _chatSessionsValidMkBusytCodeCnt;
            }
            set {
                _chatSessionsValidMkBusytCodeCnt = value;
				_chatSessionsValidMkBusytCodeCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateMakeBusyCnt {
            get {
                return _agentStateMakeBusyCnt;
            }
            set {
                _agentStateMakeBusyCnt = value;
				_agentStateMakeBusyCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateMakeBusyDurationSecs {
            get {
                return _agentStateMakeBusyDurationSecs;
            }
            set {
                _agentStateMakeBusyDurationSecs = value;
				_agentStateMakeBusyDurationSecsSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateIdleDurationSecs {
            get {
                return _agentStateIdleDurationSecs;
            }
            set {
                _agentStateIdleDurationSecs = value;
				_agentStateIdleDurationSecsSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateSystemMakeBusyCnt {
            get {
                return _agentStateSystemMakeBusyCnt;
            }
            set {
                _agentStateSystemMakeBusyCnt = value;
				_agentStateSystemMakeBusyCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateSystemMakeBusyDurationSecs {
            get {
                return _agentStateSystemMakeBusyDurationSecs;
            }
            set {
                _agentStateSystemMakeBusyDurationSecs = value;
				_agentStateSystemMakeBusyDurationSecsSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateChatShortConnectedCnt {
            get {
                return _agentStateChatShortConnectedCnt;
            }
            set {
                _agentStateChatShortConnectedCnt = value;
				_agentStateChatShortConnectedCntSet = true;
            }
        }

        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateRingingCnt {
            get {
                return _agentStateRingingCnt;
            }
            set {
                _agentStateRingingCnt = value;
				_agentStateRingingCntSet = true;
            }
        }

        /// <summary>
        /// Like every other input, this is passed through as given. Execute applies no unit
        /// conversion, scaling or validation to any value.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 PIn_AgentStateRingingDuration {
            get {
                return _agentStateRingingDuration;
            }
            set {
                _agentStateRingingDuration = value;
				_agentStateRingingDurationSet = true;
            }
        }

        /// <summary>
        /// This is the last input in both Execute and ToString, which is why its ToString format
        /// has no trailing comma.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 PIn_ChatLogOutsThisIntervalCnt {
            get {
                return _chatLogOutsThisIntervalCnt;
            }
            set {
                _chatLogOutsThisIntervalCnt = value;
				_chatLogOutsThisIntervalCntSet = true;
            }
        }
        
        /// <summary>
        /// Exceptions from Open or ExecuteNonQuery propagate to the caller after the finally block
        /// has released the connection and command. In that case RecordsAffected and ReturnValue
        /// keep their earlier values, because both are assigned only after ExecuteNonQuery
        /// succeeds. Parameters are rebuilt from the current property values on every call, so
        /// changing a property between two calls changes what the second call sends.
        /// </summary>
        public virtual void Execute() {
            // Declared before the try so the finally block can reach both objects to close and
            // dispose them.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString);
        
            try {
                cmd.Connection = conn;
                // The parameters below are sent by name in the RPC call, so their order in the
                // Parameters collection need not match the procedure's declaration. ToString, by
                // contrast, does depend on order.
                cmd.CommandText = "[dbo].[proc_InsertUpdateData_Chat_AgentLogInInterval]";
                // StoredProcedure makes CommandText a bare procedure name sent as a remote
                // procedure call, not as SQL text, so no exec statement is built here.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
        
                // The name is not matched against the procedure. The ReturnValue direction set
                // next is what makes SqlClient capture the procedure's RETURN code into this
                // parameter after the call completes.
                System.Data.SqlClient.SqlParameter pRetVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                pRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
        
                // Each input repeats these steps: add it with a fixed SqlDbType, mark it Input,
                // then assign Value only under the flag-or-non-null test below.
                System.Data.SqlClient.SqlParameter pFKAgent = cmd.Parameters.Add("@FKAgent", System.Data.SqlDbType.UniqueIdentifier);
                pFKAgent.Direction = System.Data.ParameterDirection.Input ;
                // The flag covers a deliberate Null: SqlGuid.Null is assigned and sent as SQL
                // NULL. The IsNull test catches a non-null value that a subclass wrote straight
                // into the protected field without raising the flag. When both tests fail, Value
                // stays null, so SqlClient sends no value and the procedure's declared default
                // applies, or the call fails if that parameter has none.
                if (_fKAgentSet || !PIn_FKAgent.IsNull) {
                    // SqlClient accepts the SqlTypes struct directly and maps its Null to SQL
                    // NULL, so no conversion to a CLR Guid or DBNull is needed here.
                    pFKAgent.Value = PIn_FKAgent;
                }
        
                // Bound as the datetime type, matching the SqlDateTime property, so the value
                // keeps datetime precision on the way in.
                System.Data.SqlClient.SqlParameter pMidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", System.Data.SqlDbType.DateTime);
                pMidnightStartDate.Direction = System.Data.ParameterDirection.Input ;
                if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull) {
                    pMidnightStartDate.Value = PIn_MidnightStartDate;
                }
        
                System.Data.SqlClient.SqlParameter pFKWeekDay = cmd.Parameters.Add("@FKWeekDay", System.Data.SqlDbType.Int);
                pFKWeekDay.Direction = System.Data.ParameterDirection.Input ;
                if (_fKWeekDaySet || !PIn_FKWeekDay.IsNull) {
                    pFKWeekDay.Value = PIn_FKWeekDay;
                }
        
                System.Data.SqlClient.SqlParameter pFKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", System.Data.SqlDbType.Int);
                pFKTimeInterval.Direction = System.Data.ParameterDirection.Input ;
                if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull) {
                    pFKTimeInterval.Value = PIn_FKTimeInterval;
                }
        
                // All remaining inputs are 32-bit signed Int parameters, so no count or duration
                // above Int32.MaxValue can be held in the properties or sent.
                System.Data.SqlClient.SqlParameter pChatTotalShiftDurationSecs = cmd.Parameters.Add("@ChatTotalShiftDurationSecs", System.Data.SqlDbType.Int);
                pChatTotalShiftDurationSecs.Direction = System.Data.ParameterDirection.Input ;
                if (_chatTotalShiftDurationSecsSet || !PIn_ChatTotalShiftDurationSecs.IsNull) {
                    pChatTotalShiftDurationSecs.Value = PIn_ChatTotalShiftDurationSecs;
                }
        
                System.Data.SqlClient.SqlParameter pChatLogInsThisIntervalCnt = cmd.Parameters.Add("@ChatLogInsThisIntervalCnt", System.Data.SqlDbType.Int);
                pChatLogInsThisIntervalCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatLogInsThisIntervalCntSet || !PIn_ChatLogInsThisIntervalCnt.IsNull) {
                    pChatLogInsThisIntervalCnt.Value = PIn_ChatLogInsThisIntervalCnt;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsConnectedCnt = cmd.Parameters.Add("@ChatSessionsConnectedCnt", System.Data.SqlDbType.Int);
                pChatSessionsConnectedCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsConnectedCntSet || !PIn_ChatSessionsConnectedCnt.IsNull) {
                    pChatSessionsConnectedCnt.Value = PIn_ChatSessionsConnectedCnt;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsConnectedTotalDurationSecs = cmd.Parameters.Add("@ChatSessionsConnectedTotalDurationSecs", System.Data.SqlDbType.Int);
                pChatSessionsConnectedTotalDurationSecs.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsConnectedTotalDurationSecsSet || !PIn_ChatSessionsConnectedTotalDurationSecs.IsNull) {
                    pChatSessionsConnectedTotalDurationSecs.Value = PIn_ChatSessionsConnectedTotalDurationSecs;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsThatRequeuedCnt = cmd.Parameters.Add("@ChatSessionsThatRequeuedCnt", System.Data.SqlDbType.Int);
                pChatSessionsThatRequeuedCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsThatRequeuedCntSet || !PIn_ChatSessionsThatRequeuedCnt.IsNull) {
                    pChatSessionsThatRequeuedCnt.Value = PIn_ChatSessionsThatRequeuedCnt;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsTransferredToThisAgentCnt = cmd.Parameters.Add("@ChatSessionsTransferredToThisAgentCnt", System.Data.SqlDbType.Int);
                pChatSessionsTransferredToThisAgentCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsTransferredToThisAgentCntSet || !PIn_ChatSessionsTransferredToThisAgentCnt.IsNull) {
                    pChatSessionsTransferredToThisAgentCnt.Value = PIn_ChatSessionsTransferredToThisAgentCnt;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsTransferredFromThisAgentToAnotherAgentCnt = cmd.Parameters.Add("@ChatSessionsTransferredFromThisAgentToAnotherAgentCnt", System.Data.SqlDbType.Int);
                pChatSessionsTransferredFromThisAgentToAnotherAgentCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsTransferredFromThisAgentToAnotherAgentCntSet || !PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt.IsNull) {
                    pChatSessionsTransferredFromThisAgentToAnotherAgentCnt.Value = PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsTransferredFromThisAgentToAnotherQueueCnt = cmd.Parameters.Add("@ChatSessionsTransferredFromThisAgentToAnotherQueueCnt", System.Data.SqlDbType.Int);
                pChatSessionsTransferredFromThisAgentToAnotherQueueCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsTransferredFromThisAgentToAnotherQueueCntSet || !PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt.IsNull) {
                    pChatSessionsTransferredFromThisAgentToAnotherQueueCnt.Value = PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt;
                }
        
                System.Data.SqlClient.SqlParameter pChatSessionsValidAccountCodeCnt = cmd.Parameters.Add("@ChatSessionsValidAccountCodeCnt", System.Data.SqlDbType.Int);
                pChatSessionsValidAccountCodeCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsValidAccountCodeCntSet || !PIn_ChatSessionsValidAccountCodeCnt.IsNull) {
                    pChatSessionsValidAccountCodeCnt.Value = PIn_ChatSessionsValidAccountCodeCnt;
                }
        
                // The parameter name string must match the procedure's declared name exactly. The
                // property name plays no part in binding, so renaming the property does not affect
                // the call.
                System.Data.SqlClient.SqlParameter pChatSessionsValidMkBusytCodeCnt = cmd.Parameters.Add("@ChatSessionsValidMkBusytCodeCnt", System.Data.SqlDbType.Int);
                pChatSessionsValidMkBusytCodeCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatSessionsValidMkBusytCodeCntSet || !PIn_ChatSessionsValidMkBusytCodeCnt.IsNull) {
                    pChatSessionsValidMkBusytCodeCnt.Value = PIn_ChatSessionsValidMkBusytCodeCnt;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateMakeBusyCnt = cmd.Parameters.Add("@AgentStateMakeBusyCnt", System.Data.SqlDbType.Int);
                pAgentStateMakeBusyCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateMakeBusyCntSet || !PIn_AgentStateMakeBusyCnt.IsNull) {
                    pAgentStateMakeBusyCnt.Value = PIn_AgentStateMakeBusyCnt;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateMakeBusyDurationSecs = cmd.Parameters.Add("@AgentStateMakeBusyDurationSecs", System.Data.SqlDbType.Int);
                pAgentStateMakeBusyDurationSecs.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateMakeBusyDurationSecsSet || !PIn_AgentStateMakeBusyDurationSecs.IsNull) {
                    pAgentStateMakeBusyDurationSecs.Value = PIn_AgentStateMakeBusyDurationSecs;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateIdleDurationSecs = cmd.Parameters.Add("@AgentStateIdleDurationSecs", System.Data.SqlDbType.Int);
                pAgentStateIdleDurationSecs.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateIdleDurationSecsSet || !PIn_AgentStateIdleDurationSecs.IsNull) {
                    pAgentStateIdleDurationSecs.Value = PIn_AgentStateIdleDurationSecs;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateSystemMakeBusyCnt = cmd.Parameters.Add("@AgentStateSystemMakeBusyCnt", System.Data.SqlDbType.Int);
                pAgentStateSystemMakeBusyCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateSystemMakeBusyCntSet || !PIn_AgentStateSystemMakeBusyCnt.IsNull) {
                    pAgentStateSystemMakeBusyCnt.Value = PIn_AgentStateSystemMakeBusyCnt;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateSystemMakeBusyDurationSecs = cmd.Parameters.Add("@AgentStateSystemMakeBusyDurationSecs", System.Data.SqlDbType.Int);
                pAgentStateSystemMakeBusyDurationSecs.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateSystemMakeBusyDurationSecsSet || !PIn_AgentStateSystemMakeBusyDurationSecs.IsNull) {
                    pAgentStateSystemMakeBusyDurationSecs.Value = PIn_AgentStateSystemMakeBusyDurationSecs;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateChatShortConnectedCnt = cmd.Parameters.Add("@AgentStateChatShortConnectedCnt", System.Data.SqlDbType.Int);
                pAgentStateChatShortConnectedCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateChatShortConnectedCntSet || !PIn_AgentStateChatShortConnectedCnt.IsNull) {
                    pAgentStateChatShortConnectedCnt.Value = PIn_AgentStateChatShortConnectedCnt;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateRingingCnt = cmd.Parameters.Add("@AgentStateRingingCnt", System.Data.SqlDbType.Int);
                pAgentStateRingingCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateRingingCntSet || !PIn_AgentStateRingingCnt.IsNull) {
                    pAgentStateRingingCnt.Value = PIn_AgentStateRingingCnt;
                }
        
                System.Data.SqlClient.SqlParameter pAgentStateRingingDuration = cmd.Parameters.Add("@AgentStateRingingDuration", System.Data.SqlDbType.Int);
                pAgentStateRingingDuration.Direction = System.Data.ParameterDirection.Input ;
                if (_agentStateRingingDurationSet || !PIn_AgentStateRingingDuration.IsNull) {
                    pAgentStateRingingDuration.Value = PIn_AgentStateRingingDuration;
                }
        
                // This is the last input. Adding or removing an input means changing the flag
                // field, value field, property, a block here, the ToString line and the static
                // overload together.
                System.Data.SqlClient.SqlParameter pChatLogOutsThisIntervalCnt = cmd.Parameters.Add("@ChatLogOutsThisIntervalCnt", System.Data.SqlDbType.Int);
                pChatLogOutsThisIntervalCnt.Direction = System.Data.ParameterDirection.Input ;
                if (_chatLogOutsThisIntervalCntSet || !PIn_ChatLogOutsThisIntervalCnt.IsNull) {
                    pChatLogOutsThisIntervalCnt.Value = PIn_ChatLogOutsThisIntervalCnt;
                }
        
                // Opened just before the single round trip. SqlClient pools connections by
                // default, so the open-and-close on each call normally reuses a pooled physical
                // connection.
                conn.Open();
                // Returns the total rows affected by insert, update and delete statements inside
                // the procedure, or -1 when the procedure sets NOCOUNT on. Any result sets the
                // procedure produces are discarded.
                _recordsAffected = cmd.ExecuteNonQuery();
        
                // The return value is available only after execution finishes. Checking for null
                // and DBNull avoids the exception that unboxing either would raise in the cast,
                // and keeps the previous _returnValue instead.
                if (pRetVal.Value != null && pRetVal.Value != System.DBNull.Value) {
                    // A direct unbox to int works because the parameter was declared
                    // SqlDbType.Int. For example, a procedure ending in RETURN 2 gives ReturnValue
                    // 2.
                    _returnValue = ((int)(pRetVal.Value));
                }
            }
            finally {
                // Closes only when the connection is open, since Open may have thrown or never
                // run; Dispose follows in every case.
                if (conn.State == System.Data.ConnectionState.Open) {
                    conn.Close();
                }
                // The connection is disposed first, then the command. Neither object is kept, so
                // the next Execute builds a new connection and a new parameter list.
                conn.Dispose();
                cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Renders the current property values as one T-SQL exec statement, with positional
        /// arguments in the procedure's declared order. The flags are ignored, so unset integer
        /// inputs print as Null, which SQL reads as the NULL keyword, instead of being left out as
        /// Execute leaves them. The agent key is wrapped in quotes and the integers are not.
        /// Reading Value on a null SqlDateTime throws SqlNullValueException, so this method needs
        /// MidnightStartDate to be set.
        /// </summary>
        public override string ToString() {
            // set dateformat mdy comes first so SQL Server reads the quoted date below as
            // month/day/year whatever the session language. The date is formatted with the
            // invariant culture so its slashes stay literal, and HH gives a 24-hour clock: a
            // quarter past three in the afternoon becomes 15:15:00.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_Chat_AgentLogInInterval]");
            
            // PIn_FKAgent
            sb.Append(string.Format(" '{0}' ,", PIn_FKAgent));
            // PIn_MidnightStartDate
            sb.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            // PIn_FKWeekDay
            sb.Append(string.Format(" {0} ,", PIn_FKWeekDay));
            // PIn_FKTimeInterval
            sb.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
            // PIn_ChatTotalShiftDurationSecs
            sb.Append(string.Format(" {0} ,", PIn_ChatTotalShiftDurationSecs));
            // PIn_ChatLogInsThisIntervalCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatLogInsThisIntervalCnt));
            // PIn_ChatSessionsConnectedCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedCnt));
            // PIn_ChatSessionsConnectedTotalDurationSecs
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedTotalDurationSecs));
            // PIn_ChatSessionsThatRequeuedCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsThatRequeuedCnt));
            // PIn_ChatSessionsTransferredToThisAgentCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredToThisAgentCnt));
            // PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredFromThisAgentToAnotherAgentCnt));
            // PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredFromThisAgentToAnotherQueueCnt));
            // PIn_ChatSessionsValidAccountCodeCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsValidAccountCodeCnt));
            // PIn_ChatSessionsValidMkBusytCodeCnt
            sb.Append(string.Format(" {0} ,", PIn_ChatSessionsValidMkBusytCodeCnt));
            // PIn_AgentStateMakeBusyCnt
            sb.Append(string.Format(" {0} ,", PIn_AgentStateMakeBusyCnt));
            // PIn_AgentStateMakeBusyDurationSecs
            sb.Append(string.Format(" {0} ,", PIn_AgentStateMakeBusyDurationSecs));
            // PIn_AgentStateIdleDurationSecs
            sb.Append(string.Format(" {0} ,", PIn_AgentStateIdleDurationSecs));
            // PIn_AgentStateSystemMakeBusyCnt
            sb.Append(string.Format(" {0} ,", PIn_AgentStateSystemMakeBusyCnt));
            // PIn_AgentStateSystemMakeBusyDurationSecs
            sb.Append(string.Format(" {0} ,", PIn_AgentStateSystemMakeBusyDurationSecs));
            // PIn_AgentStateChatShortConnectedCnt
            sb.Append(string.Format(" {0} ,", PIn_AgentStateChatShortConnectedCnt));
            // PIn_AgentStateRingingCnt
            sb.Append(string.Format(" {0} ,", PIn_AgentStateRingingCnt));
            // PIn_AgentStateRingingDuration
            sb.Append(string.Format(" {0} ,", PIn_AgentStateRingingDuration));
            // PIn_ChatLogOutsThisIntervalCnt
            sb.Append(string.Format(" {0} ", PIn_ChatLogOutsThisIntervalCnt));
            
            // Each argument is preceded by a space and followed by a space and comma, except the
            // last, which ends with a bare space. Argument order here must match the procedure's
            // parameter order, because these arguments carry no names.
            return sb.ToString();
        }

        /// <summary>
        /// Executes the Cmd_proc_InsertUpdateData_Chat_AgentLogInInterval command with the supplied values
        /// </summary>
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKAgent, System.Data.SqlTypes.SqlDateTime midnightStartDate, System.Data.SqlTypes.SqlInt32 fKWeekDay, System.Data.SqlTypes.SqlInt32 fKTimeInterval, System.Data.SqlTypes.SqlInt32 chatTotalShiftDurationSecs, System.Data.SqlTypes.SqlInt32 chatLogInsThisIntervalCnt, System.Data.SqlTypes.SqlInt32 chatSessionsConnectedCnt, System.Data.SqlTypes.SqlInt32 chatSessionsConnectedTotalDurationSecs, System.Data.SqlTypes.SqlInt32 chatSessionsThatRequeuedCnt, System.Data.SqlTypes.SqlInt32 chatSessionsTransferredToThisAgentCnt, System.Data.SqlTypes.SqlInt32 chatSessionsTransferredFromThisAgentToAnotherAgentCnt, System.Data.SqlTypes.SqlInt32 chatSessionsTransferredFromThisAgentToAnotherQueueCnt, System.Data.SqlTypes.SqlInt32 chatSessionsValidAccountCodeCnt, System.Data.SqlTypes.SqlInt32 chatSessionsValidMkBusytCodeCnt, System.Data.SqlTypes.SqlInt32 agentStateMakeBusyCnt, System.Data.SqlTypes.SqlInt32 agentStateMakeBusyDurationSecs, System.Data.SqlTypes.SqlInt32 agentStateIdleDurationSecs, System.Data.SqlTypes.SqlInt32 agentStateSystemMakeBusyCnt, System.Data.SqlTypes.SqlInt32 agentStateSystemMakeBusyDurationSecs, System.Data.SqlTypes.SqlInt32 agentStateChatShortConnectedCnt, System.Data.SqlTypes.SqlInt32 agentStateRingingCnt, System.Data.SqlTypes.SqlInt32 agentStateRingingDuration, System.Data.SqlTypes.SqlInt32 chatLogOutsThisIntervalCnt) {
            // The object initializer runs every setter, so every flag is raised and all 23
            // parameters are bound, with any Null argument sent as SQL NULL instead of left out.
            // The instance is dropped after Execute, so callers of this overload cannot read
            // RecordsAffected or ReturnValue.
            new Cmd_proc_InsertUpdateData_Chat_AgentLogInInterval() {
                // The parameterless constructor has already fetched a connection string by this
                // point; this assignment replaces it with the caller's string before Execute runs.
                ConnectionString = connectionString,
				PIn_FKAgent = fKAgent, 
				PIn_MidnightStartDate = midnightStartDate, 
				PIn_FKWeekDay = fKWeekDay, 
				PIn_FKTimeInterval = fKTimeInterval, 
				PIn_ChatTotalShiftDurationSecs = chatTotalShiftDurationSecs, 
				PIn_ChatLogInsThisIntervalCnt = chatLogInsThisIntervalCnt, 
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
				PIn_AgentStateIdleDurationSecs = agentStateIdleDurationSecs, 
				PIn_AgentStateSystemMakeBusyCnt = agentStateSystemMakeBusyCnt, 
				PIn_AgentStateSystemMakeBusyDurationSecs = agentStateSystemMakeBusyDurationSecs, 
				PIn_AgentStateChatShortConnectedCnt = agentStateChatShortConnectedCnt, 
				PIn_AgentStateRingingCnt = agentStateRingingCnt, 
				PIn_AgentStateRingingDuration = agentStateRingingDuration, 
				PIn_ChatLogOutsThisIntervalCnt = chatLogOutsThisIntervalCnt
			}.Execute();
        }
    }
}
