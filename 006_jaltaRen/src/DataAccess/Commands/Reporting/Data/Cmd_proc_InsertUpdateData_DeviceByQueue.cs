/*
 * Runs the stored procedure [dbo].[proc_InsertUpdateData_DeviceByQueue] with twenty input values:
 * a start date, day-of-week and time-interval keys, device, device-type and queue keys, and
 * fourteen integer counters and totals. The caller first sets the PIn_ properties. Execute then
 * builds one named SqlParameter per property, runs the procedure on a new connection, and records
 * the return value and row count on the instance. A setter flag per property lets Execute tell an
 * unset input from one set to Null. The static Execute fills every property and runs in one call,
 * and ToString renders the call as T-SQL text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	public class Cmd_proc_InsertUpdateData_DeviceByQueue
	{
		#region Private Fields
		/// <summary>
		/// Initialised to 0 and overwritten only when the procedure returns a non-null value, so a
		/// reused instance can still show an earlier call's result.
		/// </summary>
		protected int _returnValue;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 until Execute runs. ExecuteNonQuery can also return -1 when the server reports no row
		/// count.
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// Every input starts as its type's Null, so an untouched property reads as Null through
		/// its getter.
		/// </summary>
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected SqlGuid _fKQueue = SqlGuid.Null;
		protected SqlInt32 _aCDCount = SqlInt32.Null;
		protected SqlInt32 _aCDDuration = SqlInt32.Null;
		protected SqlInt32 _totalTTAnsACD = SqlInt32.Null;
		protected SqlInt32 _maxTTAnswer = SqlInt32.Null;
		protected SqlInt32 _shortAbandonCount = SqlInt32.Null;
		protected SqlInt32 _abandonCount = SqlInt32.Null;
		protected SqlInt32 _totalTTAbandon = SqlInt32.Null;
		protected SqlInt32 _maxTTAbandon = SqlInt32.Null;
		protected SqlInt32 _interflowCount = SqlInt32.Null;
		protected SqlInt32 _totalTTInterflow = SqlInt32.Null;
		protected SqlInt32 _maxTTInterflow = SqlInt32.Null;
		protected SqlInt32 _totalService = SqlInt32.Null;
		protected SqlInt32 _requeueCount = SqlInt32.Null;
		protected SqlInt32 _offered = SqlInt32.Null;

		/// <summary>
		/// One flag per input, false until the matching setter runs. Execute sends a value when
		/// either the flag is true or the field is non-null.
		/// </summary>
		protected bool _midnightStartDateSet = false;
		protected bool _fKDayOfWeekSet = false;
		protected bool _fKTimeIntervalSet = false;
		protected bool _fKDeviceSet = false;
		protected bool _fKDeviceTypeSet = false;
		protected bool _fKQueueSet = false;
		protected bool _aCDCountSet = false;
		protected bool _aCDDurationSet = false;
		protected bool _totalTTAnsACDSet = false;
		protected bool _maxTTAnswerSet = false;
		protected bool _shortAbandonCountSet = false;
		protected bool _abandonCountSet = false;
		protected bool _totalTTAbandonSet = false;
		protected bool _maxTTAbandonSet = false;
		protected bool _interflowCountSet = false;
		protected bool _totalTTInterflowSet = false;
		protected bool _maxTTInterflowSet = false;
		protected bool _totalServiceSet = false;
		protected bool _requeueCountSet = false;
		protected bool _offeredSet = false;
		#endregion Private Fields

		#region Constructors
		/// <summary>
		/// Chains to the string constructor with the value from
		/// ConnectionUtilty.GetConnectionString. Set ConnectionString afterwards to target another
		/// database.
		/// </summary>
		public Cmd_proc_InsertUpdateData_DeviceByQueue()
			: this(ConnectionUtilty.GetConnectionString())
		{ }
		public Cmd_proc_InsertUpdateData_DeviceByQueue(string connectionString)
		{
			ConnectionString = connectionString;
		}
		#endregion Constructors
		#region Public Methods
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		/// <summary>
		/// Every setter follows this pattern: store the value, then mark it set. Assigning
		/// SqlDateTime.Null therefore still counts as set and sends SQL NULL.
		/// </summary>
		public SqlDateTime PIn_MidnightStartDate
		{
			get { return _midnightStartDate; }
			set
			{
				_midnightStartDate = value;
				_midnightStartDateSet = true;
			}
		}
		public SqlInt32 PIn_FKDayOfWeek
		{
			get { return _fKDayOfWeek; }
			set
			{
				_fKDayOfWeek = value;
				_fKDayOfWeekSet = true;
			}
		}
		public SqlInt32 PIn_FKTimeInterval
		{
			get { return _fKTimeInterval; }
			set
			{
				_fKTimeInterval = value;
				_fKTimeIntervalSet = true;
			}
		}
		public SqlGuid PIn_FKDevice
		{
			get { return _fKDevice; }
			set
			{
				_fKDevice = value;
				_fKDeviceSet = true;
			}
		}
		public SqlInt32 PIn_FKDeviceType
		{
			get { return _fKDeviceType; }
			set
			{
				_fKDeviceType = value;
				_fKDeviceTypeSet = true;
			}
		}
		public SqlGuid PIn_FKQueue
		{
			get { return _fKQueue; }
			set
			{
				_fKQueue = value;
				_fKQueueSet = true;
			}
		}
		public SqlInt32 PIn_ACDCount
		{
			get { return _aCDCount; }
			set
			{
				_aCDCount = value;
				_aCDCountSet = true;
			}
		}
		public SqlInt32 PIn_ACDDuration
		{
			get { return _aCDDuration; }
			set
			{
				_aCDDuration = value;
				_aCDDurationSet = true;
			}
		}
		public SqlInt32 PIn_TotalTTAnsACD
		{
			get { return _totalTTAnsACD; }
			set
			{
				_totalTTAnsACD = value;
				_totalTTAnsACDSet = true;
			}
		}
		public SqlInt32 PIn_MaxTTAnswer
		{
			get { return _maxTTAnswer; }
			set
			{
				_maxTTAnswer = value;
				_maxTTAnswerSet = true;
			}
		}
		public SqlInt32 PIn_ShortAbandonCount
		{
			get { return _shortAbandonCount; }
			set
			{
				_shortAbandonCount = value;
				_shortAbandonCountSet = true;
			}
		}
		public SqlInt32 PIn_AbandonCount
		{
			get { return _abandonCount; }
			set
			{
				_abandonCount = value;
				_abandonCountSet = true;
			}
		}
		public SqlInt32 PIn_TotalTTAbandon
		{
			get { return _totalTTAbandon; }
			set
			{
				_totalTTAbandon = value;
				_totalTTAbandonSet = true;
			}
		}
		public SqlInt32 PIn_MaxTTAbandon
		{
			get { return _maxTTAbandon; }
			set
			{
				_maxTTAbandon = value;
				_maxTTAbandonSet = true;
			}
		}
		public SqlInt32 PIn_InterflowCount
		{
			get { return _interflowCount; }
			set
			{
				_interflowCount = value;
				_interflowCountSet = true;
			}
		}
		public SqlInt32 PIn_TotalTTInterflow
		{
			get { return _totalTTInterflow; }
			set
			{
				_totalTTInterflow = value;
				_totalTTInterflowSet = true;
			}
		}
		public SqlInt32 PIn_MaxTTInterflow
		{
			get { return _maxTTInterflow; }
			set
			{
				_maxTTInterflow = value;
				_maxTTInterflowSet = true;
			}
		}
		public SqlInt32 PIn_TotalService
		{
			get { return _totalService; }
			set
			{
				_totalService = value;
				_totalServiceSet = true;
			}
		}
		public SqlInt32 PIn_RequeueCount
		{
			get { return _requeueCount; }
			set
			{
				_requeueCount = value;
				_requeueCountSet = true;
			}
		}
		public SqlInt32 PIn_Offered
		{
			get { return _offered; }
			set
			{
				_offered = value;
				_offeredSet = true;
			}
		}

		/// <summary>
		/// Each call creates and disposes its own command and connection, so nothing carries over
		/// between calls except the stored results. Exceptions from Open or ExecuteNonQuery are not
		/// caught. The finally block still closes and disposes.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmdCommand = new SqlCommand();
			SqlConnection cnnConnection = new SqlConnection(ConnectionString);
			
			try
			{
				cmdCommand.Connection = cnnConnection;
				cmdCommand.CommandText = "[dbo].[proc_InsertUpdateData_DeviceByQueue]";
				cmdCommand.CommandType = CommandType.StoredProcedure;

				// A ReturnValue-direction parameter receives the procedure's integer RETURN
				// status. Its name does not bind to a procedure input.
				SqlParameter prmReturnValue = cmdCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
			
				// With CommandType.StoredProcedure, parameters bind by name. The order of these
				// Add calls does not matter, but each name must match the procedure's declaration.
				SqlParameter prmMidnightStartDate = cmdCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				prmMidnightStartDate.Direction = ParameterDirection.Input;
				// If neither condition holds, Value stays null and SqlClient leaves the parameter
				// out, so the procedure's own default applies. If the procedure has no default for
				// that input, the server rejects the call.
				if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
					prmMidnightStartDate.Value = PIn_MidnightStartDate;
				SqlParameter prmFKDayOfWeek = cmdCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
				prmFKDayOfWeek.Direction = ParameterDirection.Input;
				if (_fKDayOfWeekSet || !PIn_FKDayOfWeek.IsNull)
					prmFKDayOfWeek.Value = PIn_FKDayOfWeek;
				SqlParameter prmFKTimeInterval = cmdCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				prmFKTimeInterval.Direction = ParameterDirection.Input;
				if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
					prmFKTimeInterval.Value = PIn_FKTimeInterval;
				// Device and queue keys are sent as uniqueidentifier. Day of week, time interval
				// and device type are sent as int.
				SqlParameter prmFKDevice = cmdCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prmFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
					prmFKDevice.Value = PIn_FKDevice;
				SqlParameter prmFKDeviceType = cmdCommand.Parameters.Add("@FKDeviceType", SqlDbType.Int);
				prmFKDeviceType.Direction = ParameterDirection.Input;
				if (_fKDeviceTypeSet || !PIn_FKDeviceType.IsNull)
					prmFKDeviceType.Value = PIn_FKDeviceType;
				SqlParameter prmFKQueue = cmdCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
				prmFKQueue.Direction = ParameterDirection.Input;
				if (_fKQueueSet || !PIn_FKQueue.IsNull)
					prmFKQueue.Value = PIn_FKQueue;
				// The fourteen counters from here down are all sent as int inputs with the same
				// set-or-non-null rule. Example: with only PIn_ACDCount = 12 and PIn_Offered = 15
				// set, the call carries those two plus whatever other fields are non-null.
				SqlParameter prmACDCount = cmdCommand.Parameters.Add("@ACDCount", SqlDbType.Int);
				prmACDCount.Direction = ParameterDirection.Input;
				if (_aCDCountSet || !PIn_ACDCount.IsNull)
					prmACDCount.Value = PIn_ACDCount;
				SqlParameter prmACDDuration = cmdCommand.Parameters.Add("@ACDDuration", SqlDbType.Int);
				prmACDDuration.Direction = ParameterDirection.Input;
				if (_aCDDurationSet || !PIn_ACDDuration.IsNull)
					prmACDDuration.Value = PIn_ACDDuration;
				SqlParameter prmTotalTTAnsACD = cmdCommand.Parameters.Add("@TotalTTAnsACD", SqlDbType.Int);
				prmTotalTTAnsACD.Direction = ParameterDirection.Input;
				if (_totalTTAnsACDSet || !PIn_TotalTTAnsACD.IsNull)
					prmTotalTTAnsACD.Value = PIn_TotalTTAnsACD;
				SqlParameter prmMaxTTAnswer = cmdCommand.Parameters.Add("@MaxTTAnswer", SqlDbType.Int);
				prmMaxTTAnswer.Direction = ParameterDirection.Input;
				if (_maxTTAnswerSet || !PIn_MaxTTAnswer.IsNull)
					prmMaxTTAnswer.Value = PIn_MaxTTAnswer;
				SqlParameter prmShortAbandonCount = cmdCommand.Parameters.Add("@ShortAbandonCount", SqlDbType.Int);
				prmShortAbandonCount.Direction = ParameterDirection.Input;
				if (_shortAbandonCountSet || !PIn_ShortAbandonCount.IsNull)
					prmShortAbandonCount.Value = PIn_ShortAbandonCount;
				SqlParameter prmAbandonCount = cmdCommand.Parameters.Add("@AbandonCount", SqlDbType.Int);
				prmAbandonCount.Direction = ParameterDirection.Input;
				if (_abandonCountSet || !PIn_AbandonCount.IsNull)
					prmAbandonCount.Value = PIn_AbandonCount;
				SqlParameter prmTotalTTAbandon = cmdCommand.Parameters.Add("@TotalTTAbandon", SqlDbType.Int);
				prmTotalTTAbandon.Direction = ParameterDirection.Input;
				if (_totalTTAbandonSet || !PIn_TotalTTAbandon.IsNull)
					prmTotalTTAbandon.Value = PIn_TotalTTAbandon;
				SqlParameter prmMaxTTAbandon = cmdCommand.Parameters.Add("@MaxTTAbandon", SqlDbType.Int);
				prmMaxTTAbandon.Direction = ParameterDirection.Input;
				if (_maxTTAbandonSet || !PIn_MaxTTAbandon.IsNull)
					prmMaxTTAbandon.Value = PIn_MaxTTAbandon;
				SqlParameter prmInterflowCount = cmdCommand.Parameters.Add("@InterflowCount", SqlDbType.Int);
				prmInterflowCount.Direction = ParameterDirection.Input;
				if (_interflowCountSet || !PIn_InterflowCount.IsNull)
					prmInterflowCount.Value = PIn_InterflowCount;
				SqlParameter prmTotalTTInterflow = cmdCommand.Parameters.Add("@TotalTTInterflow", SqlDbType.Int);
				prmTotalTTInterflow.Direction = ParameterDirection.Input;
				if (_totalTTInterflowSet || !PIn_TotalTTInterflow.IsNull)
					prmTotalTTInterflow.Value = PIn_TotalTTInterflow;
				SqlParameter prmMaxTTInterflow = cmdCommand.Parameters.Add("@MaxTTInterflow", SqlDbType.Int);
				prmMaxTTInterflow.Direction = ParameterDirection.Input;
				if (_maxTTInterflowSet || !PIn_MaxTTInterflow.IsNull)
					prmMaxTTInterflow.Value = PIn_MaxTTInterflow;
				SqlParameter prmTotalService = cmdCommand.Parameters.Add("@TotalService", SqlDbType.Int);
				prmTotalService.Direction = ParameterDirection.Input;
				if (_totalServiceSet || !PIn_TotalService.IsNull)
					prmTotalService.Value = PIn_TotalService;
				SqlParameter prmRequeueCount = cmdCommand.Parameters.Add("@RequeueCount", SqlDbType.Int);
				prmRequeueCount.Direction = ParameterDirection.Input;
				if (_requeueCountSet || !PIn_RequeueCount.IsNull)
					prmRequeueCount.Value = PIn_RequeueCount;
				// Last input. Adding a procedure parameter needs a field, flag, property, a block
				// here, a ToString line and a static Execute argument.
				SqlParameter prmOffered = cmdCommand.Parameters.Add("@Offered", SqlDbType.Int);
				prmOffered.Direction = ParameterDirection.Input;
				if (_offeredSet || !PIn_Offered.IsNull)
					prmOffered.Value = PIn_Offered;


				// The connection opens only after all parameters are built, so it is held just for
				// the call.
				cnnConnection.Open();
				
				// The procedure must finish before the return parameter below holds a value.
				_recordsAffected = cmdCommand.ExecuteNonQuery();

				// Guards the int cast against a missing or DBNull return status.
				if (prmReturnValue.Value != null && prmReturnValue.Value != System.DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;

			}
			finally
			{
				// Open may have thrown, so Close is skipped unless the state is Open. Both objects
				// are disposed either way.
				if (cnnConnection.State == System.Data.ConnectionState.Open)
					cnnConnection.Close();
				cnnConnection.Dispose();
				cmdCommand.Dispose();
			}
		}
		#endregion Public Methods

		#region To String
		/// <summary>
		/// Builds display text from the current property values. It does not use Execute's
		/// parameters and does not run anything.
		/// </summary>
		public override string ToString()
		{
			// The mdy setting pairs with the MM/dd/yyyy HH:mm:ss date text, so the server reads
			// month, then day.
			System.Text.StringBuilder ret = new System.Text.StringBuilder("set dateformat mdy;");
			ret.Append("exec [dbo].[proc_InsertUpdateData_DeviceByQueue]");

			// Reads MidnightStartDate.Value, so that property must be non-null before ToString is
			// called. InvariantCulture keeps the separators and digits the same on every machine.
			ret.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			ret.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
			ret.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			// GUID keys are wrapped in quotes, while integer values such as ACDCount 12 are
			// written bare as " 12 ,".
			ret.Append(string.Format(" '{0}' ,", PIn_FKDevice));
			ret.Append(string.Format(" {0} ,", PIn_FKDeviceType));
			ret.Append(string.Format(" '{0}' ,", PIn_FKQueue));
			ret.Append(string.Format(" {0} ,", PIn_ACDCount));
			ret.Append(string.Format(" {0} ,", PIn_ACDDuration));
			ret.Append(string.Format(" {0} ,", PIn_TotalTTAnsACD));
			ret.Append(string.Format(" {0} ,", PIn_MaxTTAnswer));
			ret.Append(string.Format(" {0} ,", PIn_ShortAbandonCount));
			ret.Append(string.Format(" {0} ,", PIn_AbandonCount));
			ret.Append(string.Format(" {0} ,", PIn_TotalTTAbandon));
			ret.Append(string.Format(" {0} ,", PIn_MaxTTAbandon));
			ret.Append(string.Format(" {0} ,", PIn_InterflowCount));
			ret.Append(string.Format(" {0} ,", PIn_TotalTTInterflow));
			ret.Append(string.Format(" {0} ,", PIn_MaxTTInterflow));
			ret.Append(string.Format(" {0} ,", PIn_TotalService));
			ret.Append(string.Format(" {0} ,", PIn_RequeueCount));
			// The last argument has no trailing comma, so the text ends in a complete exec
			// argument list.
			ret.Append(string.Format(" {0} ", PIn_Offered));

			return ret.ToString();
		}
		#endregion To String

		#region Static Methods

		/// <summary>
		/// Arguments follow the same order as the parameter blocks in Execute. Each one is sent
		/// even when Null, because every setter is called.
		/// </summary>
		public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlInt32 fKDayOfWeek, SqlInt32 fKTimeInterval, SqlGuid fKDevice, SqlInt32 fKDeviceType, SqlGuid fKQueue, SqlInt32 aCDCount, SqlInt32 aCDDuration, SqlInt32 totalTTAnsACD, SqlInt32 maxTTAnswer, SqlInt32 shortAbandonCount, SqlInt32 abandonCount, SqlInt32 totalTTAbandon, SqlInt32 maxTTAbandon, SqlInt32 interflowCount, SqlInt32 totalTTInterflow, SqlInt32 maxTTInterflow, SqlInt32 totalService, SqlInt32 requeueCount, SqlInt32 offered)
		{
			// The default constructor first reads ConnectionUtilty.GetConnectionString. The next
			// line replaces that value with the argument.
			Cmd_proc_InsertUpdateData_DeviceByQueue cmdCommand = new Cmd_proc_InsertUpdateData_DeviceByQueue();
			cmdCommand.ConnectionString = connectionString;
			cmdCommand.PIn_MidnightStartDate = midnightStartDate;
			cmdCommand.PIn_FKDayOfWeek = fKDayOfWeek;
			cmdCommand.PIn_FKTimeInterval = fKTimeInterval;
			cmdCommand.PIn_FKDevice = fKDevice;
			cmdCommand.PIn_FKDeviceType = fKDeviceType;
			cmdCommand.PIn_FKQueue = fKQueue;
			cmdCommand.PIn_ACDCount = aCDCount;
			cmdCommand.PIn_ACDDuration = aCDDuration;
			cmdCommand.PIn_TotalTTAnsACD = totalTTAnsACD;
			cmdCommand.PIn_MaxTTAnswer = maxTTAnswer;
			cmdCommand.PIn_ShortAbandonCount = shortAbandonCount;
			cmdCommand.PIn_AbandonCount = abandonCount;
			cmdCommand.PIn_TotalTTAbandon = totalTTAbandon;
			cmdCommand.PIn_MaxTTAbandon = maxTTAbandon;
			cmdCommand.PIn_InterflowCount = interflowCount;
			cmdCommand.PIn_TotalTTInterflow = totalTTInterflow;
			cmdCommand.PIn_MaxTTInterflow = maxTTInterflow;
			cmdCommand.PIn_TotalService = totalService;
			cmdCommand.PIn_RequeueCount = requeueCount;
			cmdCommand.PIn_Offered = offered;

			// ReturnValue and RecordsAffected are set on this local instance and are not returned,
			// so callers who need them must use an instance and the instance Execute.
			cmdCommand.Execute();
		}

		#endregion Static Methods
	}
}
