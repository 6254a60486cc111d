/*
 * Runs the stored procedure dbo.proc_InsertUpdateData_DeviceByDNIS once for each call to Execute.
 * Callers fill the PIn_ input properties, and each one records both its value and a flag saying it
 * was assigned. Execute opens its own connection and adds a return-value parameter plus one input
 * parameter per property. It runs the procedure as a non-query and keeps the affected-row count
 * and return code for later reading. ToString renders the same call as a T-SQL exec line with
 * literal values, and the static Execute overload builds an instance from a full argument list and
 * runs it in one step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data {
	#region Cmd_proc_InsertUpdateData_DeviceByDNIS
	/// <summary>
	/// Database Command object wrapper for 'dbo.proc_InsertUpdateData_DeviceByDNIS'
	/// </summary>
	public class Cmd_proc_InsertUpdateData_DeviceByDNIS {
		#region Constructors
		/// <summary>
		/// Reads the connection string from ConnectionUtilty.GetConnectionString when the object is
		/// built; assigning ConnectionString afterwards replaces it before any connection is
		/// opened.
		/// </summary>
		public Cmd_proc_InsertUpdateData_DeviceByDNIS() : this(ConnectionUtilty.GetConnectionString()) { }
		
		/// <summary>
		/// The string is stored as given and not checked here, so an empty or malformed value only
		/// fails when Execute opens the connection.
		/// </summary>
		public Cmd_proc_InsertUpdateData_DeviceByDNIS(string connectionString) {
			ConnectionString = connectionString;
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Read by Execute each time it runs, so a change between two calls takes effect on the
		/// next call.
		/// </summary>
		protected string _connectionString = string.Empty;
		public string ConnectionString { get { return _connectionString; } set { _connectionString = value; } }
		

		/// <summary>
		/// Holds the procedure's integer return code from the last Execute; it is 0 before any run
		/// and keeps its old value if a run yields no return value.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// -1 until Execute has run; afterwards it holds whatever ExecuteNonQuery reported for the
		/// most recent successful run.
		/// </summary>
		protected int _recordsAffected = -1;

		public int ReturnValue { get { return _returnValue; } }
		public int RecordsAffected { get { return _recordsAffected; } }
		#endregion Properties
		#region Variables for Parameters

		/// <summary>
		/// Each input has a value field that starts as the Sql null of its type and a Set flag that
		/// starts false; only the matching property setter raises the flag, and Execute reads the
		/// pair to choose between sending a value and leaving the parameter empty.
		/// </summary>
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		protected bool _midnightStartDateSet = false;

		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected bool _fKDayOfWeekSet = false;

		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected bool _fKTimeIntervalSet = false;

		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected bool _fKDeviceSet = false;

		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected bool _fKDeviceTypeSet = false;

		protected SqlGuid _fKDNIS = SqlGuid.Null;
		protected bool _fKDNISSet = false;

		protected SqlInt32 _aCDCount = SqlInt32.Null;
		protected bool _aCDCountSet = false;

		protected SqlInt32 _aCDDuration = SqlInt32.Null;
		protected bool _aCDDurationSet = false;

		protected SqlInt32 _totalTTAnsACD = SqlInt32.Null;
		protected bool _totalTTAnsACDSet = false;

		protected SqlInt32 _maxTTAnswer = SqlInt32.Null;
		protected bool _maxTTAnswerSet = false;

		protected SqlInt32 _shortAbandonCount = SqlInt32.Null;
		protected bool _shortAbandonCountSet = false;

		protected SqlInt32 _abandonCount = SqlInt32.Null;
		protected bool _abandonCountSet = false;

		protected SqlInt32 _totalTTAbandon = SqlInt32.Null;
		protected bool _totalTTAbandonSet = false;

		protected SqlInt32 _maxTTAbandon = SqlInt32.Null;
		protected bool _maxTTAbandonSet = false;

		protected SqlInt32 _interflowCount = SqlInt32.Null;
		protected bool _interflowCountSet = false;

		protected SqlInt32 _totalTTInterflow = SqlInt32.Null;
		protected bool _totalTTInterflowSet = false;

		protected SqlInt32 _maxTTInterflow = SqlInt32.Null;
		protected bool _maxTTInterflowSet = false;

		protected SqlInt32 _totalService = SqlInt32.Null;
		protected bool _totalServiceSet = false;

		protected SqlInt32 _requeueCount = SqlInt32.Null;
		protected bool _requeueCountSet = false;

		protected SqlInt32 _offered = SqlInt32.Null;
		protected bool _offeredSet = false;

		protected SqlInt32 _nonACDCount = SqlInt32.Null;
		protected bool _nonACDCountSet = false;

		protected SqlInt32 _nonACDDuration = SqlInt32.Null;
		protected bool _nonACDDurationSet = false;

		protected SqlInt32 _totalTTAnsNonACD = SqlInt32.Null;
		protected bool _totalTTAnsNonACDSet = false;

		protected SqlInt32 _nonACDAbandonCount = SqlInt32.Null;
		protected bool _nonACDAbandonCountSet = false;

		protected SqlInt32 _nonACDTotalTTAbandon = SqlInt32.Null;
		protected bool _nonACDTotalTTAbandonSet = false;

		protected SqlInt32 _unavailableCount = SqlInt32.Null;
		protected bool _unavailableCountSet = false;

		#endregion Variables for Parameters

		#region Input Properties
		/// <summary>
		/// Assigning this, even SqlDateTime.Null, marks the parameter as supplied so Execute passes
		/// it; ToString also reads its Value and therefore needs a real date here.
		/// </summary>
		public SqlDateTime PIn_MidnightStartDate {
			get { return _midnightStartDate; }
			set { _midnightStartDate = value; _midnightStartDateSet = true; }
		}
		
		/// <summary>
		/// Every PIn_ setter follows this pattern, and nothing clears the flag, so once a property
		/// is assigned it stays supplied for every later Execute on the same instance.
		/// </summary>
		public SqlInt32 PIn_FKDayOfWeek {
			get { return _fKDayOfWeek; }
			set { _fKDayOfWeek = value; _fKDayOfWeekSet = true; }
		}
		
		public SqlInt32 PIn_FKTimeInterval {
			get { return _fKTimeInterval; }
			set { _fKTimeInterval = value; _fKTimeIntervalSet = true; }
		}
		
		/// <summary>
		/// Guid inputs are sent as uniqueidentifier parameters and written as quoted strings by
		/// ToString.
		/// </summary>
		public SqlGuid PIn_FKDevice {
			get { return _fKDevice; }
			set { _fKDevice = value; _fKDeviceSet = true; }
		}
		
		public SqlInt32 PIn_FKDeviceType {
			get { return _fKDeviceType; }
			set { _fKDeviceType = value; _fKDeviceTypeSet = true; }
		}
		
		public SqlGuid PIn_FKDNIS {
			get { return _fKDNIS; }
			set { _fKDNIS = value; _fKDNISSet = true; }
		}
		
		/// <summary>
		/// Counts, durations and times are plain int values; this wrapper applies no range checks,
		/// so any int, including a negative one, is passed through unchanged.
		/// </summary>
		public SqlInt32 PIn_ACDCount {
			get { return _aCDCount; }
			set { _aCDCount = value; _aCDCountSet = true; }
		}
		
		public SqlInt32 PIn_ACDDuration {
			get { return _aCDDuration; }
			set { _aCDDuration = value; _aCDDurationSet = true; }
		}
		
		public SqlInt32 PIn_TotalTTAnsACD {
			get { return _totalTTAnsACD; }
			set { _totalTTAnsACD = value; _totalTTAnsACDSet = true; }
		}
		
		public SqlInt32 PIn_MaxTTAnswer {
			get { return _maxTTAnswer; }
			set { _maxTTAnswer = value; _maxTTAnswerSet = true; }
		}
		
		public SqlInt32 PIn_ShortAbandonCount {
			get { return _shortAbandonCount; }
			set { _shortAbandonCount = value; _shortAbandonCountSet = true; }
		}
		
		public SqlInt32 PIn_AbandonCount {
			get { return _abandonCount; }
			set { _abandonCount = value; _abandonCountSet = true; }
		}
		
		public SqlInt32 PIn_TotalTTAbandon {
			get { return _totalTTAbandon; }
			set { _totalTTAbandon = value; _totalTTAbandonSet = true; }
		}
		
		public SqlInt32 PIn_MaxTTAbandon {
			get { return _maxTTAbandon; }
			set { _maxTTAbandon = value; _maxTTAbandonSet = true; }
		}
		
		public SqlInt32 PIn_InterflowCount {
			get { return _interflowCount; }
			set { _interflowCount = value; _interflowCountSet = true; }
		}
		
		public SqlInt32 PIn_TotalTTInterflow {
			get { return _totalTTInterflow; }
			set { _totalTTInterflow = value; _totalTTInterflowSet = true; }
		}
		
		public SqlInt32 PIn_MaxTTInterflow {
			get { return _maxTTInterflow; }
			set { _maxTTInterflow = value; _maxTTInterflowSet = true; }
		}
		
		public SqlInt32 PIn_TotalService {
			get { return _totalService; }
			set { _totalService = value; _totalServiceSet = true; }
		}
		
		public SqlInt32 PIn_RequeueCount {
			get { return _requeueCount; }
			set { _requeueCount = value; _requeueCountSet = true; }
		}
		
		public SqlInt32 PIn_Offered {
			get { return _offered; }
			set { _offered = value; _offeredSet = true; }
		}
		
		public SqlInt32 PIn_NonACDCount {
			get { return _nonACDCount; }
			set { _nonACDCount = value; _nonACDCountSet = true; }
		}
		
		public SqlInt32 PIn_NonACDDuration {
			get { return _nonACDDuration; }
			set { _nonACDDuration = value; _nonACDDurationSet = true; }
		}
		
		public SqlInt32 PIn_TotalTTAnsNonACD {
			get { return _totalTTAnsNonACD; }
			set { _totalTTAnsNonACD = value; _totalTTAnsNonACDSet = true; }
		}
		
		public SqlInt32 PIn_NonACDAbandonCount {
			get { return _nonACDAbandonCount; }
			set { _nonACDAbandonCount = value; _nonACDAbandonCountSet = true; }
		}
		
		public SqlInt32 PIn_NonACDTotalTTAbandon {
			get { return _nonACDTotalTTAbandon; }
			set { _nonACDTotalTTAbandon = value; _nonACDTotalTTAbandonSet = true; }
		}
		
		public SqlInt32 PIn_UnavailableCount {
			get { return _unavailableCount; }
			set { _unavailableCount = value; _unavailableCountSet = true; }
		}
		
		#endregion Input Properties
		#region Execute
		/// <summary>
		/// Builds a fresh command and connection on every call, so no database object is shared
		/// between runs; it is virtual so a derived class can replace the whole call.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand myCmd = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);

			// There is no catch block: errors from building, opening or executing go to the
			// caller, and the finally block only guarantees cleanup.
			try {
				myCmd.Connection = myConnection;
				// With CommandType.StoredProcedure the parameters below are bound to the procedure
				// by name, so the order in which they are added does not matter here.
				myCmd.CommandText = "[dbo].[proc_InsertUpdateData_DeviceByDNIS]";
				myCmd.CommandType = CommandType.StoredProcedure;

			
				//
				// @RETURN_VALUE
				//
				SqlParameter prm_RETURN_VALUE = myCmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// This parameter is filled by the server and can only be read after
				// ExecuteNonQuery has finished.
				prm_RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
				//
				// @MidnightStartDate
				//
				SqlParameter prm_MidnightStartDate = myCmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				prm_MidnightStartDate.Direction = ParameterDirection.Input;
				// The flag covers an explicit assignment of SqlDateTime.Null, which is then sent
				// as a database NULL. The IsNull check covers a derived class that wrote the
				// protected field directly without raising the flag. When neither holds, Value
				// stays unset and the parameter is left with no value.
				if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull) {
					prm_MidnightStartDate.Value = PIn_MidnightStartDate;
				}
				//
				// @FKDayOfWeek
				//
				SqlParameter prm_FKDayOfWeek = myCmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
				prm_FKDayOfWeek.Direction = ParameterDirection.Input;
				// Same rule for every input: PIn_FKDayOfWeek = 3 sends 3, PIn_FKDayOfWeek =
				// SqlInt32.Null sends NULL, and never touching the property leaves @FKDayOfWeek
				// with no value.
				if (_fKDayOfWeekSet || !PIn_FKDayOfWeek.IsNull) {
					prm_FKDayOfWeek.Value = PIn_FKDayOfWeek;
				}
				//
				// @FKTimeInterval
				//
				SqlParameter prm_FKTimeInterval = myCmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				prm_FKTimeInterval.Direction = ParameterDirection.Input;
				if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull) {
					prm_FKTimeInterval.Value = PIn_FKTimeInterval;
				}
				//
				// @FKDevice
				//
				SqlParameter prm_FKDevice = myCmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prm_FKDevice.Direction = ParameterDirection.Input;
				// Guid parameters follow the same rule, with the SqlGuid itself used as the
				// parameter value.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull) {
					prm_FKDevice.Value = PIn_FKDevice;
				}
				//
				// @FKDeviceType
				//
				SqlParameter prm_FKDeviceType = myCmd.Parameters.Add("@FKDeviceType", SqlDbType.Int);
				prm_FKDeviceType.Direction = ParameterDirection.Input;
				if (_fKDeviceTypeSet || !PIn_FKDeviceType.IsNull) {
					prm_FKDeviceType.Value = PIn_FKDeviceType;
				}
				//
				// @FKDNIS
				//
				SqlParameter prm_FKDNIS = myCmd.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				prm_FKDNIS.Direction = ParameterDirection.Input;
				if (_fKDNISSet || !PIn_FKDNIS.IsNull) {
					prm_FKDNIS.Value = PIn_FKDNIS;
				}
				//
				// @ACDCount
				//
				SqlParameter prm_ACDCount = myCmd.Parameters.Add("@ACDCount", SqlDbType.Int);
				prm_ACDCount.Direction = ParameterDirection.Input;
				if (_aCDCountSet || !PIn_ACDCount.IsNull) {
					prm_ACDCount.Value = PIn_ACDCount;
				}
				//
				// @ACDDuration
				//
				SqlParameter prm_ACDDuration = myCmd.Parameters.Add("@ACDDuration", SqlDbType.Int);
				prm_ACDDuration.Direction = ParameterDirection.Input;
				if (_aCDDurationSet || !PIn_ACDDuration.IsNull) {
					prm_ACDDuration.Value = PIn_ACDDuration;
				}
				//
				// @TotalTTAnsACD
				//
				SqlParameter prm_TotalTTAnsACD = myCmd.Parameters.Add("@TotalTTAnsACD", SqlDbType.Int);
				prm_TotalTTAnsACD.Direction = ParameterDirection.Input;
				if (_totalTTAnsACDSet || !PIn_TotalTTAnsACD.IsNull) {
					prm_TotalTTAnsACD.Value = PIn_TotalTTAnsACD;
				}
				//
				// @MaxTTAnswer
				//
				SqlParameter prm_MaxTTAnswer = myCmd.Parameters.Add("@MaxTTAnswer", SqlDbType.Int);
				prm_MaxTTAnswer.Direction = ParameterDirection.Input;
				if (_maxTTAnswerSet || !PIn_MaxTTAnswer.IsNull) {
					prm_MaxTTAnswer.Value = PIn_MaxTTAnswer;
				}
				//
				// @ShortAbandonCount
				//
				SqlParameter prm_ShortAbandonCount = myCmd.Parameters.Add("@ShortAbandonCount", SqlDbType.Int);
				prm_ShortAbandonCount.Direction = ParameterDirection.Input;
				if (_shortAbandonCountSet || !PIn_ShortAbandonCount.IsNull) {
					prm_ShortAbandonCount.Value = PIn_ShortAbandonCount;
				}
				//
				// @AbandonCount
				//
				SqlParameter prm_AbandonCount = myCmd.Parameters.Add("@AbandonCount", SqlDbType.Int);
				prm_AbandonCount.Direction = ParameterDirection.Input;
				if (_abandonCountSet || !PIn_AbandonCount.IsNull) {
					prm_AbandonCount.Value = PIn_AbandonCount;
				}
				//
				// @TotalTTAbandon
				//
				SqlParameter prm_TotalTTAbandon = myCmd.Parameters.Add("@TotalTTAbandon", SqlDbType.Int);
				prm_TotalTTAbandon.Direction = ParameterDirection.Input;
				if (_totalTTAbandonSet || !PIn_TotalTTAbandon.IsNull) {
					prm_TotalTTAbandon.Value = PIn_TotalTTAbandon;
				}
				//
				// @MaxTTAbandon
				//
				SqlParameter prm_MaxTTAbandon = myCmd.Parameters.Add("@MaxTTAbandon", SqlDbType.Int);
				prm_MaxTTAbandon.Direction = ParameterDirection.Input;
				if (_maxTTAbandonSet || !PIn_MaxTTAbandon.IsNull) {
					prm_MaxTTAbandon.Value = PIn_MaxTTAbandon;
				}
				//
				// @InterflowCount
				//
				SqlParameter prm_InterflowCount = myCmd.Parameters.Add("@InterflowCount", SqlDbType.Int);
				prm_InterflowCount.Direction = ParameterDirection.Input;
				if (_interflowCountSet || !PIn_InterflowCount.IsNull) {
					prm_InterflowCount.Value = PIn_InterflowCount;
				}
				//
				// @TotalTTInterflow
				//
				SqlParameter prm_TotalTTInterflow = myCmd.Parameters.Add("@TotalTTInterflow", SqlDbType.Int);
				prm_TotalTTInterflow.Direction = ParameterDirection.Input;
				if (_totalTTInterflowSet || !PIn_TotalTTInterflow.IsNull) {
					prm_TotalTTInterflow.Value = PIn_TotalTTInterflow;
				}
				//
				// @MaxTTInterflow
				//
				SqlParameter prm_MaxTTInterflow = myCmd.Parameters.Add("@MaxTTInterflow", SqlDbType.Int);
				prm_MaxTTInterflow.Direction = ParameterDirection.Input;
				if (_maxTTInterflowSet || !PIn_MaxTTInterflow.IsNull) {
					prm_MaxTTInterflow.Value = PIn_MaxTTInterflow;
				}
				//
				// @TotalService
				//
				SqlParameter prm_TotalService = myCmd.Parameters.Add("@TotalService", SqlDbType.Int);
				prm_TotalService.Direction = ParameterDirection.Input;
				if (_totalServiceSet || !PIn_TotalService.IsNull) {
					prm_TotalService.Value = PIn_TotalService;
				}
				//
				// @RequeueCount
				//
				SqlParameter prm_RequeueCount = myCmd.Parameters.Add("@RequeueCount", SqlDbType.Int);
				prm_RequeueCount.Direction = ParameterDirection.Input;
				if (_requeueCountSet || !PIn_RequeueCount.IsNull) {
					prm_RequeueCount.Value = PIn_RequeueCount;
				}
				//
				// @Offered
				//
				SqlParameter prm_Offered = myCmd.Parameters.Add("@Offered", SqlDbType.Int);
				prm_Offered.Direction = ParameterDirection.Input;
				if (_offeredSet || !PIn_Offered.IsNull) {
					prm_Offered.Value = PIn_Offered;
				}
				//
				// @NonACDCount
				//
				SqlParameter prm_NonACDCount = myCmd.Parameters.Add("@NonACDCount", SqlDbType.Int);
				prm_NonACDCount.Direction = ParameterDirection.Input;
				if (_nonACDCountSet || !PIn_NonACDCount.IsNull) {
					prm_NonACDCount.Value = PIn_NonACDCount;
				}
				//
				// @NonACDDuration
				//
				SqlParameter prm_NonACDDuration = myCmd.Parameters.Add("@NonACDDuration", SqlDbType.Int);
				prm_NonACDDuration.Direction = ParameterDirection.Input;
				if (_nonACDDurationSet || !PIn_NonACDDuration.IsNull) {
					prm_NonACDDuration.Value = PIn_NonACDDuration;
				}
				//
				// @TotalTTAnsNonACD
				//
				SqlParameter prm_TotalTTAnsNonACD = myCmd.Parameters.Add("@TotalTTAnsNonACD", SqlDbType.Int);
				prm_TotalTTAnsNonACD.Direction = ParameterDirection.Input;
				if (_totalTTAnsNonACDSet || !PIn_TotalTTAnsNonACD.IsNull) {
					prm_TotalTTAnsNonACD.Value = PIn_TotalTTAnsNonACD;
				}
				//
				// @NonACDAbandonCount
				//
				SqlParameter prm_NonACDAbandonCount = myCmd.Parameters.Add("@NonACDAbandonCount", SqlDbType.Int);
				prm_NonACDAbandonCount.Direction = ParameterDirection.Input;
				if (_nonACDAbandonCountSet || !PIn_NonACDAbandonCount.IsNull) {
					prm_NonACDAbandonCount.Value = PIn_NonACDAbandonCount;
				}
				//
				// @NonACDTotalTTAbandon
				//
				SqlParameter prm_NonACDTotalTTAbandon = myCmd.Parameters.Add("@NonACDTotalTTAbandon", SqlDbType.Int);
				prm_NonACDTotalTTAbandon.Direction = ParameterDirection.Input;
				if (_nonACDTotalTTAbandonSet || !PIn_NonACDTotalTTAbandon.IsNull) {
					prm_NonACDTotalTTAbandon.Value = PIn_NonACDTotalTTAbandon;
				}
				//
				// @UnavailableCount
				//
				SqlParameter prm_UnavailableCount = myCmd.Parameters.Add("@UnavailableCount", SqlDbType.Int);
				prm_UnavailableCount.Direction = ParameterDirection.Input;
				// Last input; every parameter must be in place before the connection opens,
				// because the command runs only once below.
				if (_unavailableCountSet || !PIn_UnavailableCount.IsNull) {
					prm_UnavailableCount.Value = PIn_UnavailableCount;
				}

	
				// Opened only after all parameters are built, so the connection is held just for
				// the execution itself.
				myConnection.Open();
				// The count replaces any earlier value even when it is -1.
				_recordsAffected = myCmd.ExecuteNonQuery();
				// A null or DBNull return leaves _returnValue at its previous value rather than
				// resetting it; the cast to int matches the SqlDbType.Int declared for the
				// parameter.
				if ((prm_RETURN_VALUE.Value != null) && (prm_RETURN_VALUE.Value != System.DBNull.Value)) {
					_returnValue = (int)prm_RETURN_VALUE.Value;
				}
			}
			finally {
				// Runs on success and on failure; the state check skips Close when the connection
				// never reached Open, for example when Open itself threw.
				if (myConnection.State == ConnectionState.Open) {
					myConnection.Close();
				}
				// Both objects are created and disposed inside Execute, so callers never see or
				// reuse them.
				myConnection.Dispose();
				myCmd.Dispose();
			}
		}
		
		/// <summary>
		/// Returns the SQL that was executed.
		/// </summary>
		/// <returns>The SQL that was executed.</returns>
		public override string ToString() {
			// Produces a positional exec line, so the argument order here must match the
			// procedure's declared parameter order, unlike Execute, which binds by name. set
			// dateformat mdy makes the server read the quoted date in the month/day/year layout
			// written below.
			StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_DeviceByDNIS]");
			// Reading Value on a null SqlDateTime throws SqlNullValueException, so this line needs
			// PIn_MidnightStartDate to hold a date. The invariant culture keeps the separators
			// fixed whatever culture the machine uses.
			sb.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// Integer inputs are written unquoted through SqlInt32's own ToString: PIn_FKDayOfWeek
			// = 3 appears as " 3 ,", and a null appears as the text Null, which T-SQL reads as
			// NULL.
			sb.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
			sb.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			// Guids are wrapped in quotes so the server converts the string to a uniqueidentifier.
			sb.Append(string.Format(" '{0}' ,", PIn_FKDevice));
			sb.Append(string.Format(" {0} ,", PIn_FKDeviceType));
			sb.Append(string.Format(" '{0}' ,", PIn_FKDNIS));
			sb.Append(string.Format(" {0} ,", PIn_ACDCount));
			sb.Append(string.Format(" {0} ,", PIn_ACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_TotalTTAnsACD));
			sb.Append(string.Format(" {0} ,", PIn_MaxTTAnswer));
			sb.Append(string.Format(" {0} ,", PIn_ShortAbandonCount));
			sb.Append(string.Format(" {0} ,", PIn_AbandonCount));
			sb.Append(string.Format(" {0} ,", PIn_TotalTTAbandon));
			sb.Append(string.Format(" {0} ,", PIn_MaxTTAbandon));
			sb.Append(string.Format(" {0} ,", PIn_InterflowCount));
			sb.Append(string.Format(" {0} ,", PIn_TotalTTInterflow));
			sb.Append(string.Format(" {0} ,", PIn_MaxTTInterflow));
			sb.Append(string.Format(" {0} ,", PIn_TotalService));
			sb.Append(string.Format(" {0} ,", PIn_RequeueCount));
			sb.Append(string.Format(" {0} ,", PIn_Offered));
			sb.Append(string.Format(" {0} ,", PIn_NonACDCount));
			sb.Append(string.Format(" {0} ,", PIn_NonACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_TotalTTAnsNonACD));
			sb.Append(string.Format(" {0} ,", PIn_NonACDAbandonCount));
			sb.Append(string.Format(" {0} ,", PIn_NonACDTotalTTAbandon));
			// The last argument has no trailing comma, so the text ends as a complete exec
			// statement.
			sb.Append(string.Format(" {0} ", PIn_UnavailableCount));
			return sb.ToString();
		}
		#endregion Execute

		#region Static Methods

		/// <summary>
		/// Assigns every input before running, which raises all Set flags, so a null argument is
		/// sent as a database NULL rather than leaving the parameter with no value. The return code
		/// and row count stay on the internal instance and are not returned to the caller.
		/// </summary>
		public static void Execute(
			string connectionString,
			SqlDateTime midnightStartDate,
			SqlInt32 fKDayOfWeek,
			SqlInt32 fKTimeInterval,
			SqlGuid fKDevice,
			SqlInt32 fKDeviceType,
			SqlGuid fKDNIS,
			SqlInt32 aCDCount,
			SqlInt32 aCDDuration,
			SqlInt32 totalTTAnsACD,
			SqlInt32 maxTTAnswer,
			SqlInt32 shortAbandonCount,
			SqlInt32 abandonCount,
			SqlInt32 totalTTAbandon,
			SqlInt32 maxTTAbandon,
			SqlInt32 interflowCount,
			SqlInt32 totalTTInterflow,
			SqlInt32 maxTTInterflow,
			SqlInt32 totalService,
			SqlInt32 requeueCount,
			SqlInt32 offered,
			SqlInt32 nonACDCount,
			SqlInt32 nonACDDuration,
			SqlInt32 totalTTAnsNonACD,
			SqlInt32 nonACDAbandonCount,
			SqlInt32 nonACDTotalTTAbandon,
			SqlInt32 unavailableCount) {

			// The parameterless constructor still calls ConnectionUtilty.GetConnectionString, and
			// the next line then overwrites that result with connectionString.
			Cmd_proc_InsertUpdateData_DeviceByDNIS cmdObj = new Cmd_proc_InsertUpdateData_DeviceByDNIS();
			cmdObj.ConnectionString = connectionString;
			cmdObj.PIn_MidnightStartDate = midnightStartDate;
			cmdObj.PIn_FKDayOfWeek = fKDayOfWeek;
			cmdObj.PIn_FKTimeInterval = fKTimeInterval;
			cmdObj.PIn_FKDevice = fKDevice;
			cmdObj.PIn_FKDeviceType = fKDeviceType;
			cmdObj.PIn_FKDNIS = fKDNIS;
			cmdObj.PIn_ACDCount = aCDCount;
			cmdObj.PIn_ACDDuration = aCDDuration;
			cmdObj.PIn_TotalTTAnsACD = totalTTAnsACD;
			cmdObj.PIn_MaxTTAnswer = maxTTAnswer;
			cmdObj.PIn_ShortAbandonCount = shortAbandonCount;
			cmdObj.PIn_AbandonCount = abandonCount;
			cmdObj.PIn_TotalTTAbandon = totalTTAbandon;
			cmdObj.PIn_MaxTTAbandon = maxTTAbandon;
			cmdObj.PIn_InterflowCount = interflowCount;
			cmdObj.PIn_TotalTTInterflow = totalTTInterflow;
			cmdObj.PIn_MaxTTInterflow = maxTTInterflow;
			cmdObj.PIn_TotalService = totalService;
			cmdObj.PIn_RequeueCount = requeueCount;
			cmdObj.PIn_Offered = offered;
			cmdObj.PIn_NonACDCount = nonACDCount;
			cmdObj.PIn_NonACDDuration = nonACDDuration;
			cmdObj.PIn_TotalTTAnsNonACD = totalTTAnsNonACD;
			cmdObj.PIn_NonACDAbandonCount = nonACDAbandonCount;
			cmdObj.PIn_NonACDTotalTTAbandon = nonACDTotalTTAbandon;
			cmdObj.PIn_UnavailableCount = unavailableCount;

			// Any exception from the instance Execute passes straight out of this method.
			cmdObj.Execute();
		}

		#endregion Static Methods
	}
	#endregion Cmd_proc_InsertUpdateData_DeviceByDNIS
}
