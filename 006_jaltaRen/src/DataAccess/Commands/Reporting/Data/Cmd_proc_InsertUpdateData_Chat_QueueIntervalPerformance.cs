/*
 * Calls the SQL Server stored procedure
 * [dbo].[proc_InsertUpdateData_Chat_QueueIntervalPerformance] with one row of chat queue interval
 * figures: a queue GUID, a date, the FKWeekDay and FKTimeInterval integers, and thirty-five
 * integer counters and durations. Callers fill the PIn_ properties. Each property stores its value
 * in a protected field and raises a matching Set flag. The caller then calls Execute, which opens
 * its own connection, builds one SqlParameter per field, sends only those that were set or are
 * non-null, and records the rows-affected count and the procedure's return code. The static
 * Execute overload does all of this in one call by setting every property, and ToString renders
 * the same call as T-SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// An instance holds one set of input values and the results of its last Execute. It keeps no
	/// connection between calls, so it can be executed again, and each run opens and disposes a
	/// fresh connection.
	/// </summary>
	public  class Cmd_proc_InsertUpdateData_Chat_QueueIntervalPerformance
	{

		// Define Variables
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Holds the integer returned by the procedure's RETURN statement. It is 0 until a run gets
		/// a non-null return value and is never reset, so a run whose return value comes back null
		/// leaves the previous run's number in place.
		/// </summary>
		protected Int32 _returnValue;
		/// <summary>
		/// Reads -1 until an Execute call reaches ExecuteNonQuery. After that it holds that call's
		/// count, which SqlClient can also report as -1, for example when the procedure runs with
		/// SET NOCOUNT ON, so -1 alone does not show that the call never ran.
		/// </summary>
		protected Int32 _recordsAffected = -1;

		/// <summary>
		/// Every input is kept as a SqlTypes value starting at Null, paired with a bool Set flag
		/// that only the property setter raises. Execute reads the pair to decide between sending
		/// the value and leaving the parameter unset. A subclass that writes the field directly
		/// without raising the flag still has a non-null value sent, because Execute also checks
		/// IsNull.
		/// </summary>
		protected SqlGuid _fKQueue = SqlGuid.Null;
		/// <summary>
		/// Stays false until PIn_FKQueue is assigned, even when the assigned value is SqlGuid.Null.
		/// This is what lets Execute tell an explicit Null (sent as NULL) apart from never set (not
		/// sent).
		/// </summary>
		protected bool _fKQueueSet = false;
		/// <summary>
		/// Same value-and-flag pair for the date. Besides Execute, ToString also reads this value
		/// and needs it to be non-null.
		/// </summary>
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		protected bool _midnightStartDateSet = false;
		/// <summary>
		/// The remaining fields down to _chatsCompletedDurationSecs repeat the pattern with
		/// SqlInt32, so every counter and seconds total must fit a 32-bit signed integer; a total
		/// above 2,147,483,647 cannot be held here.
		/// </summary>
		protected SqlInt32 _fKWeekDay = SqlInt32.Null;
		protected bool _fKWeekDaySet = false;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected bool _fKTimeIntervalSet = false;
		protected SqlInt32 _chatsOffered = SqlInt32.Null;
		protected bool _chatsOfferedSet = false;
		protected SqlInt32 _chatSessionsConnectedCnt = SqlInt32.Null;
		protected bool _chatSessionsConnectedCntSet = false;
		protected SqlInt32 _chatSessionsConnectedTimeToAnswerTotalDurationSecs = SqlInt32.Null;
		protected bool _chatSessionsConnectedTimeToAnswerTotalDurationSecsSet = false;
		protected SqlInt32 _chatSessionsConnectedBeforeServiceThresholdTimeCnt = SqlInt32.Null;
		protected bool _chatSessionsConnectedBeforeServiceThresholdTimeCntSet = false;
		protected SqlInt32 _chatSessionsConnectedTotalDurationSecs = SqlInt32.Null;
		protected bool _chatSessionsConnectedTotalDurationSecsSet = false;
		protected SqlInt32 _chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt = SqlInt32.Null;
		protected bool _chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCntSet = false;
		protected SqlInt32 _chatSessionsConnectedToFirstOrUnKnownAgentGroupCnt = SqlInt32.Null;
		protected bool _chatSessionsConnectedToFirstOrUnKnownAgentGroupCntSet = false;
		protected SqlInt32 _chatSessionsConnectedToSecondAgentGroupCnt = SqlInt32.Null;
		protected bool _chatSessionsConnectedToSecondAgentGroupCntSet = false;
		protected SqlInt32 _chatSessionsConnectedToThirdAgentGroupCnt = SqlInt32.Null;
		protected bool _chatSessionsConnectedToThirdAgentGroupCntSet = false;
		protected SqlInt32 _chatSessionsConnectedToFourthAgentGroupCnt = SqlInt32.Null;
		protected bool _chatSessionsConnectedToFourthAgentGroupCntSet = false;
		protected SqlInt32 _chatSessionsConnectedToNotAnAgentAssocToThisQueue = SqlInt32.Null;
		protected bool _chatSessionsConnectedToNotAnAgentAssocToThisQueueSet = false;
		protected SqlInt32 _chatSessionsShortAbandonsCnt = SqlInt32.Null;
		protected bool _chatSessionsShortAbandonsCntSet = false;
		protected SqlInt32 _chatSessionsLongAbandonsCnt = SqlInt32.Null;
		protected bool _chatSessionsLongAbandonsCntSet = false;
		protected SqlInt32 _chatSessionsLongAbandonsTimeToAbandonTotalSecs = SqlInt32.Null;
		protected bool _chatSessionsLongAbandonsTimeToAbandonTotalSecsSet = false;
		protected SqlInt32 _chatSessionsAbandonedBeforeServiceThresholdTimeCnt = SqlInt32.Null;
		protected bool _chatSessionsAbandonedBeforeServiceThresholdTimeCntSet = false;
		protected SqlInt32 _chatSessionsInterflowedCnt = SqlInt32.Null;
		protected bool _chatSessionsInterflowedCntSet = false;
		protected SqlInt32 _chatSessionsInterflowedTotalDurationSecs = SqlInt32.Null;
		protected bool _chatSessionsInterflowedTotalDurationSecsSet = false;
		protected SqlInt32 _chatSessionsUnavailableRoutedCnt = SqlInt32.Null;
		protected bool _chatSessionsUnavailableRoutedCntSet = false;
		protected SqlInt32 _chatSessionsThatWereReQueuedCnt = SqlInt32.Null;
		protected bool _chatSessionsThatWereReQueuedCntSet = false;
		protected SqlInt32 _chatSessionsThatWereTransferredToThisQueueCnt = SqlInt32.Null;
		protected bool _chatSessionsThatWereTransferredToThisQueueCntSet = false;
		protected SqlInt32 _chatSessionsTransferredToAnotherChatQueueCnt = SqlInt32.Null;
		protected bool _chatSessionsTransferredToAnotherChatQueueCntSet = false;
		protected SqlInt32 _chatSessionsTransferredToAnotherAgentCnt = SqlInt32.Null;
		protected bool _chatSessionsTransferredToAnotherAgentCntSet = false;
		protected SqlInt32 _chatSessionsTransferredToNotAgentOrQueueCnt = SqlInt32.Null;
		protected bool _chatSessionsTransferredToNotAgentOrQueueCntSet = false;
		protected SqlInt32 _maxChatSessionsWaitingCnt = SqlInt32.Null;
		protected bool _maxChatSessionsWaitingCntSet = false;
		protected SqlInt32 _maxChatSessionsWaitingTimeInSecs = SqlInt32.Null;
		protected bool _maxChatSessionsWaitingTimeInSecsSet = false;
		protected SqlInt32 _maxAgentsChatConnectedCnt = SqlInt32.Null;
		protected bool _maxAgentsChatConnectedCntSet = false;
		protected SqlInt32 _maxAgentsMkBusyCnt = SqlInt32.Null;
		protected bool _maxAgentsMkBusyCntSet = false;
		protected SqlInt32 _maxAgentsIdleCnt = SqlInt32.Null;
		protected bool _maxAgentsIdleCntSet = false;
		protected SqlInt32 _chatAgentsTotalAvailableMannedTimeSecs = SqlInt32.Null;
		protected bool _chatAgentsTotalAvailableMannedTimeSecsSet = false;
		protected SqlInt32 _chatsDeliveredToQueue = SqlInt32.Null;
		protected bool _chatsDeliveredToQueueSet = false;
		protected SqlInt32 _maxAgentsSystemMkBusyCnt = SqlInt32.Null;
		protected bool _maxAgentsSystemMkBusyCntSet = false;
		protected SqlInt32 _minAgentsLoggedInCnt = SqlInt32.Null;
		protected bool _minAgentsLoggedInCntSet = false;
		protected SqlInt32 _maxAgentsLoggedInCnt = SqlInt32.Null;
		protected bool _maxAgentsLoggedInCntSet = false;
		protected SqlInt32 _chatsCompletedCnt = SqlInt32.Null;
		protected bool _chatsCompletedCntSet = false;
		/// <summary>
		/// Last of the input pairs. Its parameter is also the last one Execute adds and the last
		/// value ToString appends.
		/// </summary>
		protected SqlInt32 _chatsCompletedDurationSecs = SqlInt32.Null;
		protected bool _chatsCompletedDurationSecsSet = false;


		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString() and chains to
		/// the other constructor. The static Execute also goes through this constructor, so that
		/// lookup runs there too before its connectionString argument replaces the result.
		/// </summary>
		public Cmd_proc_InsertUpdateData_Chat_QueueIntervalPerformance() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		/// <summary>
		/// Stores the given string without checking it. A null or malformed value only surfaces
		/// later, when Execute constructs or opens the SqlConnection.
		/// </summary>
		public Cmd_proc_InsertUpdateData_Chat_QueueIntervalPerformance(string connectionString)
		{
			// Goes through the property setter. The two constructors differ only in where the
			// string comes from.
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Can be changed between Execute calls. Each call uses the value current at that moment,
		/// since the connection is built inside Execute.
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
		/// Read-only. Only Execute writes the backing field, and only when the procedure's return
		/// parameter comes back holding neither null nor DBNull.
		/// </summary>
		public Int32 ReturnValue
		{
			get
            {
				return _returnValue;
			}
		}

		/// <summary>
		/// Read-only view of the count from the most recent ExecuteNonQuery, or -1 before any run
		/// has reached it.
		/// </summary>
		public int RecordsAffected
		{
			get
            {
				return _recordsAffected;
			}
		}

		/// <summary>
		/// Assigning any value, including SqlGuid.Null, marks the parameter as set, so Execute will
		/// send it. An explicit Null reaches the procedure as a database NULL rather than being
		/// left out.
		/// </summary>
		public SqlGuid PIn_FKQueue
		{
			get
            {
				return _fKQueue;
			}
			set
            {
				// Stores the value and raises the flag on every assignment, so assigning the same
				// value twice changes nothing.
				_fKQueue = value;
				// Once raised, the flag is never cleared by this class, so the parameter is sent
				// on every later Execute of the same instance.
				_fKQueueSet = true;
			}
		}

		/// <summary>
		/// Same pattern as PIn_FKQueue. ToString reads .Value from this property, so it must hold a
		/// non-null date before ToString is called; reading .Value on SqlDateTime.Null throws
		/// SqlNullValueException.
		/// </summary>
		public SqlDateTime PIn_MidnightStartDate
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

		/// <summary>
		/// Each SqlInt32 property from here on follows the same pattern: the getter returns the
		/// field, and the setter stores the value and raises its Set flag, with no range or sign
		/// check.
		/// </summary>
		public SqlInt32 PIn_FKWeekDay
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

		/// <summary>
		/// Assigned as-is. Nothing here ties it to PIn_FKWeekDay or to PIn_MidnightStartDate.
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
		/// No check keeps counters such as this one non-negative. A negative SqlInt32 is sent to
		/// the procedure unchanged.
		/// </summary>
		public SqlInt32 PIn_ChatsOffered
		{
			get
            {
				return _chatsOffered;
			}
			set
            {
				_chatsOffered = value;
				_chatsOfferedSet = true;
			}
		}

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

		public SqlInt32 PIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs
		{
			get
            {
				return _chatSessionsConnectedTimeToAnswerTotalDurationSecs;
			}
			set
            {
				_chatSessionsConnectedTimeToAnswerTotalDurationSecs = value;
				_chatSessionsConnectedTimeToAnswerTotalDurationSecsSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt
		{
			get
            {
				return _chatSessionsConnectedBeforeServiceThresholdTimeCnt;
			}
			set
            {
				_chatSessionsConnectedBeforeServiceThresholdTimeCnt = value;
				_chatSessionsConnectedBeforeServiceThresholdTimeCntSet = true;
			}
		}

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

		public SqlInt32 PIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt
		{
			get
            {
				return _chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt;
			}
			set
            {
				_chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt = value;
				_chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt
		{
			get
            {
				return _chatSessionsConnectedToFirstOrUnKnownAgentGroupCnt;
			}
			set
            {
				_chatSessionsConnectedToFirstOrUnKnownAgentGroupCnt = value;
				_chatSessionsConnectedToFirstOrUnKnownAgentGroupCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsConnectedToSecondAgentGroupCnt
		{
			get
            {
				return _chatSessionsConnectedToSecondAgentGroupCnt;
			}
			set
            {
				_chatSessionsConnectedToSecondAgentGroupCnt = value;
				_chatSessionsConnectedToSecondAgentGroupCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsConnectedToThirdAgentGroupCnt
		{
			get
            {
				return _chatSessionsConnectedToThirdAgentGroupCnt;
			}
			set
            {
				_chatSessionsConnectedToThirdAgentGroupCnt = value;
				_chatSessionsConnectedToThirdAgentGroupCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsConnectedToFourthAgentGroupCnt
		{
			get
            {
				return _chatSessionsConnectedToFourthAgentGroupCnt;
			}
			set
            {
				_chatSessionsConnectedToFourthAgentGroupCnt = value;
				_chatSessionsConnectedToFourthAgentGroupCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue
		{
			get
            {
				return _chatSessionsConnectedToNotAnAgentAssocToThisQueue;
			}
			set
            {
				_chatSessionsConnectedToNotAnAgentAssocToThisQueue = value;
				_chatSessionsConnectedToNotAnAgentAssocToThisQueueSet = true;
			}
		}

		/// <summary>
		/// No check ties this count to PIn_ChatSessionsLongAbandonsCnt or to PIn_ChatsOffered. Each
		/// value is passed through exactly as assigned.
		/// </summary>
		public SqlInt32 PIn_ChatSessionsShortAbandonsCnt
		{
			get
            {
				return _chatSessionsShortAbandonsCnt;
			}
			set
            {
				_chatSessionsShortAbandonsCnt = value;
				_chatSessionsShortAbandonsCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsLongAbandonsCnt
		{
			get
            {
				return _chatSessionsLongAbandonsCnt;
			}
			set
            {
				_chatSessionsLongAbandonsCnt = value;
				_chatSessionsLongAbandonsCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs
		{
			get
            {
				return _chatSessionsLongAbandonsTimeToAbandonTotalSecs;
			}
			set
            {
				_chatSessionsLongAbandonsTimeToAbandonTotalSecs = value;
				_chatSessionsLongAbandonsTimeToAbandonTotalSecsSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt
		{
			get
            {
				return _chatSessionsAbandonedBeforeServiceThresholdTimeCnt;
			}
			set
            {
				_chatSessionsAbandonedBeforeServiceThresholdTimeCnt = value;
				_chatSessionsAbandonedBeforeServiceThresholdTimeCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsInterflowedCnt
		{
			get
            {
				return _chatSessionsInterflowedCnt;
			}
			set
            {
				_chatSessionsInterflowedCnt = value;
				_chatSessionsInterflowedCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsInterflowedTotalDurationSecs
		{
			get
            {
				return _chatSessionsInterflowedTotalDurationSecs;
			}
			set
            {
				_chatSessionsInterflowedTotalDurationSecs = value;
				_chatSessionsInterflowedTotalDurationSecsSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsUnavailableRoutedCnt
		{
			get
            {
				return _chatSessionsUnavailableRoutedCnt;
			}
			set
            {
				_chatSessionsUnavailableRoutedCnt = value;
				_chatSessionsUnavailableRoutedCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsThatWereReQueuedCnt
		{
			get
            {
				return _chatSessionsThatWereReQueuedCnt;
			}
			set
            {
				_chatSessionsThatWereReQueuedCnt = value;
				_chatSessionsThatWereReQueuedCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsThatWereTransferredToThisQueueCnt
		{
			get
            {
				return _chatSessionsThatWereTransferredToThisQueueCnt;
			}
			set
            {
				_chatSessionsThatWereTransferredToThisQueueCnt = value;
				_chatSessionsThatWereTransferredToThisQueueCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsTransferredToAnotherChatQueueCnt
		{
			get
            {
				return _chatSessionsTransferredToAnotherChatQueueCnt;
			}
			set
            {
				_chatSessionsTransferredToAnotherChatQueueCnt = value;
				_chatSessionsTransferredToAnotherChatQueueCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsTransferredToAnotherAgentCnt
		{
			get
            {
				return _chatSessionsTransferredToAnotherAgentCnt;
			}
			set
            {
				_chatSessionsTransferredToAnotherAgentCnt = value;
				_chatSessionsTransferredToAnotherAgentCntSet = true;
			}
		}

		public SqlInt32 PIn_ChatSessionsTransferredToNotAgentOrQueueCnt
		{
			get
            {
				return _chatSessionsTransferredToNotAgentOrQueueCnt;
			}
			set
            {
				_chatSessionsTransferredToNotAgentOrQueueCnt = value;
				_chatSessionsTransferredToNotAgentOrQueueCntSet = true;
			}
		}

		public SqlInt32 PIn_MaxChatSessionsWaitingCnt
		{
			get
            {
				return _maxChatSessionsWaitingCnt;
			}
			set
            {
				_maxChatSessionsWaitingCnt = value;
				_maxChatSessionsWaitingCntSet = true;
			}
		}

		public SqlInt32 PIn_MaxChatSessionsWaitingTimeInSecs
		{
			get
            {
				return _maxChatSessionsWaitingTimeInSecs;
			}
			set
            {
				_maxChatSessionsWaitingTimeInSecs = value;
				_maxChatSessionsWaitingTimeInSecsSet = true;
			}
		}

		public SqlInt32 PIn_MaxAgentsChatConnectedCnt
		{
			get
            {
				return _maxAgentsChatConnectedCnt;
			}
			set
            {
				_maxAgentsChatConnectedCnt = value;
				_maxAgentsChatConnectedCntSet = true;
			}
		}

		public SqlInt32 PIn_MaxAgentsMkBusyCnt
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

		public SqlInt32 PIn_MaxAgentsIdleCnt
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

		public SqlInt32 PIn_ChatAgentsTotalAvailableMannedTimeSecs
		{
			get
            {
				return _chatAgentsTotalAvailableMannedTimeSecs;
			}
			set
            {
				_chatAgentsTotalAvailableMannedTimeSecs = value;
				_chatAgentsTotalAvailableMannedTimeSecsSet = true;
			}
		}

		public SqlInt32 PIn_ChatsDeliveredToQueue
		{
			get
            {
				return _chatsDeliveredToQueue;
			}
			set
            {
				_chatsDeliveredToQueue = value;
				_chatsDeliveredToQueueSet = true;
			}
		}

		public SqlInt32 PIn_MaxAgentsSystemMkBusyCnt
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

		/// <summary>
		/// Nothing here compares PIn_MinAgentsLoggedInCnt with PIn_MaxAgentsLoggedInCnt, so a
		/// minimum above the maximum is sent unchanged.
		/// </summary>
		public SqlInt32 PIn_MinAgentsLoggedInCnt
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

		public SqlInt32 PIn_MaxAgentsLoggedInCnt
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

		public SqlInt32 PIn_ChatsCompletedCnt
		{
			get
            {
				return _chatsCompletedCnt;
			}
			set
            {
				_chatsCompletedCnt = value;
				_chatsCompletedCntSet = true;
			}
		}

		/// <summary>
		/// Last input property. The static Execute also assigns it last.
		/// </summary>
		public SqlInt32 PIn_ChatsCompletedDurationSecs
		{
			get
            {
				return _chatsCompletedDurationSecs;
			}
			set
            {
				_chatsCompletedDurationSecs = value;
				_chatsCompletedDurationSecsSet = true;
			}
		}



		/// <summary>
		/// Runs the procedure once with the current property values. The command and connection are
		/// created per call and disposed in the finally block, so nothing stays open afterwards.
		/// Any exception from opening, parameter conversion or the procedure itself propagates to
		/// the caller after cleanup, and in that case _recordsAffected and _returnValue keep their
		/// earlier values. Because the method is virtual, a subclass can replace the whole run.
		/// </summary>
		public virtual void Execute()
		{
			//Create Instance of Connection and Command Object
			SqlCommand myCommand = new SqlCommand();
			// Built before the try block, so an exception from a malformed connection string is
			// thrown from here, before any parameter work starts.
			SqlConnection myConnection = new SqlConnection(ConnectionString);

			try
            {
				//Mark the Command as a SPROC
				myCommand.Connection = myConnection;
				// Bracketed, schema-qualified name. With CommandType.StoredProcedure, SqlClient
				// calls the procedure by name and binds each parameter by its @ name, so every
				// name added below must match the procedure's parameter names exactly; their order
				// does not matter.
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_Chat_QueueIntervalPerformance]";
				myCommand.CommandType = CommandType.StoredProcedure;

				//Add Parameters to SPROC
				SqlParameter parameterReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// Added first. SqlClient fills a ReturnValue-direction parameter with the
				// procedure's RETURN integer only after execution finishes, so its Value is read
				// after ExecuteNonQuery.
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				// UniqueIdentifier matches the SqlGuid held in PIn_FKQueue.
				SqlParameter parameterPIn_FKQueue = myCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
				parameterPIn_FKQueue.Direction = ParameterDirection.Input;
				// A parameter gets a Value when its property was assigned or its field is
				// non-null. Otherwise Value stays null, and SqlClient leaves such a parameter out
				// of the call, so the procedure uses its own default or raises an error if it
				// declares none. Example: a fresh instance where only PIn_ChatsOffered = 12 was
				// set sends @ChatsOffered = 12 and omits the other 38 inputs. Setting
				// PIn_ChatsOffered = SqlInt32.Null instead sends @ChatsOffered as NULL.
				if(_fKQueueSet || !PIn_FKQueue.IsNull)
                {
					// Assigns the SqlGuid itself, not its .Value, so a Null is valid here:
					// SqlClient maps a Null SqlTypes value to a database NULL, while reading
					// .Value on a Null would throw.
					parameterPIn_FKQueue.Value = PIn_FKQueue;
				}

				// Sent as a typed DateTime parameter, so, unlike the text ToString produces, no
				// dateformat or culture setting affects how the server reads it.
				SqlParameter parameterPIn_MidnightStartDate = myCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				parameterPIn_MidnightStartDate.Direction = ParameterDirection.Input;
				if(_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
                {
					parameterPIn_MidnightStartDate.Value = PIn_MidnightStartDate;
				}

				// All remaining inputs are SqlDbType.Int, matching the SqlInt32 fields. Each block
				// repeats the same steps as @FKQueue: add, mark as input, and send if set or
				// non-null.
				SqlParameter parameterPIn_FKWeekDay = myCommand.Parameters.Add("@FKWeekDay", SqlDbType.Int);
				parameterPIn_FKWeekDay.Direction = ParameterDirection.Input;
				if(_fKWeekDaySet || !PIn_FKWeekDay.IsNull)
                {
					parameterPIn_FKWeekDay.Value = PIn_FKWeekDay;
				}

				SqlParameter parameterPIn_FKTimeInterval = myCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				parameterPIn_FKTimeInterval.Direction = ParameterDirection.Input;
				if(_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
                {
					parameterPIn_FKTimeInterval.Value = PIn_FKTimeInterval;
				}

				// Each parameter name is the property name with PIn_ replaced by @, but it is a
				// separate string literal. Renaming a property does not rename the parameter, and
				// the literal must keep matching the procedure.
				SqlParameter parameterPIn_ChatsOffered = myCommand.Parameters.Add("@ChatsOffered", SqlDbType.Int);
				parameterPIn_ChatsOffered.Direction = ParameterDirection.Input;
				if(_chatsOfferedSet || !PIn_ChatsOffered.IsNull)
                {
					parameterPIn_ChatsOffered.Value = PIn_ChatsOffered;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedCnt = myCommand.Parameters.Add("@ChatSessionsConnectedCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedCntSet || !PIn_ChatSessionsConnectedCnt.IsNull)
                {
					parameterPIn_ChatSessionsConnectedCnt.Value = PIn_ChatSessionsConnectedCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs = myCommand.Parameters.Add("@ChatSessionsConnectedTimeToAnswerTotalDurationSecs", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedTimeToAnswerTotalDurationSecsSet || !PIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs.IsNull)
                {
					parameterPIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs.Value = PIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt = myCommand.Parameters.Add("@ChatSessionsConnectedBeforeServiceThresholdTimeCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedBeforeServiceThresholdTimeCntSet || !PIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt.IsNull)
                {
					parameterPIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt.Value = PIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedTotalDurationSecs = myCommand.Parameters.Add("@ChatSessionsConnectedTotalDurationSecs", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedTotalDurationSecs.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedTotalDurationSecsSet || !PIn_ChatSessionsConnectedTotalDurationSecs.IsNull)
                {
					parameterPIn_ChatSessionsConnectedTotalDurationSecs.Value = PIn_ChatSessionsConnectedTotalDurationSecs;
				}

				SqlParameter parameterPIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt = myCommand.Parameters.Add("@ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCntSet || !PIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt.IsNull)
                {
					parameterPIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt.Value = PIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt = myCommand.Parameters.Add("@ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedToFirstOrUnKnownAgentGroupCntSet || !PIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt.IsNull)
                {
					parameterPIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt.Value = PIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedToSecondAgentGroupCnt = myCommand.Parameters.Add("@ChatSessionsConnectedToSecondAgentGroupCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedToSecondAgentGroupCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedToSecondAgentGroupCntSet || !PIn_ChatSessionsConnectedToSecondAgentGroupCnt.IsNull)
                {
					parameterPIn_ChatSessionsConnectedToSecondAgentGroupCnt.Value = PIn_ChatSessionsConnectedToSecondAgentGroupCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedToThirdAgentGroupCnt = myCommand.Parameters.Add("@ChatSessionsConnectedToThirdAgentGroupCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedToThirdAgentGroupCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedToThirdAgentGroupCntSet || !PIn_ChatSessionsConnectedToThirdAgentGroupCnt.IsNull)
                {
					parameterPIn_ChatSessionsConnectedToThirdAgentGroupCnt.Value = PIn_ChatSessionsConnectedToThirdAgentGroupCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedToFourthAgentGroupCnt = myCommand.Parameters.Add("@ChatSessionsConnectedToFourthAgentGroupCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedToFourthAgentGroupCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedToFourthAgentGroupCntSet || !PIn_ChatSessionsConnectedToFourthAgentGroupCnt.IsNull)
                {
					parameterPIn_ChatSessionsConnectedToFourthAgentGroupCnt.Value = PIn_ChatSessionsConnectedToFourthAgentGroupCnt;
				}

				SqlParameter parameterPIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue = myCommand.Parameters.Add("@ChatSessionsConnectedToNotAnAgentAssocToThisQueue", SqlDbType.Int);
				parameterPIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue.Direction = ParameterDirection.Input;
				if(_chatSessionsConnectedToNotAnAgentAssocToThisQueueSet || !PIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue.IsNull)
                {
					parameterPIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue.Value = PIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue;
				}

				SqlParameter parameterPIn_ChatSessionsShortAbandonsCnt = myCommand.Parameters.Add("@ChatSessionsShortAbandonsCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsShortAbandonsCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsShortAbandonsCntSet || !PIn_ChatSessionsShortAbandonsCnt.IsNull)
                {
					parameterPIn_ChatSessionsShortAbandonsCnt.Value = PIn_ChatSessionsShortAbandonsCnt;
				}

				SqlParameter parameterPIn_ChatSessionsLongAbandonsCnt = myCommand.Parameters.Add("@ChatSessionsLongAbandonsCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsLongAbandonsCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsLongAbandonsCntSet || !PIn_ChatSessionsLongAbandonsCnt.IsNull)
                {
					parameterPIn_ChatSessionsLongAbandonsCnt.Value = PIn_ChatSessionsLongAbandonsCnt;
				}

				SqlParameter parameterPIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs = myCommand.Parameters.Add("@ChatSessionsLongAbandonsTimeToAbandonTotalSecs", SqlDbType.Int);
				parameterPIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs.Direction = ParameterDirection.Input;
				if(_chatSessionsLongAbandonsTimeToAbandonTotalSecsSet || !PIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs.IsNull)
                {
					parameterPIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs.Value = PIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs;
				}

				SqlParameter parameterPIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt = myCommand.Parameters.Add("@ChatSessionsAbandonedBeforeServiceThresholdTimeCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsAbandonedBeforeServiceThresholdTimeCntSet || !PIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt.IsNull)
                {
					parameterPIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt.Value = PIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt;
				}

				SqlParameter parameterPIn_ChatSessionsInterflowedCnt = myCommand.Parameters.Add("@ChatSessionsInterflowedCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsInterflowedCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsInterflowedCntSet || !PIn_ChatSessionsInterflowedCnt.IsNull)
                {
					parameterPIn_ChatSessionsInterflowedCnt.Value = PIn_ChatSessionsInterflowedCnt;
				}

				SqlParameter parameterPIn_ChatSessionsInterflowedTotalDurationSecs = myCommand.Parameters.Add("@ChatSessionsInterflowedTotalDurationSecs", SqlDbType.Int);
				parameterPIn_ChatSessionsInterflowedTotalDurationSecs.Direction = ParameterDirection.Input;
				if(_chatSessionsInterflowedTotalDurationSecsSet || !PIn_ChatSessionsInterflowedTotalDurationSecs.IsNull)
                {
					parameterPIn_ChatSessionsInterflowedTotalDurationSecs.Value = PIn_ChatSessionsInterflowedTotalDurationSecs;
				}

				SqlParameter parameterPIn_ChatSessionsUnavailableRoutedCnt = myCommand.Parameters.Add("@ChatSessionsUnavailableRoutedCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsUnavailableRoutedCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsUnavailableRoutedCntSet || !PIn_ChatSessionsUnavailableRoutedCnt.IsNull)
                {
					parameterPIn_ChatSessionsUnavailableRoutedCnt.Value = PIn_ChatSessionsUnavailableRoutedCnt;
				}

				SqlParameter parameterPIn_ChatSessionsThatWereReQueuedCnt = myCommand.Parameters.Add("@ChatSessionsThatWereReQueuedCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsThatWereReQueuedCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsThatWereReQueuedCntSet || !PIn_ChatSessionsThatWereReQueuedCnt.IsNull)
                {
					parameterPIn_ChatSessionsThatWereReQueuedCnt.Value = PIn_ChatSessionsThatWereReQueuedCnt;
				}

				SqlParameter parameterPIn_ChatSessionsThatWereTransferredToThisQueueCnt = myCommand.Parameters.Add("@ChatSessionsThatWereTransferredToThisQueueCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsThatWereTransferredToThisQueueCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsThatWereTransferredToThisQueueCntSet || !PIn_ChatSessionsThatWereTransferredToThisQueueCnt.IsNull)
                {
					parameterPIn_ChatSessionsThatWereTransferredToThisQueueCnt.Value = PIn_ChatSessionsThatWereTransferredToThisQueueCnt;
				}

				SqlParameter parameterPIn_ChatSessionsTransferredToAnotherChatQueueCnt = myCommand.Parameters.Add("@ChatSessionsTransferredToAnotherChatQueueCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsTransferredToAnotherChatQueueCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsTransferredToAnotherChatQueueCntSet || !PIn_ChatSessionsTransferredToAnotherChatQueueCnt.IsNull)
                {
					parameterPIn_ChatSessionsTransferredToAnotherChatQueueCnt.Value = PIn_ChatSessionsTransferredToAnotherChatQueueCnt;
				}

				SqlParameter parameterPIn_ChatSessionsTransferredToAnotherAgentCnt = myCommand.Parameters.Add("@ChatSessionsTransferredToAnotherAgentCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsTransferredToAnotherAgentCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsTransferredToAnotherAgentCntSet || !PIn_ChatSessionsTransferredToAnotherAgentCnt.IsNull)
                {
					parameterPIn_ChatSessionsTransferredToAnotherAgentCnt.Value = PIn_ChatSessionsTransferredToAnotherAgentCnt;
				}

				SqlParameter parameterPIn_ChatSessionsTransferredToNotAgentOrQueueCnt = myCommand.Parameters.Add("@ChatSessionsTransferredToNotAgentOrQueueCnt", SqlDbType.Int);
				parameterPIn_ChatSessionsTransferredToNotAgentOrQueueCnt.Direction = ParameterDirection.Input;
				if(_chatSessionsTransferredToNotAgentOrQueueCntSet || !PIn_ChatSessionsTransferredToNotAgentOrQueueCnt.IsNull)
                {
					parameterPIn_ChatSessionsTransferredToNotAgentOrQueueCnt.Value = PIn_ChatSessionsTransferredToNotAgentOrQueueCnt;
				}

				// The Max, Min and total inputs are sent exactly like the counters. Execute treats
				// all 35 integer inputs the same way and does no arithmetic on any of them.
				SqlParameter parameterPIn_MaxChatSessionsWaitingCnt = myCommand.Parameters.Add("@MaxChatSessionsWaitingCnt", SqlDbType.Int);
				parameterPIn_MaxChatSessionsWaitingCnt.Direction = ParameterDirection.Input;
				if(_maxChatSessionsWaitingCntSet || !PIn_MaxChatSessionsWaitingCnt.IsNull)
                {
					parameterPIn_MaxChatSessionsWaitingCnt.Value = PIn_MaxChatSessionsWaitingCnt;
				}

				SqlParameter parameterPIn_MaxChatSessionsWaitingTimeInSecs = myCommand.Parameters.Add("@MaxChatSessionsWaitingTimeInSecs", SqlDbType.Int);
				parameterPIn_MaxChatSessionsWaitingTimeInSecs.Direction = ParameterDirection.Input;
				if(_maxChatSessionsWaitingTimeInSecsSet || !PIn_MaxChatSessionsWaitingTimeInSecs.IsNull)
                {
					parameterPIn_MaxChatSessionsWaitingTimeInSecs.Value = PIn_MaxChatSessionsWaitingTimeInSecs;
				}

				SqlParameter parameterPIn_MaxAgentsChatConnectedCnt = myCommand.Parameters.Add("@MaxAgentsChatConnectedCnt", SqlDbType.Int);
				parameterPIn_MaxAgentsChatConnectedCnt.Direction = ParameterDirection.Input;
				if(_maxAgentsChatConnectedCntSet || !PIn_MaxAgentsChatConnectedCnt.IsNull)
                {
					parameterPIn_MaxAgentsChatConnectedCnt.Value = PIn_MaxAgentsChatConnectedCnt;
				}

				SqlParameter parameterPIn_MaxAgentsMkBusyCnt = myCommand.Parameters.Add("@MaxAgentsMkBusyCnt", SqlDbType.Int);
				parameterPIn_MaxAgentsMkBusyCnt.Direction = ParameterDirection.Input;
				if(_maxAgentsMkBusyCntSet || !PIn_MaxAgentsMkBusyCnt.IsNull)
                {
					parameterPIn_MaxAgentsMkBusyCnt.Value = PIn_MaxAgentsMkBusyCnt;
				}

				SqlParameter parameterPIn_MaxAgentsIdleCnt = myCommand.Parameters.Add("@MaxAgentsIdleCnt", SqlDbType.Int);
				parameterPIn_MaxAgentsIdleCnt.Direction = ParameterDirection.Input;
				if(_maxAgentsIdleCntSet || !PIn_MaxAgentsIdleCnt.IsNull)
                {
					parameterPIn_MaxAgentsIdleCnt.Value = PIn_MaxAgentsIdleCnt;
				}

				SqlParameter parameterPIn_ChatAgentsTotalAvailableMannedTimeSecs = myCommand.Parameters.Add("@ChatAgentsTotalAvailableMannedTimeSecs", SqlDbType.Int);
				parameterPIn_ChatAgentsTotalAvailableMannedTimeSecs.Direction = ParameterDirection.Input;
				if(_chatAgentsTotalAvailableMannedTimeSecsSet || !PIn_ChatAgentsTotalAvailableMannedTimeSecs.IsNull)
                {
					parameterPIn_ChatAgentsTotalAvailableMannedTimeSecs.Value = PIn_ChatAgentsTotalAvailableMannedTimeSecs;
				}

				SqlParameter parameterPIn_ChatsDeliveredToQueue = myCommand.Parameters.Add("@ChatsDeliveredToQueue", SqlDbType.Int);
				parameterPIn_ChatsDeliveredToQueue.Direction = ParameterDirection.Input;
				if(_chatsDeliveredToQueueSet || !PIn_ChatsDeliveredToQueue.IsNull)
                {
					parameterPIn_ChatsDeliveredToQueue.Value = PIn_ChatsDeliveredToQueue;
				}

				SqlParameter parameterPIn_MaxAgentsSystemMkBusyCnt = myCommand.Parameters.Add("@MaxAgentsSystemMkBusyCnt", SqlDbType.Int);
				parameterPIn_MaxAgentsSystemMkBusyCnt.Direction = ParameterDirection.Input;
				if(_maxAgentsSystemMkBusyCntSet || !PIn_MaxAgentsSystemMkBusyCnt.IsNull)
                {
					parameterPIn_MaxAgentsSystemMkBusyCnt.Value = PIn_MaxAgentsSystemMkBusyCnt;
				}

				SqlParameter parameterPIn_MinAgentsLoggedInCnt = myCommand.Parameters.Add("@MinAgentsLoggedInCnt", SqlDbType.Int);
				parameterPIn_MinAgentsLoggedInCnt.Direction = ParameterDirection.Input;
				if(_minAgentsLoggedInCntSet || !PIn_MinAgentsLoggedInCnt.IsNull)
                {
					parameterPIn_MinAgentsLoggedInCnt.Value = PIn_MinAgentsLoggedInCnt;
				}

				SqlParameter parameterPIn_MaxAgentsLoggedInCnt = myCommand.Parameters.Add("@MaxAgentsLoggedInCnt", SqlDbType.Int);
				parameterPIn_MaxAgentsLoggedInCnt.Direction = ParameterDirection.Input;
				if(_maxAgentsLoggedInCntSet || !PIn_MaxAgentsLoggedInCnt.IsNull)
                {
					parameterPIn_MaxAgentsLoggedInCnt.Value = PIn_MaxAgentsLoggedInCnt;
				}

				SqlParameter parameterPIn_ChatsCompletedCnt = myCommand.Parameters.Add("@ChatsCompletedCnt", SqlDbType.Int);
				parameterPIn_ChatsCompletedCnt.Direction = ParameterDirection.Input;
				if(_chatsCompletedCntSet || !PIn_ChatsCompletedCnt.IsNull)
                {
					parameterPIn_ChatsCompletedCnt.Value = PIn_ChatsCompletedCnt;
				}

				// Last input parameter. After it the command carries 40 parameters: the return
				// value plus 39 inputs.
				SqlParameter parameterPIn_ChatsCompletedDurationSecs = myCommand.Parameters.Add("@ChatsCompletedDurationSecs", SqlDbType.Int);
				parameterPIn_ChatsCompletedDurationSecs.Direction = ParameterDirection.Input;
				if(_chatsCompletedDurationSecsSet || !PIn_ChatsCompletedDurationSecs.IsNull)
                {
					parameterPIn_ChatsCompletedDurationSecs.Value = PIn_ChatsCompletedDurationSecs;
				}

				//Execute the command
				myConnection.Open();
				// The connection is opened only after every parameter is built, so a failure while
				// building parameters never opens it. ExecuteNonQuery discards any result sets the
				// procedure returns and gives back the rows-affected total as SqlClient reports
				// it.
				_recordsAffected = myCommand.ExecuteNonQuery();
				// Checked against both null and DBNull before the cast. When it holds either,
				// _returnValue keeps its previous value instead of being reset to 0. The cast to
				// Int32 matches the SqlDbType.Int return parameter.
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
					_returnValue = (Int32) parameterReturnValue.Value;
			}
			finally
			{
				//Close the connections
				if (myConnection.State == System.Data.ConnectionState.Open)
				{
					// Close runs only when the connection reached the Open state. If Open itself
					// threw, the state is not Open and the call is skipped.
					myConnection.Close();
				}

				// Both objects are disposed on every path, success or exception, and the next
				// Execute call builds new ones.
				myConnection.Dispose();
				myCommand.Dispose();
			}
		}



		/// <summary>
		/// Builds a readable T-SQL EXEC statement from the current values, written in positional
		/// order. It sends nothing and ignores the Set flags, so unset and explicitly Null values
		/// look the same. Because the arguments are positional, the Append order must match the
		/// procedure's declared parameter order, unlike Execute, which binds by name.
		/// </summary>
		public override string ToString()
		{
			// set dateformat mdy makes SQL Server read the quoted date text month first, which
			// matches the MM/dd/yyyy pattern used for the date below.
			StringBuilder myBuilder = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_Chat_QueueIntervalPerformance]");
			// The GUID is quoted so SQL Server reads it as a string literal and converts it to
			// uniqueidentifier.
			myBuilder.Append(string.Format(" '{0}' ,", PIn_FKQueue));
			// The invariant culture keeps the separators and digits fixed whatever the thread
			// culture, and HH is the 24-hour clock, so 2 PM appears as 14. This line throws
			// SqlNullValueException when the date is Null.
			myBuilder.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// SqlInt32 values are written unquoted through their ToString, so 7 becomes " 7 ," and
			// a Null value becomes " Null ,", which T-SQL reads as the NULL keyword.
			myBuilder.Append(string.Format(" {0} ,", PIn_FKWeekDay));
			myBuilder.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatsOffered));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedTotalDurationSecs));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedToSecondAgentGroupCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedToThirdAgentGroupCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedToFourthAgentGroupCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsShortAbandonsCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsLongAbandonsCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsInterflowedCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsInterflowedTotalDurationSecs));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsUnavailableRoutedCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsThatWereReQueuedCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsThatWereTransferredToThisQueueCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredToAnotherChatQueueCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredToAnotherAgentCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatSessionsTransferredToNotAgentOrQueueCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxChatSessionsWaitingCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxChatSessionsWaitingTimeInSecs));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxAgentsChatConnectedCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxAgentsMkBusyCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxAgentsIdleCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatAgentsTotalAvailableMannedTimeSecs));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatsDeliveredToQueue));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxAgentsSystemMkBusyCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_MinAgentsLoggedInCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_MaxAgentsLoggedInCnt));
			myBuilder.Append(string.Format(" {0} ,", PIn_ChatsCompletedCnt));
			// The last value has no trailing comma, so the argument list ends cleanly. Adding a
			// parameter means moving this no-comma format to the new last line.
			myBuilder.Append(string.Format(" {0} ", PIn_ChatsCompletedDurationSecs));
			return myBuilder.ToString();
		}


		//Execute with all parameters
		public static void Execute(string connectionString
							, SqlGuid fKQueue
							, SqlDateTime midnightStartDate
							, SqlInt32 fKWeekDay
							, SqlInt32 fKTimeInterval
							, SqlInt32 chatsOffered
							, SqlInt32 chatSessionsConnectedCnt
							, SqlInt32 chatSessionsConnectedTimeToAnswerTotalDurationSecs
							, SqlInt32 chatSessionsConnectedBeforeServiceThresholdTimeCnt
							, SqlInt32 chatSessionsConnectedTotalDurationSecs
							, SqlInt32 chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt
							, SqlInt32 chatSessionsConnectedToFirstOrUnKnownAgentGroupCnt
							, SqlInt32 chatSessionsConnectedToSecondAgentGroupCnt
							, SqlInt32 chatSessionsConnectedToThirdAgentGroupCnt
							, SqlInt32 chatSessionsConnectedToFourthAgentGroupCnt
							, SqlInt32 chatSessionsConnectedToNotAnAgentAssocToThisQueue
							, SqlInt32 chatSessionsShortAbandonsCnt
							, SqlInt32 chatSessionsLongAbandonsCnt
							, SqlInt32 chatSessionsLongAbandonsTimeToAbandonTotalSecs
							, SqlInt32 chatSessionsAbandonedBeforeServiceThresholdTimeCnt
							, SqlInt32 chatSessionsInterflowedCnt
							, SqlInt32 chatSessionsInterflowedTotalDurationSecs
							, SqlInt32 chatSessionsUnavailableRoutedCnt
							, SqlInt32 chatSessionsThatWereReQueuedCnt
							, SqlInt32 chatSessionsThatWereTransferredToThisQueueCnt
							, SqlInt32 chatSessionsTransferredToAnotherChatQueueCnt
							, SqlInt32 chatSessionsTransferredToAnotherAgentCnt
							, SqlInt32 chatSessionsTransferredToNotAgentOrQueueCnt
							, SqlInt32 maxChatSessionsWaitingCnt
							, SqlInt32 maxChatSessionsWaitingTimeInSecs
							, SqlInt32 maxAgentsChatConnectedCnt
							, SqlInt32 maxAgentsMkBusyCnt
							, SqlInt32 maxAgentsIdleCnt
							, SqlInt32 chatAgentsTotalAvailableMannedTimeSecs
							, SqlInt32 chatsDeliveredToQueue
							, SqlInt32 maxAgentsSystemMkBusyCnt
							, SqlInt32 minAgentsLoggedInCnt
							, SqlInt32 maxAgentsLoggedInCnt
							, SqlInt32 chatsCompletedCnt
							, SqlInt32 chatsCompletedDurationSecs
							)
		{
             // Builds a throwaway instance and runs it. The object initializer assigns every
             // property, so every Set flag is true and all 39 inputs are sent. Any Null argument
             // goes to the procedure as a database NULL rather than being left to its default. The
             // instance is not kept, so RecordsAffected and ReturnValue are lost; callers needing
             // them must create an instance and call its Execute.
             new Cmd_proc_InsertUpdateData_Chat_QueueIntervalPerformance
             {
                    // The parameterless constructor runs first and fetches the default connection
                    // string. This assignment then replaces it with the caller's string before
                    // Execute reads it.
                    ConnectionString = connectionString
					, PIn_FKQueue = fKQueue
					, PIn_MidnightStartDate = midnightStartDate
					, PIn_FKWeekDay = fKWeekDay
					, PIn_FKTimeInterval = fKTimeInterval
					, PIn_ChatsOffered = chatsOffered
					, PIn_ChatSessionsConnectedCnt = chatSessionsConnectedCnt
					, PIn_ChatSessionsConnectedTimeToAnswerTotalDurationSecs = chatSessionsConnectedTimeToAnswerTotalDurationSecs
					, PIn_ChatSessionsConnectedBeforeServiceThresholdTimeCnt = chatSessionsConnectedBeforeServiceThresholdTimeCnt
					, PIn_ChatSessionsConnectedTotalDurationSecs = chatSessionsConnectedTotalDurationSecs
					, PIn_ChatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt = chatSessionsThatHaveConnectedTimeLessThanShortConnectTimeCnt
					, PIn_ChatSessionsConnectedToFirstOrUnKnownAgentGroupCnt = chatSessionsConnectedToFirstOrUnKnownAgentGroupCnt
					, PIn_ChatSessionsConnectedToSecondAgentGroupCnt = chatSessionsConnectedToSecondAgentGroupCnt
					, PIn_ChatSessionsConnectedToThirdAgentGroupCnt = chatSessionsConnectedToThirdAgentGroupCnt
					, PIn_ChatSessionsConnectedToFourthAgentGroupCnt = chatSessionsConnectedToFourthAgentGroupCnt
					, PIn_ChatSessionsConnectedToNotAnAgentAssocToThisQueue = chatSessionsConnectedToNotAnAgentAssocToThisQueue
					, PIn_ChatSessionsShortAbandonsCnt = chatSessionsShortAbandonsCnt
					, PIn_ChatSessionsLongAbandonsCnt = chatSessionsLongAbandonsCnt
					, PIn_ChatSessionsLongAbandonsTimeToAbandonTotalSecs = chatSessionsLongAbandonsTimeToAbandonTotalSecs
					, PIn_ChatSessionsAbandonedBeforeServiceThresholdTimeCnt = chatSessionsAbandonedBeforeServiceThresholdTimeCnt
					, PIn_ChatSessionsInterflowedCnt = chatSessionsInterflowedCnt
					, PIn_ChatSessionsInterflowedTotalDurationSecs = chatSessionsInterflowedTotalDurationSecs
					, PIn_ChatSessionsUnavailableRoutedCnt = chatSessionsUnavailableRoutedCnt
					, PIn_ChatSessionsThatWereReQueuedCnt = chatSessionsThatWereReQueuedCnt
					, PIn_ChatSessionsThatWereTransferredToThisQueueCnt = chatSessionsThatWereTransferredToThisQueueCnt
					, PIn_ChatSessionsTransferredToAnotherChatQueueCnt = chatSessionsTransferredToAnotherChatQueueCnt
					, PIn_ChatSessionsTransferredToAnotherAgentCnt = chatSessionsTransferredToAnotherAgentCnt
					, PIn_ChatSessionsTransferredToNotAgentOrQueueCnt = chatSessionsTransferredToNotAgentOrQueueCnt
					, PIn_MaxChatSessionsWaitingCnt = maxChatSessionsWaitingCnt
					, PIn_MaxChatSessionsWaitingTimeInSecs = maxChatSessionsWaitingTimeInSecs
					, PIn_MaxAgentsChatConnectedCnt = maxAgentsChatConnectedCnt
					, PIn_MaxAgentsMkBusyCnt = maxAgentsMkBusyCnt
					, PIn_MaxAgentsIdleCnt = maxAgentsIdleCnt
					, PIn_ChatAgentsTotalAvailableMannedTimeSecs = chatAgentsTotalAvailableMannedTimeSecs
					, PIn_ChatsDeliveredToQueue = chatsDeliveredToQueue
					, PIn_MaxAgentsSystemMkBusyCnt = maxAgentsSystemMkBusyCnt
					, PIn_MinAgentsLoggedInCnt = minAgentsLoggedInCnt
					, PIn_MaxAgentsLoggedInCnt = maxAgentsLoggedInCnt
					, PIn_ChatsCompletedCnt = chatsCompletedCnt
					, PIn_ChatsCompletedDurationSecs = chatsCompletedDurationSecs
			}.Execute();
		}
	}
}
