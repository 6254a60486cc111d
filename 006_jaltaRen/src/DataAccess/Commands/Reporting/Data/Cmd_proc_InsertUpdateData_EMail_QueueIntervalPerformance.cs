/*
 * Sends one row of e-mail queue interval statistics to the SQL Server stored procedure
 * proc_InsertUpdateData_EMail_QueueIntervalPerformance through SqlClient. A caller can fill the
 * PIn_ properties on an instance and call the instance Execute, or pass all forty values plus a
 * connection string to the static Execute, which does the same on a new instance. Each setter
 * stores its value and, except for the hold-duration one, raises a matching flag. Execute then
 * adds a return-value parameter and one input parameter per property, and uses the flags to decide
 * which parameters get a value. Afterwards ReturnValue and RecordsAffected hold what the procedure
 * reported, and ToString renders the current values as T-SQL exec text without running it.
 */
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{	
	/// <summary>
	/// Holds the arguments for one call between construction and Execute. The instance keeps its
	/// values and flags after Execute returns, so calling Execute again resends the same data, and
	/// changing one property before a second call changes only that argument. No member takes a
	/// lock, and the fields are protected, so derived classes can read and write them directly.
	/// </summary>
	public  class Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance
	{
		/// <summary>
		/// Stays 0 until an Execute call finds a non-null return value. If a later call gets a null
		/// return value back, the number from the earlier call stays in place.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each flag turns true the first time its PIn_ setter runs, even when the value assigned
		/// is Null, and nothing resets it. Execute reads the flags to tell "never set" apart from
		/// "explicitly set to Null", which the Null-initialized value fields cannot express on
		/// their own.
		/// </summary>
		protected bool _fKQueueSet = false;
		protected bool _midnightStartDateSet = false;
		protected bool _fKWeekDaySet = false;
		protected bool _fKTimeIntervalSet = false;
		protected bool _eMailsOfferedSet = false;
		protected bool _eMailsReadCntSet = false;
		protected bool _eMailsReadTimeToOpenTotalDurationSecsSet = false;
		protected bool _eMailsReadTimeToOpenBeforeServiceThresholdTimeCntSet = false;
		protected bool _eMailsReadTotalDurationSecsSet = false;
		protected bool _eMailsReadThatHaveReadTimeLessThanShortReadTimeCntSet = false;
		protected bool _eMailsThatDidNotNeedAReplyCntSet = false;
		protected bool _eMailsThatWereContinuingFromAnExistingCaseCntSet = false;
		protected bool _eMailsReadByFirstOrUnKnownAgentGroupCntSet = false;
		protected bool _eMailsReadBySecondAgentGroupCntSet = false;
		protected bool _eMailsReadByThirdAgentGroupCntSet = false;
		protected bool _eMailsReadByFourthAgentGroupCntSet = false;
		protected bool _eMailsReadByNotAnAgentAssocToThisQueueSet = false;
		protected bool _eMailsInterflowedCntSet = false;
		protected bool _eMailsInterflowedTotalDurationSecsSet = false;
		protected bool _eMailsUnavailableRoutedCntSet = false;
		protected bool _eMailsThatWereReQueuedCntSet = false;
		protected bool _eMailsThatWereTransferredToThisQueueCntSet = false;
		protected bool _eMailsTransferredToAnotherEMailQueueCntSet = false;
		protected bool _eMailsTransferredToAnotherAgentCntSet = false;
		protected bool _eMailsTransferredToNotAnAgentOrQueueCntSet = false;
		protected bool _maxEMailsWaitingCntSet = false;
		protected bool _maxEMailsWaitingTimeInSecsSet = false;
		protected bool _maxAgentsReadingEMailCntSet = false;
		protected bool _maxAgentsMkBusyCntSet = false;
		protected bool _maxAgentsIdleCntSet = false;
		protected bool _eMailAgentsTotalAvailableMannedTimeSecsSet = false;
		protected bool _eMailsCompletedCntSet = false;
		protected bool _eMailsCompletedDurationSecsSet = false;
		protected bool _emailsDeliveredToQueueSet = false;
		protected bool _minAgentsLoggedInCntSet = false;
		protected bool _maxAgentsLoggedInCntSet = false;
		protected bool _maxAgentsSystemMkBusyCntSet = false;
		protected bool _eMailsJunkCntSet = false;
		/// <summary>
		/// The flags stop at thirty-nine: the hold-duration value has no flag, so Execute always
		/// assigns that one.
		/// </summary>
		protected bool _emailsRepliedToCntSet = false;

		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString() and passes it to
		/// the string constructor below, which stores it.
		/// </summary>
		public Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance() : this(ConnectionUtilty.GetConnectionString())
		{}

		/// <summary>
		/// Starts empty and is replaced by each constructor. Execute hands it to SqlConnection
		/// unchanged.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 until an Execute call completes. After a run it holds whatever ExecuteNonQuery
		/// reported, which can also be -1.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each value field starts at its SqlTypes Null. Together with a false flag, that marks the
		/// argument as not supplied, so Execute adds the matching parameter but gives it no value.
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKQueue = System.Data.SqlTypes.SqlGuid.Null;
		/// <summary>
		/// SqlDateTime has a narrower range than DateTime. An out-of-range date therefore fails
		/// when the caller builds the SqlDateTime, before this class ever holds it.
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _midnightStartDate = System.Data.SqlTypes.SqlDateTime.Null;
		/// <summary>
		/// The week day, the time interval and all the counters below are plain Int parameters. The
		/// class does no range or sign checking, so a negative count or duration goes to the
		/// procedure as it is.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKWeekDay = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsOffered = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadTimeToOpenTotalDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadTimeToOpenBeforeServiceThresholdTimeCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadTotalDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadThatHaveReadTimeLessThanShortReadTimeCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsThatDidNotNeedAReplyCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsThatWereContinuingFromAnExistingCaseCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadByFirstOrUnKnownAgentGroupCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadBySecondAgentGroupCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadByThirdAgentGroupCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadByFourthAgentGroupCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsReadByNotAnAgentAssocToThisQueue = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsInterflowedCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsInterflowedTotalDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsUnavailableRoutedCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsThatWereReQueuedCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsThatWereTransferredToThisQueueCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsTransferredToAnotherEMailQueueCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsTransferredToAnotherAgentCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsTransferredToNotAnAgentOrQueueCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxEMailsWaitingCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxEMailsWaitingTimeInSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxAgentsReadingEMailCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxAgentsMkBusyCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxAgentsIdleCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailAgentsTotalAvailableMannedTimeSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsCompletedCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsCompletedDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _emailsDeliveredToQueue = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _minAgentsLoggedInCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxAgentsLoggedInCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _maxAgentsSystemMkBusyCnt = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _eMailsJunkCnt = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary>
		/// Unlike the other values, this one has no companion flag. Execute assigns it
		/// unconditionally, so an unset value goes out as SQL NULL instead of leaving the parameter
		/// without a value.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _emailsHoldTotalDurationSecs = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _emailsRepliedToCnt = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Stores the string without checking it. An empty or unusable string only fails when
		/// Execute opens the connection.
		/// </summary>
		public Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Execute reads this when it creates the connection, so a value assigned after
		/// construction but before Execute is the one used.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
			set
			{
				_connectionString = value;
			}
		}
		/// <summary>
		/// Read-only. Execute fills it from the procedure's RETURN value, and it is 0 if no call
		/// has produced one yet.
		/// </summary>
		public int ReturnValue
		{
			get{ return _returnValue;  }
		}
		/// <summary>
		/// Read-only. It is -1 before any Execute, then the count from the most recent
		/// ExecuteNonQuery.
		/// </summary>
		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}
		public System.Data.SqlTypes.SqlGuid PIn_FKQueue
		{
			get
			{
				return _fKQueue;
			}
			set
			{
				_fKQueue = value;
				// Raised even when the assigned value is SqlGuid.Null. That is how a caller asks
				// Execute to send an explicit NULL instead of leaving the parameter without a
				// value.
				_fKQueueSet = true;
			}
		}
		public System.Data.SqlTypes.SqlDateTime PIn_MidnightStartDate
		{
			get
			{
				return _midnightStartDate;
			}
			set
			{
				_midnightStartDate = value;
				_midnightStartDateSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_FKWeekDay
		{
			get
			{
				return _fKWeekDay;
			}
			set
			{
				_fKWeekDay = value;
				_fKWeekDaySet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_FKTimeInterval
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
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsOffered
		{
			get
			{
				return _eMailsOffered;
			}
			set
			{
				_eMailsOffered = value;
				_eMailsOfferedSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadCnt
		{
			get
			{
				return _eMailsReadCnt;
			}
			set
			{
				_eMailsReadCnt = value;
				_eMailsReadCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadTimeToOpenTotalDurationSecs
		{
			get
			{
				return _eMailsReadTimeToOpenTotalDurationSecs;
			}
			set
			{
				_eMailsReadTimeToOpenTotalDurationSecs = value;
				_eMailsReadTimeToOpenTotalDurationSecsSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt
		{
			get
			{
				return _eMailsReadTimeToOpenBeforeServiceThresholdTimeCnt;
			}
			set
			{
				_eMailsReadTimeToOpenBeforeServiceThresholdTimeCnt = value;
				_eMailsReadTimeToOpenBeforeServiceThresholdTimeCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadTotalDurationSecs
		{
			get
			{
				return _eMailsReadTotalDurationSecs;
			}
			set
			{
				_eMailsReadTotalDurationSecs = value;
				_eMailsReadTotalDurationSecsSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt
		{
			get
			{
				return _eMailsReadThatHaveReadTimeLessThanShortReadTimeCnt;
			}
			set
			{
				_eMailsReadThatHaveReadTimeLessThanShortReadTimeCnt = value;
				_eMailsReadThatHaveReadTimeLessThanShortReadTimeCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatDidNotNeedAReplyCnt
		{
			get
			{
				return _eMailsThatDidNotNeedAReplyCnt;
			}
			set
			{
				_eMailsThatDidNotNeedAReplyCnt = value;
				_eMailsThatDidNotNeedAReplyCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatWereContinuingFromAnExistingCaseCnt
		{
			get
			{
				return _eMailsThatWereContinuingFromAnExistingCaseCnt;
			}
			set
			{
				_eMailsThatWereContinuingFromAnExistingCaseCnt = value;
				_eMailsThatWereContinuingFromAnExistingCaseCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadByFirstOrUnKnownAgentGroupCnt
		{
			get
			{
				return _eMailsReadByFirstOrUnKnownAgentGroupCnt;
			}
			set
			{
				_eMailsReadByFirstOrUnKnownAgentGroupCnt = value;
				_eMailsReadByFirstOrUnKnownAgentGroupCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadBySecondAgentGroupCnt
		{
			get
			{
				return _eMailsReadBySecondAgentGroupCnt;
			}
			set
			{
				_eMailsReadBySecondAgentGroupCnt = value;
				_eMailsReadBySecondAgentGroupCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadByThirdAgentGroupCnt
		{
			get
			{
				return _eMailsReadByThirdAgentGroupCnt;
			}
			set
			{
				_eMailsReadByThirdAgentGroupCnt = value;
				_eMailsReadByThirdAgentGroupCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadByFourthAgentGroupCnt
		{
			get
			{
				return _eMailsReadByFourthAgentGroupCnt;
			}
			set
			{
				_eMailsReadByFourthAgentGroupCnt = value;
				_eMailsReadByFourthAgentGroupCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsReadByNotAnAgentAssocToThisQueue
		{
			get
			{
				return _eMailsReadByNotAnAgentAssocToThisQueue;
			}
			set
			{
				_eMailsReadByNotAnAgentAssocToThisQueue = value;
				_eMailsReadByNotAnAgentAssocToThisQueueSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsInterflowedCnt
		{
			get
			{
				return _eMailsInterflowedCnt;
			}
			set
			{
				_eMailsInterflowedCnt = value;
				_eMailsInterflowedCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsInterflowedTotalDurationSecs
		{
			get
			{
				return _eMailsInterflowedTotalDurationSecs;
			}
			set
			{
				_eMailsInterflowedTotalDurationSecs = value;
				_eMailsInterflowedTotalDurationSecsSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsUnavailableRoutedCnt
		{
			get
			{
				return _eMailsUnavailableRoutedCnt;
			}
			set
			{
				_eMailsUnavailableRoutedCnt = value;
				_eMailsUnavailableRoutedCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatWereReQueuedCnt
		{
			get
			{
				return _eMailsThatWereReQueuedCnt;
			}
			set
			{
				_eMailsThatWereReQueuedCnt = value;
				_eMailsThatWereReQueuedCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsThatWereTransferredToThisQueueCnt
		{
			get
			{
				return _eMailsThatWereTransferredToThisQueueCnt;
			}
			set
			{
				_eMailsThatWereTransferredToThisQueueCnt = value;
				_eMailsThatWereTransferredToThisQueueCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsTransferredToAnotherEMailQueueCnt
		{
			get
			{
				return _eMailsTransferredToAnotherEMailQueueCnt;
			}
			set
			{
				_eMailsTransferredToAnotherEMailQueueCnt = value;
				_eMailsTransferredToAnotherEMailQueueCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsTransferredToAnotherAgentCnt
		{
			get
			{
				return _eMailsTransferredToAnotherAgentCnt;
			}
			set
			{
				_eMailsTransferredToAnotherAgentCnt = value;
				_eMailsTransferredToAnotherAgentCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsTransferredToNotAnAgentOrQueueCnt
		{
			get
			{
				return _eMailsTransferredToNotAnAgentOrQueueCnt;
			}
			set
			{
				_eMailsTransferredToNotAnAgentOrQueueCnt = value;
				_eMailsTransferredToNotAnAgentOrQueueCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxEMailsWaitingCnt
		{
			get
			{
				return _maxEMailsWaitingCnt;
			}
			set
			{
				_maxEMailsWaitingCnt = value;
				_maxEMailsWaitingCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxEMailsWaitingTimeInSecs
		{
			get
			{
				return _maxEMailsWaitingTimeInSecs;
			}
			set
			{
				_maxEMailsWaitingTimeInSecs = value;
				_maxEMailsWaitingTimeInSecsSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentsReadingEMailCnt
		{
			get
			{
				return _maxAgentsReadingEMailCnt;
			}
			set
			{
				_maxAgentsReadingEMailCnt = value;
				_maxAgentsReadingEMailCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentsMkBusyCnt
		{
			get
			{
				return _maxAgentsMkBusyCnt;
			}
			set
			{
				_maxAgentsMkBusyCnt = value;
				_maxAgentsMkBusyCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentsIdleCnt
		{
			get
			{
				return _maxAgentsIdleCnt;
			}
			set
			{
				_maxAgentsIdleCnt = value;
				_maxAgentsIdleCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailAgentsTotalAvailableMannedTimeSecs
		{
			get
			{
				return _eMailAgentsTotalAvailableMannedTimeSecs;
			}
			set
			{
				_eMailAgentsTotalAvailableMannedTimeSecs = value;
				_eMailAgentsTotalAvailableMannedTimeSecsSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsCompletedCnt
		{
			get
			{
				return _eMailsCompletedCnt;
			}
			set
			{
				_eMailsCompletedCnt = value;
				_eMailsCompletedCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsCompletedDurationSecs
		{
			get
			{
				return _eMailsCompletedDurationSecs;
			}
			set
			{
				_eMailsCompletedDurationSecs = value;
				_eMailsCompletedDurationSecsSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EmailsDeliveredToQueue
		{
			get
			{
				return _emailsDeliveredToQueue;
			}
			set
			{
				_emailsDeliveredToQueue = value;
				_emailsDeliveredToQueueSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MinAgentsLoggedInCnt
		{
			get
			{
				return _minAgentsLoggedInCnt;
			}
			set
			{
				_minAgentsLoggedInCnt = value;
				_minAgentsLoggedInCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentsLoggedInCnt
		{
			get
			{
				return _maxAgentsLoggedInCnt;
			}
			set
			{
				_maxAgentsLoggedInCnt = value;
				_maxAgentsLoggedInCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentsSystemMkBusyCnt
		{
			get
			{
				return _maxAgentsSystemMkBusyCnt;
			}
			set
			{
				_maxAgentsSystemMkBusyCnt = value;
				_maxAgentsSystemMkBusyCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EMailsJunkCnt
		{
			get
			{
				return _eMailsJunkCnt;
			}
			set
			{
				_eMailsJunkCnt = value;
				_eMailsJunkCntSet = true;
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_EmailsHoldTotalDurationSecs
		{
			get
			{
				return _emailsHoldTotalDurationSecs;
			}
			set
			{
				_emailsHoldTotalDurationSecs = value;							
			}
		}
		
		public System.Data.SqlTypes.SqlInt32 PIn_EmailsRepliedToCnt
		{
			get
			{
				return _emailsRepliedToCnt;
			}
			set
			{
				_emailsRepliedToCnt = value;
				_emailsRepliedToCntSet = true;
			}
		}

		/// <summary>
		/// 
		///Passes counters for email queue performance and agent activity to the stored procedure proc_InsertUpdateData_EMail_QueueIntervalPerformance.
		///The counters cover emails read, opened, completed, replied to, transferred, interflowed, or not replied to, along with related time durations,
		///agent group involvement, unavailable routing, maximum queue metrics, agent availability times, delivery stats, minimum and maximum logged-in agents, system busy counts, and junk emails.
		///
		/// </summary>
		/// <remarks>
		///		/// <para>
		///	To set up a parameter object:
		/// </para> 
		///				/// <para>
		///	<code>
		///		Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance queueIntervalPerformance = new Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance(connectionString);
		///		queueIntervalPerformance.PIn_FKQueue = new SqlGuid(aGuidString);
		///		queueIntervalPerformance.PIn_MidnightStartDate = new SqlDateTime(aDateTimeObject);
		///		queueIntervalPerformance.PIn_FKWeekDay = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_FKTimeInterval = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsOffered = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadTimeToOpenTotalDurationSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadTotalDurationSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsThatDidNotNeedAReplyCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsThatWereContinuingFromAnExistingCaseCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadByFirstOrUnKnownAgentGroupCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadBySecondAgentGroupCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadByThirdAgentGroupCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadByFourthAgentGroupCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsReadByNotAnAgentAssocToThisQueue = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsInterflowedCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsInterflowedTotalDurationSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsUnavailableRoutedCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsThatWereReQueuedCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsThatWereTransferredToThisQueueCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsTransferredToAnotherEMailQueueCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsTransferredToAnotherAgentCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsTransferredToNotAnAgentOrQueueCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxEMailsWaitingCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxEMailsWaitingTimeInSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxAgentsReadingEMailCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxAgentsMkBusyCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxAgentsIdleCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailAgentsTotalAvailableMannedTimeSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsCompletedCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsCompletedDurationSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EmailsDeliveredToQueue = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MinAgentsLoggedInCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxAgentsLoggedInCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_MaxAgentsSystemMkBusyCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EMailsJunkCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EmailsHoldTotalDurationSecs = new System.Data.SqlTypes.SqlInt32(anInt);
		///		queueIntervalPerformance.PIn_EmailsRepliedToCnt = new System.Data.SqlTypes.SqlInt32(anInt);
		///	</code>
		///	</para> 
		///	</remarks>
		/// <param name="connectionString">A connection string.</param>
		/// <param name="fKQueue">A nullable SqlGuid.</param>
		/// <param name="midnightStartDate">A nullable SqlDateTime.</param>
		/// <param name="fKWeekDay">A nullable SqlInt32.</param>
		/// <param name="fKTimeInterval">A nullable SqlInt32.</param>
		/// <param name="eMailsOffered">A nullable SqlInt32.</param>
		/// <param name="eMailsReadCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadTimeToOpenTotalDurationSecs">A nullable SqlInt32.</param>
		/// <param name="eMailsReadTimeToOpenBeforeServiceThresholdTimeCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadTotalDurationSecs">A nullable SqlInt32.</param>
		/// <param name="eMailsReadThatHaveReadTimeLessThanShortReadTimeCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsThatDidNotNeedAReplyCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsThatWereContinuingFromAnExistingCaseCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadByFirstOrUnKnownAgentGroupCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadBySecondAgentGroupCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadByThirdAgentGroupCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadByFourthAgentGroupCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsReadByNotAnAgentAssocToThisQueue">A nullable SqlInt32.</param>
		/// <param name="eMailsInterflowedCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsInterflowedTotalDurationSecs">A nullable SqlInt32.</param>
		/// <param name="eMailsUnavailableRoutedCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsThatWereReQueuedCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsThatWereTransferredToThisQueueCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsTransferredToAnotherEMailQueueCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsTransferredToAnotherAgentCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsTransferredToNotAnAgentOrQueueCnt">A nullable SqlInt32.</param>
		/// <param name="maxEMailsWaitingCnt">A nullable SqlInt32.</param>
		/// <param name="maxEMailsWaitingTimeInSecs">A nullable SqlInt32.</param>
		/// <param name="maxAgentsReadingEMailCnt">A nullable SqlInt32.</param>
		/// <param name="maxAgentsMkBusyCnt">A nullable SqlInt32.</param>
		/// <param name="maxAgentsIdleCnt">A nullable SqlInt32.</param>
		/// <param name="eMailAgentsTotalAvailableMannedTimeSecs">A nullable SqlInt32.</param>
		/// <param name="eMailsCompletedCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsCompletedDurationSecs">A nullable SqlInt32.</param>
		/// <param name="emailsDeliveredToQueue">A nullable SqlInt32.</param>
		/// <param name="minAgentsLoggedInCnt">A nullable SqlInt32.</param>
		/// <param name="maxAgentsLoggedInCnt">A nullable SqlInt32.</param>
		/// <param name="maxAgentsSystemMkBusyCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsJunkCnt">A nullable SqlInt32.</param>
		/// <param name="eMailsHoldTotalDurationSecs">A nullable SqlInt32.</param>
		/// <param name="eMailsRepliedToCnt">A nullable SqlInt32.</param>
		public static void Execute(string connectionString,System.Data.SqlTypes.SqlGuid fKQueue,System.Data.SqlTypes.SqlDateTime midnightStartDate,System.Data.SqlTypes.SqlInt32 fKWeekDay,System.Data.SqlTypes.SqlInt32 fKTimeInterval,System.Data.SqlTypes.SqlInt32 eMailsOffered,System.Data.SqlTypes.SqlInt32 eMailsReadCnt,System.Data.SqlTypes.SqlInt32 eMailsReadTimeToOpenTotalDurationSecs,System.Data.SqlTypes.SqlInt32 eMailsReadTimeToOpenBeforeServiceThresholdTimeCnt,System.Data.SqlTypes.SqlInt32 eMailsReadTotalDurationSecs,System.Data.SqlTypes.SqlInt32 eMailsReadThatHaveReadTimeLessThanShortReadTimeCnt,System.Data.SqlTypes.SqlInt32 eMailsThatDidNotNeedAReplyCnt,System.Data.SqlTypes.SqlInt32 eMailsThatWereContinuingFromAnExistingCaseCnt,System.Data.SqlTypes.SqlInt32 eMailsReadByFirstOrUnKnownAgentGroupCnt,System.Data.SqlTypes.SqlInt32 eMailsReadBySecondAgentGroupCnt,System.Data.SqlTypes.SqlInt32 eMailsReadByThirdAgentGroupCnt,System.Data.SqlTypes.SqlInt32 eMailsReadByFourthAgentGroupCnt,System.Data.SqlTypes.SqlInt32 eMailsReadByNotAnAgentAssocToThisQueue,System.Data.SqlTypes.SqlInt32 eMailsInterflowedCnt,System.Data.SqlTypes.SqlInt32 eMailsInterflowedTotalDurationSecs,System.Data.SqlTypes.SqlInt32 eMailsUnavailableRoutedCnt,System.Data.SqlTypes.SqlInt32 eMailsThatWereReQueuedCnt,System.Data.SqlTypes.SqlInt32 eMailsThatWereTransferredToThisQueueCnt,System.Data.SqlTypes.SqlInt32 eMailsTransferredToAnotherEMailQueueCnt,System.Data.SqlTypes.SqlInt32 eMailsTransferredToAnotherAgentCnt,System.Data.SqlTypes.SqlInt32 eMailsTransferredToNotAnAgentOrQueueCnt,System.Data.SqlTypes.SqlInt32 maxEMailsWaitingCnt,System.Data.SqlTypes.SqlInt32 maxEMailsWaitingTimeInSecs,System.Data.SqlTypes.SqlInt32 maxAgentsReadingEMailCnt,System.Data.SqlTypes.SqlInt32 maxAgentsMkBusyCnt,System.Data.SqlTypes.SqlInt32 maxAgentsIdleCnt,System.Data.SqlTypes.SqlInt32 eMailAgentsTotalAvailableMannedTimeSecs,System.Data.SqlTypes.SqlInt32 eMailsCompletedCnt,System.Data.SqlTypes.SqlInt32 eMailsCompletedDurationSecs,System.Data.SqlTypes.SqlInt32 emailsDeliveredToQueue,System.Data.SqlTypes.SqlInt32 minAgentsLoggedInCnt,System.Data.SqlTypes.SqlInt32 maxAgentsLoggedInCnt,System.Data.SqlTypes.SqlInt32 maxAgentsSystemMkBusyCnt,System.Data.SqlTypes.SqlInt32 eMailsJunkCnt,System.Data.SqlTypes.SqlInt32 eMailsHoldTotalDurationSecs,System.Data.SqlTypes.SqlInt32 eMailsRepliedToCnt)
		{


			// The parameterless constructor fetches a string from
			// ConnectionUtilty.GetConnectionString() first. The next line replaces it, so the
			// fetched value plays no part in this call.
			Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance cmdObj = new Cmd_proc_InsertUpdateData_EMail_QueueIntervalPerformance();
		
			cmdObj.ConnectionString = connectionString;
			// Every setter below runs, so every flag ends up true. A Null argument therefore
			// reaches the procedure as an explicit SQL NULL, never as a parameter left without a
			// value. For example, passing SqlInt32.Null as eMailsJunkCnt sends @EMailsJunkCnt =
			// NULL.
			cmdObj.PIn_FKQueue = fKQueue;
			cmdObj.PIn_MidnightStartDate = midnightStartDate;
			cmdObj.PIn_FKWeekDay = fKWeekDay;
			cmdObj.PIn_FKTimeInterval = fKTimeInterval;
			cmdObj.PIn_EMailsOffered = eMailsOffered;
			cmdObj.PIn_EMailsReadCnt = eMailsReadCnt;
			cmdObj.PIn_EMailsReadTimeToOpenTotalDurationSecs = eMailsReadTimeToOpenTotalDurationSecs;
			cmdObj.PIn_EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt = eMailsReadTimeToOpenBeforeServiceThresholdTimeCnt;
			cmdObj.PIn_EMailsReadTotalDurationSecs = eMailsReadTotalDurationSecs;
			cmdObj.PIn_EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt = eMailsReadThatHaveReadTimeLessThanShortReadTimeCnt;
			cmdObj.PIn_EMailsThatDidNotNeedAReplyCnt = eMailsThatDidNotNeedAReplyCnt;
			cmdObj.PIn_EMailsThatWereContinuingFromAnExistingCaseCnt = eMailsThatWereContinuingFromAnExistingCaseCnt;
			cmdObj.PIn_EMailsReadByFirstOrUnKnownAgentGroupCnt = eMailsReadByFirstOrUnKnownAgentGroupCnt;
			cmdObj.PIn_EMailsReadBySecondAgentGroupCnt = eMailsReadBySecondAgentGroupCnt;
			cmdObj.PIn_EMailsReadByThirdAgentGroupCnt = eMailsReadByThirdAgentGroupCnt;
			cmdObj.PIn_EMailsReadByFourthAgentGroupCnt = eMailsReadByFourthAgentGroupCnt;
			cmdObj.PIn_EMailsReadByNotAnAgentAssocToThisQueue = eMailsReadByNotAnAgentAssocToThisQueue;
			cmdObj.PIn_EMailsInterflowedCnt = eMailsInterflowedCnt;
			cmdObj.PIn_EMailsInterflowedTotalDurationSecs = eMailsInterflowedTotalDurationSecs;
			cmdObj.PIn_EMailsUnavailableRoutedCnt = eMailsUnavailableRoutedCnt;
			cmdObj.PIn_EMailsThatWereReQueuedCnt = eMailsThatWereReQueuedCnt;
			cmdObj.PIn_EMailsThatWereTransferredToThisQueueCnt = eMailsThatWereTransferredToThisQueueCnt;
			cmdObj.PIn_EMailsTransferredToAnotherEMailQueueCnt = eMailsTransferredToAnotherEMailQueueCnt;
			cmdObj.PIn_EMailsTransferredToAnotherAgentCnt = eMailsTransferredToAnotherAgentCnt;
			cmdObj.PIn_EMailsTransferredToNotAnAgentOrQueueCnt = eMailsTransferredToNotAnAgentOrQueueCnt;
			cmdObj.PIn_MaxEMailsWaitingCnt = maxEMailsWaitingCnt;
			cmdObj.PIn_MaxEMailsWaitingTimeInSecs = maxEMailsWaitingTimeInSecs;
			cmdObj.PIn_MaxAgentsReadingEMailCnt = maxAgentsReadingEMailCnt;
			cmdObj.PIn_MaxAgentsMkBusyCnt = maxAgentsMkBusyCnt;
			cmdObj.PIn_MaxAgentsIdleCnt = maxAgentsIdleCnt;
			cmdObj.PIn_EMailAgentsTotalAvailableMannedTimeSecs = eMailAgentsTotalAvailableMannedTimeSecs;
			cmdObj.PIn_EMailsCompletedCnt = eMailsCompletedCnt;
			cmdObj.PIn_EMailsCompletedDurationSecs = eMailsCompletedDurationSecs;
			cmdObj.PIn_EmailsDeliveredToQueue = emailsDeliveredToQueue;
			cmdObj.PIn_MinAgentsLoggedInCnt = minAgentsLoggedInCnt;
			cmdObj.PIn_MaxAgentsLoggedInCnt = maxAgentsLoggedInCnt;
			cmdObj.PIn_MaxAgentsSystemMkBusyCnt = maxAgentsSystemMkBusyCnt;
			cmdObj.PIn_EMailsJunkCnt = eMailsJunkCnt;
			// The argument spelled eMailsHoldTotalDurationSecs lands in
			// PIn_EmailsHoldTotalDurationSecs. Execute sends it unconditionally anyway, so the
			// result matches the other Null-passing cases.
			cmdObj.PIn_EmailsHoldTotalDurationSecs = eMailsHoldTotalDurationSecs;
			cmdObj.PIn_EmailsRepliedToCnt = eMailsRepliedToCnt;
			// Runs the call on the temporary instance. Its ReturnValue and RecordsAffected are not
			// handed back, and any exception from opening or executing propagates to the caller of
			// this static method.
			cmdObj.Execute();
		
		}


		/// <summary>
		/// Executes the transaction on the database.
		/// </summary>
		public virtual void Execute()
		{ 
		
			// The command and the connection are both disposed in the finally block below. The
			// connection is built from ConnectionString as it stands at this moment.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);

			// There is no catch block. Failures from opening or executing reach the caller only
			// after the finally block has closed and disposed both objects.
			try
			{
	 			cmd.Connection = cn;
				// With CommandType.StoredProcedure, SqlClient matches the parameters below to the
				// procedure by name, so their order here does not change this call. ToString,
				// however, writes the same values positionally in this order.
				cmd.CommandText = "[dbo].[proc_InsertUpdateData_EMail_QueueIntervalPerformance]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

				// Captures the integer the procedure passes to RETURN. It is read back only after
				// ExecuteNonQuery has finished.
				System.Data.SqlClient.SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParam.Direction = System.Data.ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter pInFKQueue = cmd.Parameters.Add("@FKQueue", System.Data.SqlDbType.UniqueIdentifier);
				pInFKQueue.Direction = System.Data.ParameterDirection.Input;
				// A value is attached when the setter ran or when the field is non-null; the
				// second test also covers a derived class that writes the protected field
				// directly. Otherwise Value stays null, and SqlClient sends the parameter as
				// DEFAULT, so the procedure's own default applies, or the call fails if it has
				// none. Example: never setting PIn_FKQueue leaves @FKQueue without a value, while
				// setting it to SqlGuid.Null sends NULL.
				if(_fKQueueSet || !PIn_FKQueue.IsNull)
					pInFKQueue.Value = PIn_FKQueue;
				
				// Sent as SqlDbType.DateTime, the server type that SqlDateTime corresponds to. Its
				// value follows the same flag-or-non-null rule as @FKQueue.
				System.Data.SqlClient.SqlParameter pInMidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", System.Data.SqlDbType.DateTime);
				pInMidnightStartDate.Direction = System.Data.ParameterDirection.Input;
				if(_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
					pInMidnightStartDate.Value = PIn_MidnightStartDate;
				
				// From here to the end, every input parameter is SqlDbType.Int and repeats the
				// same add, mark-as-input and conditional-assign steps.
				// @EmailsHoldTotalDurationSecs is the one that skips the condition.
				System.Data.SqlClient.SqlParameter pInFKWeekDay = cmd.Parameters.Add("@FKWeekDay", System.Data.SqlDbType.Int);
				pInFKWeekDay.Direction = System.Data.ParameterDirection.Input;
				if(_fKWeekDaySet || !PIn_FKWeekDay.IsNull)
					pInFKWeekDay.Value = PIn_FKWeekDay;
				
				System.Data.SqlClient.SqlParameter pInFKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", System.Data.SqlDbType.Int);
				pInFKTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if(_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
					pInFKTimeInterval.Value = PIn_FKTimeInterval;
				
				System.Data.SqlClient.SqlParameter pInEMailsOffered = cmd.Parameters.Add("@EMailsOffered", System.Data.SqlDbType.Int);
				pInEMailsOffered.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsOfferedSet || !PIn_EMailsOffered.IsNull)
					pInEMailsOffered.Value = PIn_EMailsOffered;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadCnt = cmd.Parameters.Add("@EMailsReadCnt", System.Data.SqlDbType.Int);
				pInEMailsReadCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadCntSet || !PIn_EMailsReadCnt.IsNull)
					pInEMailsReadCnt.Value = PIn_EMailsReadCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadTimeToOpenTotalDurationSecs = cmd.Parameters.Add("@EMailsReadTimeToOpenTotalDurationSecs", System.Data.SqlDbType.Int);
				pInEMailsReadTimeToOpenTotalDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadTimeToOpenTotalDurationSecsSet || !PIn_EMailsReadTimeToOpenTotalDurationSecs.IsNull)
					pInEMailsReadTimeToOpenTotalDurationSecs.Value = PIn_EMailsReadTimeToOpenTotalDurationSecs;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadTimeToOpenBeforeServiceThresholdTimeCnt = cmd.Parameters.Add("@EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt", System.Data.SqlDbType.Int);
				pInEMailsReadTimeToOpenBeforeServiceThresholdTimeCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadTimeToOpenBeforeServiceThresholdTimeCntSet || !PIn_EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt.IsNull)
					pInEMailsReadTimeToOpenBeforeServiceThresholdTimeCnt.Value = PIn_EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadTotalDurationSecs = cmd.Parameters.Add("@EMailsReadTotalDurationSecs", System.Data.SqlDbType.Int);
				pInEMailsReadTotalDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadTotalDurationSecsSet || !PIn_EMailsReadTotalDurationSecs.IsNull)
					pInEMailsReadTotalDurationSecs.Value = PIn_EMailsReadTotalDurationSecs;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadThatHaveReadTimeLessThanShortReadTimeCnt = cmd.Parameters.Add("@EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt", System.Data.SqlDbType.Int);
				pInEMailsReadThatHaveReadTimeLessThanShortReadTimeCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadThatHaveReadTimeLessThanShortReadTimeCntSet || !PIn_EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt.IsNull)
					pInEMailsReadThatHaveReadTimeLessThanShortReadTimeCnt.Value = PIn_EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsThatDidNotNeedAReplyCnt = cmd.Parameters.Add("@EMailsThatDidNotNeedAReplyCnt", System.Data.SqlDbType.Int);
				pInEMailsThatDidNotNeedAReplyCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsThatDidNotNeedAReplyCntSet || !PIn_EMailsThatDidNotNeedAReplyCnt.IsNull)
					pInEMailsThatDidNotNeedAReplyCnt.Value = PIn_EMailsThatDidNotNeedAReplyCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsThatWereContinuingFromAnExistingCaseCnt = cmd.Parameters.Add("@EMailsThatWereContinuingFromAnExistingCaseCnt", System.Data.SqlDbType.Int);
				pInEMailsThatWereContinuingFromAnExistingCaseCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsThatWereContinuingFromAnExistingCaseCntSet || !PIn_EMailsThatWereContinuingFromAnExistingCaseCnt.IsNull)
					pInEMailsThatWereContinuingFromAnExistingCaseCnt.Value = PIn_EMailsThatWereContinuingFromAnExistingCaseCnt;
				
				// The four agent-group parameters and the not-associated one are each sent or left
				// unvalued on their own flag, so a caller can supply some groups and let the
				// procedure default the rest.
				System.Data.SqlClient.SqlParameter pInEMailsReadByFirstOrUnKnownAgentGroupCnt = cmd.Parameters.Add("@EMailsReadByFirstOrUnKnownAgentGroupCnt", System.Data.SqlDbType.Int);
				pInEMailsReadByFirstOrUnKnownAgentGroupCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadByFirstOrUnKnownAgentGroupCntSet || !PIn_EMailsReadByFirstOrUnKnownAgentGroupCnt.IsNull)
					pInEMailsReadByFirstOrUnKnownAgentGroupCnt.Value = PIn_EMailsReadByFirstOrUnKnownAgentGroupCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadBySecondAgentGroupCnt = cmd.Parameters.Add("@EMailsReadBySecondAgentGroupCnt", System.Data.SqlDbType.Int);
				pInEMailsReadBySecondAgentGroupCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadBySecondAgentGroupCntSet || !PIn_EMailsReadBySecondAgentGroupCnt.IsNull)
					pInEMailsReadBySecondAgentGroupCnt.Value = PIn_EMailsReadBySecondAgentGroupCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadByThirdAgentGroupCnt = cmd.Parameters.Add("@EMailsReadByThirdAgentGroupCnt", System.Data.SqlDbType.Int);
				pInEMailsReadByThirdAgentGroupCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadByThirdAgentGroupCntSet || !PIn_EMailsReadByThirdAgentGroupCnt.IsNull)
					pInEMailsReadByThirdAgentGroupCnt.Value = PIn_EMailsReadByThirdAgentGroupCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadByFourthAgentGroupCnt = cmd.Parameters.Add("@EMailsReadByFourthAgentGroupCnt", System.Data.SqlDbType.Int);
				pInEMailsReadByFourthAgentGroupCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadByFourthAgentGroupCntSet || !PIn_EMailsReadByFourthAgentGroupCnt.IsNull)
					pInEMailsReadByFourthAgentGroupCnt.Value = PIn_EMailsReadByFourthAgentGroupCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsReadByNotAnAgentAssocToThisQueue = cmd.Parameters.Add("@EMailsReadByNotAnAgentAssocToThisQueue", System.Data.SqlDbType.Int);
				pInEMailsReadByNotAnAgentAssocToThisQueue.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsReadByNotAnAgentAssocToThisQueueSet || !PIn_EMailsReadByNotAnAgentAssocToThisQueue.IsNull)
					pInEMailsReadByNotAnAgentAssocToThisQueue.Value = PIn_EMailsReadByNotAnAgentAssocToThisQueue;
				
				System.Data.SqlClient.SqlParameter pInEMailsInterflowedCnt = cmd.Parameters.Add("@EMailsInterflowedCnt", System.Data.SqlDbType.Int);
				pInEMailsInterflowedCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsInterflowedCntSet || !PIn_EMailsInterflowedCnt.IsNull)
					pInEMailsInterflowedCnt.Value = PIn_EMailsInterflowedCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsInterflowedTotalDurationSecs = cmd.Parameters.Add("@EMailsInterflowedTotalDurationSecs", System.Data.SqlDbType.Int);
				pInEMailsInterflowedTotalDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsInterflowedTotalDurationSecsSet || !PIn_EMailsInterflowedTotalDurationSecs.IsNull)
					pInEMailsInterflowedTotalDurationSecs.Value = PIn_EMailsInterflowedTotalDurationSecs;
				
				System.Data.SqlClient.SqlParameter pInEMailsUnavailableRoutedCnt = cmd.Parameters.Add("@EMailsUnavailableRoutedCnt", System.Data.SqlDbType.Int);
				pInEMailsUnavailableRoutedCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsUnavailableRoutedCntSet || !PIn_EMailsUnavailableRoutedCnt.IsNull)
					pInEMailsUnavailableRoutedCnt.Value = PIn_EMailsUnavailableRoutedCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsThatWereReQueuedCnt = cmd.Parameters.Add("@EMailsThatWereReQueuedCnt", System.Data.SqlDbType.Int);
				pInEMailsThatWereReQueuedCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsThatWereReQueuedCntSet || !PIn_EMailsThatWereReQueuedCnt.IsNull)
					pInEMailsThatWereReQueuedCnt.Value = PIn_EMailsThatWereReQueuedCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsThatWereTransferredToThisQueueCnt = cmd.Parameters.Add("@EMailsThatWereTransferredToThisQueueCnt", System.Data.SqlDbType.Int);
				pInEMailsThatWereTransferredToThisQueueCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsThatWereTransferredToThisQueueCntSet || !PIn_EMailsThatWereTransferredToThisQueueCnt.IsNull)
					pInEMailsThatWereTransferredToThisQueueCnt.Value = PIn_EMailsThatWereTransferredToThisQueueCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsTransferredToAnotherEMailQueueCnt = cmd.Parameters.Add("@EMailsTransferredToAnotherEMailQueueCnt", System.Data.SqlDbType.Int);
				pInEMailsTransferredToAnotherEMailQueueCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsTransferredToAnotherEMailQueueCntSet || !PIn_EMailsTransferredToAnotherEMailQueueCnt.IsNull)
					pInEMailsTransferredToAnotherEMailQueueCnt.Value = PIn_EMailsTransferredToAnotherEMailQueueCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsTransferredToAnotherAgentCnt = cmd.Parameters.Add("@EMailsTransferredToAnotherAgentCnt", System.Data.SqlDbType.Int);
				pInEMailsTransferredToAnotherAgentCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsTransferredToAnotherAgentCntSet || !PIn_EMailsTransferredToAnotherAgentCnt.IsNull)
					pInEMailsTransferredToAnotherAgentCnt.Value = PIn_EMailsTransferredToAnotherAgentCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsTransferredToNotAnAgentOrQueueCnt = cmd.Parameters.Add("@EMailsTransferredToNotAnAgentOrQueueCnt", System.Data.SqlDbType.Int);
				pInEMailsTransferredToNotAnAgentOrQueueCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsTransferredToNotAnAgentOrQueueCntSet || !PIn_EMailsTransferredToNotAnAgentOrQueueCnt.IsNull)
					pInEMailsTransferredToNotAnAgentOrQueueCnt.Value = PIn_EMailsTransferredToNotAnAgentOrQueueCnt;
				
				// The Max and Min parameters follow the same rule. An unset maximum is left to the
				// procedure's default rather than sent as 0.
				System.Data.SqlClient.SqlParameter pInMaxEMailsWaitingCnt = cmd.Parameters.Add("@MaxEMailsWaitingCnt", System.Data.SqlDbType.Int);
				pInMaxEMailsWaitingCnt.Direction = System.Data.ParameterDirection.Input;
				if(_maxEMailsWaitingCntSet || !PIn_MaxEMailsWaitingCnt.IsNull)
					pInMaxEMailsWaitingCnt.Value = PIn_MaxEMailsWaitingCnt;
				
				System.Data.SqlClient.SqlParameter pInMaxEMailsWaitingTimeInSecs = cmd.Parameters.Add("@MaxEMailsWaitingTimeInSecs", System.Data.SqlDbType.Int);
				pInMaxEMailsWaitingTimeInSecs.Direction = System.Data.ParameterDirection.Input;
				if(_maxEMailsWaitingTimeInSecsSet || !PIn_MaxEMailsWaitingTimeInSecs.IsNull)
					pInMaxEMailsWaitingTimeInSecs.Value = PIn_MaxEMailsWaitingTimeInSecs;
				
				System.Data.SqlClient.SqlParameter pInMaxAgentsReadingEMailCnt = cmd.Parameters.Add("@MaxAgentsReadingEMailCnt", System.Data.SqlDbType.Int);
				pInMaxAgentsReadingEMailCnt.Direction = System.Data.ParameterDirection.Input;
				if(_maxAgentsReadingEMailCntSet || !PIn_MaxAgentsReadingEMailCnt.IsNull)
					pInMaxAgentsReadingEMailCnt.Value = PIn_MaxAgentsReadingEMailCnt;
				
				System.Data.SqlClient.SqlParameter pInMaxAgentsMkBusyCnt = cmd.Parameters.Add("@MaxAgentsMkBusyCnt", System.Data.SqlDbType.Int);
				pInMaxAgentsMkBusyCnt.Direction = System.Data.ParameterDirection.Input;
				if(_maxAgentsMkBusyCntSet || !PIn_MaxAgentsMkBusyCnt.IsNull)
					pInMaxAgentsMkBusyCnt.Value = PIn_MaxAgentsMkBusyCnt;
				
				System.Data.SqlClient.SqlParameter pInMaxAgentsIdleCnt = cmd.Parameters.Add("@MaxAgentsIdleCnt", System.Data.SqlDbType.Int);
				pInMaxAgentsIdleCnt.Direction = System.Data.ParameterDirection.Input;
				if(_maxAgentsIdleCntSet || !PIn_MaxAgentsIdleCnt.IsNull)
					pInMaxAgentsIdleCnt.Value = PIn_MaxAgentsIdleCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailAgentsTotalAvailableMannedTimeSecs = cmd.Parameters.Add("@EMailAgentsTotalAvailableMannedTimeSecs", System.Data.SqlDbType.Int);
				pInEMailAgentsTotalAvailableMannedTimeSecs.Direction = System.Data.ParameterDirection.Input;
				if(_eMailAgentsTotalAvailableMannedTimeSecsSet || !PIn_EMailAgentsTotalAvailableMannedTimeSecs.IsNull)
					pInEMailAgentsTotalAvailableMannedTimeSecs.Value = PIn_EMailAgentsTotalAvailableMannedTimeSecs;
				
				System.Data.SqlClient.SqlParameter pInEMailsCompletedCnt = cmd.Parameters.Add("@EMailsCompletedCnt", System.Data.SqlDbType.Int);
				pInEMailsCompletedCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsCompletedCntSet || !PIn_EMailsCompletedCnt.IsNull)
					pInEMailsCompletedCnt.Value = PIn_EMailsCompletedCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsCompletedDurationSecs = cmd.Parameters.Add("@EMailsCompletedDurationSecs", System.Data.SqlDbType.Int);
				pInEMailsCompletedDurationSecs.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsCompletedDurationSecsSet || !PIn_EMailsCompletedDurationSecs.IsNull)
					pInEMailsCompletedDurationSecs.Value = PIn_EMailsCompletedDurationSecs;
				
				System.Data.SqlClient.SqlParameter pInEmailsDeliveredToQueue = cmd.Parameters.Add("@EmailsDeliveredToQueue", System.Data.SqlDbType.Int);
				pInEmailsDeliveredToQueue.Direction = System.Data.ParameterDirection.Input;
				if(_emailsDeliveredToQueueSet || !PIn_EmailsDeliveredToQueue.IsNull)
					pInEmailsDeliveredToQueue.Value = PIn_EmailsDeliveredToQueue;
				
				System.Data.SqlClient.SqlParameter pInMinAgentsLoggedInCnt = cmd.Parameters.Add("@MinAgentsLoggedInCnt", System.Data.SqlDbType.Int);
				pInMinAgentsLoggedInCnt.Direction = System.Data.ParameterDirection.Input;
				if(_minAgentsLoggedInCntSet || !PIn_MinAgentsLoggedInCnt.IsNull)
					pInMinAgentsLoggedInCnt.Value = PIn_MinAgentsLoggedInCnt;
				
				System.Data.SqlClient.SqlParameter pInMaxAgentsLoggedInCnt = cmd.Parameters.Add("@MaxAgentsLoggedInCnt", System.Data.SqlDbType.Int);
				pInMaxAgentsLoggedInCnt.Direction = System.Data.ParameterDirection.Input;
				if(_maxAgentsLoggedInCntSet || !PIn_MaxAgentsLoggedInCnt.IsNull)
					pInMaxAgentsLoggedInCnt.Value = PIn_MaxAgentsLoggedInCnt;
				
				System.Data.SqlClient.SqlParameter pInMaxAgentsSystemMkBusyCnt = cmd.Parameters.Add("@MaxAgentsSystemMkBusyCnt", System.Data.SqlDbType.Int);
				pInMaxAgentsSystemMkBusyCnt.Direction = System.Data.ParameterDirection.Input;
				if(_maxAgentsSystemMkBusyCntSet || !PIn_MaxAgentsSystemMkBusyCnt.IsNull)
					pInMaxAgentsSystemMkBusyCnt.Value = PIn_MaxAgentsSystemMkBusyCnt;
				
				System.Data.SqlClient.SqlParameter pInEMailsJunkCnt = cmd.Parameters.Add("@EMailsJunkCnt", System.Data.SqlDbType.Int);
				pInEMailsJunkCnt.Direction = System.Data.ParameterDirection.Input;
				if(_eMailsJunkCntSet || !PIn_EMailsJunkCnt.IsNull)
					pInEMailsJunkCnt.Value = PIn_EMailsJunkCnt;
				
				System.Data.SqlClient.SqlParameter pInEmailsHoldTotalDurationSecs = cmd.Parameters.Add("@EmailsHoldTotalDurationSecs", System.Data.SqlDbType.Int);
				pInEmailsHoldTotalDurationSecs.Direction = System.Data.ParameterDirection.Input;
				// Assigned with no flag or null test. An unset property sends SqlInt32.Null, which
				// reaches the procedure as SQL NULL, so this parameter never falls back to the
				// procedure's default from this class.
				pInEmailsHoldTotalDurationSecs.Value = PIn_EmailsHoldTotalDurationSecs ;
				
				System.Data.SqlClient.SqlParameter pInEmailsRepliedToCnt = cmd.Parameters.Add("@EmailsRepliedToCnt", System.Data.SqlDbType.Int);
				pInEmailsRepliedToCnt.Direction = System.Data.ParameterDirection.Input;
				if(_emailsRepliedToCntSet || !PIn_EmailsRepliedToCnt.IsNull)
					pInEmailsRepliedToCnt.Value = PIn_EmailsRepliedToCnt;
				

				// Opened only after every parameter is built, so the connection is held just for
				// the call itself.
				cn.Open();
				// Returns the rows touched by the procedure's statements. If the procedure
				// suppresses row counts the result is -1, the same as the value before any run.
				_recordsAffected = cmd.ExecuteNonQuery();

				// The return value is filled in once the call finishes. The null and DBNull tests
				// keep the int cast from failing and leave _returnValue unchanged in that case.
				// Example: a procedure ending in RETURN 0 stores 0.
				if(returnParam.Value != null && returnParam.Value != System.DBNull.Value)
					_returnValue = (int)returnParam.Value;

			}
			finally
			{
				// Open may have failed before the connection opened, so Close runs only on an open
				// connection. Dispose runs on both objects either way.
				if( cn.State == System.Data.ConnectionState.Open )
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();

			}
	
		}

		/// <summary>
		/// Builds one line of T-SQL text that calls the same procedure with the current values,
		/// passed positionally in the order Execute adds its parameters; it does not touch the
		/// database. Unlike Execute, it writes every argument, showing Null for unset numeric
		/// values, so the text matches an explicit-NULL call rather than one that leaves parameters
		/// to their defaults.
		/// </summary>
		public override string ToString()
		{	
			// The dateformat mdy prefix makes SQL Server read the quoted date month first,
			// matching the MM/dd/yyyy pattern used below. The invariant culture keeps the
			// separators fixed whatever the thread's culture is.
			System.Text.StringBuilder sb = new System.Text.StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_EMail_QueueIntervalPerformance]");
			// The queue id is wrapped in quotes because SQL Server accepts a uniqueidentifier as a
			// quoted string literal.
			sb.Append(string.Format(" '{0}' ,",PIn_FKQueue));
			// A null date is written as the bare Null keyword, since quoting it would turn it into
			// a string.
			if(PIn_MidnightStartDate.IsNull)
				sb.Append(" Null ,");
			else
				sb.Append(string.Format(" '{0}' ,",PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// SqlInt32 formats as its digits or as Null, and both are left unquoted. For example,
			// 42 becomes " 42 ," and an unset value becomes " Null ,", which SQL Server reads as
			// NULL.
			sb.Append(string.Format(" {0} ,",PIn_FKWeekDay));
			sb.Append(string.Format(" {0} ,",PIn_FKTimeInterval));
			sb.Append(string.Format(" {0} ,",PIn_EMailsOffered));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadTimeToOpenTotalDurationSecs));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadTimeToOpenBeforeServiceThresholdTimeCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadTotalDurationSecs));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadThatHaveReadTimeLessThanShortReadTimeCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsThatDidNotNeedAReplyCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsThatWereContinuingFromAnExistingCaseCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadByFirstOrUnKnownAgentGroupCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadBySecondAgentGroupCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadByThirdAgentGroupCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadByFourthAgentGroupCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsReadByNotAnAgentAssocToThisQueue));
			sb.Append(string.Format(" {0} ,",PIn_EMailsInterflowedCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsInterflowedTotalDurationSecs));
			sb.Append(string.Format(" {0} ,",PIn_EMailsUnavailableRoutedCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsThatWereReQueuedCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsThatWereTransferredToThisQueueCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsTransferredToAnotherEMailQueueCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsTransferredToAnotherAgentCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsTransferredToNotAnAgentOrQueueCnt));
			sb.Append(string.Format(" {0} ,",PIn_MaxEMailsWaitingCnt));
			sb.Append(string.Format(" {0} ,",PIn_MaxEMailsWaitingTimeInSecs));
			sb.Append(string.Format(" {0} ,",PIn_MaxAgentsReadingEMailCnt));
			sb.Append(string.Format(" {0} ,",PIn_MaxAgentsMkBusyCnt));
			sb.Append(string.Format(" {0} ,",PIn_MaxAgentsIdleCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailAgentsTotalAvailableMannedTimeSecs));
			sb.Append(string.Format(" {0} ,",PIn_EMailsCompletedCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsCompletedDurationSecs));
			sb.Append(string.Format(" {0} ,",PIn_EmailsDeliveredToQueue));
			sb.Append(string.Format(" {0} ,",PIn_MinAgentsLoggedInCnt));
			sb.Append(string.Format(" {0} ,",PIn_MaxAgentsLoggedInCnt));
			sb.Append(string.Format(" {0} ,",PIn_MaxAgentsSystemMkBusyCnt));
			sb.Append(string.Format(" {0} ,",PIn_EMailsJunkCnt));
			// The hold duration is formatted like the other counters, even though Execute always
			// sends it as a value.
			sb.Append(string.Format(" {0} ,",PIn_EmailsHoldTotalDurationSecs));
			// The last argument has no trailing comma, so the text ends right after the 40th
			// value.
			sb.Append(string.Format(" {0} ",PIn_EmailsRepliedToCnt));

			return sb.ToString();
		}
		
	}
}
