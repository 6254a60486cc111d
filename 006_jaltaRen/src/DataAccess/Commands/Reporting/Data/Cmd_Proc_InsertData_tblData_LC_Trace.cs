/*
 * Collects one trace record of a call as nullable SQL-typed values and either sends it to the
 * stored procedure [dbo].[proc_InsertData_tblData_LC_Trace] or renders it as text. Each property
 * setter stores its value and raises a matching flag. Execute reads both the value and the flag to
 * decide which parameters get a value, then opens its own connection, runs the procedure and
 * records the row count and return code. ToString builds an equivalent exec statement with
 * positional literals, and ToBulkInsertRow builds a bar-separated name/value line from the same
 * values. The static Execute overload fills a fresh instance from its arguments and runs it in one
 * call, so each call opens and closes its own connection.
 */
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    using System;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Globalization;

    /// <summary>
    /// An instance holds the state for one call. Reusing an instance keeps the values and flags
    /// from earlier assignments, because nothing resets them after Execute.
    /// </summary>
    public class Cmd_Proc_InsertData_tblData_LC_Trace
    {
		
		/// <summary>
		/// Starts empty until set through the constructor or the property. Execute passes it
		/// straight to SqlConnection, and opening a connection with an empty string throws, so it
		/// must be set before Execute.
		/// </summary>
		protected string	_connectionString	= string.Empty;
		/// <summary>
		/// Filled from the procedure's return code after a successful Execute. It is zero before
		/// the first run, and it keeps its previous value when the return parameter comes back null
		/// or DBNull.
		/// </summary>
		protected int		_returnValue;
		/// <summary>
		/// The value -1 means Execute has not yet completed on this instance. Afterwards it holds
		/// whatever ExecuteNonQuery reported.
		/// </summary>
		protected int		_recordsAffected	= -1;
        
		/// <summary>
		/// Each ...Set flag below is raised by its property setter and never cleared. Execute uses
		/// it to tell apart two cases. A value deliberately set to a SQL null is sent as NULL. A
		/// value never touched leaves its parameter without a value, so SqlClient treats it as not
		/// supplied.
		/// </summary>
		protected bool _fKDayOfWeekSet;
		
		protected bool _fKTimeIntervalSet;
		
		protected bool _callStartTimeSet;
		
		protected bool _pFCallIDSet;
		
		protected bool _durationSet;
		
		protected bool _timeToAnswerSet;
		
		protected bool _fKMediaServerSet;
		
		protected bool _fKAgentSet;
		
		protected bool _agentSet;
		
		protected bool _fKExtensionSet;
		
		protected bool _extensionSet;
		
		protected bool _fKTrunkSet;
		
		protected bool _trunkSet;
		
		protected bool _fKQueueSet;
		
		protected bool _queueSet;
		
		protected bool _fKAnsweringAgentGroupSet;
		
		protected bool _answeringAgentGroupSet;
		
		protected bool _fKDNISSet;
		
		protected bool _dNISSet;
		
		protected bool _fKAccountCodeSet;
		
		protected bool _accountCodeSet;
		
		protected bool _fKANISet;
		
		protected bool _aNISet;
		
		protected bool _thirdPartySet;
		
		protected bool _fKThirdPartySet;
		
		protected bool _fKThirdPartyTypeSet;
		
		protected bool _eventTypeSet;
		
		protected bool _primaryDeviceSet;
		
		protected bool _primaryReportingSet;
		
		protected bool _pegCountSet;
		
		protected bool _digitsDialedSet;
		
		protected bool _routingDigitsSet;
		
		protected bool _callIDSet;
		
		protected bool _callIDSeqSet;
		
		protected bool _accocCallIDSet;
		
		protected bool _fKTransferConfSet;
		
		protected bool _fKCallTypeSet;
		
		protected bool _fKCallCostingTypeSet;
		
		protected bool _fKCallDirectionSet;
		
		protected bool _callerIDSet;
		
		protected bool _phoneNumberSet;
		
		protected bool _locationSet;

		/// <summary>
		/// Backing values for the procedure's inputs, each starting as the SQL null of its type.
		/// Because they are protected, a derived class can write them directly without raising the
		/// flags. Execute's IsNull check still sends such non-null values.
		/// </summary>
		protected SqlInt32	_fKDayOfWeek		= SqlInt32.Null;
		
		protected SqlInt32	_fKTimeInterval		= SqlInt32.Null;
		
		protected SqlDateTime	_callStartTime		= SqlDateTime.Null;
		
		protected SqlGuid	_pFCallID		= SqlGuid.Null;
		
		protected SqlInt32	_duration		= SqlInt32.Null;
		
		protected SqlInt32	_timeToAnswer		= SqlInt32.Null;
		
		protected SqlGuid	_fKMediaServer		= SqlGuid.Null;
		
		protected SqlGuid	_fKAgent		= SqlGuid.Null;
		
		protected SqlString	_agent		= SqlString.Null;
		
		protected SqlGuid	_fKExtension		= SqlGuid.Null;
		
		protected SqlString	_extension		= SqlString.Null;
		
		protected SqlGuid	_fKTrunk		= SqlGuid.Null;
		
		protected SqlString	_trunk		= SqlString.Null;
		
		protected SqlGuid	_fKQueue		= SqlGuid.Null;
		
		protected SqlString	_queue		= SqlString.Null;
		
		protected SqlGuid	_fKAnsweringAgentGroup		= SqlGuid.Null;
		
		protected SqlString	_answeringAgentGroup		= SqlString.Null;
		
		protected SqlGuid	_fKDNIS		= SqlGuid.Null;
		
		protected SqlString	_dNIS		= SqlString.Null;
		
		protected SqlGuid	_fKAccountCode		= SqlGuid.Null;
		
		protected SqlString	_accountCode		= SqlString.Null;
		
		protected SqlGuid	_fKANI		= SqlGuid.Null;
		
		protected SqlString	_aNI		= SqlString.Null;
		
		protected SqlString	_thirdParty		= SqlString.Null;
		
		protected SqlGuid	_fKThirdParty		= SqlGuid.Null;
		
		protected SqlInt32	_fKThirdPartyType		= SqlInt32.Null;
		
		protected SqlInt32	_eventType		= SqlInt32.Null;
		
		protected SqlGuid	_primaryDevice		= SqlGuid.Null;
		
		protected SqlString	_primaryReporting		= SqlString.Null;
		
		protected SqlBoolean	_pegCount		= SqlBoolean.Null;
		
		protected SqlString	_digitsDialed		= SqlString.Null;
		
		protected SqlString	_routingDigits		= SqlString.Null;
		
		protected SqlString	_callID		= SqlString.Null;
		
		protected SqlString	_callIDSeq		= SqlString.Null;
		
		protected SqlString	_accocCallID		= SqlString.Null;
		
		protected SqlInt32	_fKTransferConf		= SqlInt32.Null;
		
		protected SqlInt32	_fKCallType		= SqlInt32.Null;
		
		protected SqlGuid	_fKCallCostingType		= SqlGuid.Null;
		
		protected SqlInt32	_fKCallDirection		= SqlInt32.Null;
		
		protected SqlString	_callerID		= SqlString.Null;
		
		protected SqlString	_phoneNumber		= SqlString.Null;
		
		protected SqlString	_location		= SqlString.Null;

		/// <summary>
		/// Leaves ConnectionString empty, so it has to be assigned before Execute is called.
		/// </summary>
		public Cmd_Proc_InsertData_tblData_LC_Trace()
		{
		}

		/// <summary>
		/// Assigns through the property, so the value lands in _connectionString exactly as a later
		/// assignment would.
		/// </summary>
		public Cmd_Proc_InsertData_tblData_LC_Trace(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Read directly by Execute when it creates the connection, so changing it between runs
		/// switches the target database for the next run.
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Read-only from outside; only Execute writes the backing field.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// Reflects only the most recent Execute on this instance, or -1 before any run has
		/// completed.
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
						
		/// <summary>
		/// Every value property follows this shape. The getter returns the field. The setter stores
		/// the value and raises its flag, even when the value is SqlInt32.Null or another SQL null,
		/// so the null is later sent on purpose.
		/// </summary>
		public SqlInt32 FKDayOfWeek
		{
			get { return _fKDayOfWeek; }
			set { _fKDayOfWeek = value; _fKDayOfWeekSet = true; }
		}

						
		public SqlInt32 FKTimeInterval
		{
			get { return _fKTimeInterval; }
			set { _fKTimeInterval = value; _fKTimeIntervalSet = true; }
		}

						
		/// <summary>
		/// Typed as SqlDateTime, so a DateTime outside SQL Server's datetime range fails when it is
		/// converted to SqlDateTime, before this setter runs.
		/// </summary>
		public SqlDateTime CallStartTime
		{
			get { return _callStartTime; }
			set { _callStartTime = value; _callStartTimeSet = true; }
		}

						
		public SqlGuid PFCallID
		{
			get { return _pFCallID; }
			set { _pFCallID = value; _pFCallIDSet = true; }
		}

						
		public SqlInt32 Duration
		{
			get { return _duration; }
			set { _duration = value; _durationSet = true; }
		}

						
		public SqlInt32 TimeToAnswer
		{
			get { return _timeToAnswer; }
			set { _timeToAnswer = value; _timeToAnswerSet = true; }
		}

						
		public SqlGuid FKMediaServer
		{
			get { return _fKMediaServer; }
			set { _fKMediaServer = value; _fKMediaServerSet = true; }
		}

						
		public SqlGuid FKAgent
		{
			get { return _fKAgent; }
			set { _fKAgent = value; _fKAgentSet = true; }
		}

						
		public SqlString Agent
		{
			get { return _agent; }
			set { _agent = value; _agentSet = true; }
		}

						
		public SqlGuid FKExtension
		{
			get { return _fKExtension; }
			set { _fKExtension = value; _fKExtensionSet = true; }
		}

						
		public SqlString Extension
		{
			get { return _extension; }
			set { _extension = value; _extensionSet = true; }
		}

						
		public SqlGuid FKTrunk
		{
			get { return _fKTrunk; }
			set { _fKTrunk = value; _fKTrunkSet = true; }
		}

						
		public SqlString Trunk
		{
			get { return _trunk; }
			set { _trunk = value; _trunkSet = true; }
		}

						
		public SqlGuid FKQueue
		{
			get { return _fKQueue; }
			set { _fKQueue = value; _fKQueueSet = true; }
		}

						
		public SqlString Queue
		{
			get { return _queue; }
			set { _queue = value; _queueSet = true; }
		}

						
		public SqlGuid FKAnsweringAgentGroup
		{
			get { return _fKAnsweringAgentGroup; }
			set { _fKAnsweringAgentGroup = value; _fKAnsweringAgentGroupSet = true; }
		}

						
		public SqlString AnsweringAgentGroup
		{
			get { return _answeringAgentGroup; }
			set { _answeringAgentGroup = value; _answeringAgentGroupSet = true; }
		}

						
		public SqlGuid FKDNIS
		{
			get { return _fKDNIS; }
			set { _fKDNIS = value; _fKDNISSet = true; }
		}

						
		public SqlString DNIS
		{
			get { return _dNIS; }
			set { _dNIS = value; _dNISSet = true; }
		}

						
		public SqlGuid FKAccountCode
		{
			get { return _fKAccountCode; }
			set { _fKAccountCode = value; _fKAccountCodeSet = true; }
		}

						
		public SqlString AccountCode
		{
			get { return _accountCode; }
			set { _accountCode = value; _accountCodeSet = true; }
		}

						
		public SqlGuid FKANI
		{
			get { return _fKANI; }
			set { _fKANI = value; _fKANISet = true; }
		}

						
		public SqlString ANI
		{
			get { return _aNI; }
			set { _aNI = value; _aNISet = true; }
		}

						
		public SqlString ThirdParty
		{
			get { return _thirdParty; }
			set { _thirdParty = value; _thirdPartySet = true; }
		}

						
		public SqlGuid FKThirdParty
		{
			get { return _fKThirdParty; }
			set { _fKThirdParty = value; _fKThirdPartySet = true; }
		}

						
		public SqlInt32 FKThirdPartyType
		{
			get { return _fKThirdPartyType; }
			set { _fKThirdPartyType = value; _fKThirdPartyTypeSet = true; }
		}

						
		public SqlInt32 EventType
		{
			get { return _eventType; }
			set { _eventType = value; _eventTypeSet = true; }
		}

						
		public SqlGuid PrimaryDevice
		{
			get { return _primaryDevice; }
			set { _primaryDevice = value; _primaryDeviceSet = true; }
		}

						
		public SqlString PrimaryReporting
		{
			get { return _primaryReporting; }
			set { _primaryReporting = value; _primaryReportingSet = true; }
		}

						
		/// <summary>
		/// SqlBoolean rather than bool, so it can stay null. ToString renders it as 1 or 0.
		/// </summary>
		public SqlBoolean PegCount
		{
			get { return _pegCount; }
			set { _pegCount = value; _pegCountSet = true; }
		}

						
		public SqlString DigitsDialed
		{
			get { return _digitsDialed; }
			set { _digitsDialed = value; _digitsDialedSet = true; }
		}

						
		public SqlString RoutingDigits
		{
			get { return _routingDigits; }
			set { _routingDigits = value; _routingDigitsSet = true; }
		}

						
		public SqlString CallID
		{
			get { return _callID; }
			set { _callID = value; _callIDSet = true; }
		}

						
		public SqlString CallIDSeq
		{
			get { return _callIDSeq; }
			set { _callIDSeq = value; _callIDSeqSet = true; }
		}

						
		public SqlString AccocCallID
		{
			get { return _accocCallID; }
			set { _accocCallID = value; _accocCallIDSet = true; }
		}

						
		public SqlInt32 FKTransferConf
		{
			get { return _fKTransferConf; }
			set { _fKTransferConf = value; _fKTransferConfSet = true; }
		}

						
		public SqlInt32 FKCallType
		{
			get { return _fKCallType; }
			set { _fKCallType = value; _fKCallTypeSet = true; }
		}

						
		public SqlGuid FKCallCostingType
		{
			get { return _fKCallCostingType; }
			set { _fKCallCostingType = value; _fKCallCostingTypeSet = true; }
		}

						
		public SqlInt32 FKCallDirection
		{
			get { return _fKCallDirection; }
			set { _fKCallDirection = value; _fKCallDirectionSet = true; }
		}

						
		public SqlString CallerID
		{
			get { return _callerID; }
			set { _callerID = value; _callerIDSet = true; }
		}

						
		public SqlString PhoneNumber
		{
			get { return _phoneNumber; }
			set { _phoneNumber = value; _phoneNumberSet = true; }
		}

						
		/// <summary>
		/// Execute sends this one as VarChar of size 255, unlike the other string properties, which
		/// go out as NVarChar.
		/// </summary>
		public SqlString Location
		{
			get { return _location; }
			set { _location = value; _locationSet = true; }
		}

		/// <summary>
		/// Adds one input parameter per property, then runs the procedure. It is virtual, so a
		/// derived class can replace how the command is sent. Exceptions from opening the
		/// connection or running the procedure reach the caller after the finally block has closed
		/// and disposed the connection and command.
		/// </summary>
		public virtual void Execute()
		{
			
			// The command and connection are created before the try, so the finally block can
			// always reach both of them.
			SqlCommand	cmdSql = new SqlCommand();
			SqlConnection	cnSql = new SqlConnection(ConnectionString);
			try
			{
				cmdSql.Connection = cnSql;
				// Runs by name as a stored procedure, so the parameters bind by their @ names
				// rather than by position, unlike the text ToString produces.
				cmdSql.CommandText = @"[dbo].[proc_InsertData_tblData_LC_Trace]";
				cmdSql.CommandType = CommandType.StoredProcedure;
				
				// Captures the procedure's RETURN code. Its value can be read only after
				// ExecuteNonQuery has completed.
				SqlParameter paramRETURN_VALUE = cmdSql.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
												
				SqlParameter param_fKDayOfWeek = cmdSql.Parameters.Add("@FKDayOfWeek", System.Data.SqlDbType.Int);
				param_fKDayOfWeek.Direction = ParameterDirection.Input;
				// Value is assigned in two cases: when the property was set, even to
				// SqlInt32.Null, which goes out as NULL, or when the field holds a non-null value
				// written directly. Otherwise Value stays unset, so the procedure's own default
				// for @FKDayOfWeek applies, or the call throws if the procedure has none.
				if (_fKDayOfWeekSet || !FKDayOfWeek.IsNull)
				{
					param_fKDayOfWeek.Value = FKDayOfWeek;
				}
				
				
				SqlParameter param_fKTimeInterval = cmdSql.Parameters.Add("@FKTimeInterval", System.Data.SqlDbType.Int);
				param_fKTimeInterval.Direction = ParameterDirection.Input;
				if (_fKTimeIntervalSet || !FKTimeInterval.IsNull)
				{
					param_fKTimeInterval.Value = FKTimeInterval;
				}
				
				
				SqlParameter param_callStartTime = cmdSql.Parameters.Add("@CallStartTime", System.Data.SqlDbType.DateTime);
				param_callStartTime.Direction = ParameterDirection.Input;
				if (_callStartTimeSet || !CallStartTime.IsNull)
				{
					param_callStartTime.Value = CallStartTime;
				}
				
				
				// Guid keys are sent as UniqueIdentifier, and the SqlGuid value is handed to the
				// parameter unchanged.
				SqlParameter param_pFCallID = cmdSql.Parameters.Add("@PFCallID", System.Data.SqlDbType.UniqueIdentifier);
				param_pFCallID.Direction = ParameterDirection.Input;
				if (_pFCallIDSet || !PFCallID.IsNull)
				{
					param_pFCallID.Value = PFCallID;
				}
				
				
				SqlParameter param_duration = cmdSql.Parameters.Add("@Duration", System.Data.SqlDbType.Int);
				param_duration.Direction = ParameterDirection.Input;
				if (_durationSet || !Duration.IsNull)
				{
					param_duration.Value = Duration;
				}
				
				
				SqlParameter param_timeToAnswer = cmdSql.Parameters.Add("@TimeToAnswer", System.Data.SqlDbType.Int);
				param_timeToAnswer.Direction = ParameterDirection.Input;
				if (_timeToAnswerSet || !TimeToAnswer.IsNull)
				{
					param_timeToAnswer.Value = TimeToAnswer;
				}
				
				
				SqlParameter param_fKMediaServer = cmdSql.Parameters.Add("@FKMediaServer", System.Data.SqlDbType.UniqueIdentifier);
				param_fKMediaServer.Direction = ParameterDirection.Input;
				if (_fKMediaServerSet || !FKMediaServer.IsNull)
				{
					param_fKMediaServer.Value = FKMediaServer;
				}
				
				
				SqlParameter param_fKAgent = cmdSql.Parameters.Add("@FKAgent", System.Data.SqlDbType.UniqueIdentifier);
				param_fKAgent.Direction = ParameterDirection.Input;
				if (_fKAgentSet || !FKAgent.IsNull)
				{
					param_fKAgent.Value = FKAgent;
				}
				
				
				SqlParameter param_agent = cmdSql.Parameters.Add("@Agent", System.Data.SqlDbType.NVarChar);
				param_agent.Direction = ParameterDirection.Input;
				// Size caps how much a variable-length parameter sends. An Agent longer than 20
				// characters is cut to 20 on the way to the server instead of being rejected.
				param_agent.Size = 20;
						
				if (_agentSet || !Agent.IsNull)
				{
					param_agent.Value = Agent;
				}
				
				
				// Most identifiers come in pairs of a guid key followed by its text, such as
				// FKExtension then Extension. Since binding is by name, the order matters only to
				// ToString, which repeats it positionally.
				SqlParameter param_fKExtension = cmdSql.Parameters.Add("@FKExtension", System.Data.SqlDbType.UniqueIdentifier);
				param_fKExtension.Direction = ParameterDirection.Input;
				if (_fKExtensionSet || !FKExtension.IsNull)
				{
					param_fKExtension.Value = FKExtension;
				}
				
				
				SqlParameter param_extension = cmdSql.Parameters.Add("@Extension", System.Data.SqlDbType.NVarChar);
				param_extension.Direction = ParameterDirection.Input;
				param_extension.Size = 20;
						
				if (_extensionSet || !Extension.IsNull)
				{
					param_extension.Value = Extension;
				}
				
				
				SqlParameter param_fKTrunk = cmdSql.Parameters.Add("@FKTrunk", System.Data.SqlDbType.UniqueIdentifier);
				param_fKTrunk.Direction = ParameterDirection.Input;
				if (_fKTrunkSet || !FKTrunk.IsNull)
				{
					param_fKTrunk.Value = FKTrunk;
				}
				
				
				SqlParameter param_trunk = cmdSql.Parameters.Add("@Trunk", System.Data.SqlDbType.NVarChar);
				param_trunk.Direction = ParameterDirection.Input;
				param_trunk.Size = 20;
						
				if (_trunkSet || !Trunk.IsNull)
				{
					param_trunk.Value = Trunk;
				}
				
				
				SqlParameter param_fKQueue = cmdSql.Parameters.Add("@FKQueue", System.Data.SqlDbType.UniqueIdentifier);
				param_fKQueue.Direction = ParameterDirection.Input;
				if (_fKQueueSet || !FKQueue.IsNull)
				{
					param_fKQueue.Value = FKQueue;
				}
				
				
				SqlParameter param_queue = cmdSql.Parameters.Add("@Queue", System.Data.SqlDbType.NVarChar);
				param_queue.Direction = ParameterDirection.Input;
				param_queue.Size = 20;
						
				if (_queueSet || !Queue.IsNull)
				{
					param_queue.Value = Queue;
				}
				
				
				SqlParameter param_fKAnsweringAgentGroup = cmdSql.Parameters.Add("@FKAnsweringAgentGroup", System.Data.SqlDbType.UniqueIdentifier);
				param_fKAnsweringAgentGroup.Direction = ParameterDirection.Input;
				if (_fKAnsweringAgentGroupSet || !FKAnsweringAgentGroup.IsNull)
				{
					param_fKAnsweringAgentGroup.Value = FKAnsweringAgentGroup;
				}
				
				
				SqlParameter param_answeringAgentGroup = cmdSql.Parameters.Add("@AnsweringAgentGroup", System.Data.SqlDbType.NVarChar);
				param_answeringAgentGroup.Direction = ParameterDirection.Input;
				param_answeringAgentGroup.Size = 20;
						
				if (_answeringAgentGroupSet || !AnsweringAgentGroup.IsNull)
				{
					param_answeringAgentGroup.Value = AnsweringAgentGroup;
				}
				
				
				SqlParameter param_fKDNIS = cmdSql.Parameters.Add("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier);
				param_fKDNIS.Direction = ParameterDirection.Input;
				if (_fKDNISSet || !FKDNIS.IsNull)
				{
					param_fKDNIS.Value = FKDNIS;
				}
				
				
				SqlParameter param_dNIS = cmdSql.Parameters.Add("@DNIS", System.Data.SqlDbType.NVarChar);
				param_dNIS.Direction = ParameterDirection.Input;
				param_dNIS.Size = 20;
						
				if (_dNISSet || !DNIS.IsNull)
				{
					param_dNIS.Value = DNIS;
				}
				
				
				SqlParameter param_fKAccountCode = cmdSql.Parameters.Add("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier);
				param_fKAccountCode.Direction = ParameterDirection.Input;
				if (_fKAccountCodeSet || !FKAccountCode.IsNull)
				{
					param_fKAccountCode.Value = FKAccountCode;
				}
				
				
				SqlParameter param_accountCode = cmdSql.Parameters.Add("@AccountCode", System.Data.SqlDbType.NVarChar);
				param_accountCode.Direction = ParameterDirection.Input;
				param_accountCode.Size = 20;
						
				if (_accountCodeSet || !AccountCode.IsNull)
				{
					param_accountCode.Value = AccountCode;
				}
				
				
				SqlParameter param_fKANI = cmdSql.Parameters.Add("@FKANI", System.Data.SqlDbType.UniqueIdentifier);
				param_fKANI.Direction = ParameterDirection.Input;
				if (_fKANISet || !FKANI.IsNull)
				{
					param_fKANI.Value = FKANI;
				}
				
				
				SqlParameter param_aNI = cmdSql.Parameters.Add("@ANI", System.Data.SqlDbType.NVarChar);
				param_aNI.Direction = ParameterDirection.Input;
				param_aNI.Size = 20;
						
				if (_aNISet || !ANI.IsNull)
				{
					param_aNI.Value = ANI;
				}
				
				
				// Here the text comes before its guid key, the reverse of the earlier pairs.
				// ToString keeps the same order so its positional arguments still line up.
				SqlParameter param_thirdParty = cmdSql.Parameters.Add("@ThirdParty", System.Data.SqlDbType.NVarChar);
				param_thirdParty.Direction = ParameterDirection.Input;
				param_thirdParty.Size = 20;
						
				if (_thirdPartySet || !ThirdParty.IsNull)
				{
					param_thirdParty.Value = ThirdParty;
				}
				
				
				SqlParameter param_fKThirdParty = cmdSql.Parameters.Add("@FKThirdParty", System.Data.SqlDbType.UniqueIdentifier);
				param_fKThirdParty.Direction = ParameterDirection.Input;
				if (_fKThirdPartySet || !FKThirdParty.IsNull)
				{
					param_fKThirdParty.Value = FKThirdParty;
				}
				
				
				SqlParameter param_fKThirdPartyType = cmdSql.Parameters.Add("@FKThirdPartyType", System.Data.SqlDbType.Int);
				param_fKThirdPartyType.Direction = ParameterDirection.Input;
				if (_fKThirdPartyTypeSet || !FKThirdPartyType.IsNull)
				{
					param_fKThirdPartyType.Value = FKThirdPartyType;
				}
				
				
				SqlParameter param_eventType = cmdSql.Parameters.Add("@EventType", System.Data.SqlDbType.Int);
				param_eventType.Direction = ParameterDirection.Input;
				if (_eventTypeSet || !EventType.IsNull)
				{
					param_eventType.Value = EventType;
				}
				
				
				SqlParameter param_primaryDevice = cmdSql.Parameters.Add("@PrimaryDevice", System.Data.SqlDbType.UniqueIdentifier);
				param_primaryDevice.Direction = ParameterDirection.Input;
				if (_primaryDeviceSet || !PrimaryDevice.IsNull)
				{
					param_primaryDevice.Value = PrimaryDevice;
				}
				
				
				SqlParameter param_primaryReporting = cmdSql.Parameters.Add("@PrimaryReporting", System.Data.SqlDbType.NVarChar);
				param_primaryReporting.Direction = ParameterDirection.Input;
				// PrimaryReporting allows up to 50 characters, wider than the 20-character text
				// fields above.
				param_primaryReporting.Size = 50;
						
				if (_primaryReportingSet || !PrimaryReporting.IsNull)
				{
					param_primaryReporting.Value = PrimaryReporting;
				}
				
				
				// Bit receives the SqlBoolean directly. A PegCount explicitly set to null goes out
				// as NULL.
				SqlParameter param_pegCount = cmdSql.Parameters.Add("@PegCount", System.Data.SqlDbType.Bit);
				param_pegCount.Direction = ParameterDirection.Input;
				if (_pegCountSet || !PegCount.IsNull)
				{
					param_pegCount.Value = PegCount;
				}
				
				
				SqlParameter param_digitsDialed = cmdSql.Parameters.Add("@DigitsDialed", System.Data.SqlDbType.NVarChar);
				param_digitsDialed.Direction = ParameterDirection.Input;
				// DigitsDialed, and RoutingDigits below, both allow up to 26 characters.
				param_digitsDialed.Size = 26;
						
				if (_digitsDialedSet || !DigitsDialed.IsNull)
				{
					param_digitsDialed.Value = DigitsDialed;
				}
				
				
				SqlParameter param_routingDigits = cmdSql.Parameters.Add("@RoutingDigits", System.Data.SqlDbType.NVarChar);
				param_routingDigits.Direction = ParameterDirection.Input;
				param_routingDigits.Size = 26;
						
				if (_routingDigitsSet || !RoutingDigits.IsNull)
				{
					param_routingDigits.Value = RoutingDigits;
				}
				
				
				SqlParameter param_callID = cmdSql.Parameters.Add("@CallID", System.Data.SqlDbType.NVarChar);
				param_callID.Direction = ParameterDirection.Input;
				// CallID and AccocCallID are limited to 8 characters and CallIDSeq to a single
				// character, so longer values are cut when sent.
				param_callID.Size = 8;
						
				if (_callIDSet || !CallID.IsNull)
				{
					param_callID.Value = CallID;
				}
				
				
				SqlParameter param_callIDSeq = cmdSql.Parameters.Add("@CallIDSeq", System.Data.SqlDbType.NVarChar);
				param_callIDSeq.Direction = ParameterDirection.Input;
				param_callIDSeq.Size = 1;
						
				if (_callIDSeqSet || !CallIDSeq.IsNull)
				{
					param_callIDSeq.Value = CallIDSeq;
				}
				
				
				SqlParameter param_accocCallID = cmdSql.Parameters.Add("@AccocCallID", System.Data.SqlDbType.NVarChar);
				param_accocCallID.Direction = ParameterDirection.Input;
				param_accocCallID.Size = 8;
						
				if (_accocCallIDSet || !AccocCallID.IsNull)
				{
					param_accocCallID.Value = AccocCallID;
				}
				
				
				SqlParameter param_fKTransferConf = cmdSql.Parameters.Add("@FKTransferConf", System.Data.SqlDbType.Int);
				param_fKTransferConf.Direction = ParameterDirection.Input;
				if (_fKTransferConfSet || !FKTransferConf.IsNull)
				{
					param_fKTransferConf.Value = FKTransferConf;
				}
				
				
				SqlParameter param_fKCallType = cmdSql.Parameters.Add("@FKCallType", System.Data.SqlDbType.Int);
				param_fKCallType.Direction = ParameterDirection.Input;
				if (_fKCallTypeSet || !FKCallType.IsNull)
				{
					param_fKCallType.Value = FKCallType;
				}
				
				
				SqlParameter param_fKCallCostingType = cmdSql.Parameters.Add("@FKCallCostingType", System.Data.SqlDbType.UniqueIdentifier);
				param_fKCallCostingType.Direction = ParameterDirection.Input;
				if (_fKCallCostingTypeSet || !FKCallCostingType.IsNull)
				{
					param_fKCallCostingType.Value = FKCallCostingType;
				}
				
				
				SqlParameter param_fKCallDirection = cmdSql.Parameters.Add("@FKCallDirection", System.Data.SqlDbType.Int);
				param_fKCallDirection.Direction = ParameterDirection.Input;
				if (_fKCallDirectionSet || !FKCallDirection.IsNull)
				{
					param_fKCallDirection.Value = FKCallDirection;
				}
				
				
				SqlParameter param_callerID = cmdSql.Parameters.Add("@CallerID", System.Data.SqlDbType.NVarChar);
				param_callerID.Direction = ParameterDirection.Input;
				// CallerID and PhoneNumber both allow 50 characters.
				param_callerID.Size = 50;
						
				if (_callerIDSet || !CallerID.IsNull)
				{
					param_callerID.Value = CallerID;
				}
				
				
				SqlParameter param_phoneNumber = cmdSql.Parameters.Add("@PhoneNumber", System.Data.SqlDbType.NVarChar);
				param_phoneNumber.Direction = ParameterDirection.Input;
				param_phoneNumber.Size = 50;
						
				if (_phoneNumberSet || !PhoneNumber.IsNull)
				{
					param_phoneNumber.Value = PhoneNumber;
				}
				
				
				// Location is the only string parameter sent as non-Unicode VarChar, with room for
				// 255 characters.
				SqlParameter param_location = cmdSql.Parameters.Add("@Location", System.Data.SqlDbType.VarChar);
				param_location.Direction = ParameterDirection.Input;
				param_location.Size = 255;
						
				if (_locationSet || !Location.IsNull)
				{
					param_location.Value = Location;
				}
								
				// The connection opens only after every parameter has been built, so an exception
				// while building them never leaves it open.
				cnSql.Open();
				// ExecuteNonQuery returns the affected row count, or -1 when the procedure reports
				// none, for example under SET NOCOUNT ON.
				_recordsAffected = cmdSql.ExecuteNonQuery();
				// The return parameter is unboxed as int only when it came back with a real value.
				// Otherwise _returnValue keeps what it held before.
				if (paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != System.DBNull.Value)
					_returnValue = (int)paramRETURN_VALUE.Value;
			}
			finally
			{
				// Close is called only if Open succeeded. Dispose runs either way, releasing both
				// objects even when Open or ExecuteNonQuery threw.
				if (cnSql.State == ConnectionState.Open)
					cnSql.Close();
				cnSql.Dispose();
				cmdSql.Dispose();
			}
		}


		/// <summary>
		/// Doubles each single quote so the text can sit inside a T-SQL string literal; for
		/// example, a'b becomes a''b. It reads value.Value, which throws for a null SqlString, so
		/// callers must check IsNull first, as ToString does.
		/// </summary>
		private static string SqlQuote(SqlString value)
		{
			return value.Value.Replace("'", "''");
		}

		/// <summary>
		/// Renders the call as T-SQL text with positional arguments; Execute does not use it.
		/// Because the arguments are positional, their order here must match the procedure's
		/// parameter order, which is the order Execute adds them. A null becomes the keyword null,
		/// numbers go unquoted, and guids, dates and text go in single quotes.
		/// </summary>
		public override string ToString()
		{
			// set dateformat mdy makes the server read the date literal below as month/day/year,
			// the order in which CallStartTime is written.
			StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertData_tblData_LC_Trace]");
		
			// Worked example: FKDayOfWeek of 3 and a null FKTimeInterval produce " 3, null, "
			// after the procedure name. The null branch carries its own comma and trailing space.
			if (FKDayOfWeek.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", FKDayOfWeek));

		
			if (FKTimeInterval.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", FKTimeInterval));

		
			// Formatted with the invariant culture and a 24-hour clock, so the text does not
			// depend on the machine's locale and matches the mdy setting. Seconds are kept;
			// fractions of a second are dropped.
			if (CallStartTime.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", CallStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

		
			// SqlGuid prints in its hyphenated text form, quoted so the server can convert it to
			// uniqueidentifier.
			if (PFCallID.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", PFCallID));

		
			if (Duration.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", Duration));

		
			if (TimeToAnswer.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", TimeToAnswer));

		
			if (FKMediaServer.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKMediaServer));

		
			if (FKAgent.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKAgent));

		
			// Text values pass through SqlQuote before being wrapped in quotes, so an Agent of a'b
			// is written as 'a''b'.
			if (Agent.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(Agent)));

		
			if (FKExtension.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKExtension));

		
			if (Extension.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(Extension)));

		
			if (FKTrunk.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKTrunk));

		
			if (Trunk.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(Trunk)));

		
			if (FKQueue.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKQueue));

		
			if (Queue.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(Queue)));

		
			if (FKAnsweringAgentGroup.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKAnsweringAgentGroup));

		
			if (AnsweringAgentGroup.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(AnsweringAgentGroup)));

		
			if (FKDNIS.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKDNIS));

		
			if (DNIS.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(DNIS)));

		
			if (FKAccountCode.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKAccountCode));

		
			if (AccountCode.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(AccountCode)));

		
			if (FKANI.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKANI));

		
			if (ANI.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(ANI)));

		
			// ThirdParty precedes FKThirdParty, the same reversed order Execute uses for this
			// pair.
			if (ThirdParty.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(ThirdParty)));

		
			if (FKThirdParty.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKThirdParty));

		
			if (FKThirdPartyType.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", FKThirdPartyType));

		
			if (EventType.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", EventType));

		
			if (PrimaryDevice.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", PrimaryDevice));

		
			if (PrimaryReporting.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(PrimaryReporting)));

		
			// PegCount is written as the digit 1 or 0, which the server converts to bit, rather
			// than as SqlBoolean's own text.
			if (PegCount.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", (bool)PegCount ? "1" : "0"));

		
			if (DigitsDialed.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(DigitsDialed)));

		
			if (RoutingDigits.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(RoutingDigits)));

		
			if (CallID.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(CallID)));

		
			if (CallIDSeq.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(CallIDSeq)));

		
			if (AccocCallID.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(AccocCallID)));

		
			if (FKTransferConf.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", FKTransferConf));

		
			if (FKCallType.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", FKCallType));

		
			if (FKCallCostingType.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", FKCallCostingType));

		
			if (FKCallDirection.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" {0},", FKCallDirection));

		
			// The caller doubles the quotes of CallerID and Location before setting them.
			if (CallerID.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", CallerID));

		
			if (PhoneNumber.IsNull)
				sb.Append(" null, ");
			else
				sb.Append(string.Format(" '{0}',", SqlQuote(PhoneNumber)));

		
			// The last argument has no trailing comma, so the statement ends without a dangling
			// separator; a null Location yields " null ".
			if (Location.IsNull)
				sb.Append(" null ");
			else
				sb.Append(string.Format(" '{0}'", Location));
			// Only the text is returned; nothing is sent to the server.
			return sb.ToString();
		}

		/// <summary>
		/// Builds one line for a bulk insert as name:;:;value pairs joined by a bar. It starts with
		/// a Pkey entry of 0 and ends with Location, which has no trailing bar. Values are written
		/// as they are, with no quoting, and a null or empty value leaves the slot after the
		/// separator empty, so the field name appears either way.
		/// </summary>
		public string ToBulkInsertRow()
		{
			StringBuilder sb = new StringBuilder("Pkey:;:;0|");
			
			// For the non-string types, Value.ToString() is never empty, so only IsNull selects
			// the empty branch. The empty-string test matters only for the SqlString fields, where
			// an empty string and a null give the same output.
			if (FKDayOfWeek.IsNull || FKDayOfWeek.Value.ToString() == string.Empty) 
				sb.Append("FKDayOfWeek:;:;|");
			else 
				sb.Append(string.Format("FKDayOfWeek:;:;{0}|", FKDayOfWeek));

			
			if (FKTimeInterval.IsNull || FKTimeInterval.Value.ToString() == string.Empty) 
				sb.Append("FKTimeInterval:;:;|");
			else 
				sb.Append(string.Format("FKTimeInterval:;:;{0}|", FKTimeInterval));

			
			// Uses the same invariant month/day/year text as ToString, so a bulk row and the exec
			// statement show the same start time.
			if (CallStartTime.IsNull || CallStartTime.Value.ToString() == string.Empty) 
				sb.Append("CallStartTime:;:;|");
			else 
				sb.Append(string.Format("CallStartTime:;:;{0}|", CallStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));

			
			if (PFCallID.IsNull || PFCallID.Value.ToString() == string.Empty) 
				sb.Append("PFCallID:;:;|");
			else 
				sb.Append(string.Format("PFCallID:;:;{0}|", PFCallID));

			
			// Worked example: a Duration of 42 yields "Duration:;:;42|", while a null Duration
			// yields "Duration:;:;|".
			if (Duration.IsNull || Duration.Value.ToString() == string.Empty) 
				sb.Append("Duration:;:;|");
			else 
				sb.Append(string.Format("Duration:;:;{0}|", Duration));

			
			if (TimeToAnswer.IsNull || TimeToAnswer.Value.ToString() == string.Empty) 
				sb.Append("TimeToAnswer:;:;|");
			else 
				sb.Append(string.Format("TimeToAnswer:;:;{0}|", TimeToAnswer));

			
			if (FKMediaServer.IsNull || FKMediaServer.Value.ToString() == string.Empty) 
				sb.Append("FKMediaServer:;:;|");
			else 
				sb.Append(string.Format("FKMediaServer:;:;{0}|", FKMediaServer));

			
			if (FKAgent.IsNull || FKAgent.Value.ToString() == string.Empty) 
				sb.Append("FKAgent:;:;|");
			else 
				sb.Append(string.Format("FKAgent:;:;{0}|", FKAgent));

			
			// An Agent set to an empty string also yields "Agent:;:;|", exactly as if it were
			// null.
			if (Agent.IsNull || Agent.Value.ToString() == string.Empty) 
				sb.Append("Agent:;:;|");
			else 
				sb.Append(string.Format("Agent:;:;{0}|", Agent));

			
			if (FKExtension.IsNull || FKExtension.Value.ToString() == string.Empty) 
				sb.Append("FKExtension:;:;|");
			else 
				sb.Append(string.Format("FKExtension:;:;{0}|", FKExtension));

			
			if (Extension.IsNull || Extension.Value.ToString() == string.Empty) 
				sb.Append("Extension:;:;|");
			else 
				sb.Append(string.Format("Extension:;:;{0}|", Extension));

			
			if (FKTrunk.IsNull || FKTrunk.Value.ToString() == string.Empty) 
				sb.Append("FKTrunk:;:;|");
			else 
				sb.Append(string.Format("FKTrunk:;:;{0}|", FKTrunk));

			
			if (Trunk.IsNull || Trunk.Value.ToString() == string.Empty) 
				sb.Append("Trunk:;:;|");
			else 
				sb.Append(string.Format("Trunk:;:;{0}|", Trunk));

			
			if (FKQueue.IsNull || FKQueue.Value.ToString() == string.Empty) 
				sb.Append("FKQueue:;:;|");
			else 
				sb.Append(string.Format("FKQueue:;:;{0}|", FKQueue));

			
			if (Queue.IsNull || Queue.Value.ToString() == string.Empty) 
				sb.Append("Queue:;:;|");
			else 
				sb.Append(string.Format("Queue:;:;{0}|", Queue));

			
			if (FKAnsweringAgentGroup.IsNull || FKAnsweringAgentGroup.Value.ToString() == string.Empty) 
				sb.Append("FKAnsweringAgentGroup:;:;|");
			else 
				sb.Append(string.Format("FKAnsweringAgentGroup:;:;{0}|", FKAnsweringAgentGroup));

			
			if (AnsweringAgentGroup.IsNull || AnsweringAgentGroup.Value.ToString() == string.Empty) 
				sb.Append("AnsweringAgentGroup:;:;|");
			else 
				sb.Append(string.Format("AnsweringAgentGroup:;:;{0}|", AnsweringAgentGroup));

			
			if (FKDNIS.IsNull || FKDNIS.Value.ToString() == string.Empty) 
				sb.Append("FKDNIS:;:;|");
			else 
				sb.Append(string.Format("FKDNIS:;:;{0}|", FKDNIS));

			
			if (DNIS.IsNull || DNIS.Value.ToString() == string.Empty) 
				sb.Append("DNIS:;:;|");
			else 
				sb.Append(string.Format("DNIS:;:;{0}|", DNIS));

			
			if (FKAccountCode.IsNull || FKAccountCode.Value.ToString() == string.Empty) 
				sb.Append("FKAccountCode:;:;|");
			else 
				sb.Append(string.Format("FKAccountCode:;:;{0}|", FKAccountCode));

			
			if (AccountCode.IsNull || AccountCode.Value.ToString() == string.Empty) 
				sb.Append("AccountCode:;:;|");
			else 
				sb.Append(string.Format("AccountCode:;:;{0}|", AccountCode));

			
			if (FKANI.IsNull || FKANI.Value.ToString() == string.Empty) 
				sb.Append("FKANI:;:;|");
			else 
				sb.Append(string.Format("FKANI:;:;{0}|", FKANI));

			
			if (ANI.IsNull || ANI.Value.ToString() == string.Empty) 
				sb.Append("ANI:;:;|");
			else 
				sb.Append(string.Format("ANI:;:;{0}|", ANI));

			
			if (ThirdParty.IsNull || ThirdParty.Value.ToString() == string.Empty) 
				sb.Append("ThirdParty:;:;|");
			else 
				sb.Append(string.Format("ThirdParty:;:;{0}|", ThirdParty));

			
			if (FKThirdParty.IsNull || FKThirdParty.Value.ToString() == string.Empty) 
				sb.Append("FKThirdParty:;:;|");
			else 
				sb.Append(string.Format("FKThirdParty:;:;{0}|", FKThirdParty));

			
			if (FKThirdPartyType.IsNull || FKThirdPartyType.Value.ToString() == string.Empty) 
				sb.Append("FKThirdPartyType:;:;|");
			else 
				sb.Append(string.Format("FKThirdPartyType:;:;{0}|", FKThirdPartyType));

			
			if (EventType.IsNull || EventType.Value.ToString() == string.Empty) 
				sb.Append("EventType:;:;|");
			else 
				sb.Append(string.Format("EventType:;:;{0}|", EventType));

			
			if (PrimaryDevice.IsNull || PrimaryDevice.Value.ToString() == string.Empty) 
				sb.Append("PrimaryDevice:;:;|");
			else 
				sb.Append(string.Format("PrimaryDevice:;:;{0}|", PrimaryDevice));

			
			if (PrimaryReporting.IsNull || PrimaryReporting.Value.ToString() == string.Empty) 
				sb.Append("PrimaryReporting:;:;|");
			else 
				sb.Append(string.Format("PrimaryReporting:;:;{0}|", PrimaryReporting));

			
			// PegCount is written with SqlBoolean's own text, True or False, not as 1 or 0 as in
			// ToString.
			if (PegCount.IsNull || PegCount.Value.ToString() == string.Empty) 
				sb.Append("PegCount:;:;|");
			else 
				sb.Append(string.Format("PegCount:;:;{0}|", PegCount));

			
			if (DigitsDialed.IsNull || DigitsDialed.Value.ToString() == string.Empty) 
				sb.Append("DigitsDialed:;:;|");
			else 
				sb.Append(string.Format("DigitsDialed:;:;{0}|", DigitsDialed));

			
			if (RoutingDigits.IsNull || RoutingDigits.Value.ToString() == string.Empty) 
				sb.Append("RoutingDigits:;:;|");
			else 
				sb.Append(string.Format("RoutingDigits:;:;{0}|", RoutingDigits));

			
			if (CallID.IsNull || CallID.Value.ToString() == string.Empty) 
				sb.Append("CallID:;:;|");
			else 
				sb.Append(string.Format("CallID:;:;{0}|", CallID));

			
			if (CallIDSeq.IsNull || CallIDSeq.Value.ToString() == string.Empty) 
				sb.Append("CallIDSeq:;:;|");
			else 
				sb.Append(string.Format("CallIDSeq:;:;{0}|", CallIDSeq));

			
			if (AccocCallID.IsNull || AccocCallID.Value.ToString() == string.Empty) 
				sb.Append("AccocCallID:;:;|");
			else 
				sb.Append(string.Format("AccocCallID:;:;{0}|", AccocCallID));

			
			if (FKTransferConf.IsNull || FKTransferConf.Value.ToString() == string.Empty) 
				sb.Append("FKTransferConf:;:;|");
			else 
				sb.Append(string.Format("FKTransferConf:;:;{0}|", FKTransferConf));

			
			if (FKCallType.IsNull || FKCallType.Value.ToString() == string.Empty) 
				sb.Append("FKCallType:;:;|");
			else 
				sb.Append(string.Format("FKCallType:;:;{0}|", FKCallType));

			
			if (FKCallCostingType.IsNull || FKCallCostingType.Value.ToString() == string.Empty) 
				sb.Append("FKCallCostingType:;:;|");
			else 
				sb.Append(string.Format("FKCallCostingType:;:;{0}|", FKCallCostingType));

			
			if (FKCallDirection.IsNull || FKCallDirection.Value.ToString() == string.Empty) 
				sb.Append("FKCallDirection:;:;|");
			else 
				sb.Append(string.Format("FKCallDirection:;:;{0}|", FKCallDirection));

			
			if (CallerID.IsNull || CallerID.Value.ToString() == string.Empty) 
				sb.Append("CallerID:;:;|");
			else 
				sb.Append(string.Format("CallerID:;:;{0}|", CallerID));

			
			if (PhoneNumber.IsNull || PhoneNumber.Value.ToString() == string.Empty) 
				sb.Append("PhoneNumber:;:;|");
			else 
				sb.Append(string.Format("PhoneNumber:;:;{0}|", PhoneNumber));

			
			// Location closes the line, so its pair has no trailing bar, whether or not it has a
			// value.
			if (Location.IsNull || Location.Value.ToString() == string.Empty) 
				sb.Append("Location:;:;");
			else 
				sb.Append(string.Format("Location:;:;{0}", Location));
			// Nothing is written or sent; the caller gets the assembled line.
			return sb.ToString();
		}

		/// <summary>
		/// Builds a new instance, assigns every argument through its property, and runs it. Since
		/// every setter raises its flag, all parameters are sent, and any SQL null argument reaches
		/// the procedure as NULL rather than letting a procedure default apply. ReturnValue and
		/// RecordsAffected are not passed back, because the instance is discarded when the method
		/// returns.
		/// </summary>
		public static void Execute(string connectionString,
						
            SqlInt32 fKDayOfWeek, 
						
            SqlInt32 fKTimeInterval, 
						
            SqlDateTime callStartTime, 
						
            SqlGuid pFCallID, 
						
            SqlInt32 duration, 
						
            SqlInt32 timeToAnswer, 
						
            SqlGuid fKMediaServer, 
						
            SqlGuid fKAgent, 
						
            SqlString agent, 
						
            SqlGuid fKExtension, 
						
            SqlString extension, 
						
            SqlGuid fKTrunk, 
						
            SqlString trunk, 
						
            SqlGuid fKQueue, 
						
            SqlString queue, 
						
            SqlGuid fKAnsweringAgentGroup, 
						
            SqlString answeringAgentGroup, 
						
            SqlGuid fKDNIS, 
						
            SqlString dNIS, 
						
            SqlGuid fKAccountCode, 
						
            SqlString accountCode, 
						
            SqlGuid fKANI, 
						
            SqlString aNI, 
						
            SqlString thirdParty, 
						
            SqlGuid fKThirdParty, 
						
            SqlInt32 fKThirdPartyType, 
						
            SqlInt32 eventType, 
						
            SqlGuid primaryDevice, 
						
            SqlString primaryReporting, 
						
            SqlBoolean pegCount, 
						
            SqlString digitsDialed, 
						
            SqlString routingDigits, 
						
            SqlString callID, 
						
            SqlString callIDSeq, 
						
            SqlString accocCallID, 
						
            SqlInt32 fKTransferConf, 
						
            SqlInt32 fKCallType, 
						
            SqlGuid fKCallCostingType, 
						
            SqlInt32 fKCallDirection, 
						
            SqlString callerID, 
						
            SqlString phoneNumber, 
						
            SqlString location)
			{
			// Uses the parameterless constructor, so the connection string is assigned on the next
			// line, before Execute needs it.
			Cmd_Proc_InsertData_tblData_LC_Trace cmd = new Cmd_Proc_InsertData_tblData_LC_Trace();
			cmd.ConnectionString = connectionString;
			
			// The assignments go through the properties rather than the fields, which is what
			// raises each Set flag.
			cmd.FKDayOfWeek = fKDayOfWeek;
			
			cmd.FKTimeInterval = fKTimeInterval;
			
			cmd.CallStartTime = callStartTime;
			
			cmd.PFCallID = pFCallID;
			
			cmd.Duration = duration;
			
			cmd.TimeToAnswer = timeToAnswer;
			
			cmd.FKMediaServer = fKMediaServer;
			
			cmd.FKAgent = fKAgent;
			
			cmd.Agent = agent;
			
			cmd.FKExtension = fKExtension;
			
			cmd.Extension = extension;
			
			cmd.FKTrunk = fKTrunk;
			
			cmd.Trunk = trunk;
			
			cmd.FKQueue = fKQueue;
			
			cmd.Queue = queue;
			
			cmd.FKAnsweringAgentGroup = fKAnsweringAgentGroup;
			
			cmd.AnsweringAgentGroup = answeringAgentGroup;
			
			cmd.FKDNIS = fKDNIS;
			
			cmd.DNIS = dNIS;
			
			cmd.FKAccountCode = fKAccountCode;
			
			cmd.AccountCode = accountCode;
			
			cmd.FKANI = fKANI;
			
			cmd.ANI = aNI;
			
			cmd.ThirdParty = thirdParty;
			
			cmd.FKThirdParty = fKThirdParty;
			
			cmd.FKThirdPartyType = fKThirdPartyType;
			
			cmd.EventType = eventType;
			
			cmd.PrimaryDevice = primaryDevice;
			
			cmd.PrimaryReporting = primaryReporting;
			
			cmd.PegCount = pegCount;
			
			cmd.DigitsDialed = digitsDialed;
			
			cmd.RoutingDigits = routingDigits;
			
			cmd.CallID = callID;
			
			cmd.CallIDSeq = callIDSeq;
			
			cmd.AccocCallID = accocCallID;
			
			cmd.FKTransferConf = fKTransferConf;
			
			cmd.FKCallType = fKCallType;
			
			cmd.FKCallCostingType = fKCallCostingType;
			
			cmd.FKCallDirection = fKCallDirection;
			
			cmd.CallerID = callerID;
			
			cmd.PhoneNumber = phoneNumber;
			
			cmd.Location = location;
						
			// Runs the virtual instance Execute. Any exception from opening the connection or
			// running the procedure reaches the caller of this static method.
			cmd.Execute();
		}

	}
}
