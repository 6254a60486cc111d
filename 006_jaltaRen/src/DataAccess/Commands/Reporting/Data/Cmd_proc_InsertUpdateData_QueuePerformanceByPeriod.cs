using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// This class is used to execute the stored procedure 
	/// "proc_InsertUpdateData_QueuePerformanceByPeriod".
	/// with RETURN_VALUE parameter.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_QueuePerformanceByPeriod
	{
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_InsertUpdateData_QueuePerformanceByPeriod object.
		/// 
		/// The connection string will be set by retrieving it from the ConnectionUtility.
		/// </summary>
		public Cmd_proc_InsertUpdateData_QueuePerformanceByPeriod() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		#region Member Variables / Parameter Properties

		protected string _connectionString = string.Empty;
		/// <summary>
		/// This stays -1 until Execute runs. ExecuteNonQuery itself also returns -1 when the
		/// procedure suppresses row counts, so -1 alone does not mean the call did not run.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// This is 0 until a successful Execute receives a non-null return code. It is not cleared
		/// between runs.
		/// </summary>
		protected int _returnValue;
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		/// <summary>
		/// Each field is paired with a flag that records whether its property setter ran. Execute
		/// uses that flag to decide whether the parameter gets a value at all, so new parameters
		/// must follow the same field-and-flag pattern.
		/// </summary>
		protected bool _midnightStartDateSet = false;
		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected bool _fKDayOfWeekSet = false;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected bool _fKTimeIntervalSet = false;
		protected SqlGuid _fKQueue = SqlGuid.Null;
		protected bool _fKQueueSet = false;
		protected SqlInt32 _answered = SqlInt32.Null;
		protected bool _answeredSet = false;
		protected SqlInt32 _abandoned = SqlInt32.Null;
		protected bool _abandonedSet = false;
		protected SqlInt32 _interflowed = SqlInt32.Null;
		protected bool _interflowedSet = false;
		protected SqlInt32 _requeued = SqlInt32.Null;
		protected bool _requeuedSet = false;
		protected SqlInt32 _unavailable = SqlInt32.Null;
		protected bool _unavailableSet = false;
		protected SqlInt32 _answerBy1 = SqlInt32.Null;
		protected bool _answerBy1Set = false;
		protected SqlInt32 _answerBy2 = SqlInt32.Null;
		protected bool _answerBy2Set = false;
		protected SqlInt32 _answerBy3 = SqlInt32.Null;
		protected bool _answerBy3Set = false;
		protected SqlInt32 _answerBy4 = SqlInt32.Null;
		protected bool _answerBy4Set = false;
		protected SqlInt32 _totalTalkTime = SqlInt32.Null;
		protected bool _totalTalkTimeSet = false;
		protected SqlInt32 _totalTimeToAbandon = SqlInt32.Null;
		protected bool _totalTimeToAbandonSet = false;
		protected SqlInt32 _totalTimeToInterflow = SqlInt32.Null;
		protected bool _totalTimeToInterflowSet = false;
		protected SqlInt32 _totalTimeToAnswer = SqlInt32.Null;
		protected bool _totalTimeToAnswerSet = false;
		protected SqlInt32 _serviceCount = SqlInt32.Null;
		protected bool _serviceCountSet = false;
		protected SqlInt32 _offered = SqlInt32.Null;
		protected bool _offeredSet = false;
		protected SqlInt32 _shortAbandon = SqlInt32.Null;
		protected bool _shortAbandonSet = false;
		protected SqlInt32 _shortTalk = SqlInt32.Null;
		protected bool _shortTalkSet = false;
		protected SqlInt32 _maxCallsWaiting = SqlInt32.Null;
		protected bool _maxCallsWaitingSet = false;
		protected SqlInt32 _maxLongestWaiting = SqlInt32.Null;
		protected bool _maxLongestWaitingSet = false;
		protected SqlInt32 _minAgentsAvailable = SqlInt32.Null;
		protected bool _minAgentsAvailableSet = false;
		protected SqlInt32 _maxAgentsAvailable = SqlInt32.Null;
		protected bool _maxAgentsAvailableSet = false;
		protected SqlInt32 _occupancy = SqlInt32.Null;
		protected bool _occupancySet = false;
		protected SqlInt32 _makeBusyDuration = SqlInt32.Null;
		protected bool _makeBusyDurationSet = false;
		protected SqlInt32 _makeBusyCount = SqlInt32.Null;
		protected bool _makeBusyCountSet = false;
		protected SqlInt32 _dndDuration = SqlInt32.Null;
		protected bool _dndDurationSet = false;
		protected SqlInt32 _dndCount = SqlInt32.Null;
		protected bool _dndCountSet = false;
		protected SqlInt32 _ansACDNotAnAgent = SqlInt32.Null;
		protected bool _ansACDNotAnAgentSet = false;
		protected SqlInt32 _ansACDByAgentCount = SqlInt32.Null;
		protected bool _ansACDByAgentCountSet = false;
		protected SqlInt32 _ansACDByAgentDuration = SqlInt32.Null;
		protected bool _ansACDByAgentDurationSet = false;
		protected SqlInt32 _holdACDByAgentCount = SqlInt32.Null;
		protected bool _holdACDByAgentCountSet = false;
		protected SqlInt32 _holdACDByAgentDuration = SqlInt32.Null;
		protected bool _holdACDByAgentDurationSet = false;
		protected SqlInt32 _transToAgentCount = SqlInt32.Null;
		protected bool _transToAgentCountSet = false;
		protected SqlInt32 _transToAgentDuration = SqlInt32.Null;
		protected bool _transToAgentDurationSet = false;
		protected SqlInt32 _transToAgentHoldCount = SqlInt32.Null;
		protected bool _transToAgentHoldCountSet = false;
		protected SqlInt32 _transToAgentHoldDuration = SqlInt32.Null;
		protected bool _transToAgentHoldDurationSet = false;
		protected SqlInt32 _transToNotAgentCount = SqlInt32.Null;
		protected bool _transToNotAgentCountSet = false;
		protected SqlInt32 _wTByAgentCount = SqlInt32.Null;
		protected bool _wTByAgentCountSet = false;
		protected SqlInt32 _wTByAgentDuration = SqlInt32.Null;
		protected bool _wTByAgentDurationSet = false;
		protected SqlInt32 _internalACDCount = SqlInt32.Null;
		protected bool _internalACDCountSet = false;
		protected SqlInt32 _internalACDDuration = SqlInt32.Null;
		protected bool _internalACDDurationSet = false;
		protected SqlInt32 _externalACDCount = SqlInt32.Null;
		protected bool _externalACDCountSet = false;
		protected SqlInt32 _externalACDDuration = SqlInt32.Null;
		protected bool _externalACDDurationSet = false;
		protected SqlInt32 _numberOfExtensionAnsweredDIDCalls = SqlInt32.Null;
		protected bool _numberOfExtensionAnsweredDIDCallsSet = false;
		protected SqlInt32 _totalDurationSecsExtensionAnsweredDIDCalls = SqlInt32.Null;
		protected bool _totalDurationSecsExtensionAnsweredDIDCallsSet = false;
		protected SqlInt32 _numberOfExtensionExternalOutboundCalls = SqlInt32.Null;
		protected bool _numberOfExtensionExternalOutboundCallsSet = false;
		protected SqlInt32 _totalDurationSecsExtensionExternalOutboundCalls = SqlInt32.Null;
		protected bool _totalDurationSecsExtensionExternalOutboundCallsSet = false;

		#endregion // End of Member Variables

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_InsertUpdateData_QueuePerformanceByPeriod object.
		/// </summary>
		/// 	
		/// <param name="connectionString">The connection string to use when connecting to the database.  The connection string should
		///  be formatted to work with the .NET SqlConnection.</param>
		public Cmd_proc_InsertUpdateData_QueuePerformanceByPeriod(string connectionString)
		{
			// The connection string is stored as given. It is not checked until Execute opens the
			// connection.
			ConnectionString = connectionString;
		}
		#endregion // End of Constructors
		 
		#region ConnectionString
		/// <summary>
		/// Sets or returns the connection used when connecting to the database.
		/// </summary>
		public string ConnectionString
		{
			// A change here takes effect on the next Execute, because each run creates its own
			// connection from this value.
			set { _connectionString = value; }
			get { return _connectionString; }
		} // End of ConnectionString
 
		#endregion // End of ConnectionString

		#region ReturnValue
		
		///<summary>
		/// Returns the value given to the RETURN statement in the stored procedure.
		///</summary>
		public int ReturnValue
		{
			// This reflects only the most recent Execute that returned a non-null code.
			get { return _returnValue; }
		} // End of ReturnValue

		#endregion // End of ReturnValue

		#region RecordsAffected
		/// <summary>
		/// Returns the number of rows affected when the query was executed.
		/// </summary>
		public int RecordsAffected 
		{
			// This holds -1 before the first Execute.
			get { return _recordsAffected; }
		} // End of RecordsAffected


		#endregion // End of RecordsAffected
		
		#region PIn_MidnightStartDate
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlDateTime PIn_MidnightStartDate
		{
			set
			{
				// The flag is set even when the value assigned is Null. Execute uses the flag to
				// tell "send NULL" apart from "never set, let the procedure use its default".
				_midnightStartDate = value;
				_midnightStartDateSet = true;
			}
			get { return _midnightStartDate; }
		} // End of PIn_MidnightStartDate
		#endregion // End of PIn_MidnightStartDate

		#region PIn_FKDayOfWeek
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_FKDayOfWeek
		{
			set
			{
				_fKDayOfWeek = value;
				_fKDayOfWeekSet = true;
			}
			get { return _fKDayOfWeek; }
		} // End of PIn_FKDayOfWeek
		#endregion // End of PIn_FKDayOfWeek

		#region PIn_FKTimeInterval
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_FKTimeInterval
		{
			set
			{
				_fKTimeInterval = value;
				_fKTimeIntervalSet = true;
			}
			get { return _fKTimeInterval; }
		} // End of PIn_FKTimeInterval
		#endregion // End of PIn_FKTimeInterval

		#region PIn_FKQueue
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlGuid PIn_FKQueue
		{
			set
			{
				_fKQueue = value;
				_fKQueueSet = true;
			}
			get { return _fKQueue; }
		} // End of PIn_FKQueue
		#endregion // End of PIn_FKQueue

		#region PIn_Answered
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Answered
		{
			set
			{
				_answered = value;
				_answeredSet = true;
			}
			get { return _answered; }
		} // End of PIn_Answered
		#endregion // End of PIn_Answered

		#region PIn_Abandoned
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Abandoned
		{
			set
			{
				_abandoned = value;
				_abandonedSet = true;
			}
			get { return _abandoned; }
		} // End of PIn_Abandoned
		#endregion // End of PIn_Abandoned

		#region PIn_Interflowed
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Interflowed
		{
			set
			{
				_interflowed = value;
				_interflowedSet = true;
			}
			get { return _interflowed; }
		} // End of PIn_Interflowed
		#endregion // End of PIn_Interflowed

		#region PIn_Requeued
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Requeued
		{
			set
			{
				_requeued = value;
				_requeuedSet = true;
			}
			get { return _requeued; }
		} // End of PIn_Requeued
		#endregion // End of PIn_Requeued

		#region PIn_Unavailable
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Unavailable
		{
			set
			{
				_unavailable = value;
				_unavailableSet = true;
			}
			get { return _unavailable; }
		} // End of PIn_Unavailable
		#endregion // End of PIn_Unavailable

		#region PIn_AnswerBy1
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnswerBy1
		{
			set
			{
				_answerBy1 = value;
				_answerBy1Set = true;
			}
			get { return _answerBy1; }
		} // End of PIn_AnswerBy1
		#endregion // End of PIn_AnswerBy1

		#region PIn_AnswerBy2
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnswerBy2
		{
			set
			{
				_answerBy2 = value;
				_answerBy2Set = true;
			}
			get { return _answerBy2; }
		} // End of PIn_AnswerBy2
		#endregion // End of PIn_AnswerBy2

		#region PIn_AnswerBy3
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnswerBy3
		{
			set
			{
				_answerBy3 = value;
				_answerBy3Set = true;
			}
			get { return _answerBy3; }
		} // End of PIn_AnswerBy3
		#endregion // End of PIn_AnswerBy3

		#region PIn_AnswerBy4
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnswerBy4
		{
			set
			{
				_answerBy4 = value;
				_answerBy4Set = true;
			}
			get { return _answerBy4; }
		} // End of PIn_AnswerBy4
		#endregion // End of PIn_AnswerBy4

		#region PIn_TotalTalkTime
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TotalTalkTime
		{
			set
			{
				_totalTalkTime = value;
				_totalTalkTimeSet = true;
			}
			get { return _totalTalkTime; }
		} // End of PIn_TotalTalkTime
		#endregion // End of PIn_TotalTalkTime

		#region PIn_TotalTimeToAbandon
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TotalTimeToAbandon
		{
			set
			{
				_totalTimeToAbandon = value;
				_totalTimeToAbandonSet = true;
			}
			get { return _totalTimeToAbandon; }
		} // End of PIn_TotalTimeToAbandon
		#endregion // End of PIn_TotalTimeToAbandon

		#region PIn_TotalTimeToInterflow
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TotalTimeToInterflow
		{
			set
			{
				_totalTimeToInterflow = value;
				_totalTimeToInterflowSet = true;
			}
			get { return _totalTimeToInterflow; }
		} // End of PIn_TotalTimeToInterflow
		#endregion // End of PIn_TotalTimeToInterflow

		#region PIn_TotalTimeToAnswer
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TotalTimeToAnswer
		{
			set
			{
				_totalTimeToAnswer = value;
				_totalTimeToAnswerSet = true;
			}
			get { return _totalTimeToAnswer; }
		} // End of PIn_TotalTimeToAnswer
		#endregion // End of PIn_TotalTimeToAnswer

		#region PIn_ServiceCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_ServiceCount
		{
			set
			{
				_serviceCount = value;
				_serviceCountSet = true;
			}
			get { return _serviceCount; }
		} // End of PIn_ServiceCount
		#endregion // End of PIn_ServiceCount

		#region PIn_Offered
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Offered
		{
			set
			{
				_offered = value;
				_offeredSet = true;
			}
			get { return _offered; }
		} // End of PIn_Offered
		#endregion // End of PIn_Offered

		#region PIn_ShortAbandon
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_ShortAbandon
		{
			set
			{
				_shortAbandon = value;
				_shortAbandonSet = true;
			}
			get { return _shortAbandon; }
		} // End of PIn_ShortAbandon
		#endregion // End of PIn_ShortAbandon

		#region PIn_ShortTalk
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_ShortTalk
		{
			set
			{
				_shortTalk = value;
				_shortTalkSet = true;
			}
			get { return _shortTalk; }
		} // End of PIn_ShortTalk
		#endregion // End of PIn_ShortTalk

		#region PIn_MaxCallsWaiting
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_MaxCallsWaiting
		{
			set
			{
				_maxCallsWaiting = value;
				_maxCallsWaitingSet = true;
			}
			get { return _maxCallsWaiting; }
		} // End of PIn_MaxCallsWaiting
		#endregion // End of PIn_MaxCallsWaiting

		#region PIn_MaxLongestWaiting
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_MaxLongestWaiting
		{
			set
			{
				_maxLongestWaiting = value;
				_maxLongestWaitingSet = true;
			}
			get { return _maxLongestWaiting; }
		} // End of PIn_MaxLongestWaiting
		#endregion // End of PIn_MaxLongestWaiting

		#region PIn_MinAgentsAvailable
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_MinAgentsAvailable
		{
			set
			{
				_minAgentsAvailable = value;
				_minAgentsAvailableSet = true;
			}
			get { return _minAgentsAvailable; }
		} // End of PIn_MinAgentsAvailable
		#endregion // End of PIn_MinAgentsAvailable

		#region PIn_MaxAgentsAvailable
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_MaxAgentsAvailable
		{
			set
			{
				_maxAgentsAvailable = value;
				_maxAgentsAvailableSet = true;
			}
			get { return _maxAgentsAvailable; }
		} // End of PIn_MaxAgentsAvailable
		#endregion // End of PIn_MaxAgentsAvailable

		#region PIn_Occupancy
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_Occupancy
		{
			set
			{
				_occupancy = value;
				_occupancySet = true;
			}
			get { return _occupancy; }
		} // End of PIn_Occupancy
		#endregion // End of PIn_Occupancy

		#region PIn_MakeBusyDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_MakeBusyDuration
		{
			set
			{
				_makeBusyDuration = value;
				_makeBusyDurationSet = true;
			}
			get { return _makeBusyDuration; }
		} // End of PIn_MakeBusyDuration
		#endregion // End of PIn_MakeBusyDuration

		#region PIn_MakeBusyCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_MakeBusyCount
		{
			set
			{
				_makeBusyCount = value;
				_makeBusyCountSet = true;
			}
			get { return _makeBusyCount; }
		} // End of PIn_MakeBusyCount
		#endregion // End of PIn_MakeBusyCount

		#region PIn_DndDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_DndDuration
		{
			set
			{
				_dndDuration = value;
				_dndDurationSet = true;
			}
			get { return _dndDuration; }
		} // End of PIn_DndDuration
		#endregion // End of PIn_DndDuration

		#region PIn_DndCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_DndCount
		{
			set
			{
				_dndCount = value;
				_dndCountSet = true;
			}
			get { return _dndCount; }
		} // End of PIn_DndCount
		#endregion // End of PIn_DndCount

		#region PIn_AnsACDNotAnAgent
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnsACDNotAnAgent
		{
			set
			{
				_ansACDNotAnAgent = value;
				_ansACDNotAnAgentSet = true;
			}
			get { return _ansACDNotAnAgent; }
		} // End of PIn_AnsACDNotAnAgent
		#endregion // End of PIn_AnsACDNotAnAgent

		#region PIn_AnsACDByAgentCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnsACDByAgentCount
		{
			set
			{
				_ansACDByAgentCount = value;
				_ansACDByAgentCountSet = true;
			}
			get { return _ansACDByAgentCount; }
		} // End of PIn_AnsACDByAgentCount
		#endregion // End of PIn_AnsACDByAgentCount

		#region PIn_AnsACDByAgentDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_AnsACDByAgentDuration
		{
			set
			{
				_ansACDByAgentDuration = value;
				_ansACDByAgentDurationSet = true;
			}
			get { return _ansACDByAgentDuration; }
		} // End of PIn_AnsACDByAgentDuration
		#endregion // End of PIn_AnsACDByAgentDuration

		#region PIn_HoldACDByAgentCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_HoldACDByAgentCount
		{
			set
			{
				_holdACDByAgentCount = value;
				_holdACDByAgentCountSet = true;
			}
			get { return _holdACDByAgentCount; }
		} // End of PIn_HoldACDByAgentCount
		#endregion // End of PIn_HoldACDByAgentCount

		#region PIn_HoldACDByAgentDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_HoldACDByAgentDuration
		{
			set
			{
				_holdACDByAgentDuration = value;
				_holdACDByAgentDurationSet = true;
			}
			get { return _holdACDByAgentDuration; }
		} // End of PIn_HoldACDByAgentDuration
		#endregion // End of PIn_HoldACDByAgentDuration

		#region PIn_TransToAgentCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TransToAgentCount
		{
			set
			{
				_transToAgentCount = value;
				_transToAgentCountSet = true;
			}
			get { return _transToAgentCount; }
		} // End of PIn_TransToAgentCount
		#endregion // End of PIn_TransToAgentCount

		#region PIn_TransToAgentDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TransToAgentDuration
		{
			set
			{
				_transToAgentDuration = value;
				_transToAgentDurationSet = true;
			}
			get { return _transToAgentDuration; }
		} // End of PIn_TransToAgentDuration
		#endregion // End of PIn_TransToAgentDuration

		#region PIn_TransToAgentHoldCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TransToAgentHoldCount
		{
			set
			{
				_transToAgentHoldCount = value;
				_transToAgentHoldCountSet = true;
			}
			get { return _transToAgentHoldCount; }
		} // End of PIn_TransToAgentHoldCount
		#endregion // End of PIn_TransToAgentHoldCount

		#region PIn_TransToAgentHoldDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TransToAgentHoldDuration
		{
			set
			{
				_transToAgentHoldDuration = value;
				_transToAgentHoldDurationSet = true;
			}
			get { return _transToAgentHoldDuration; }
		} // End of PIn_TransToAgentHoldDuration
		#endregion // End of PIn_TransToAgentHoldDuration

		#region PIn_TransToNotAgentCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TransToNotAgentCount
		{
			set
			{
				_transToNotAgentCount = value;
				_transToNotAgentCountSet = true;
			}
			get { return _transToNotAgentCount; }
		} // End of PIn_TransToNotAgentCount
		#endregion // End of PIn_TransToNotAgentCount

		#region PIn_WTByAgentCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_WTByAgentCount
		{
			set
			{
				_wTByAgentCount = value;
				_wTByAgentCountSet = true;
			}
			get { return _wTByAgentCount; }
		} // End of PIn_WTByAgentCount
		#endregion // End of PIn_WTByAgentCount

		#region PIn_WTByAgentDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_WTByAgentDuration
		{
			set
			{
				_wTByAgentDuration = value;
				_wTByAgentDurationSet = true;
			}
			get { return _wTByAgentDuration; }
		} // End of PIn_WTByAgentDuration
		#endregion // End of PIn_WTByAgentDuration

		#region PIn_InternalACDCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_InternalACDCount
		{
			set
			{
				_internalACDCount = value;
				_internalACDCountSet = true;
			}
			get { return _internalACDCount; }
		} // End of PIn_InternalACDCount
		#endregion // End of PIn_InternalACDCount

		#region PIn_InternalACDDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_InternalACDDuration
		{
			set
			{
				_internalACDDuration = value;
				_internalACDDurationSet = true;
			}
			get { return _internalACDDuration; }
		} // End of PIn_InternalACDDuration
		#endregion // End of PIn_InternalACDDuration

		#region PIn_ExternalACDCount
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_ExternalACDCount
		{
			set
			{
				_externalACDCount = value;
				_externalACDCountSet = true;
			}
			get { return _externalACDCount; }
		} // End of PIn_ExternalACDCount
		#endregion // End of PIn_ExternalACDCount

		#region PIn_ExternalACDDuration
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_ExternalACDDuration
		{
			set
			{
				_externalACDDuration = value;
				_externalACDDurationSet = true;
			}
			get { return _externalACDDuration; }
		} // End of PIn_ExternalACDDuration
		#endregion // End of PIn_ExternalACDDuration

		#region PIn_NumberOfExtensionAnsweredDIDCalls
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_NumberOfExtensionAnsweredDIDCalls
		{
			set
			{
				_numberOfExtensionAnsweredDIDCalls = value;
				_numberOfExtensionAnsweredDIDCallsSet = true;
			}
			get { return _numberOfExtensionAnsweredDIDCalls; }
		} // End of PIn_NumberOfExtensionAnsweredDIDCalls
		#endregion // End of PIn_NumberOfExtensionAnsweredDIDCalls

		#region PIn_TotalDurationSecsExtensionAnsweredDIDCalls
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TotalDurationSecsExtensionAnsweredDIDCalls
		{
			set
			{
				_totalDurationSecsExtensionAnsweredDIDCalls = value;
				_totalDurationSecsExtensionAnsweredDIDCallsSet = true;
			}
			get { return _totalDurationSecsExtensionAnsweredDIDCalls; }
		} // End of PIn_TotalDurationSecsExtensionAnsweredDIDCalls
		#endregion // End of PIn_TotalDurationSecsExtensionAnsweredDIDCalls

		#region PIn_NumberOfExtensionExternalOutboundCalls
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_NumberOfExtensionExternalOutboundCalls
		{
			set
			{
				_numberOfExtensionExternalOutboundCalls = value;
				_numberOfExtensionExternalOutboundCallsSet = true;
			}
			get { return _numberOfExtensionExternalOutboundCalls; }
		} // End of PIn_NumberOfExtensionExternalOutboundCalls
		#endregion // End of PIn_NumberOfExtensionExternalOutboundCalls

		#region PIn_TotalDurationSecsExtensionExternalOutboundCalls
		/// <summary>
		/// Sets or Returns the input parameter for the stored procedure.
		/// </summary>
		public SqlInt32 PIn_TotalDurationSecsExtensionExternalOutboundCalls
		{
			set
			{
				_totalDurationSecsExtensionExternalOutboundCalls = value;
				_totalDurationSecsExtensionExternalOutboundCallsSet = true;
			}
			get { return _totalDurationSecsExtensionExternalOutboundCalls; }
		} // End of PIn_TotalDurationSecsExtensionExternalOutboundCalls
		#endregion // End of PIn_TotalDurationSecsExtensionExternalOutboundCalls

		/// <summary>
		/// Executes the query, and stores the rows affected and the return value.
		/// </summary>
		public virtual void Execute()
		{
            // Every Execute call builds a fresh command and connection, so nothing carries over
            // between runs except _recordsAffected and _returnValue.
            using (SqlCommand sqlCmd = new SqlCommand())
            {
                using (SqlConnection sqlConn = new SqlConnection(ConnectionString))
                {
                    sqlCmd.Connection = sqlConn;
                    // The name is schema-qualified and bracketed. A renamed procedure must be
                    // changed here and in the text built by ToString.
                    sqlCmd.CommandText = "[dbo].[proc_InsertUpdateData_QueuePerformanceByPeriod]";
                    sqlCmd.CommandType = CommandType.StoredProcedure;

                    // Param is nullable.
                    SqlParameter prm__RETURN_VALUE = sqlCmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                    prm__RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                    // Param is nullable.
                    SqlParameter prm_PIn_MidnightStartDate = sqlCmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                    prm_PIn_MidnightStartDate.Direction = ParameterDirection.Input;
                    // A parameter whose Value is left unassigned (null) is not sent by SqlClient,
                    // so the procedure falls back to its own default for it. Assigning
                    // SqlDateTime.Null through the property sets the flag, so an explicit NULL is
                    // sent instead. The IsNull test also covers a subclass that writes the
                    // protected field directly without setting the flag. The same rule applies to
                    // every input parameter below.
                    if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
                    {
                        prm_PIn_MidnightStartDate.Value = PIn_MidnightStartDate;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_FKDayOfWeek = sqlCmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
                    prm_PIn_FKDayOfWeek.Direction = ParameterDirection.Input;
                    if (_fKDayOfWeekSet || !PIn_FKDayOfWeek.IsNull)
                    {
                        prm_PIn_FKDayOfWeek.Value = PIn_FKDayOfWeek;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_FKTimeInterval = sqlCmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
                    prm_PIn_FKTimeInterval.Direction = ParameterDirection.Input;
                    if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
                    {
                        prm_PIn_FKTimeInterval.Value = PIn_FKTimeInterval;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_FKQueue = sqlCmd.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
                    prm_PIn_FKQueue.Direction = ParameterDirection.Input;
                    if (_fKQueueSet || !PIn_FKQueue.IsNull)
                    {
                        prm_PIn_FKQueue.Value = PIn_FKQueue;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Answered = sqlCmd.Parameters.Add("@Answered", SqlDbType.Int);
                    prm_PIn_Answered.Direction = ParameterDirection.Input;
                    if (_answeredSet || !PIn_Answered.IsNull)
                    {
                        prm_PIn_Answered.Value = PIn_Answered;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Abandoned = sqlCmd.Parameters.Add("@Abandoned", SqlDbType.Int);
                    prm_PIn_Abandoned.Direction = ParameterDirection.Input;
                    if (_abandonedSet || !PIn_Abandoned.IsNull)
                    {
                        prm_PIn_Abandoned.Value = PIn_Abandoned;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Interflowed = sqlCmd.Parameters.Add("@Interflowed", SqlDbType.Int);
                    prm_PIn_Interflowed.Direction = ParameterDirection.Input;
                    if (_interflowedSet || !PIn_Interflowed.IsNull)
                    {
                        prm_PIn_Interflowed.Value = PIn_Interflowed;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Requeued = sqlCmd.Parameters.Add("@Requeued", SqlDbType.Int);
                    prm_PIn_Requeued.Direction = ParameterDirection.Input;
                    if (_requeuedSet || !PIn_Requeued.IsNull)
                    {
                        prm_PIn_Requeued.Value = PIn_Requeued;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Unavailable = sqlCmd.Parameters.Add("@Unavailable", SqlDbType.Int);
                    prm_PIn_Unavailable.Direction = ParameterDirection.Input;
                    if (_unavailableSet || !PIn_Unavailable.IsNull)
                    {
                        prm_PIn_Unavailable.Value = PIn_Unavailable;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnswerBy1 = sqlCmd.Parameters.Add("@AnswerBy1", SqlDbType.Int);
                    prm_PIn_AnswerBy1.Direction = ParameterDirection.Input;
                    if (_answerBy1Set || !PIn_AnswerBy1.IsNull)
                    {
                        prm_PIn_AnswerBy1.Value = PIn_AnswerBy1;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnswerBy2 = sqlCmd.Parameters.Add("@AnswerBy2", SqlDbType.Int);
                    prm_PIn_AnswerBy2.Direction = ParameterDirection.Input;
                    if (_answerBy2Set || !PIn_AnswerBy2.IsNull)
                    {
                        prm_PIn_AnswerBy2.Value = PIn_AnswerBy2;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnswerBy3 = sqlCmd.Parameters.Add("@AnswerBy3", SqlDbType.Int);
                    prm_PIn_AnswerBy3.Direction = ParameterDirection.Input;
                    if (_answerBy3Set || !PIn_AnswerBy3.IsNull)
                    {
                        prm_PIn_AnswerBy3.Value = PIn_AnswerBy3;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnswerBy4 = sqlCmd.Parameters.Add("@AnswerBy4", SqlDbType.Int);
                    prm_PIn_AnswerBy4.Direction = ParameterDirection.Input;
                    if (_answerBy4Set || !PIn_AnswerBy4.IsNull)
                    {
                        prm_PIn_AnswerBy4.Value = PIn_AnswerBy4;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TotalTalkTime = sqlCmd.Parameters.Add("@TotalTalkTime", SqlDbType.Int);
                    prm_PIn_TotalTalkTime.Direction = ParameterDirection.Input;
                    if (_totalTalkTimeSet || !PIn_TotalTalkTime.IsNull)
                    {
                        prm_PIn_TotalTalkTime.Value = PIn_TotalTalkTime;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TotalTimeToAbandon = sqlCmd.Parameters.Add("@TotalTimeToAbandon", SqlDbType.Int);
                    prm_PIn_TotalTimeToAbandon.Direction = ParameterDirection.Input;
                    if (_totalTimeToAbandonSet || !PIn_TotalTimeToAbandon.IsNull)
                    {
                        prm_PIn_TotalTimeToAbandon.Value = PIn_TotalTimeToAbandon;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TotalTimeToInterflow = sqlCmd.Parameters.Add("@TotalTimeToInterflow", SqlDbType.Int);
                    prm_PIn_TotalTimeToInterflow.Direction = ParameterDirection.Input;
                    if (_totalTimeToInterflowSet || !PIn_TotalTimeToInterflow.IsNull)
                    {
                        prm_PIn_TotalTimeToInterflow.Value = PIn_TotalTimeToInterflow;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TotalTimeToAnswer = sqlCmd.Parameters.Add("@TotalTimeToAnswer", SqlDbType.Int);
                    prm_PIn_TotalTimeToAnswer.Direction = ParameterDirection.Input;
                    if (_totalTimeToAnswerSet || !PIn_TotalTimeToAnswer.IsNull)
                    {
                        prm_PIn_TotalTimeToAnswer.Value = PIn_TotalTimeToAnswer;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_ServiceCount = sqlCmd.Parameters.Add("@ServiceCount", SqlDbType.Int);
                    prm_PIn_ServiceCount.Direction = ParameterDirection.Input;
                    if (_serviceCountSet || !PIn_ServiceCount.IsNull)
                    {
                        prm_PIn_ServiceCount.Value = PIn_ServiceCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Offered = sqlCmd.Parameters.Add("@Offered", SqlDbType.Int);
                    prm_PIn_Offered.Direction = ParameterDirection.Input;
                    if (_offeredSet || !PIn_Offered.IsNull)
                    {
                        prm_PIn_Offered.Value = PIn_Offered;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_ShortAbandon = sqlCmd.Parameters.Add("@ShortAbandon", SqlDbType.Int);
                    prm_PIn_ShortAbandon.Direction = ParameterDirection.Input;
                    if (_shortAbandonSet || !PIn_ShortAbandon.IsNull)
                    {
                        prm_PIn_ShortAbandon.Value = PIn_ShortAbandon;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_ShortTalk = sqlCmd.Parameters.Add("@ShortTalk", SqlDbType.Int);
                    prm_PIn_ShortTalk.Direction = ParameterDirection.Input;
                    if (_shortTalkSet || !PIn_ShortTalk.IsNull)
                    {
                        prm_PIn_ShortTalk.Value = PIn_ShortTalk;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_MaxCallsWaiting = sqlCmd.Parameters.Add("@MaxCallsWaiting", SqlDbType.Int);
                    prm_PIn_MaxCallsWaiting.Direction = ParameterDirection.Input;
                    if (_maxCallsWaitingSet || !PIn_MaxCallsWaiting.IsNull)
                    {
                        prm_PIn_MaxCallsWaiting.Value = PIn_MaxCallsWaiting;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_MaxLongestWaiting = sqlCmd.Parameters.Add("@MaxLongestWaiting", SqlDbType.Int);
                    prm_PIn_MaxLongestWaiting.Direction = ParameterDirection.Input;
                    if (_maxLongestWaitingSet || !PIn_MaxLongestWaiting.IsNull)
                    {
                        prm_PIn_MaxLongestWaiting.Value = PIn_MaxLongestWaiting;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_MinAgentsAvailable = sqlCmd.Parameters.Add("@MinAgentsAvailable", SqlDbType.Int);
                    prm_PIn_MinAgentsAvailable.Direction = ParameterDirection.Input;
                    if (_minAgentsAvailableSet || !PIn_MinAgentsAvailable.IsNull)
                    {
                        prm_PIn_MinAgentsAvailable.Value = PIn_MinAgentsAvailable;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_MaxAgentsAvailable = sqlCmd.Parameters.Add("@MaxAgentsAvailable", SqlDbType.Int);
                    prm_PIn_MaxAgentsAvailable.Direction = ParameterDirection.Input;
                    if (_maxAgentsAvailableSet || !PIn_MaxAgentsAvailable.IsNull)
                    {
                        prm_PIn_MaxAgentsAvailable.Value = PIn_MaxAgentsAvailable;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_Occupancy = sqlCmd.Parameters.Add("@Occupancy", SqlDbType.Int);
                    prm_PIn_Occupancy.Direction = ParameterDirection.Input;
                    if (_occupancySet || !PIn_Occupancy.IsNull)
                    {
                        prm_PIn_Occupancy.Value = PIn_Occupancy;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_MakeBusyDuration = sqlCmd.Parameters.Add("@MakeBusyDuration", SqlDbType.Int);
                    prm_PIn_MakeBusyDuration.Direction = ParameterDirection.Input;
                    if (_makeBusyDurationSet || !PIn_MakeBusyDuration.IsNull)
                    {
                        prm_PIn_MakeBusyDuration.Value = PIn_MakeBusyDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_MakeBusyCount = sqlCmd.Parameters.Add("@MakeBusyCount", SqlDbType.Int);
                    prm_PIn_MakeBusyCount.Direction = ParameterDirection.Input;
                    if (_makeBusyCountSet || !PIn_MakeBusyCount.IsNull)
                    {
                        prm_PIn_MakeBusyCount.Value = PIn_MakeBusyCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_DndDuration = sqlCmd.Parameters.Add("@DndDuration", SqlDbType.Int);
                    prm_PIn_DndDuration.Direction = ParameterDirection.Input;
                    if (_dndDurationSet || !PIn_DndDuration.IsNull)
                    {
                        prm_PIn_DndDuration.Value = PIn_DndDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_DndCount = sqlCmd.Parameters.Add("@DndCount", SqlDbType.Int);
                    prm_PIn_DndCount.Direction = ParameterDirection.Input;
                    if (_dndCountSet || !PIn_DndCount.IsNull)
                    {
                        prm_PIn_DndCount.Value = PIn_DndCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnsACDNotAnAgent = sqlCmd.Parameters.Add("@AnsACDNotAnAgent", SqlDbType.Int);
                    prm_PIn_AnsACDNotAnAgent.Direction = ParameterDirection.Input;
                    if (_ansACDNotAnAgentSet || !PIn_AnsACDNotAnAgent.IsNull)
                    {
                        prm_PIn_AnsACDNotAnAgent.Value = PIn_AnsACDNotAnAgent;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnsACDByAgentCount = sqlCmd.Parameters.Add("@AnsACDByAgentCount", SqlDbType.Int);
                    prm_PIn_AnsACDByAgentCount.Direction = ParameterDirection.Input;
                    if (_ansACDByAgentCountSet || !PIn_AnsACDByAgentCount.IsNull)
                    {
                        prm_PIn_AnsACDByAgentCount.Value = PIn_AnsACDByAgentCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_AnsACDByAgentDuration = sqlCmd.Parameters.Add("@AnsACDByAgentDuration", SqlDbType.Int);
                    prm_PIn_AnsACDByAgentDuration.Direction = ParameterDirection.Input;
                    if (_ansACDByAgentDurationSet || !PIn_AnsACDByAgentDuration.IsNull)
                    {
                        prm_PIn_AnsACDByAgentDuration.Value = PIn_AnsACDByAgentDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_HoldACDByAgentCount = sqlCmd.Parameters.Add("@HoldACDByAgentCount", SqlDbType.Int);
                    prm_PIn_HoldACDByAgentCount.Direction = ParameterDirection.Input;
                    if (_holdACDByAgentCountSet || !PIn_HoldACDByAgentCount.IsNull)
                    {
                        prm_PIn_HoldACDByAgentCount.Value = PIn_HoldACDByAgentCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_HoldACDByAgentDuration = sqlCmd.Parameters.Add("@HoldACDByAgentDuration", SqlDbType.Int);
                    prm_PIn_HoldACDByAgentDuration.Direction = ParameterDirection.Input;
                    if (_holdACDByAgentDurationSet || !PIn_HoldACDByAgentDuration.IsNull)
                    {
                        prm_PIn_HoldACDByAgentDuration.Value = PIn_HoldACDByAgentDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TransToAgentCount = sqlCmd.Parameters.Add("@TransToAgentCount", SqlDbType.Int);
                    prm_PIn_TransToAgentCount.Direction = ParameterDirection.Input;
                    if (_transToAgentCountSet || !PIn_TransToAgentCount.IsNull)
                    {
                        prm_PIn_TransToAgentCount.Value = PIn_TransToAgentCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TransToAgentDuration = sqlCmd.Parameters.Add("@TransToAgentDuration", SqlDbType.Int);
                    prm_PIn_TransToAgentDuration.Direction = ParameterDirection.Input;
                    if (_transToAgentDurationSet || !PIn_TransToAgentDuration.IsNull)
                    {
                        prm_PIn_TransToAgentDuration.Value = PIn_TransToAgentDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TransToAgentHoldCount = sqlCmd.Parameters.Add("@TransToAgentHoldCount", SqlDbType.Int);
                    prm_PIn_TransToAgentHoldCount.Direction = ParameterDirection.Input;
                    if (_transToAgentHoldCountSet || !PIn_TransToAgentHoldCount.IsNull)
                    {
                        prm_PIn_TransToAgentHoldCount.Value = PIn_TransToAgentHoldCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TransToAgentHoldDuration = sqlCmd.Parameters.Add("@TransToAgentHoldDuration", SqlDbType.Int);
                    prm_PIn_TransToAgentHoldDuration.Direction = ParameterDirection.Input;
                    if (_transToAgentHoldDurationSet || !PIn_TransToAgentHoldDuration.IsNull)
                    {
                        prm_PIn_TransToAgentHoldDuration.Value = PIn_TransToAgentHoldDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TransToNotAgentCount = sqlCmd.Parameters.Add("@TransToNotAgentCount", SqlDbType.Int);
                    prm_PIn_TransToNotAgentCount.Direction = ParameterDirection.Input;
                    if (_transToNotAgentCountSet || !PIn_TransToNotAgentCount.IsNull)
                    {
                        prm_PIn_TransToNotAgentCount.Value = PIn_TransToNotAgentCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_WTByAgentCount = sqlCmd.Parameters.Add("@WTByAgentCount", SqlDbType.Int);
                    prm_PIn_WTByAgentCount.Direction = ParameterDirection.Input;
                    if (_wTByAgentCountSet || !PIn_WTByAgentCount.IsNull)
                    {
                        prm_PIn_WTByAgentCount.Value = PIn_WTByAgentCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_WTByAgentDuration = sqlCmd.Parameters.Add("@WTByAgentDuration", SqlDbType.Int);
                    prm_PIn_WTByAgentDuration.Direction = ParameterDirection.Input;
                    if (_wTByAgentDurationSet || !PIn_WTByAgentDuration.IsNull)
                    {
                        prm_PIn_WTByAgentDuration.Value = PIn_WTByAgentDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_InternalACDCount = sqlCmd.Parameters.Add("@InternalACDCount", SqlDbType.Int);
                    prm_PIn_InternalACDCount.Direction = ParameterDirection.Input;
                    if (_internalACDCountSet || !PIn_InternalACDCount.IsNull)
                    {
                        prm_PIn_InternalACDCount.Value = PIn_InternalACDCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_InternalACDDuration = sqlCmd.Parameters.Add("@InternalACDDuration", SqlDbType.Int);
                    prm_PIn_InternalACDDuration.Direction = ParameterDirection.Input;
                    if (_internalACDDurationSet || !PIn_InternalACDDuration.IsNull)
                    {
                        prm_PIn_InternalACDDuration.Value = PIn_InternalACDDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_ExternalACDCount = sqlCmd.Parameters.Add("@ExternalACDCount", SqlDbType.Int);
                    prm_PIn_ExternalACDCount.Direction = ParameterDirection.Input;
                    if (_externalACDCountSet || !PIn_ExternalACDCount.IsNull)
                    {
                        prm_PIn_ExternalACDCount.Value = PIn_ExternalACDCount;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_ExternalACDDuration = sqlCmd.Parameters.Add("@ExternalACDDuration", SqlDbType.Int);
                    prm_PIn_ExternalACDDuration.Direction = ParameterDirection.Input;
                    if (_externalACDDurationSet || !PIn_ExternalACDDuration.IsNull)
                    {
                        prm_PIn_ExternalACDDuration.Value = PIn_ExternalACDDuration;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_NumberOfExtensionAnsweredDIDCalls = sqlCmd.Parameters.Add("@NumberOfExtensionAnsweredDIDCalls", SqlDbType.Int);
                    prm_PIn_NumberOfExtensionAnsweredDIDCalls.Direction = ParameterDirection.Input;
                    if (_numberOfExtensionAnsweredDIDCallsSet || !PIn_NumberOfExtensionAnsweredDIDCalls.IsNull)
                    {
                        prm_PIn_NumberOfExtensionAnsweredDIDCalls.Value = PIn_NumberOfExtensionAnsweredDIDCalls;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TotalDurationSecsExtensionAnsweredDIDCalls = sqlCmd.Parameters.Add("@TotalDurationSecsExtensionAnsweredDIDCalls", SqlDbType.Int);
                    prm_PIn_TotalDurationSecsExtensionAnsweredDIDCalls.Direction = ParameterDirection.Input;
                    if (_totalDurationSecsExtensionAnsweredDIDCallsSet || !PIn_TotalDurationSecsExtensionAnsweredDIDCalls.IsNull)
                    {
                        prm_PIn_TotalDurationSecsExtensionAnsweredDIDCalls.Value = PIn_TotalDurationSecsExtensionAnsweredDIDCalls;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_NumberOfExtensionExternalOutboundCalls = sqlCmd.Parameters.Add("@NumberOfExtensionExternalOutboundCalls", SqlDbType.Int);
                    prm_PIn_NumberOfExtensionExternalOutboundCalls.Direction = ParameterDirection.Input;
                    if (_numberOfExtensionExternalOutboundCallsSet || !PIn_NumberOfExtensionExternalOutboundCalls.IsNull)
                    {
                        // Like every parameter here, this one is sent only when set or non-null.
                        // Otherwise the procedure's default applies.
                        prm_PIn_NumberOfExtensionExternalOutboundCalls.Value = PIn_NumberOfExtensionExternalOutboundCalls;
                    }
                    // Param is nullable.
                    SqlParameter prm_PIn_TotalDurationSecsExtensionExternalOutboundCalls = sqlCmd.Parameters.Add("@TotalDurationSecsExtensionExternalOutboundCalls", SqlDbType.Int);
                    prm_PIn_TotalDurationSecsExtensionExternalOutboundCalls.Direction = ParameterDirection.Input;
                    if (_totalDurationSecsExtensionExternalOutboundCallsSet || !PIn_TotalDurationSecsExtensionExternalOutboundCalls.IsNull)
                    {
                        prm_PIn_TotalDurationSecsExtensionExternalOutboundCalls.Value = PIn_TotalDurationSecsExtensionExternalOutboundCalls;
                    }

                    // The connection is opened only after every parameter has been built, so a
                    // failure while building parameters never leaves an open connection. The using
                    // blocks dispose the connection before the command, and they do so even when
                    // ExecuteNonQuery throws.
                    sqlConn.Open();

                    // The value is the row count reported by the server for the whole procedure,
                    // not only for the table this command targets.
                    _recordsAffected = sqlCmd.ExecuteNonQuery();

                    // The return-value parameter is read only after ExecuteNonQuery has completed.
                    // If it comes back null or DBNull, _returnValue keeps whatever it held before,
                    // which is 0 on a fresh instance or the result of an earlier Execute on a
                    // reused one. The cast unboxes, so the parameter must stay SqlDbType.Int.
                    if ((prm__RETURN_VALUE.Value != null) && (prm__RETURN_VALUE.Value != DBNull.Value))
                        _returnValue = (int)prm__RETURN_VALUE.Value;
                }
            }
        }
		
		/// <summary>
		/// Formats the SqlCommand object as a string.
		/// </summary>
		/// <remarks>This contains the entire query, properly formatted for sending</remarks>
		/// <returns>An executable query.</returns>
		public override string ToString() 
		{
			// dateformat mdy makes the server read the date literal below as month/day/year,
			// matching the format string used for it. The two must change together.
			StringBuilder query= new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_QueuePerformanceByPeriod]");

			// The date is read through .Value, so PIn_MidnightStartDate must be non-null before
			// ToString is called. The HH specifier gives a 24-hour clock, so 3 PM is written as
			// 15:00:00.
			query.Append( string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// A SqlInt32 is formatted through its own ToString. A null value is written as the
			// text "Null", which the server reads as NULL.
			query.Append( string.Format(" {0} ,", PIn_FKDayOfWeek));
			query.Append( string.Format(" {0} ,", PIn_FKTimeInterval));
			// The Guid is quoted because the server parses a uniqueidentifier from a string
			// literal.
			query.Append( string.Format(" '{0}' ,", PIn_FKQueue));
			query.Append( string.Format(" {0} ,", PIn_Answered));
			query.Append( string.Format(" {0} ,", PIn_Abandoned));
			query.Append( string.Format(" {0} ,", PIn_Interflowed));
			query.Append( string.Format(" {0} ,", PIn_Requeued));
			query.Append( string.Format(" {0} ,", PIn_Unavailable));
			query.Append( string.Format(" {0} ,", PIn_AnswerBy1));
			query.Append( string.Format(" {0} ,", PIn_AnswerBy2));
			query.Append( string.Format(" {0} ,", PIn_AnswerBy3));
			query.Append( string.Format(" {0} ,", PIn_AnswerBy4));
			query.Append( string.Format(" {0} ,", PIn_TotalTalkTime));
			query.Append( string.Format(" {0} ,", PIn_TotalTimeToAbandon));
			query.Append( string.Format(" {0} ,", PIn_TotalTimeToInterflow));
			query.Append( string.Format(" {0} ,", PIn_TotalTimeToAnswer));
			query.Append( string.Format(" {0} ,", PIn_ServiceCount));
			query.Append( string.Format(" {0} ,", PIn_Offered));
			query.Append( string.Format(" {0} ,", PIn_ShortAbandon));
			query.Append( string.Format(" {0} ,", PIn_ShortTalk));
			query.Append( string.Format(" {0} ,", PIn_MaxCallsWaiting));
			query.Append( string.Format(" {0} ,", PIn_MaxLongestWaiting));
			query.Append( string.Format(" {0} ,", PIn_MinAgentsAvailable));
			query.Append( string.Format(" {0} ,", PIn_MaxAgentsAvailable));
			query.Append( string.Format(" {0} ,", PIn_Occupancy));
			query.Append( string.Format(" {0} ,", PIn_MakeBusyDuration));
			query.Append( string.Format(" {0} ,", PIn_MakeBusyCount));
			query.Append( string.Format(" {0} ,", PIn_AnsACDNotAnAgent));
			query.Append( string.Format(" {0} ,", PIn_AnsACDByAgentCount));
			query.Append( string.Format(" {0} ,", PIn_AnsACDByAgentDuration));
			query.Append( string.Format(" {0} ,", PIn_HoldACDByAgentCount));
			query.Append( string.Format(" {0} ,", PIn_HoldACDByAgentDuration));
			query.Append( string.Format(" {0} ,", PIn_TransToAgentCount));
			query.Append( string.Format(" {0} ,", PIn_TransToAgentDuration));
			query.Append( string.Format(" {0} ,", PIn_TransToAgentHoldCount));
			query.Append( string.Format(" {0} ,", PIn_TransToAgentHoldDuration));
			query.Append( string.Format(" {0} ,", PIn_TransToNotAgentCount));
			query.Append( string.Format(" {0} ,", PIn_WTByAgentCount));
			query.Append( string.Format(" {0} ,", PIn_WTByAgentDuration));
			query.Append( string.Format(" {0} ,", PIn_InternalACDCount));
			query.Append( string.Format(" {0} ,", PIn_InternalACDDuration));
			query.Append( string.Format(" {0} ,", PIn_ExternalACDCount));
			query.Append( string.Format(" {0} ,", PIn_ExternalACDDuration));
			query.Append( string.Format(" {0} ,", PIn_NumberOfExtensionAnsweredDIDCalls));
			query.Append( string.Format(" {0} ,", PIn_TotalDurationSecsExtensionAnsweredDIDCalls));
			query.Append( string.Format(" {0} ,", PIn_NumberOfExtensionExternalOutboundCalls));
			query.Append( string.Format(" {0} ,", PIn_TotalDurationSecsExtensionExternalOutboundCalls));
			query.Append( string.Format(" {0} ,", PIn_DndCount));
			// The last argument has no trailing comma, so any argument appended after it must add
			// a comma to this line.
			query.Append( string.Format(" {0} ", PIn_DndDuration));
			return query.ToString();
		}
	} // End of Class
} // End of Namespace
