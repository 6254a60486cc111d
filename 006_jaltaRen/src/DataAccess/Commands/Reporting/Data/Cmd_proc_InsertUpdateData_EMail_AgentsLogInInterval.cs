/*
 * Runs one SQL Server stored procedure that records e-mail agent activity for one agent and
 * interval, and can also render that call as T-SQL text. A caller assigns the typed input
 * properties, and each setter also records that the input was assigned. Execute turns every input
 * into a stored-procedure parameter, runs the call with ExecuteNonQuery and keeps the affected-row
 * count and the procedure's return value on the instance. ToString writes the same call as
 * positional exec text, and the static Execute fills a new instance from its arguments and runs it
 * in one step. ReturnValue and RecordsAffected mean something only after Execute has run.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// One instance holds one set of inputs plus the results of its latest run. It can be executed
	/// again: each run opens and closes its own connection and overwrites RecordsAffected, and it
	/// overwrites ReturnValue only when a return value arrives.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_EMail_AgentsLogInInterval
	{
		/// <summary>
		/// Chains to the string constructor with whatever ConnectionUtilty.GetConnectionString
		/// returns. The object initializer in the static Execute therefore gets that value first
		/// and then replaces it with its own argument.
		/// </summary>
		public Cmd_proc_InsertUpdateData_EMail_AgentsLogInInterval():this(ConnectionUtilty.GetConnectionString())
		
		{}

		/// <summary>
		/// Stores the string as given and checks nothing. A bad or empty string only shows up in
		/// Execute, when the SqlConnection is built or opened, and that happens before any
		/// procedure call.
		/// </summary>
		public Cmd_proc_InsertUpdateData_EMail_AgentsLogInInterval(string connectionString)
		{ 
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Either constructor replaces this empty start value, so after construction it holds the
		/// chosen connection string.
		/// </summary>
		protected string _connectionString = string.Empty;
		
		/// <summary>
		/// Gets or sets the database connection string.
		/// </summary>
		/// <value>
		/// The database connection string.
		/// </value>
		public string ConnectionString 
		{
			get 
			{
				return _connectionString;
			}
			set
			{
				// Accepts any value, including null. Each Execute builds a new connection from the
				// current value, so a change here affects later runs only.
				_connectionString = value;
			}
		}

        /// <summary>
        /// Stays 0 until a run whose procedure yields a non-null return value. Execute does not
        /// clear it first, so after a run without a return value it still holds the earlier value,
        /// or 0.
        /// </summary>
        protected int _returnValue = 0;
		/// <summary>
		/// Gets the value returned by the execute method.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		} 

		/// <summary>
		/// Starts at -1 and is replaced by ExecuteNonQuery's result. SQL Server also reports -1
		/// when the procedure runs with SET NOCOUNT ON, so -1 by itself does not show whether
		/// Execute ran.
		/// </summary>
		protected int _recordsAffected = -1; 

        /// <summary>
		/// Gets the number of records affected by query.
		/// <remarks>
		/// Executes normally only enabled for DML query
		/// </remarks>
		/// </summary>
		public int RecordsAffected
		{
			get {return _recordsAffected;}
		}
		
		#region Input Paramaters
		
		
		 /// <summary>
		 /// Each input is a pair: a SqlTypes value that starts at its Null, and a flag that only
		 /// the setter turns on and nothing turns off. Execute reads both to choose between leaving
		 /// the parameter value unset, sending SQL NULL and sending the value.
		 /// </summary>
		 protected SqlGuid _fKAgent 		= SqlGuid.Null;
		 /// <summary>
		 /// Once true it stays true for the life of the instance, so every later run on the same
		 /// object passes this input explicitly.
		 /// </summary>
		 protected bool _fKAgentSet 	= false;

		 public SqlGuid PIn_FKAgent
		   {
			// Returns the stored value whether it was set or not. A never-set input and one
			// explicitly set to Null read the same here, because the flag has no public getter.
			get { return _fKAgent;}
			set { 
			      _fKAgent = value;
			      // The flag is raised even when SqlGuid.Null is assigned. This is how a caller
			      // asks for an explicit NULL instead of leaving the parameter value unset.
			      _fKAgentSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// Unlike every other input, ToString reads this one through Value. ToString therefore
		 /// throws SqlNullValueException while the date is still Null.
		 /// </summary>
		 protected SqlDateTime _midnightStartDate 		= SqlDateTime.Null;
		 protected bool _midnightStartDateSet 	= false;

		 public SqlDateTime PIn_MidnightStartDate
		   {
			get { return _midnightStartDate;}
			set { 
			      _midnightStartDate = value;
			      // SqlDateTime only covers years 1753 through 9999, so an out-of-range DateTime
			      // fails while being converted to it, before this setter runs.
			      _midnightStartDateSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// Sent as a SQL int. ToString writes it unquoted, and an unset value prints as the text
		 /// Null, which T-SQL reads as the NULL keyword.
		 /// </summary>
		 protected SqlInt32 _fKWeekDay 		= SqlInt32.Null;
		 protected bool _fKWeekDaySet 	= false;

		 public SqlInt32 PIn_FKWeekDay
		   {
			get { return _fKWeekDay;}
			set { 
			      _fKWeekDay = value;
			      _fKWeekDaySet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _fKTimeInterval 		= SqlInt32.Null;
		 protected bool _fKTimeIntervalSet 	= false;

		 public SqlInt32 PIn_FKTimeInterval
		   {
			get { return _fKTimeInterval;}
			set { 
			      _fKTimeInterval = value;
			      _fKTimeIntervalSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// From here to the replied-to count, each input is a SqlInt32 with the same flag pair.
		 /// Each one maps to an int parameter of the same name in Execute and to a positional
		 /// argument in ToString.
		 /// </summary>
		 protected SqlInt32 _eMailTotalShiftDurationSecs 		= SqlInt32.Null;
		 protected bool _eMailTotalShiftDurationSecsSet 	= false;

		 public SqlInt32 PIn_EMailTotalShiftDurationSecs
		   {
			get { return _eMailTotalShiftDurationSecs;}
			set { 
			      _eMailTotalShiftDurationSecs = value;
			      _eMailTotalShiftDurationSecsSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailLogInsThisIntervalCnt 		= SqlInt32.Null;
		 protected bool _eMailLogInsThisIntervalCntSet 	= false;

		 public SqlInt32 PIn_EMailLogInsThisIntervalCnt
		   {
			get { return _eMailLogInsThisIntervalCnt;}
			set { 
			      _eMailLogInsThisIntervalCnt = value;
			      _eMailLogInsThisIntervalCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailLogOutsThisIntervalCnt 		= SqlInt32.Null;
		 protected bool _eMailLogOutsThisIntervalCntSet 	= false;

		 public SqlInt32 PIn_EMailLogOutsThisIntervalCnt
		   {
			get { return _eMailLogOutsThisIntervalCnt;}
			set { 
			      _eMailLogOutsThisIntervalCnt = value;
			      _eMailLogOutsThisIntervalCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsThatNeededNoReplyCnt 		= SqlInt32.Null;
		 protected bool _eMailsThatNeededNoReplyCntSet 	= false;

		 public SqlInt32 PIn_EMailsThatNeededNoReplyCnt
		   {
			get { return _eMailsThatNeededNoReplyCnt;}
			set { 
			      _eMailsThatNeededNoReplyCnt = value;
			      _eMailsThatNeededNoReplyCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsThatRecalledFromHoldCnt 		= SqlInt32.Null;
		 protected bool _eMailsThatRecalledFromHoldCntSet 	= false;

		 public SqlInt32 PIn_EMailsThatRecalledFromHoldCnt
		   {
			get { return _eMailsThatRecalledFromHoldCnt;}
			set { 
			      _eMailsThatRecalledFromHoldCnt = value;
			      _eMailsThatRecalledFromHoldCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsThatRequeuedCnt 		= SqlInt32.Null;
		 protected bool _eMailsThatRequeuedCntSet 	= false;

		 public SqlInt32 PIn_EMailsThatRequeuedCnt
		   {
			get { return _eMailsThatRequeuedCnt;}
			set { 
			      _eMailsThatRequeuedCnt = value;
			      _eMailsThatRequeuedCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsTransferredToThisAgentCnt 		= SqlInt32.Null;
		 protected bool _eMailsTransferredToThisAgentCntSet 	= false;

		 public SqlInt32 PIn_EMailsTransferredToThisAgentCnt
		   {
			get { return _eMailsTransferredToThisAgentCnt;}
			set { 
			      _eMailsTransferredToThisAgentCnt = value;
			      _eMailsTransferredToThisAgentCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsTransferredfFromThisAgentToAnotherAgentCnt 		= SqlInt32.Null;
		 protected bool _eMailsTransferredfFromThisAgentToAnotherAgentCntSet 	= false;

		 /// <summary>
		 /// The property name and the @-prefixed parameter name in Execute are spelled the same.
		 /// SqlClient binds stored-procedure parameters by name, so both must keep matching the
		 /// procedure's parameter exactly.
		 /// </summary>
		 public SqlInt32 PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt
		   {
			get { return _eMailsTransferredfFromThisAgentToAnotherAgentCnt;}
			set { 
			      _eMailsTransferredfFromThisAgentToAnotherAgentCnt = value;
			      _eMailsTransferredfFromThisAgentToAnotherAgentCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsTransferredfFromThisAgentToAnotherQueueCnt 		= SqlInt32.Null;
		 protected bool _eMailsTransferredfFromThisAgentToAnotherQueueCntSet 	= false;

		 public SqlInt32 PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt
		   {
			get { return _eMailsTransferredfFromThisAgentToAnotherQueueCnt;}
			set { 
			      _eMailsTransferredfFromThisAgentToAnotherQueueCnt = value;
			      _eMailsTransferredfFromThisAgentToAnotherQueueCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailValidAccountCodeCnt 		= SqlInt32.Null;
		 protected bool _eMailValidAccountCodeCntSet 	= false;

		 public SqlInt32 PIn_EMailValidAccountCodeCnt
		   {
			get { return _eMailValidAccountCodeCnt;}
			set { 
			      _eMailValidAccountCodeCnt = value;
			      _eMailValidAccountCodeCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _emailValidMkBusytCodeCnt 		= SqlInt32.Null;
		 protected bool _emailValidMkBusytCodeCntSet 	= false;

		 public SqlInt32 PIn_EmailValidMkBusytCodeCnt
		   {
			get { return _emailValidMkBusytCodeCnt;}
			set { 
			      _emailValidMkBusytCodeCnt = value;
			      _emailValidMkBusytCodeCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateMakeBusyCnt 		= SqlInt32.Null;
		 protected bool _agentStateMakeBusyCntSet 	= false;

		 public SqlInt32 PIn_AgentStateMakeBusyCnt
		   {
			get { return _agentStateMakeBusyCnt;}
			set { 
			      _agentStateMakeBusyCnt = value;
			      _agentStateMakeBusyCntSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// Counts and durations are separate inputs. Nothing here checks that a duration is
		 /// non-negative or consistent with its count; the procedure receives whatever was
		 /// assigned.
		 /// </summary>
		 protected SqlInt32 _agentStateMakeBusyDurationSecs 		= SqlInt32.Null;
		 protected bool _agentStateMakeBusyDurationSecsSet 	= false;

		 public SqlInt32 PIn_AgentStateMakeBusyDurationSecs
		   {
			get { return _agentStateMakeBusyDurationSecs;}
			set { 
			      _agentStateMakeBusyDurationSecs = value;
			      _agentStateMakeBusyDurationSecsSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateReadingEMailCnt 		= SqlInt32.Null;
		 protected bool _agentStateReadingEMailCntSet 	= false;

		 public SqlInt32 PIn_AgentStateReadingEMailCnt
		   {
			get { return _agentStateReadingEMailCnt;}
			set { 
			      _agentStateReadingEMailCnt = value;
			      _agentStateReadingEMailCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateReadingEMailDurationSecs 		= SqlInt32.Null;
		 protected bool _agentStateReadingEMailDurationSecsSet 	= false;

		 public SqlInt32 PIn_AgentStateReadingEMailDurationSecs
		   {
			get { return _agentStateReadingEMailDurationSecs;}
			set { 
			      _agentStateReadingEMailDurationSecs = value;
			      _agentStateReadingEMailDurationSecsSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateReadingEMailHoldCnt 		= SqlInt32.Null;
		 protected bool _agentStateReadingEMailHoldCntSet 	= false;

		 public SqlInt32 PIn_AgentStateReadingEMailHoldCnt
		   {
			get { return _agentStateReadingEMailHoldCnt;}
			set { 
			      _agentStateReadingEMailHoldCnt = value;
			      _agentStateReadingEMailHoldCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateReadingEMailHoldDurationSecs 		= SqlInt32.Null;
		 protected bool _agentStateReadingEMailHoldDurationSecsSet 	= false;

		 public SqlInt32 PIn_AgentStateReadingEMailHoldDurationSecs
		   {
			get { return _agentStateReadingEMailHoldDurationSecs;}
			set { 
			      _agentStateReadingEMailHoldDurationSecs = value;
			      _agentStateReadingEMailHoldDurationSecsSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// Only a duration is kept for this state, with no matching count input, unlike the
		 /// make-busy, reading and ringing states.
		 /// </summary>
		 protected SqlInt32 _agentStateIdleDurationSecs 		= SqlInt32.Null;
		 protected bool _agentStateIdleDurationSecsSet 	= false;

		 public SqlInt32 PIn_AgentStateIdleDurationSecs
		   {
			get { return _agentStateIdleDurationSecs;}
			set { 
			      _agentStateIdleDurationSecs = value;
			      _agentStateIdleDurationSecsSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateSystemMakeBusyCnt 		= SqlInt32.Null;
		 protected bool _agentStateSystemMakeBusyCntSet 	= false;

		 public SqlInt32 PIn_AgentStateSystemMakeBusyCnt
		   {
			get { return _agentStateSystemMakeBusyCnt;}
			set { 
			      _agentStateSystemMakeBusyCnt = value;
			      _agentStateSystemMakeBusyCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateSystemMakeBusyDurationSecs 		= SqlInt32.Null;
		 protected bool _agentStateSystemMakeBusyDurationSecsSet 	= false;

		 public SqlInt32 PIn_AgentStateSystemMakeBusyDurationSecs
		   {
			get { return _agentStateSystemMakeBusyDurationSecs;}
			set { 
			      _agentStateSystemMakeBusyDurationSecs = value;
			      _agentStateSystemMakeBusyDurationSecsSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _agentStateRingingCnt 		= SqlInt32.Null;
		 protected bool _agentStateRingingCntSet 	= false;

		 public SqlInt32 PIn_AgentStateRingingCnt
		   {
			get { return _agentStateRingingCnt;}
			set { 
			      _agentStateRingingCnt = value;
			      _agentStateRingingCntSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// This duration has no Secs suffix in its name. The code sends it as a plain int like the
		 /// others and converts no units.
		 /// </summary>
		 protected SqlInt32 _agentStateRingingDuration 		= SqlInt32.Null;
		 protected bool _agentStateRingingDurationSet 	= false;

		 public SqlInt32 PIn_AgentStateRingingDuration
		   {
			get { return _agentStateRingingDuration;}
			set { 
			      _agentStateRingingDuration = value;
			      _agentStateRingingDurationSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// Paired with the completed duration just below. Execute and ToString keep the two
		 /// adjacent and in this order.
		 /// </summary>
		 protected SqlInt32 _eMailsCompletedCnt 		= SqlInt32.Null;
		 protected bool _eMailsCompletedCntSet 	= false;

		 public SqlInt32 PIn_EMailsCompletedCnt
		   {
			get { return _eMailsCompletedCnt;}
			set { 
			      _eMailsCompletedCnt = value;
			      _eMailsCompletedCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsCompletedDurationSecs 		= SqlInt32.Null;
		 protected bool _eMailsCompletedDurationSecsSet 	= false;

		 public SqlInt32 PIn_EMailsCompletedDurationSecs
		   {
			get { return _eMailsCompletedDurationSecs;}
			set { 
			      _eMailsCompletedDurationSecs = value;
			      _eMailsCompletedDurationSecsSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsShortCnt 		= SqlInt32.Null;
		 protected bool _eMailsShortCntSet 	= false;

		 public SqlInt32 PIn_EMailsShortCnt
		   {
			get { return _eMailsShortCnt;}
			set { 
			      _eMailsShortCnt = value;
			      _eMailsShortCntSet = true;
			    }
		} 
		
		
		
		 protected SqlInt32 _eMailsJunkCnt 		= SqlInt32.Null;
		 protected bool _eMailsJunkCntSet 	= false;

		 public SqlInt32 PIn_EMailsJunkCnt
		   {
			get { return _eMailsJunkCnt;}
			set { 
			      _eMailsJunkCnt = value;
			      _eMailsJunkCntSet = true;
			    }
		} 
		
		
		
		 /// <summary>
		 /// Last input, and the last argument ToString writes, which is why its format there ends
		 /// without a comma. The static Execute passes its eMailsRepliedToCnt argument into this
		 /// property.
		 /// </summary>
		 protected SqlInt32 _emailsRepliedToCnt 		= SqlInt32.Null;
		 protected bool _emailsRepliedToCntSet 	= false;

		 public SqlInt32 PIn_EmailsRepliedToCnt
		   {
			get { return _emailsRepliedToCnt;}
			set { 
			      _emailsRepliedToCnt = value;
			      _emailsRepliedToCntSet = true;
			    }
		} 
		
		





		#endregion 

		#region Public Methods

		/// <summary>
		/// Executes this instance.
		/// </summary>
		public virtual void Execute()
		{
           
            // Command and connection are created before the try so the finally can close and
            // dispose both. Each call builds new ones, so nothing is held between runs.
            SqlCommand cmdPPOA = new SqlCommand();
			SqlConnection cnPPOA = new SqlConnection(ConnectionString);
			try
			{
				cmdPPOA.Connection = cnPPOA;
				// With CommandType.StoredProcedure, SqlClient calls this procedure directly and
				// binds the parameters below by name, rather than treating the text as a batch.
				cmdPPOA.CommandText = "[dbo].[proc_InsertUpdateData_EMail_AgentsLogInInterval]";
				cmdPPOA.CommandType = CommandType.StoredProcedure;
				////////////Otional return value
				SqlParameter paramRV = cmdPPOA.Parameters.Add("@RETURN_VALUE",SqlDbType.Int);
				paramRV.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter paramPIn_FKAgent = cmdPPOA.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier); 
				// Input is already the default direction; this line makes it explicit without
				// changing behaviour.
				paramPIn_FKAgent.Direction = ParameterDirection.Input;
				// Three cases. If the input was never set and is Null, Value stays null, which
				// SqlClient treats as "use the parameter's default"; if the procedure declares no
				// default, SQL Server rejects the call. If it was set to SqlGuid.Null, SQL NULL is
				// sent. Any non-null value is sent as is.
				if (_fKAgentSet || !PIn_FKAgent.IsNull) { paramPIn_FKAgent.Value = PIn_FKAgent; } 
				
				
				SqlParameter paramPIn_MidnightStartDate = cmdPPOA.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime); 
				paramPIn_MidnightStartDate.Direction = ParameterDirection.Input;
				// The SqlDateTime is passed through unchanged, so any time of day is kept; nothing
				// here strips the time portion.
				if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull) { paramPIn_MidnightStartDate.Value = PIn_MidnightStartDate; } 
				
				
				SqlParameter paramPIn_FKWeekDay = cmdPPOA.Parameters.Add("@FKWeekDay", SqlDbType.Int); 
				paramPIn_FKWeekDay.Direction = ParameterDirection.Input;
				// Every int input below follows the same three-way rule as the agent id. An unset
				// count therefore reaches the procedure as its declared default, not as zero or
				// NULL.
				if (_fKWeekDaySet || !PIn_FKWeekDay.IsNull) { paramPIn_FKWeekDay.Value = PIn_FKWeekDay; } 
				
				
				SqlParameter paramPIn_FKTimeInterval = cmdPPOA.Parameters.Add("@FKTimeInterval", SqlDbType.Int); 
				paramPIn_FKTimeInterval.Direction = ParameterDirection.Input;
				if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull) { paramPIn_FKTimeInterval.Value = PIn_FKTimeInterval; } 
				
				
				SqlParameter paramPIn_EMailTotalShiftDurationSecs = cmdPPOA.Parameters.Add("@EMailTotalShiftDurationSecs", SqlDbType.Int); 
				paramPIn_EMailTotalShiftDurationSecs.Direction = ParameterDirection.Input;
				if (_eMailTotalShiftDurationSecsSet || !PIn_EMailTotalShiftDurationSecs.IsNull) { paramPIn_EMailTotalShiftDurationSecs.Value = PIn_EMailTotalShiftDurationSecs; } 
				
				
				SqlParameter paramPIn_EMailLogInsThisIntervalCnt = cmdPPOA.Parameters.Add("@EMailLogInsThisIntervalCnt", SqlDbType.Int); 
				paramPIn_EMailLogInsThisIntervalCnt.Direction = ParameterDirection.Input;
				if (_eMailLogInsThisIntervalCntSet || !PIn_EMailLogInsThisIntervalCnt.IsNull) { paramPIn_EMailLogInsThisIntervalCnt.Value = PIn_EMailLogInsThisIntervalCnt; } 
				
				
				SqlParameter paramPIn_EMailLogOutsThisIntervalCnt = cmdPPOA.Parameters.Add("@EMailLogOutsThisIntervalCnt", SqlDbType.Int); 
				paramPIn_EMailLogOutsThisIntervalCnt.Direction = ParameterDirection.Input;
				if (_eMailLogOutsThisIntervalCntSet || !PIn_EMailLogOutsThisIntervalCnt.IsNull) { paramPIn_EMailLogOutsThisIntervalCnt.Value = PIn_EMailLogOutsThisIntervalCnt; } 
				
				
				SqlParameter paramPIn_EMailsThatNeededNoReplyCnt = cmdPPOA.Parameters.Add("@EMailsThatNeededNoReplyCnt", SqlDbType.Int); 
				paramPIn_EMailsThatNeededNoReplyCnt.Direction = ParameterDirection.Input;
				if (_eMailsThatNeededNoReplyCntSet || !PIn_EMailsThatNeededNoReplyCnt.IsNull) { paramPIn_EMailsThatNeededNoReplyCnt.Value = PIn_EMailsThatNeededNoReplyCnt; } 
				
				
				SqlParameter paramPIn_EMailsThatRecalledFromHoldCnt = cmdPPOA.Parameters.Add("@EMailsThatRecalledFromHoldCnt", SqlDbType.Int); 
				paramPIn_EMailsThatRecalledFromHoldCnt.Direction = ParameterDirection.Input;
				if (_eMailsThatRecalledFromHoldCntSet || !PIn_EMailsThatRecalledFromHoldCnt.IsNull) { paramPIn_EMailsThatRecalledFromHoldCnt.Value = PIn_EMailsThatRecalledFromHoldCnt; } 
				
				
				SqlParameter paramPIn_EMailsThatRequeuedCnt = cmdPPOA.Parameters.Add("@EMailsThatRequeuedCnt", SqlDbType.Int); 
				paramPIn_EMailsThatRequeuedCnt.Direction = ParameterDirection.Input;
				if (_eMailsThatRequeuedCntSet || !PIn_EMailsThatRequeuedCnt.IsNull) { paramPIn_EMailsThatRequeuedCnt.Value = PIn_EMailsThatRequeuedCnt; } 
				
				
				SqlParameter paramPIn_EMailsTransferredToThisAgentCnt = cmdPPOA.Parameters.Add("@EMailsTransferredToThisAgentCnt", SqlDbType.Int); 
				paramPIn_EMailsTransferredToThisAgentCnt.Direction = ParameterDirection.Input;
				if (_eMailsTransferredToThisAgentCntSet || !PIn_EMailsTransferredToThisAgentCnt.IsNull) { paramPIn_EMailsTransferredToThisAgentCnt.Value = PIn_EMailsTransferredToThisAgentCnt; } 
				
				
				SqlParameter paramPIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt = cmdPPOA.Parameters.Add("@EMailsTransferredfFromThisAgentToAnotherAgentCnt", SqlDbType.Int); 
				paramPIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt.Direction = ParameterDirection.Input;
				if (_eMailsTransferredfFromThisAgentToAnotherAgentCntSet || !PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt.IsNull) { paramPIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt.Value = PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt; } 
				
				
				SqlParameter paramPIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt = cmdPPOA.Parameters.Add("@EMailsTransferredfFromThisAgentToAnotherQueueCnt", SqlDbType.Int); 
				paramPIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt.Direction = ParameterDirection.Input;
				if (_eMailsTransferredfFromThisAgentToAnotherQueueCntSet || !PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt.IsNull) { paramPIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt.Value = PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt; } 
				
				
				SqlParameter paramPIn_EMailValidAccountCodeCnt = cmdPPOA.Parameters.Add("@EMailValidAccountCodeCnt", SqlDbType.Int); 
				paramPIn_EMailValidAccountCodeCnt.Direction = ParameterDirection.Input;
				if (_eMailValidAccountCodeCntSet || !PIn_EMailValidAccountCodeCnt.IsNull) { paramPIn_EMailValidAccountCodeCnt.Value = PIn_EMailValidAccountCodeCnt; } 
				
				
				SqlParameter paramPIn_EmailValidMkBusytCodeCnt = cmdPPOA.Parameters.Add("@EmailValidMkBusytCodeCnt", SqlDbType.Int); 
				paramPIn_EmailValidMkBusytCodeCnt.Direction = ParameterDirection.Input;
				if (_emailValidMkBusytCodeCntSet || !PIn_EmailValidMkBusytCodeCnt.IsNull) { paramPIn_EmailValidMkBusytCodeCnt.Value = PIn_EmailValidMkBusytCodeCnt; } 
				
				
				SqlParameter paramPIn_AgentStateMakeBusyCnt = cmdPPOA.Parameters.Add("@AgentStateMakeBusyCnt", SqlDbType.Int); 
				paramPIn_AgentStateMakeBusyCnt.Direction = ParameterDirection.Input;
				if (_agentStateMakeBusyCntSet || !PIn_AgentStateMakeBusyCnt.IsNull) { paramPIn_AgentStateMakeBusyCnt.Value = PIn_AgentStateMakeBusyCnt; } 
				
				
				SqlParameter paramPIn_AgentStateMakeBusyDurationSecs = cmdPPOA.Parameters.Add("@AgentStateMakeBusyDurationSecs", SqlDbType.Int); 
				paramPIn_AgentStateMakeBusyDurationSecs.Direction = ParameterDirection.Input;
				if (_agentStateMakeBusyDurationSecsSet || !PIn_AgentStateMakeBusyDurationSecs.IsNull) { paramPIn_AgentStateMakeBusyDurationSecs.Value = PIn_AgentStateMakeBusyDurationSecs; } 
				
				
				SqlParameter paramPIn_AgentStateReadingEMailCnt = cmdPPOA.Parameters.Add("@AgentStateReadingEMailCnt", SqlDbType.Int); 
				paramPIn_AgentStateReadingEMailCnt.Direction = ParameterDirection.Input;
				if (_agentStateReadingEMailCntSet || !PIn_AgentStateReadingEMailCnt.IsNull) { paramPIn_AgentStateReadingEMailCnt.Value = PIn_AgentStateReadingEMailCnt; } 
				
				
				SqlParameter paramPIn_AgentStateReadingEMailDurationSecs = cmdPPOA.Parameters.Add("@AgentStateReadingEMailDurationSecs", SqlDbType.Int); 
				paramPIn_AgentStateReadingEMailDurationSecs.Direction = ParameterDirection.Input;
				if (_agentStateReadingEMailDurationSecsSet || !PIn_AgentStateReadingEMailDurationSecs.IsNull) { paramPIn_AgentStateReadingEMailDurationSecs.Value = PIn_AgentStateReadingEMailDurationSecs; } 
				
				
				SqlParameter paramPIn_AgentStateReadingEMailHoldCnt = cmdPPOA.Parameters.Add("@AgentStateReadingEMailHoldCnt", SqlDbType.Int); 
				paramPIn_AgentStateReadingEMailHoldCnt.Direction = ParameterDirection.Input;
				if (_agentStateReadingEMailHoldCntSet || !PIn_AgentStateReadingEMailHoldCnt.IsNull) { paramPIn_AgentStateReadingEMailHoldCnt.Value = PIn_AgentStateReadingEMailHoldCnt; } 
				
				
				SqlParameter paramPIn_AgentStateReadingEMailHoldDurationSecs = cmdPPOA.Parameters.Add("@AgentStateReadingEMailHoldDurationSecs", SqlDbType.Int); 
				paramPIn_AgentStateReadingEMailHoldDurationSecs.Direction = ParameterDirection.Input;
				if (_agentStateReadingEMailHoldDurationSecsSet || !PIn_AgentStateReadingEMailHoldDurationSecs.IsNull) { paramPIn_AgentStateReadingEMailHoldDurationSecs.Value = PIn_AgentStateReadingEMailHoldDurationSecs; } 
				
				
				SqlParameter paramPIn_AgentStateIdleDurationSecs = cmdPPOA.Parameters.Add("@AgentStateIdleDurationSecs", SqlDbType.Int); 
				paramPIn_AgentStateIdleDurationSecs.Direction = ParameterDirection.Input;
				if (_agentStateIdleDurationSecsSet || !PIn_AgentStateIdleDurationSecs.IsNull) { paramPIn_AgentStateIdleDurationSecs.Value = PIn_AgentStateIdleDurationSecs; } 
				
				
				SqlParameter paramPIn_AgentStateSystemMakeBusyCnt = cmdPPOA.Parameters.Add("@AgentStateSystemMakeBusyCnt", SqlDbType.Int); 
				paramPIn_AgentStateSystemMakeBusyCnt.Direction = ParameterDirection.Input;
				if (_agentStateSystemMakeBusyCntSet || !PIn_AgentStateSystemMakeBusyCnt.IsNull) { paramPIn_AgentStateSystemMakeBusyCnt.Value = PIn_AgentStateSystemMakeBusyCnt; } 
				
				
				SqlParameter paramPIn_AgentStateSystemMakeBusyDurationSecs = cmdPPOA.Parameters.Add("@AgentStateSystemMakeBusyDurationSecs", SqlDbType.Int); 
				paramPIn_AgentStateSystemMakeBusyDurationSecs.Direction = ParameterDirection.Input;
				if (_agentStateSystemMakeBusyDurationSecsSet || !PIn_AgentStateSystemMakeBusyDurationSecs.IsNull) { paramPIn_AgentStateSystemMakeBusyDurationSecs.Value = PIn_AgentStateSystemMakeBusyDurationSecs; } 
				
				
				SqlParameter paramPIn_AgentStateRingingCnt = cmdPPOA.Parameters.Add("@AgentStateRingingCnt", SqlDbType.Int); 
				paramPIn_AgentStateRingingCnt.Direction = ParameterDirection.Input;
				if (_agentStateRingingCntSet || !PIn_AgentStateRingingCnt.IsNull) { paramPIn_AgentStateRingingCnt.Value = PIn_AgentStateRingingCnt; } 
				
				
				SqlParameter paramPIn_AgentStateRingingDuration = cmdPPOA.Parameters.Add("@AgentStateRingingDuration", SqlDbType.Int); 
				paramPIn_AgentStateRingingDuration.Direction = ParameterDirection.Input;
				if (_agentStateRingingDurationSet || !PIn_AgentStateRingingDuration.IsNull) { paramPIn_AgentStateRingingDuration.Value = PIn_AgentStateRingingDuration; } 
				
				
				SqlParameter paramPIn_EMailsCompletedCnt = cmdPPOA.Parameters.Add("@EMailsCompletedCnt", SqlDbType.Int); 
				paramPIn_EMailsCompletedCnt.Direction = ParameterDirection.Input;
				if (_eMailsCompletedCntSet || !PIn_EMailsCompletedCnt.IsNull) { paramPIn_EMailsCompletedCnt.Value = PIn_EMailsCompletedCnt; } 
				
				
				SqlParameter paramPIn_EMailsCompletedDurationSecs = cmdPPOA.Parameters.Add("@EMailsCompletedDurationSecs", SqlDbType.Int); 
				paramPIn_EMailsCompletedDurationSecs.Direction = ParameterDirection.Input;
				if (_eMailsCompletedDurationSecsSet || !PIn_EMailsCompletedDurationSecs.IsNull) { paramPIn_EMailsCompletedDurationSecs.Value = PIn_EMailsCompletedDurationSecs; } 
				
				
				SqlParameter paramPIn_EMailsShortCnt = cmdPPOA.Parameters.Add("@EMailsShortCnt", SqlDbType.Int); 
				paramPIn_EMailsShortCnt.Direction = ParameterDirection.Input;
				if (_eMailsShortCntSet || !PIn_EMailsShortCnt.IsNull) { paramPIn_EMailsShortCnt.Value = PIn_EMailsShortCnt; } 
				
				
				SqlParameter paramPIn_EMailsJunkCnt = cmdPPOA.Parameters.Add("@EMailsJunkCnt", SqlDbType.Int); 
				paramPIn_EMailsJunkCnt.Direction = ParameterDirection.Input;
				if (_eMailsJunkCntSet || !PIn_EMailsJunkCnt.IsNull) { paramPIn_EMailsJunkCnt.Value = PIn_EMailsJunkCnt; } 
				
				
				SqlParameter paramPIn_EmailsRepliedToCnt = cmdPPOA.Parameters.Add("@EmailsRepliedToCnt", SqlDbType.Int); 
				paramPIn_EmailsRepliedToCnt.Direction = ParameterDirection.Input;
				// Last input. At this point the command holds the return-value parameter plus 31
				// inputs, one for each property.
				if (_emailsRepliedToCntSet || !PIn_EmailsRepliedToCnt.IsNull) { paramPIn_EmailsRepliedToCnt.Value = PIn_EmailsRepliedToCnt; } 
				

        
				// The connection opens only after all parameters are in place, so it stays open
				// just for the round trip. If Open or ExecuteNonQuery throws, the result
				// assignments are skipped and both result properties keep their earlier values.
				cnPPOA.Open();
				_recordsAffected = cmdPPOA.ExecuteNonQuery();
				// The return value is filled only once ExecuteNonQuery has finished. The null and
				// DBNull checks keep the previous ReturnValue when none arrives, and the unboxing
				// cast relies on the Int type declared for the parameter above.
				if(paramRV.Value != null && paramRV.Value != DBNull.Value)
				{	_returnValue = (int)paramRV.Value;}
				
			}
			finally
			{
				// There is no catch, so SqlException and other errors reach the caller after this
				// cleanup runs. The state check skips Close when the connection never opened, for
				// example when Open itself failed.
				if(cnPPOA.State == ConnectionState.Open)
				{	cnPPOA.Close();	}
				// Runs on both success and failure. Disposing the connection returns it to the
				// pool when the connection string leaves pooling on.
				cnPPOA.Dispose(); 
				cmdPPOA.Dispose();
			}
		}


		/// <summary>
		///  Returns query string by substituting input/ output parameters.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the query string.
		/// </returns>
		public override string ToString()
		{ 
		
 			// Builds the call as readable exec text; Execute does not use it. The dateformat
 			// setting makes SQL Server read the quoted date below as month/day/year, matching the
 			// MM/dd pattern used for it.
 			StringBuilder queryStringBuilder = new StringBuilder(@"set dateformat mdy;exec [dbo].[proc_InsertUpdateData_EMail_AgentsLogInInterval]"); 
			// Values are written by position, with no parameter names, in the same order as
			// Execute adds its parameters. The order must therefore follow the procedure's
			// parameter list. The agent id goes inside single quotes as a uniqueidentifier
			// literal.
			queryStringBuilder.Append(string.Format(@" '{0}' ," ,PIn_FKAgent));  
			// Throws SqlNullValueException when the date is Null, so the date must be set before
			// ToString is called. A value at the start of a day prints month, day and four-digit
			// year, followed by 00:00:00.
			queryStringBuilder.Append(string.Format(@" '{0}' ," ,PIn_MidnightStartDate.Value.ToString(@"MM/dd/yyyy HH:mm:ss")));  
			// Integers go in unquoted: a value of 5 appends " 5 ," and a Null one appends " Null
			// ,". T-SQL reads that as NULL, whereas Execute would leave an unset input to the
			// procedure's default.
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_FKWeekDay)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_FKTimeInterval)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailTotalShiftDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailLogInsThisIntervalCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailLogOutsThisIntervalCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsThatNeededNoReplyCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsThatRecalledFromHoldCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsThatRequeuedCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsTransferredToThisAgentCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailValidAccountCodeCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EmailValidMkBusytCodeCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateMakeBusyCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateMakeBusyDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateReadingEMailCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateReadingEMailDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateReadingEMailHoldCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateReadingEMailHoldDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateIdleDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateSystemMakeBusyCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateSystemMakeBusyDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateRingingCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_AgentStateRingingDuration)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsCompletedCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsCompletedDurationSecs)); 
			queryStringBuilder.Append(string.Format(" {0} ," ,PIn_EMailsShortCnt)); 
			// The last two appends use different formats so the list ends without a trailing
			// comma: the junk count writes its value followed by a comma, and the replied-to count
			// writes its value with nothing after it.
			queryStringBuilder.Append(string.Format(" {0} , ", PIn_EMailsJunkCnt)); 
			queryStringBuilder.Append(string.Format(" {0} ",  PIn_EmailsRepliedToCnt)); 
			// For unset inputs, this text and what Execute sends can differ, as noted above: the
			// text passes NULL, while Execute leaves the value unset so the procedure's default
			// applies.
			return queryStringBuilder.ToString();
		}
		#endregion



		#region Public Static Methods
		/// <summary>
		/// Executes the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		public static void Execute(string connectionString
					  ,SqlGuid fKAgent
					  ,SqlDateTime midnightStartDate
					  ,SqlInt32 fKWeekDay
					  ,SqlInt32 fKTimeInterval
					  ,SqlInt32 eMailTotalShiftDurationSecs
					  ,SqlInt32 eMailLogInsThisIntervalCnt
					  ,SqlInt32 eMailLogOutsThisIntervalCnt
					  ,SqlInt32 eMailsThatNeededNoReplyCnt
					  ,SqlInt32 eMailsThatRecalledFromHoldCnt
					  ,SqlInt32 eMailsThatRequeuedCnt
					  ,SqlInt32 eMailsTransferredToThisAgentCnt
					  ,SqlInt32 eMailsTransferredfFromThisAgentToAnotherAgentCnt
					  ,SqlInt32 eMailsTransferredfFromThisAgentToAnotherQueueCnt
					  ,SqlInt32 eMailValidAccountCodeCnt
					  ,SqlInt32 emailValidMkBusytCodeCnt
					  ,SqlInt32 agentStateMakeBusyCnt
					  ,SqlInt32 agentStateMakeBusyDurationSecs
					  ,SqlInt32 agentStateReadingEMailCnt
					  ,SqlInt32 agentStateReadingEMailDurationSecs
					  ,SqlInt32 agentStateReadingEMailHoldCnt
					  ,SqlInt32 agentStateReadingEMailHoldDurationSecs
					  ,SqlInt32 agentStateIdleDurationSecs
					  ,SqlInt32 agentStateSystemMakeBusyCnt
					  ,SqlInt32 agentStateSystemMakeBusyDurationSecs
					  ,SqlInt32 agentStateRingingCnt
					  ,SqlInt32 agentStateRingingDuration
					  ,SqlInt32 eMailsCompletedCnt
					  ,SqlInt32 eMailsCompletedDurationSecs
					  ,SqlInt32 eMailsShortCnt
					  ,SqlInt32 eMailsJunkCnt
					  ,SqlInt32 eMailsRepliedToCnt
		             ) 
		 { 	
			// The object initializer runs the default constructor first, so GetConnectionString is
			// called and its result is then replaced by connectionString. Every property is
			// assigned, so every flag is set and a Null argument is sent as SQL NULL, never left
			// to the procedure's default. The instance is discarded afterwards, so its ReturnValue
			// and RecordsAffected never reach the caller, while exceptions from Execute still
			// propagate.
			new Cmd_proc_InsertUpdateData_EMail_AgentsLogInInterval(){ConnectionString = connectionString, 
					PIn_FKAgent =fKAgent,
					PIn_MidnightStartDate =midnightStartDate,
					PIn_FKWeekDay =fKWeekDay,
					PIn_FKTimeInterval =fKTimeInterval,
					PIn_EMailTotalShiftDurationSecs =eMailTotalShiftDurationSecs,
					PIn_EMailLogInsThisIntervalCnt =eMailLogInsThisIntervalCnt,
					PIn_EMailLogOutsThisIntervalCnt =eMailLogOutsThisIntervalCnt,
					PIn_EMailsThatNeededNoReplyCnt =eMailsThatNeededNoReplyCnt,
					PIn_EMailsThatRecalledFromHoldCnt =eMailsThatRecalledFromHoldCnt,
					PIn_EMailsThatRequeuedCnt =eMailsThatRequeuedCnt,
					PIn_EMailsTransferredToThisAgentCnt =eMailsTransferredToThisAgentCnt,
					PIn_EMailsTransferredfFromThisAgentToAnotherAgentCnt =eMailsTransferredfFromThisAgentToAnotherAgentCnt,
					PIn_EMailsTransferredfFromThisAgentToAnotherQueueCnt =eMailsTransferredfFromThisAgentToAnotherQueueCnt,
					PIn_EMailValidAccountCodeCnt =eMailValidAccountCodeCnt,
					PIn_EmailValidMkBusytCodeCnt =emailValidMkBusytCodeCnt,
					PIn_AgentStateMakeBusyCnt =agentStateMakeBusyCnt,
					PIn_AgentStateMakeBusyDurationSecs =agentStateMakeBusyDurationSecs,
					PIn_AgentStateReadingEMailCnt =agentStateReadingEMailCnt,
					PIn_AgentStateReadingEMailDurationSecs =agentStateReadingEMailDurationSecs,
					PIn_AgentStateReadingEMailHoldCnt =agentStateReadingEMailHoldCnt,
					PIn_AgentStateReadingEMailHoldDurationSecs =agentStateReadingEMailHoldDurationSecs,
					PIn_AgentStateIdleDurationSecs =agentStateIdleDurationSecs,
					PIn_AgentStateSystemMakeBusyCnt =agentStateSystemMakeBusyCnt,
					PIn_AgentStateSystemMakeBusyDurationSecs =agentStateSystemMakeBusyDurationSecs,
					PIn_AgentStateRingingCnt =agentStateRingingCnt,
					PIn_AgentStateRingingDuration =agentStateRingingDuration,
					PIn_EMailsCompletedCnt =eMailsCompletedCnt,
					PIn_EMailsCompletedDurationSecs =eMailsCompletedDurationSecs,
					PIn_EMailsShortCnt =eMailsShortCnt,
					PIn_EMailsJunkCnt =eMailsJunkCnt,
					PIn_EmailsRepliedToCnt =eMailsRepliedToCnt}.Execute();
		 }
		#endregion
	}
}
