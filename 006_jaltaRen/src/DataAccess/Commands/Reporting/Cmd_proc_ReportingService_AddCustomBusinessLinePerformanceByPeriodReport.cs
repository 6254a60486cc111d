/*
 * Calls one SQL Server stored procedure with fifteen typed inputs and captures its integer return
 * status and affected-row count. Callers set the PIn_ properties on an instance, call Execute,
 * then read ReturnValue and RecordsAffected. Each property setter also raises a private flag, and
 * Execute uses that flag to choose between sending the value (even a Null) and leaving the
 * parameter for the procedure's default. Every call opens and releases its own connection. Because
 * the instance keeps its inputs and results between calls, it should not be shared across threads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	public class Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport
	{
		/// <summary>
		/// Chains to the string constructor with the value from
		/// ConnectionUtilty.GetConnectionString(). The static Execute goes through here and then
		/// overwrites ConnectionString in its initializer.
		/// </summary>
		public Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		#region Constructor & Dispoer Functionality
		
		/// <summary>
		/// Not validated when assigned. A bad value shows up only as an exception when Execute
		/// creates or opens the SqlConnection.
		/// </summary>
		protected string    _connectionString = String.Empty;
		/// <summary>
		/// Replaced only when the procedure's status comes back non-null, so an instance reused
		/// across calls can still show an earlier call's status.
		/// </summary>
		protected int       _returnValue = 0;
		/// <summary>
		/// -1 until a call completes on this instance. A call that throws leaves it as it was.
		/// </summary>
		protected int       _recordsAffected = -1;
		
		public Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport(string connectionString)
		{
			this.ConnectionString = connectionString;
		}
		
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
		
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}
		
				public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		#endregion

		#region Procedure Parameters
			
		/// <summary>
		/// The flag turns true on any assignment and never back to false. Example: setting
		/// PIn_StartDate to SqlDateTime.Null sends NULL, while never setting it lets the
		/// procedure's default apply.
		/// </summary>
		protected bool _startDateSet = false;
		protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
		public System.Data.SqlTypes.SqlDateTime PIn_StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}
		
		protected bool _endDateSet = false;
		protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
		public System.Data.SqlTypes.SqlDateTime PIn_EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
		}
		
		/// <summary>
		/// Each day input maps to a bit parameter, and SqlBoolean adds Null as a third state beside
		/// true and false.
		/// </summary>
		protected bool _includeDataForMonSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForMon = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForMon
		{
			get
			{
				return _includeDataForMon;
			}
			set
			{
				_includeDataForMon = value;
				_includeDataForMonSet = true;
			}
		}
		
		protected bool _includeDataForTueSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForTue = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForTue
		{
			get
			{
				return _includeDataForTue;
			}
			set
			{
				_includeDataForTue = value;
				_includeDataForTueSet = true;
			}
		}
		
		protected bool _includeDataForWedSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForWed = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForWed
		{
			get
			{
				return _includeDataForWed;
			}
			set
			{
				_includeDataForWed = value;
				_includeDataForWedSet = true;
			}
		}
		
		protected bool _includeDataForThuSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForThu = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForThu
		{
			get
			{
				return _includeDataForThu;
			}
			set
			{
				_includeDataForThu = value;
				_includeDataForThuSet = true;
			}
		}
		
		protected bool _includeDataForFriSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForFri = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForFri
		{
			get
			{
				return _includeDataForFri;
			}
			set
			{
				_includeDataForFri = value;
				_includeDataForFriSet = true;
			}
		}
		
		protected bool _includeDataForSatSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForSat = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSat
		{
			get
			{
				return _includeDataForSat;
			}
			set
			{
				_includeDataForSat = value;
				_includeDataForSatSet = true;
			}
		}
		
		protected bool _includeDataForSunSet = false;
		protected System.Data.SqlTypes.SqlBoolean _includeDataForSun = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSun
		{
			get
			{
				return _includeDataForSun;
			}
			set
			{
				_includeDataForSun = value;
				_includeDataForSunSet = true;
			}
		}
		
		protected bool _fKQueueSet = false;
		protected System.Data.SqlTypes.SqlGuid _fKQueue = System.Data.SqlTypes.SqlGuid.Null;
		public System.Data.SqlTypes.SqlGuid PIn_FKQueue
		{
			get
			{
				return _fKQueue;
			}
			set
			{
				_fKQueue = value;
				_fKQueueSet = true;
			}
		}
		
		/// <summary>
		/// Both GUID inputs use SqlGuid, so a missing value can be passed as SqlGuid.Null rather
		/// than needing a separate marker.
		/// </summary>
		protected bool _fKAgentGroupSet = false;
		protected System.Data.SqlTypes.SqlGuid _fKAgentGroup = System.Data.SqlTypes.SqlGuid.Null;
		public System.Data.SqlTypes.SqlGuid PIn_FKAgentGroup
		{
			get
			{
				return _fKAgentGroup;
			}
			set
			{
				_fKAgentGroup = value;
				_fKAgentGroupSet = true;
			}
		}
		
		/// <summary>
		/// The business-day inputs are sent as SQL int exactly as assigned; no bounds or ordering
		/// between start and end are checked here.
		/// </summary>
		protected bool _fKInterval_StartBusinessDaySet = false;
		protected System.Data.SqlTypes.SqlInt32 _fKInterval_StartBusinessDay = System.Data.SqlTypes.SqlInt32.Null;
		public System.Data.SqlTypes.SqlInt32 PIn_FKInterval_StartBusinessDay
		{
			get
			{
				return _fKInterval_StartBusinessDay;
			}
			set
			{
				_fKInterval_StartBusinessDay = value;
				_fKInterval_StartBusinessDaySet = true;
			}
		}
		
		protected bool _fKInterval_EndBusinessDaySet = false;
		protected System.Data.SqlTypes.SqlInt32 _fKInterval_EndBusinessDay = System.Data.SqlTypes.SqlInt32.Null;
		public System.Data.SqlTypes.SqlInt32 PIn_FKInterval_EndBusinessDay
		{
			get
			{
				return _fKInterval_EndBusinessDay;
			}
			set
			{
				_fKInterval_EndBusinessDay = value;
				_fKInterval_EndBusinessDaySet = true;
			}
		}
		
		protected bool _fKReportPeriodIntervalSet = false;
		protected System.Data.SqlTypes.SqlInt32 _fKReportPeriodInterval = System.Data.SqlTypes.SqlInt32.Null;
		public System.Data.SqlTypes.SqlInt32 PIn_FKReportPeriodInterval
		{
			get
			{
				return _fKReportPeriodInterval;
			}
			set
			{
				_fKReportPeriodInterval = value;
				_fKReportPeriodIntervalSet = true;
			}
		}
		
		protected bool _fKBaseReportSet = false;
		protected System.Data.SqlTypes.SqlGuid _fKBaseReport = System.Data.SqlTypes.SqlGuid.Null;
		public System.Data.SqlTypes.SqlGuid PIn_FKBaseReport
		{
			get
			{
				return _fKBaseReport;
			}
			set
			{
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
		}

		#endregion
		
		#region Public Overrideable Methods
		
		/// <summary>
		/// Executes the stored procedure <c>dbo.proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport</c> using a valid connection.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand sqlComm = new SqlCommand();
			// Connection and command are created per call and released in the finally block below,
			// so the instance never holds an open connection.
			SqlConnection sqlConn = new SqlConnection(this.ConnectionString);
			try
			{
				sqlComm.Connection = sqlConn;
				sqlComm.CommandText = "[dbo].[proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport]";
				sqlComm.CommandType = CommandType.StoredProcedure;
				
				// Receives the procedure's RETURN status after ExecuteNonQuery completes.
				SqlParameter retValParam = sqlComm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retValParam.Direction = ParameterDirection.ReturnValue;
				
				// The name has to match the procedure's parameter name, since stored-procedure
				// arguments are bound by name.
				SqlParameter oStartDate = sqlComm.Parameters.Add("@StartDate", SqlDbType.DateTime);
				oStartDate.Direction = ParameterDirection.Input;
				// Skipping the assignment leaves Value null, which SqlClient sends as DEFAULT. If
				// the procedure declares no default for that parameter, the call fails instead.
				// The IsNull test only has an effect when the protected field was given a non-null
				// value without the setter.
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					oStartDate.Value = PIn_StartDate; 
				}
				SqlParameter oEndDate = sqlComm.Parameters.Add("@EndDate", SqlDbType.DateTime);
				oEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					oEndDate.Value = PIn_EndDate; 
				}
				SqlParameter oIncludeDataForMon = sqlComm.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				oIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					oIncludeDataForMon.Value = PIn_IncludeDataForMon; 
				}
				SqlParameter oIncludeDataForTue = sqlComm.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				oIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					oIncludeDataForTue.Value = PIn_IncludeDataForTue; 
				}
				SqlParameter oIncludeDataForWed = sqlComm.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				oIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					oIncludeDataForWed.Value = PIn_IncludeDataForWed; 
				}
				SqlParameter oIncludeDataForThu = sqlComm.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				oIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					oIncludeDataForThu.Value = PIn_IncludeDataForThu; 
				}
				SqlParameter oIncludeDataForFri = sqlComm.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				oIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					oIncludeDataForFri.Value = PIn_IncludeDataForFri; 
				}
				SqlParameter oIncludeDataForSat = sqlComm.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				oIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					oIncludeDataForSat.Value = PIn_IncludeDataForSat; 
				}
				SqlParameter oIncludeDataForSun = sqlComm.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				oIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					oIncludeDataForSun.Value = PIn_IncludeDataForSun; 
				}
				SqlParameter oFKQueue = sqlComm.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
				oFKQueue.Direction = ParameterDirection.Input;
				if (_fKQueueSet || !PIn_FKQueue.IsNull)
				{
					oFKQueue.Value = PIn_FKQueue; 
				}
				SqlParameter oFKAgentGroup = sqlComm.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier);
				oFKAgentGroup.Direction = ParameterDirection.Input;
				if (_fKAgentGroupSet || !PIn_FKAgentGroup.IsNull)
				{
					oFKAgentGroup.Value = PIn_FKAgentGroup; 
				}
				SqlParameter oFKInterval_StartBusinessDay = sqlComm.Parameters.Add("@FKInterval_StartBusinessDay", SqlDbType.Int);
				oFKInterval_StartBusinessDay.Direction = ParameterDirection.Input;
				if (_fKInterval_StartBusinessDaySet || !PIn_FKInterval_StartBusinessDay.IsNull)
				{
					oFKInterval_StartBusinessDay.Value = PIn_FKInterval_StartBusinessDay; 
				}
				SqlParameter oFKInterval_EndBusinessDay = sqlComm.Parameters.Add("@FKInterval_EndBusinessDay", SqlDbType.Int);
				oFKInterval_EndBusinessDay.Direction = ParameterDirection.Input;
				if (_fKInterval_EndBusinessDaySet || !PIn_FKInterval_EndBusinessDay.IsNull)
				{
					oFKInterval_EndBusinessDay.Value = PIn_FKInterval_EndBusinessDay; 
				}
				SqlParameter oFKReportPeriodInterval = sqlComm.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				oFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					oFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval; 
				}
				SqlParameter oFKBaseReport = sqlComm.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				oFKBaseReport.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
				{
					oFKBaseReport.Value = PIn_FKBaseReport; 
				}
				// Opened only after all fifteen inputs are bound.
				sqlConn.Open();
				
				// The count is rows affected by the procedure's statements, or -1 when row counts
				// are suppressed, so -1 is a possible result even on success.
				_recordsAffected = sqlComm.ExecuteNonQuery();
				
				// An empty return slot leaves the previous status in place; otherwise the value is
				// unboxed as int to match the Int parameter type.
				if ((retValParam.Value != null) && (retValParam.Value != DBNull.Value))
				{
					_returnValue = (int)retValParam.Value;
				}
			}
			finally
			{
				// If Open threw, the state is not Open and Close is skipped. Both objects are
				// disposed regardless, and the original exception still reaches the caller.
				if (sqlConn.State == ConnectionState.Open)
				{
					sqlConn.Close();
				}
				sqlConn.Dispose();
				sqlComm.Dispose();
			}
		}
		
		/// <summary>
		/// Because every argument is assigned through its setter, all flags become true and each
		/// argument is sent, Nulls included, so no procedure default is ever used on this path. The
		/// row count and status stay on a discarded instance and cannot be read by the caller.
		/// </summary>
		public static void Execute(string connectionString,System.Data.SqlTypes.SqlDateTime startDate,System.Data.SqlTypes.SqlDateTime endDate,System.Data.SqlTypes.SqlBoolean includeDataForMon,System.Data.SqlTypes.SqlBoolean includeDataForTue,System.Data.SqlTypes.SqlBoolean includeDataForWed,System.Data.SqlTypes.SqlBoolean includeDataForThu,System.Data.SqlTypes.SqlBoolean includeDataForFri,System.Data.SqlTypes.SqlBoolean includeDataForSat,System.Data.SqlTypes.SqlBoolean includeDataForSun,System.Data.SqlTypes.SqlGuid fKQueue,System.Data.SqlTypes.SqlGuid fKAgentGroup,System.Data.SqlTypes.SqlInt32 fKInterval_StartBusinessDay,System.Data.SqlTypes.SqlInt32 fKInterval_EndBusinessDay,System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval,System.Data.SqlTypes.SqlGuid fKBaseReport)
		{
			var prc = new Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByPeriodReport(){ ConnectionString = connectionString, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKQueue = fKQueue, PIn_FKAgentGroup = fKAgentGroup, PIn_FKInterval_StartBusinessDay = fKInterval_StartBusinessDay, PIn_FKInterval_EndBusinessDay = fKInterval_EndBusinessDay, PIn_FKReportPeriodInterval = fKReportPeriodInterval, PIn_FKBaseReport = fKBaseReport};
			prc.Execute();
		}
		
		#endregion
	}
}
