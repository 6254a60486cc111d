/*
 * Runs the SQL Server stored procedure [dbo].[proc_InsertUpdateData_DNISPerformanceByPeriod]
 * through ADO.NET, with one typed value for each procedure input. A caller either fills the PIn_
 * properties on an instance and calls Execute, or passes every value to the static Execute, which
 * builds an instance, sets all properties and runs it. Each property setter raises a flag next to
 * its value. Execute uses the flag and the value together to decide which parameters get a value,
 * so inputs left untouched reach the command without one. After a successful run the instance
 * exposes the procedure's return code and the count from ExecuteNonQuery, and ToString renders the
 * same call as T-SQL text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{

	#region Stored Procedure DataAccessLayer Commands
	//---------------------------------------------------------------------
	/// <summary>
	/// This Command Class Executes the proc_InsertUpdateData_DNISPerformanceByPeriod Stored Procedure
	/// </summary>
	//---------------------------------------------------------------------
	public class Cmd_proc_InsertUpdateData_DNISPerformanceByPeriod
	{
		//---------------------------------------------------------------------
		/// <summary>
		/// Public Constructor using default connection string
		/// </summary>
		//---------------------------------------------------------------------
		public Cmd_proc_InsertUpdateData_DNISPerformanceByPeriod()
			: this( ConnectionUtilty.GetConnectionString() )
		{
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// Public Constructor with custom connection string
		/// </summary>
		//---------------------------------------------------------------------
		public Cmd_proc_InsertUpdateData_DNISPerformanceByPeriod( string connectionString )
		{
			// Goes through the public property, so the string is stored without checks. A null or
			// empty value is accepted here and only causes trouble when Execute builds and opens
			// its SqlConnection. The parameterless constructor arrives here with whatever
			// ConnectionUtilty.GetConnectionString returned.
			ConnectionString = connectionString;
		}

		#region private variables 
		
		//---------------------------------------------------------------------
		/// <summary>
		/// Local field to keep track of ReturnValue
		/// </summary>
		//---------------------------------------------------------------------
		protected int _returnValue;
		
		/// <summary>
		/// Holds whatever a constructor or the ConnectionString setter last stored. Execute reads
		/// it once per call, at the moment it creates the SqlConnection.
		/// </summary>
		protected string _connectionString = string.Empty;
		
		/// <summary>
		/// Stays -1 until a run completes ExecuteNonQuery, then holds what that call returned.
		/// SqlClient also returns -1 when the procedure reports no row count, so -1 by itself does
		/// not show whether Execute has run.
		/// </summary>
		protected int _recordsAffected = -1;
		
		/// <summary>
		/// Each ...Set flag in this block becomes true the first time its property setter runs and
		/// is never cleared afterwards. Execute treats a true flag as "attach this value even if it
		/// is Null", which is how a caller asks for an explicit SQL NULL instead of leaving the
		/// parameter out of the call.
		/// </summary>
		protected bool _midnightStartDateSet;

		protected bool _fKDayofWeekSet;

		protected bool _fKTimeIntervalSet;

		protected bool _fKDNISSet;

		protected bool _answeredSet;

		protected bool _abandonedSet;

		protected bool _interflowedSet;

		protected bool _requeuedSet;

		protected bool _unavailableSet;

		protected bool _answerBy1Set;

		protected bool _answerBy2Set;

		protected bool _answerBy3Set;

		protected bool _answerBy4Set;

		protected bool _totalTalkTimeSet;

		protected bool _totalTimeToAbandonSet;

		protected bool _totalTimeToInterflowSet;

		protected bool _totalTimeToAnswerSet;

		protected bool _serviceCountSet;

		protected bool _offeredSet;

		protected bool _shortAbandonSet;

		protected bool _shortTalkSet;

		protected bool _maxCallsWaitingSet;

		protected bool _maxLongestWaitingSet;

		protected bool _minAgentsAvailableSet;

		protected bool _maxAgentsAvailableSet;

		protected bool _occupancySet;

		protected bool _makeBusyDurationSet;

		protected bool _makeBusyCountSet;

		protected bool _nonACDCountSet;

		protected bool _nonACDTalkSet;

		protected bool _nonACDTTAnsSet;

		protected bool _terminatingAutoATTSet;

		protected bool _terminatingVoiceMailSet;

		protected bool _terminatingAgentSet;

		protected bool _terminatingQueueSet;

		protected bool _ivrOfferedSet;

		protected bool _ivrTerminatedSet;

		protected bool _ivrTalkSet;

		/// <summary>
		/// Every value field starts as its SqlTypes Null, so before any setter runs, both the flag
		/// and the value say "not supplied". Execute also checks !IsNull, so a derived class that
		/// writes one of these protected fields directly, without touching its flag, still has a
		/// non-null value sent.
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _midnightStartDate = System.Data.SqlTypes.SqlDateTime.Null;

		protected System.Data.SqlTypes.SqlInt32 _fKDayofWeek = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _fKTimeInterval = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlGuid _fKDNIS = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// The SqlInt32 fields from here down each map one-to-one to an Int parameter of the same
		/// name in Execute, in the same order in which ToString writes them.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _answered = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _abandoned = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _interflowed = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _requeued = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _unavailable = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _answerBy1 = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _answerBy2 = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _answerBy3 = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _answerBy4 = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _totalTalkTime = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _totalTimeToAbandon = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _totalTimeToInterflow = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _totalTimeToAnswer = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _serviceCount = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _offered = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _shortAbandon = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _shortTalk = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _maxCallsWaiting = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _maxLongestWaiting = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _minAgentsAvailable = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _maxAgentsAvailable = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _occupancy = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _makeBusyDuration = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _makeBusyCount = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _nonACDCount = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _nonACDTalk = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _nonACDTTAns = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _terminatingAutoATT = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _terminatingVoiceMail = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _terminatingAgent = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _terminatingQueue = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _ivrOffered = System.Data.SqlTypes.SqlInt32.Null;

		protected System.Data.SqlTypes.SqlInt32 _ivrTerminated = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Last value field. Each procedure input exists as a flag-and-value pair of fields that
		/// only the matching property setter keeps in step.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _ivrTalk = System.Data.SqlTypes.SqlInt32.Null;
		#endregion
		//---------------------------------------------------------------------
		/// <summary>
		/// ConnectionString Property
		/// </summary>
		//---------------------------------------------------------------------
		public string ConnectionString
		{
			// Returns the stored string as is; ConnectionString is read nowhere else in the shown
			// code except where Execute builds its connection.
			get{ return _connectionString; }
			// No validation. Because Execute creates a new connection on every call, changing this
			// between calls redirects only the later runs.
			set{ _connectionString = value; }
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// ReturnValue Property
		/// </summary>
		//---------------------------------------------------------------------
		public int ReturnValue
		{
			// Read-only to callers. It is 0 until a run gets back a non-null @RETURN_VALUE. After
			// that it keeps the last such value, including across later runs whose return value
			// comes back null or that throw before reaching the read.
			get{ return _returnValue; }
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// RecordsAffected Property
		/// </summary>
		//---------------------------------------------------------------------
		public int RecordsAffected
		{
			// Read-only. Holds the ExecuteNonQuery result of the latest run that got that far, or
			// -1 if none has.
			get{ return _recordsAffected; }
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MidnightStartDate Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlDateTime PIn_MidnightStartDate
		{
			// Returns SqlDateTime.Null until a setter call stores something else, or a derived
			// class writes the field.
			get{ return _midnightStartDate; }
			set
			{ 
				_midnightStartDate = value;
				// Storing the value and raising the flag together is what lets Execute tell "set
				// to Null" apart from "never set". Assigning SqlDateTime.Null here still raises
				// the flag, so @MidnightStartDate is then sent as an explicit NULL.
				_midnightStartDateSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_FKDayofWeek Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_FKDayofWeek
		{
			get{ return _fKDayofWeek; }
			set
			{ 
				_fKDayofWeek = value;
				// Every PIn_ property follows this same store-then-flag pattern. The flag is
				// raised even when the new value equals the old one, so any assignment at all
				// commits the parameter to being sent.
				_fKDayofWeekSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_FKTimeInterval Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_FKTimeInterval
		{
			get{ return _fKTimeInterval; }
			set
			{ 
				_fKTimeInterval = value;
				_fKTimeIntervalSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_FKDNIS Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlGuid PIn_FKDNIS
		{
			get{ return _fKDNIS; }
			set
			{ 
				_fKDNIS = value;
				// Assigning SqlGuid.Null also raises the flag, so Execute passes an explicit NULL
				// uniqueidentifier rather than omitting @FKDNIS.
				_fKDNISSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Answered Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Answered
		{
			get{ return _answered; }
			set
			{ 
				_answered = value;
				// A SqlInt32 holding 0 and SqlInt32.Null are different here. The first is sent as
				// the number zero, and the second, once set, is sent as SQL NULL.
				_answeredSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Abandoned Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Abandoned
		{
			get{ return _abandoned; }
			set
			{ 
				_abandoned = value;
				_abandonedSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Interflowed Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Interflowed
		{
			get{ return _interflowed; }
			set
			{ 
				_interflowed = value;
				_interflowedSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Requeued Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Requeued
		{
			get{ return _requeued; }
			set
			{ 
				_requeued = value;
				_requeuedSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Unavailable Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Unavailable
		{
			get{ return _unavailable; }
			set
			{ 
				_unavailable = value;
				_unavailableSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_AnswerBy1 Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_AnswerBy1
		{
			get{ return _answerBy1; }
			set
			{ 
				_answerBy1 = value;
				// Nothing in the setters relates one input to another. Any subset of properties
				// may be assigned, in any order, before Execute.
				_answerBy1Set = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_AnswerBy2 Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_AnswerBy2
		{
			get{ return _answerBy2; }
			set
			{ 
				_answerBy2 = value;
				_answerBy2Set = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_AnswerBy3 Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_AnswerBy3
		{
			get{ return _answerBy3; }
			set
			{ 
				_answerBy3 = value;
				_answerBy3Set = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_AnswerBy4 Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_AnswerBy4
		{
			get{ return _answerBy4; }
			set
			{ 
				_answerBy4 = value;
				_answerBy4Set = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TotalTalkTime Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TotalTalkTime
		{
			get{ return _totalTalkTime; }
			set
			{ 
				_totalTalkTime = value;
				// Setters do no range or sign checking, so negative or unusual values pass through
				// unchanged, and only the procedure can reject them.
				_totalTalkTimeSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TotalTimeToAbandon Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TotalTimeToAbandon
		{
			get{ return _totalTimeToAbandon; }
			set
			{ 
				_totalTimeToAbandon = value;
				_totalTimeToAbandonSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TotalTimeToInterflow Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TotalTimeToInterflow
		{
			get{ return _totalTimeToInterflow; }
			set
			{ 
				_totalTimeToInterflow = value;
				_totalTimeToInterflowSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TotalTimeToAnswer Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TotalTimeToAnswer
		{
			get{ return _totalTimeToAnswer; }
			set
			{ 
				_totalTimeToAnswer = value;
				_totalTimeToAnswerSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_ServiceCount Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_ServiceCount
		{
			get{ return _serviceCount; }
			set
			{ 
				_serviceCount = value;
				_serviceCountSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Offered Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Offered
		{
			get{ return _offered; }
			set
			{ 
				_offered = value;
				_offeredSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_ShortAbandon Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_ShortAbandon
		{
			get{ return _shortAbandon; }
			set
			{ 
				_shortAbandon = value;
				_shortAbandonSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_ShortTalk Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_ShortTalk
		{
			get{ return _shortTalk; }
			set
			{ 
				_shortTalk = value;
				_shortTalkSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MaxCallsWaiting Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_MaxCallsWaiting
		{
			get{ return _maxCallsWaiting; }
			set
			{ 
				_maxCallsWaiting = value;
				_maxCallsWaitingSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MaxLongestWaiting Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_MaxLongestWaiting
		{
			get{ return _maxLongestWaiting; }
			set
			{ 
				_maxLongestWaiting = value;
				_maxLongestWaitingSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MinAgentsAvailable Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_MinAgentsAvailable
		{
			get{ return _minAgentsAvailable; }
			set
			{ 
				_minAgentsAvailable = value;
				_minAgentsAvailableSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MaxAgentsAvailable Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_MaxAgentsAvailable
		{
			get{ return _maxAgentsAvailable; }
			set
			{ 
				_maxAgentsAvailable = value;
				_maxAgentsAvailableSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_Occupancy Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_Occupancy
		{
			get{ return _occupancy; }
			set
			{ 
				_occupancy = value;
				_occupancySet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MakeBusyDuration Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_MakeBusyDuration
		{
			get{ return _makeBusyDuration; }
			set
			{ 
				_makeBusyDuration = value;
				_makeBusyDurationSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_MakeBusyCount Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_MakeBusyCount
		{
			get{ return _makeBusyCount; }
			set
			{ 
				_makeBusyCount = value;
				_makeBusyCountSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_NonACDCount Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_NonACDCount
		{
			get{ return _nonACDCount; }
			set
			{ 
				_nonACDCount = value;
				_nonACDCountSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_NonACDTalk Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_NonACDTalk
		{
			get{ return _nonACDTalk; }
			set
			{ 
				_nonACDTalk = value;
				_nonACDTalkSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_NonACDTTAns Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_NonACDTTAns
		{
			get{ return _nonACDTTAns; }
			set
			{ 
				_nonACDTTAns = value;
				_nonACDTTAnsSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TerminatingAutoATT Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TerminatingAutoATT
		{
			get{ return _terminatingAutoATT; }
			set
			{ 
				_terminatingAutoATT = value;
				_terminatingAutoATTSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TerminatingVoiceMail Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TerminatingVoiceMail
		{
			get{ return _terminatingVoiceMail; }
			set
			{ 
				_terminatingVoiceMail = value;
				_terminatingVoiceMailSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TerminatingAgent Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TerminatingAgent
		{
			get{ return _terminatingAgent; }
			set
			{ 
				_terminatingAgent = value;
				_terminatingAgentSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_TerminatingQueue Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_TerminatingQueue
		{
			get{ return _terminatingQueue; }
			set
			{ 
				_terminatingQueue = value;
				_terminatingQueueSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_IVROffered Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_IVROffered
		{
			get{ return _ivrOffered; }
			set
			{ 
				_ivrOffered = value;
				_ivrOfferedSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_IVRTerminated Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_IVRTerminated
		{
			get{ return _ivrTerminated; }
			set
			{ 
				_ivrTerminated = value;
				_ivrTerminatedSet = true;
			}
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// PIn_IVRTalk Property
		/// </summary>
		//---------------------------------------------------------------------
		public System.Data.SqlTypes.SqlInt32 PIn_IVRTalk
		{
			get{ return _ivrTalk; }
			set
			{ 
				_ivrTalk = value;
				// Last setter. Once every needed property has been assigned, one call to Execute
				// sends them all in a single procedure call.
				_ivrTalkSet = true;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Execute the stored procedure using the supplied 
		/// parameters and record the number of rows affected
		/// by the query.
		/// </summary>
		//---------------------------------------------------------------------
		public virtual void Execute()
		{
			// A fresh command and connection are built on every call, so one instance can run
			// Execute repeatedly, each time with the property values current at that moment. The
			// method is virtual, so a derived class can replace this whole sequence.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			// Created here with the current ConnectionString but not opened yet. Opening waits
			// until every parameter has been added.
			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString);
			
			// try/finally makes sure the connection and command are closed and disposed whether
			// parameter setup, Open or the procedure throws. No exception is caught here, so
			// errors reach the caller unchanged.
			try
			{
				cmd.Connection = conn;
				// With CommandType.StoredProcedure, SqlClient sends this as a procedure call
				// rather than a text batch. Parameters are then matched by their @ names, not by
				// the order in which they are added.
				cmd.CommandText = "[dbo].[proc_InsertUpdateData_DNISPerformanceByPeriod]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				// This parameter receives the procedure's RETURN code and is read back only after
				// ExecuteNonQuery finishes. Being added first has no effect on binding.
				parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
				// SqlDbType.DateTime matches the SqlDateTime property to the SQL datetime type.
				System.Data.SqlClient.SqlParameter parameterPIn_MidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", System.Data.SqlDbType.DateTime);
				// Input is already SqlParameter's default direction; setting it spells out each
				// parameter's role.
				parameterPIn_MidnightStartDate.Direction = System.Data.ParameterDirection.Input;
				// A value is attached when the property was ever set or holds a non-null value. If
				// it was never set, the flag is false and the value is Null, so Value stays null
				// and SqlClient omits the parameter; the procedure's default applies, or SQL
				// Server reports a missing parameter if there is none. If it was set to Null, NULL
				// is sent. If it was set to a date, that date is sent.
				if(_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
				{
					// The SqlDateTime itself is assigned. SqlClient accepts SqlTypes values
					// directly and sends NULL for one whose IsNull is true.
					parameterPIn_MidnightStartDate.Value = PIn_MidnightStartDate;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_FKDayofWeek = cmd.Parameters.Add("@FKDayofWeek", System.Data.SqlDbType.Int);
				parameterPIn_FKDayofWeek.Direction = System.Data.ParameterDirection.Input;
				if(_fKDayofWeekSet || !PIn_FKDayofWeek.IsNull)
				{
					parameterPIn_FKDayofWeek.Value = PIn_FKDayofWeek;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_FKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", System.Data.SqlDbType.Int);
				parameterPIn_FKTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if(_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
				{
					parameterPIn_FKTimeInterval.Value = PIn_FKTimeInterval;
				}
				// SqlDbType.UniqueIdentifier pairs with the SqlGuid property. It is the only
				// non-Int, non-DateTime input.
				System.Data.SqlClient.SqlParameter parameterPIn_FKDNIS = cmd.Parameters.Add("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier);
				parameterPIn_FKDNIS.Direction = System.Data.ParameterDirection.Input;
				// Same attach rule as the date parameter. This block and every later one repeat it
				// with their own flag and property.
				if(_fKDNISSet || !PIn_FKDNIS.IsNull)
				{
					parameterPIn_FKDNIS.Value = PIn_FKDNIS;
				}
				// First Int parameter. Every block from here to @IVRTalk differs only in name,
				// flag and property. A new procedure input therefore needs a field, a flag, a
				// property, a block here, an argument in ToString and an argument in the static
				// Execute, all kept in step.
				System.Data.SqlClient.SqlParameter parameterPIn_Answered = cmd.Parameters.Add("@Answered", System.Data.SqlDbType.Int);
				parameterPIn_Answered.Direction = System.Data.ParameterDirection.Input;
				// For example, PIn_Answered set to 0 gives IsNull false, so the value 0 is
				// attached. PIn_Answered never assigned gives flag false and IsNull true, so
				// nothing is attached.
				if(_answeredSet || !PIn_Answered.IsNull)
				{
					parameterPIn_Answered.Value = PIn_Answered;
				}
				// Add calls follow the same order as ToString's arguments. Keeping them aligned
				// makes the two easy to compare, although only ToString depends on order.
				System.Data.SqlClient.SqlParameter parameterPIn_Abandoned = cmd.Parameters.Add("@Abandoned", System.Data.SqlDbType.Int);
				parameterPIn_Abandoned.Direction = System.Data.ParameterDirection.Input;
				if(_abandonedSet || !PIn_Abandoned.IsNull)
				{
					parameterPIn_Abandoned.Value = PIn_Abandoned;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_Interflowed = cmd.Parameters.Add("@Interflowed", System.Data.SqlDbType.Int);
				parameterPIn_Interflowed.Direction = System.Data.ParameterDirection.Input;
				if(_interflowedSet || !PIn_Interflowed.IsNull)
				{
					parameterPIn_Interflowed.Value = PIn_Interflowed;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_Requeued = cmd.Parameters.Add("@Requeued", System.Data.SqlDbType.Int);
				parameterPIn_Requeued.Direction = System.Data.ParameterDirection.Input;
				if(_requeuedSet || !PIn_Requeued.IsNull)
				{
					parameterPIn_Requeued.Value = PIn_Requeued;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_Unavailable = cmd.Parameters.Add("@Unavailable", System.Data.SqlDbType.Int);
				parameterPIn_Unavailable.Direction = System.Data.ParameterDirection.Input;
				if(_unavailableSet || !PIn_Unavailable.IsNull)
				{
					parameterPIn_Unavailable.Value = PIn_Unavailable;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_AnswerBy1 = cmd.Parameters.Add("@AnswerBy1", System.Data.SqlDbType.Int);
				parameterPIn_AnswerBy1.Direction = System.Data.ParameterDirection.Input;
				if(_answerBy1Set || !PIn_AnswerBy1.IsNull)
				{
					parameterPIn_AnswerBy1.Value = PIn_AnswerBy1;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_AnswerBy2 = cmd.Parameters.Add("@AnswerBy2", System.Data.SqlDbType.Int);
				parameterPIn_AnswerBy2.Direction = System.Data.ParameterDirection.Input;
				if(_answerBy2Set || !PIn_AnswerBy2.IsNull)
				{
					parameterPIn_AnswerBy2.Value = PIn_AnswerBy2;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_AnswerBy3 = cmd.Parameters.Add("@AnswerBy3", System.Data.SqlDbType.Int);
				parameterPIn_AnswerBy3.Direction = System.Data.ParameterDirection.Input;
				if(_answerBy3Set || !PIn_AnswerBy3.IsNull)
				{
					parameterPIn_AnswerBy3.Value = PIn_AnswerBy3;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_AnswerBy4 = cmd.Parameters.Add("@AnswerBy4", System.Data.SqlDbType.Int);
				parameterPIn_AnswerBy4.Direction = System.Data.ParameterDirection.Input;
				if(_answerBy4Set || !PIn_AnswerBy4.IsNull)
				{
					parameterPIn_AnswerBy4.Value = PIn_AnswerBy4;
				}
				// A SqlInt32 only holds values from -2,147,483,648 to 2,147,483,647. A total
				// outside that range cannot be stored in the property and so never reaches this
				// parameter.
				System.Data.SqlClient.SqlParameter parameterPIn_TotalTalkTime = cmd.Parameters.Add("@TotalTalkTime", System.Data.SqlDbType.Int);
				parameterPIn_TotalTalkTime.Direction = System.Data.ParameterDirection.Input;
				if(_totalTalkTimeSet || !PIn_TotalTalkTime.IsNull)
				{
					parameterPIn_TotalTalkTime.Value = PIn_TotalTalkTime;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TotalTimeToAbandon = cmd.Parameters.Add("@TotalTimeToAbandon", System.Data.SqlDbType.Int);
				parameterPIn_TotalTimeToAbandon.Direction = System.Data.ParameterDirection.Input;
				if(_totalTimeToAbandonSet || !PIn_TotalTimeToAbandon.IsNull)
				{
					parameterPIn_TotalTimeToAbandon.Value = PIn_TotalTimeToAbandon;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TotalTimeToInterflow = cmd.Parameters.Add("@TotalTimeToInterflow", System.Data.SqlDbType.Int);
				parameterPIn_TotalTimeToInterflow.Direction = System.Data.ParameterDirection.Input;
				if(_totalTimeToInterflowSet || !PIn_TotalTimeToInterflow.IsNull)
				{
					parameterPIn_TotalTimeToInterflow.Value = PIn_TotalTimeToInterflow;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TotalTimeToAnswer = cmd.Parameters.Add("@TotalTimeToAnswer", System.Data.SqlDbType.Int);
				parameterPIn_TotalTimeToAnswer.Direction = System.Data.ParameterDirection.Input;
				if(_totalTimeToAnswerSet || !PIn_TotalTimeToAnswer.IsNull)
				{
					parameterPIn_TotalTimeToAnswer.Value = PIn_TotalTimeToAnswer;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_ServiceCount = cmd.Parameters.Add("@ServiceCount", System.Data.SqlDbType.Int);
				parameterPIn_ServiceCount.Direction = System.Data.ParameterDirection.Input;
				if(_serviceCountSet || !PIn_ServiceCount.IsNull)
				{
					parameterPIn_ServiceCount.Value = PIn_ServiceCount;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_Offered = cmd.Parameters.Add("@Offered", System.Data.SqlDbType.Int);
				parameterPIn_Offered.Direction = System.Data.ParameterDirection.Input;
				if(_offeredSet || !PIn_Offered.IsNull)
				{
					parameterPIn_Offered.Value = PIn_Offered;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_ShortAbandon = cmd.Parameters.Add("@ShortAbandon", System.Data.SqlDbType.Int);
				parameterPIn_ShortAbandon.Direction = System.Data.ParameterDirection.Input;
				if(_shortAbandonSet || !PIn_ShortAbandon.IsNull)
				{
					parameterPIn_ShortAbandon.Value = PIn_ShortAbandon;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_ShortTalk = cmd.Parameters.Add("@ShortTalk", System.Data.SqlDbType.Int);
				parameterPIn_ShortTalk.Direction = System.Data.ParameterDirection.Input;
				if(_shortTalkSet || !PIn_ShortTalk.IsNull)
				{
					parameterPIn_ShortTalk.Value = PIn_ShortTalk;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_MaxCallsWaiting = cmd.Parameters.Add("@MaxCallsWaiting", System.Data.SqlDbType.Int);
				parameterPIn_MaxCallsWaiting.Direction = System.Data.ParameterDirection.Input;
				if(_maxCallsWaitingSet || !PIn_MaxCallsWaiting.IsNull)
				{
					parameterPIn_MaxCallsWaiting.Value = PIn_MaxCallsWaiting;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_MaxLongestWaiting = cmd.Parameters.Add("@MaxLongestWaiting", System.Data.SqlDbType.Int);
				parameterPIn_MaxLongestWaiting.Direction = System.Data.ParameterDirection.Input;
				if(_maxLongestWaitingSet || !PIn_MaxLongestWaiting.IsNull)
				{
					parameterPIn_MaxLongestWaiting.Value = PIn_MaxLongestWaiting;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_MinAgentsAvailable = cmd.Parameters.Add("@MinAgentsAvailable", System.Data.SqlDbType.Int);
				parameterPIn_MinAgentsAvailable.Direction = System.Data.ParameterDirection.Input;
				if(_minAgentsAvailableSet || !PIn_MinAgentsAvailable.IsNull)
				{
					parameterPIn_MinAgentsAvailable.Value = PIn_MinAgentsAvailable;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_MaxAgentsAvailable = cmd.Parameters.Add("@MaxAgentsAvailable", System.Data.SqlDbType.Int);
				parameterPIn_MaxAgentsAvailable.Direction = System.Data.ParameterDirection.Input;
				if(_maxAgentsAvailableSet || !PIn_MaxAgentsAvailable.IsNull)
				{
					parameterPIn_MaxAgentsAvailable.Value = PIn_MaxAgentsAvailable;
				}
				// As with every input, no client-side range check happens before the value is
				// attached.
				System.Data.SqlClient.SqlParameter parameterPIn_Occupancy = cmd.Parameters.Add("@Occupancy", System.Data.SqlDbType.Int);
				parameterPIn_Occupancy.Direction = System.Data.ParameterDirection.Input;
				if(_occupancySet || !PIn_Occupancy.IsNull)
				{
					parameterPIn_Occupancy.Value = PIn_Occupancy;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_MakeBusyDuration = cmd.Parameters.Add("@MakeBusyDuration", System.Data.SqlDbType.Int);
				parameterPIn_MakeBusyDuration.Direction = System.Data.ParameterDirection.Input;
				if(_makeBusyDurationSet || !PIn_MakeBusyDuration.IsNull)
				{
					parameterPIn_MakeBusyDuration.Value = PIn_MakeBusyDuration;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_MakeBusyCount = cmd.Parameters.Add("@MakeBusyCount", System.Data.SqlDbType.Int);
				parameterPIn_MakeBusyCount.Direction = System.Data.ParameterDirection.Input;
				if(_makeBusyCountSet || !PIn_MakeBusyCount.IsNull)
				{
					parameterPIn_MakeBusyCount.Value = PIn_MakeBusyCount;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_NonACDCount = cmd.Parameters.Add("@NonACDCount", System.Data.SqlDbType.Int);
				parameterPIn_NonACDCount.Direction = System.Data.ParameterDirection.Input;
				if(_nonACDCountSet || !PIn_NonACDCount.IsNull)
				{
					parameterPIn_NonACDCount.Value = PIn_NonACDCount;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_NonACDTalk = cmd.Parameters.Add("@NonACDTalk", System.Data.SqlDbType.Int);
				parameterPIn_NonACDTalk.Direction = System.Data.ParameterDirection.Input;
				if(_nonACDTalkSet || !PIn_NonACDTalk.IsNull)
				{
					parameterPIn_NonACDTalk.Value = PIn_NonACDTalk;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_NonACDTTAns = cmd.Parameters.Add("@NonACDTTAns", System.Data.SqlDbType.Int);
				parameterPIn_NonACDTTAns.Direction = System.Data.ParameterDirection.Input;
				if(_nonACDTTAnsSet || !PIn_NonACDTTAns.IsNull)
				{
					parameterPIn_NonACDTTAns.Value = PIn_NonACDTTAns;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TerminatingAutoATT = cmd.Parameters.Add("@TerminatingAutoATT", System.Data.SqlDbType.Int);
				parameterPIn_TerminatingAutoATT.Direction = System.Data.ParameterDirection.Input;
				if(_terminatingAutoATTSet || !PIn_TerminatingAutoATT.IsNull)
				{
					parameterPIn_TerminatingAutoATT.Value = PIn_TerminatingAutoATT;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TerminatingVoiceMail = cmd.Parameters.Add("@TerminatingVoiceMail", System.Data.SqlDbType.Int);
				parameterPIn_TerminatingVoiceMail.Direction = System.Data.ParameterDirection.Input;
				if(_terminatingVoiceMailSet || !PIn_TerminatingVoiceMail.IsNull)
				{
					parameterPIn_TerminatingVoiceMail.Value = PIn_TerminatingVoiceMail;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TerminatingAgent = cmd.Parameters.Add("@TerminatingAgent", System.Data.SqlDbType.Int);
				parameterPIn_TerminatingAgent.Direction = System.Data.ParameterDirection.Input;
				if(_terminatingAgentSet || !PIn_TerminatingAgent.IsNull)
				{
					parameterPIn_TerminatingAgent.Value = PIn_TerminatingAgent;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_TerminatingQueue = cmd.Parameters.Add("@TerminatingQueue", System.Data.SqlDbType.Int);
				parameterPIn_TerminatingQueue.Direction = System.Data.ParameterDirection.Input;
				if(_terminatingQueueSet || !PIn_TerminatingQueue.IsNull)
				{
					parameterPIn_TerminatingQueue.Value = PIn_TerminatingQueue;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_IVROffered = cmd.Parameters.Add("@IVROffered", System.Data.SqlDbType.Int);
				parameterPIn_IVROffered.Direction = System.Data.ParameterDirection.Input;
				if(_ivrOfferedSet || !PIn_IVROffered.IsNull)
				{
					parameterPIn_IVROffered.Value = PIn_IVROffered;
				}
				System.Data.SqlClient.SqlParameter parameterPIn_IVRTerminated = cmd.Parameters.Add("@IVRTerminated", System.Data.SqlDbType.Int);
				parameterPIn_IVRTerminated.Direction = System.Data.ParameterDirection.Input;
				if(_ivrTerminatedSet || !PIn_IVRTerminated.IsNull)
				{
					parameterPIn_IVRTerminated.Value = PIn_IVRTerminated;
				}
				// Last input parameter. The command now carries the return-value parameter plus
				// one parameter for each PIn_ property.
				System.Data.SqlClient.SqlParameter parameterPIn_IVRTalk = cmd.Parameters.Add("@IVRTalk", System.Data.SqlDbType.Int);
				parameterPIn_IVRTalk.Direction = System.Data.ParameterDirection.Input;
				if(_ivrTalkSet || !PIn_IVRTalk.IsNull)
				{
					parameterPIn_IVRTalk.Value = PIn_IVRTalk;
				}
				// Opened only after every parameter is built, so the connection is held just for
				// the round trip. If Open throws, the finally block still disposes both objects.
				conn.Open();
				
				// ExecuteNonQuery runs the procedure and returns the row count it reports; any
				// result sets the procedure produces are not read. If this call throws, neither
				// _recordsAffected nor _returnValue changes.
				_recordsAffected = cmd.ExecuteNonQuery();
								
				// Checking for both null and DBNull before the cast means a missing return value
				// leaves _returnValue as it was, instead of failing on the unboxing.
				if( (parameterRETURN_VALUE.Value != null) &&
					(parameterRETURN_VALUE.Value != System.DBNull.Value) )
				{
					// Unboxed straight to int because the parameter was declared as SqlDbType.Int.
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
			}
			finally
			{
				// Close is called only when the connection actually reached Open. If Open itself
				// failed, the state is not Open and the code goes straight to disposal.
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
				// Dispose runs for both the connection and the command in every case, after the
				// optional Close.
				conn.Dispose();
				cmd.Dispose();
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// Override the ToString method to dump out
		/// the exec command for this stored procedure
		/// with all the supplied parameters.
		/// </summary>
		//---------------------------------------------------------------------
		public override string ToString()
		{
			// Builds a text call whose arguments are positional, so their order must match the
			// procedure's declared parameter order, unlike Execute, which binds by name. The
			// leading set dateformat mdy makes the server read the date literal month first,
			// matching the MM/dd/yyyy format used below.
			System.Text.StringBuilder execString = new System.Text.StringBuilder( 
							"set dateformat mdy;exec [dbo].[proc_InsertUpdateData_DNISPerformanceByPeriod]" );
			// Reading .Value on a Null SqlDateTime throws SqlNullValueException, so ToString needs
			// PIn_MidnightStartDate to hold a date. InvariantCulture fixes the separators and
			// digits regardless of the thread's culture. For example, month 3, day 4 at 14:05:09
			// prints as 03/04, then the four-digit year, then 14:05:09.
			execString.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// Int values go through SqlInt32.ToString inside string.Format and are not quoted. A
			// value of 7 appends " 7 ,", and a Null value appends the text Null.
			execString.Append(string.Format(" {0} ,", PIn_FKDayofWeek));
			execString.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			// The Guid is wrapped in single quotes so the server reads it as a string literal and
			// converts it to uniqueidentifier.
			execString.Append(string.Format(" '{0}' ,", PIn_FKDNIS));
			// Unlike Execute, ToString ignores the Set flags. A parameter that was never set still
			// appears here as Null, where Execute would have left it out and let the procedure's
			// default apply.
			execString.Append(string.Format(" {0} ,", PIn_Answered));
			execString.Append(string.Format(" {0} ,", PIn_Abandoned));
			execString.Append(string.Format(" {0} ,", PIn_Interflowed));
			execString.Append(string.Format(" {0} ,", PIn_Requeued));
			execString.Append(string.Format(" {0} ,", PIn_Unavailable));
			execString.Append(string.Format(" {0} ,", PIn_AnswerBy1));
			execString.Append(string.Format(" {0} ,", PIn_AnswerBy2));
			execString.Append(string.Format(" {0} ,", PIn_AnswerBy3));
			execString.Append(string.Format(" {0} ,", PIn_AnswerBy4));
			execString.Append(string.Format(" {0} ,", PIn_TotalTalkTime));
			execString.Append(string.Format(" {0} ,", PIn_TotalTimeToAbandon));
			execString.Append(string.Format(" {0} ,", PIn_TotalTimeToInterflow));
			execString.Append(string.Format(" {0} ,", PIn_TotalTimeToAnswer));
			execString.Append(string.Format(" {0} ,", PIn_ServiceCount));
			execString.Append(string.Format(" {0} ,", PIn_Offered));
			execString.Append(string.Format(" {0} ,", PIn_ShortAbandon));
			execString.Append(string.Format(" {0} ,", PIn_ShortTalk));
			execString.Append(string.Format(" {0} ,", PIn_MaxCallsWaiting));
			execString.Append(string.Format(" {0} ,", PIn_MaxLongestWaiting));
			execString.Append(string.Format(" {0} ,", PIn_MinAgentsAvailable));
			execString.Append(string.Format(" {0} ,", PIn_MaxAgentsAvailable));
			// Every argument between the first and the last ends with " ," so the next one can
			// follow directly.
			execString.Append(string.Format(" {0} ,", PIn_Occupancy));
			execString.Append(string.Format(" {0} ,", PIn_MakeBusyDuration));
			execString.Append(string.Format(" {0} ,", PIn_MakeBusyCount));
			execString.Append(string.Format(" {0} ,", PIn_NonACDCount));
			execString.Append(string.Format(" {0} ,", PIn_NonACDTalk));
			execString.Append(string.Format(" {0} ,", PIn_NonACDTTAns));
			execString.Append(string.Format(" {0} ,", PIn_TerminatingAutoATT));
			execString.Append(string.Format(" {0} ,", PIn_TerminatingVoiceMail));
			execString.Append(string.Format(" {0} ,", PIn_TerminatingAgent));
			execString.Append(string.Format(" {0} ,", PIn_TerminatingQueue));
			execString.Append(string.Format(" {0} ,", PIn_IVROffered));
			execString.Append(string.Format(" {0} ,", PIn_IVRTerminated));
			// The final argument has no trailing comma, so the argument list ends cleanly.
			execString.Append(string.Format(" {0} ", PIn_IVRTalk));

			// Only text is produced. Nothing here runs it, opens a connection or changes any
			// field.
			return execString.ToString();
		}
		
		//---------------------------------------------------------------------
		/// <summary>
		/// Execute the stored procedure with the given parameters.
		/// </summary>
		//---------------------------------------------------------------------
		public static void Execute(string connectionString, 
			System.Data.SqlTypes.SqlDateTime midnightStartDate,
			System.Data.SqlTypes.SqlInt32 fKDayofWeek,
			System.Data.SqlTypes.SqlInt32 fKTimeInterval,
			System.Data.SqlTypes.SqlGuid fKDNIS,
			System.Data.SqlTypes.SqlInt32 answered,
			System.Data.SqlTypes.SqlInt32 abandoned,
			System.Data.SqlTypes.SqlInt32 interflowed,
			System.Data.SqlTypes.SqlInt32 requeued,
			System.Data.SqlTypes.SqlInt32 unavailable,
			System.Data.SqlTypes.SqlInt32 answerBy1,
			System.Data.SqlTypes.SqlInt32 answerBy2,
			System.Data.SqlTypes.SqlInt32 answerBy3,
			System.Data.SqlTypes.SqlInt32 answerBy4,
			System.Data.SqlTypes.SqlInt32 totalTalkTime,
			System.Data.SqlTypes.SqlInt32 totalTimeToAbandon,
			System.Data.SqlTypes.SqlInt32 totalTimeToInterflow,
			System.Data.SqlTypes.SqlInt32 totalTimeToAnswer,
			System.Data.SqlTypes.SqlInt32 serviceCount,
			System.Data.SqlTypes.SqlInt32 offered,
			System.Data.SqlTypes.SqlInt32 shortAbandon,
			System.Data.SqlTypes.SqlInt32 shortTalk,
			System.Data.SqlTypes.SqlInt32 maxCallsWaiting,
			System.Data.SqlTypes.SqlInt32 maxLongestWaiting,
			System.Data.SqlTypes.SqlInt32 minAgentsAvailable,
			System.Data.SqlTypes.SqlInt32 maxAgentsAvailable,
			System.Data.SqlTypes.SqlInt32 occupancy,
			System.Data.SqlTypes.SqlInt32 makeBusyDuration,
			System.Data.SqlTypes.SqlInt32 makeBusyCount,
			System.Data.SqlTypes.SqlInt32 nonACDCount,
			System.Data.SqlTypes.SqlInt32 nonACDTalk,
			System.Data.SqlTypes.SqlInt32 nonACDTTAns,
			System.Data.SqlTypes.SqlInt32 terminatingAutoATT,
			System.Data.SqlTypes.SqlInt32 terminatingVoiceMail,
			System.Data.SqlTypes.SqlInt32 terminatingAgent,
			System.Data.SqlTypes.SqlInt32 terminatingQueue,
			System.Data.SqlTypes.SqlInt32 ivrOffered,
			System.Data.SqlTypes.SqlInt32 ivrTerminated,
			System.Data.SqlTypes.SqlInt32 ivrTalk)
		{
			// The parameterless constructor first gets a string from
			// ConnectionUtilty.GetConnectionString, which the next line replaces with the caller's
			// argument.
			Cmd_proc_InsertUpdateData_DNISPerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_DNISPerformanceByPeriod();
			cmd.ConnectionString = connectionString;
			// Every property is assigned from here on, so every Set flag becomes true and Execute
			// attaches all parameters. A Null argument is therefore sent as an explicit NULL, and
			// the procedure's own defaults never apply on this path.
			cmd.PIn_MidnightStartDate = midnightStartDate;
			cmd.PIn_FKDayofWeek = fKDayofWeek;
			cmd.PIn_FKTimeInterval = fKTimeInterval;
			cmd.PIn_FKDNIS = fKDNIS;
			cmd.PIn_Answered = answered;
			cmd.PIn_Abandoned = abandoned;
			cmd.PIn_Interflowed = interflowed;
			cmd.PIn_Requeued = requeued;
			cmd.PIn_Unavailable = unavailable;
			cmd.PIn_AnswerBy1 = answerBy1;
			cmd.PIn_AnswerBy2 = answerBy2;
			cmd.PIn_AnswerBy3 = answerBy3;
			cmd.PIn_AnswerBy4 = answerBy4;
			cmd.PIn_TotalTalkTime = totalTalkTime;
			cmd.PIn_TotalTimeToAbandon = totalTimeToAbandon;
			cmd.PIn_TotalTimeToInterflow = totalTimeToInterflow;
			cmd.PIn_TotalTimeToAnswer = totalTimeToAnswer;
			cmd.PIn_ServiceCount = serviceCount;
			cmd.PIn_Offered = offered;
			cmd.PIn_ShortAbandon = shortAbandon;
			cmd.PIn_ShortTalk = shortTalk;
			cmd.PIn_MaxCallsWaiting = maxCallsWaiting;
			cmd.PIn_MaxLongestWaiting = maxLongestWaiting;
			cmd.PIn_MinAgentsAvailable = minAgentsAvailable;
			cmd.PIn_MaxAgentsAvailable = maxAgentsAvailable;
			cmd.PIn_Occupancy = occupancy;
			cmd.PIn_MakeBusyDuration = makeBusyDuration;
			cmd.PIn_MakeBusyCount = makeBusyCount;
			cmd.PIn_NonACDCount = nonACDCount;
			cmd.PIn_NonACDTalk = nonACDTalk;
			cmd.PIn_NonACDTTAns = nonACDTTAns;
			cmd.PIn_TerminatingAutoATT = terminatingAutoATT;
			cmd.PIn_TerminatingVoiceMail = terminatingVoiceMail;
			cmd.PIn_TerminatingAgent = terminatingAgent;
			cmd.PIn_TerminatingQueue = terminatingQueue;
			cmd.PIn_IVROffered = ivrOffered;
			cmd.PIn_IVRTerminated = ivrTerminated;
			cmd.PIn_IVRTalk = ivrTalk;
			// The instance is local and not returned, so callers of this overload cannot read its
			// ReturnValue or RecordsAffected. Any exception from Execute propagates unchanged
			// after the connection has been cleaned up.
			cmd.Execute();
		}
	}
	#endregion
}
