/*
 * Runs one SQL Server stored procedure that takes fifteen typed inputs and returns only an integer
 * status. Each input is a SqlTypes property paired with a flag that records whether its setter has
 * run. Execute reads each pair to decide between sending the held value and leaving the parameter
 * unassigned, so that the procedure's own default applies. Execute opens a new connection for each
 * call, runs the procedure as a non-query, and stores the row count and return status on the
 * instance. It releases the connection and command in a finally block. The static overload builds
 * a throwaway instance, assigns every input through its setter and runs it once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Wraps the stored procedure dbo.proc_ReportingService_AddCustomBrimeRa4SightReport. Set the
	/// PIn_ properties, call Execute, then read ReturnValue and RecordsAffected. An instance holds
	/// state between calls, so one instance should not be shared across threads.
	/// </summary>
	public class Cmd_proc_ReportingService_AddCustomBrimeRa4SightReport
	{
		/// <summary>
		/// Parameterless construction gets its connection string from
		/// ConnectionUtilty.GetConnectionString() by chaining to the string overload. The static
		/// Execute uses this constructor and then replaces the string through its object
		/// initializer.
		/// </summary>
		public Cmd_proc_ReportingService_AddCustomBrimeRa4SightReport() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		#region Constructor & Dispoer Functionality
		
		/// <summary>
		/// Holds whatever the constructor or setter was given, and nothing here checks it. An empty
		/// or malformed string only surfaces as an exception when Execute constructs or opens the
		/// SqlConnection.
		/// </summary>
		protected string    _connectionString = String.Empty;
		/// <summary>
		/// Stays 0 until a call returns a non-null status. Execute overwrites it only in that case,
		/// so a later call that yields no status leaves the previous call's value in place.
		/// </summary>
		protected int       _returnValue = 0;
		/// <summary>
		/// -1 until a call on this instance completes. Execute replaces it with the count from
		/// ExecuteNonQuery, and a call that throws leaves the earlier value untouched.
		/// </summary>
		protected int       _recordsAffected = -1;
		
		public Cmd_proc_ReportingService_AddCustomBrimeRa4SightReport(string connectionString)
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
		/// Every input follows this pattern: the flag starts false, and the setter sets it to true
		/// on any assignment, including an assignment of SqlDateTime.Null. That keeps "set to null"
		/// and "never set" distinguishable when Execute binds the parameter. The flag is never
		/// reset, so a second call on the same instance sends everything that was set for the
		/// first.
		/// </summary>
		protected bool _startDateSet = false;
		/// <summary>
		/// SqlDateTime only holds values within the SQL Server datetime range, so an out-of-range
		/// DateTime fails when it is converted for this property, before Execute is reached.
		/// </summary>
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
		/// The seven day-of-week inputs are bit parameters. SqlBoolean lets each be true, false or
		/// Null, and a Null reaches the procedure as a database NULL only when the setter was used.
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
		
		protected bool _overMidnightSet = false;
		protected System.Data.SqlTypes.SqlBoolean _overMidnight = System.Data.SqlTypes.SqlBoolean.Null;
		public System.Data.SqlTypes.SqlBoolean PIn_OverMidnight
		{
			get
			{
				return _overMidnight;
			}
			set
			{
				_overMidnight = value;
				_overMidnightSet = true;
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
		/// The hour inputs are plain SQL int values with no range check on this side, so any Int32
		/// reaches the procedure as given.
		/// </summary>
		protected bool _fKInterval_StartHourSet = false;
		protected System.Data.SqlTypes.SqlInt32 _fKInterval_StartHour = System.Data.SqlTypes.SqlInt32.Null;
		public System.Data.SqlTypes.SqlInt32 PIn_FKInterval_StartHour
		{
			get
			{
				return _fKInterval_StartHour;
			}
			set
			{
				_fKInterval_StartHour = value;
				_fKInterval_StartHourSet = true;
			}
		}
		
		protected bool _fKInterval_EndHourSet = false;
		protected System.Data.SqlTypes.SqlInt32 _fKInterval_EndHour = System.Data.SqlTypes.SqlInt32.Null;
		public System.Data.SqlTypes.SqlInt32 PIn_FKInterval_EndHour
		{
			get
			{
				return _fKInterval_EndHour;
			}
			set
			{
				_fKInterval_EndHour = value;
				_fKInterval_EndHourSet = true;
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
		/// Executes the stored procedure <c>dbo.proc_ReportingService_AddCustomBrimeRa4SightReport</c> using a valid connection.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand sqlComm = new SqlCommand();
			// A new connection is created for every call, so nothing stays open on the instance
			// between calls.
			SqlConnection sqlConn = new SqlConnection(this.ConnectionString);
			try
			{
				sqlComm.Connection = sqlConn;
				sqlComm.CommandText = "[dbo].[proc_ReportingService_AddCustomBrimeRa4SightReport]";
				sqlComm.CommandType = CommandType.StoredProcedure;
				
				// Filled from the procedure's RETURN statement once the call finishes; it carries
				// no input.
				SqlParameter retValParam = sqlComm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retValParam.Direction = ParameterDirection.ReturnValue;
				
				// Each parameter name must match the procedure's own parameter name, because a
				// stored-procedure call binds its arguments by name.
				SqlParameter oStartDate = sqlComm.Parameters.Add("@StartDate", SqlDbType.DateTime);
				oStartDate.Direction = ParameterDirection.Input;
				// The value is assigned when the setter ran or when the field is non-null; the
				// second test only matters if the protected field gets a non-null value without
				// going through the setter. When both tests fail, Value stays null, which
				// SqlClient sends as DEFAULT. The procedure's declared default then applies, or
				// the call fails if it declares none. Example: never touching PIn_StartDate uses
				// that default, while assigning SqlDateTime.Null sends NULL.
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
				SqlParameter oOverMidnight = sqlComm.Parameters.Add("@OverMidnight", SqlDbType.Bit);
				oOverMidnight.Direction = ParameterDirection.Input;
				if (_overMidnightSet || !PIn_OverMidnight.IsNull)
				{
					oOverMidnight.Value = PIn_OverMidnight; 
				}
				SqlParameter oFKQueue = sqlComm.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
				oFKQueue.Direction = ParameterDirection.Input;
				if (_fKQueueSet || !PIn_FKQueue.IsNull)
				{
					oFKQueue.Value = PIn_FKQueue; 
				}
				SqlParameter oFKInterval_StartHour = sqlComm.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int);
				oFKInterval_StartHour.Direction = ParameterDirection.Input;
				if (_fKInterval_StartHourSet || !PIn_FKInterval_StartHour.IsNull)
				{
					oFKInterval_StartHour.Value = PIn_FKInterval_StartHour; 
				}
				SqlParameter oFKInterval_EndHour = sqlComm.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int);
				oFKInterval_EndHour.Direction = ParameterDirection.Input;
				if (_fKInterval_EndHourSet || !PIn_FKInterval_EndHour.IsNull)
				{
					oFKInterval_EndHour.Value = PIn_FKInterval_EndHour; 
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
				// The connection is opened only after every parameter is built, so an error while
				// building them never opens one.
				sqlConn.Open();
				
				// ExecuteNonQuery returns the rows affected by the procedure's statements, or -1
				// when row counts are suppressed. A -1 after a successful call therefore does not
				// by itself mean failure.
				_recordsAffected = sqlComm.ExecuteNonQuery();
				
				// The guard keeps the previous status when the return slot comes back empty.
				// Otherwise the boxed value is unboxed as int, matching the parameter's Int type.
				if ((retValParam.Value != null) && (retValParam.Value != DBNull.Value))
				{
					_returnValue = (int)retValParam.Value;
				}
			}
			finally
			{
				// Open can throw before the state reaches Open, so Close is called only for an
				// open connection. Dispose runs either way, and any exception from opening or
				// executing still propagates to the caller.
				if (sqlConn.State == ConnectionState.Open)
				{
					sqlConn.Close();
				}
				sqlConn.Dispose();
				sqlComm.Dispose();
			}
		}
		
		/// <summary>
		/// Sends all fifteen inputs explicitly: each goes through its setter, so every flag is true
		/// and a Null argument reaches the procedure as NULL, never as the procedure's default. The
		/// instance is discarded afterwards, so its status and row count are not available to the
		/// caller.
		/// </summary>
		public static void Execute(string connectionString,System.Data.SqlTypes.SqlDateTime startDate,System.Data.SqlTypes.SqlDateTime endDate,System.Data.SqlTypes.SqlBoolean includeDataForMon,System.Data.SqlTypes.SqlBoolean includeDataForTue,System.Data.SqlTypes.SqlBoolean includeDataForWed,System.Data.SqlTypes.SqlBoolean includeDataForThu,System.Data.SqlTypes.SqlBoolean includeDataForFri,System.Data.SqlTypes.SqlBoolean includeDataForSat,System.Data.SqlTypes.SqlBoolean includeDataForSun,System.Data.SqlTypes.SqlBoolean overMidnight,System.Data.SqlTypes.SqlGuid fKQueue,System.Data.SqlTypes.SqlInt32 fKInterval_StartHour,System.Data.SqlTypes.SqlInt32 fKInterval_EndHour,System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval,System.Data.SqlTypes.SqlGuid fKBaseReport)
		{
			var prc = new Cmd_proc_ReportingService_AddCustomBrimeRa4SightReport(){ ConnectionString = connectionString, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_OverMidnight = overMidnight, PIn_FKQueue = fKQueue, PIn_FKInterval_StartHour = fKInterval_StartHour, PIn_FKInterval_EndHour = fKInterval_EndHour, PIn_FKReportPeriodInterval = fKReportPeriodInterval, PIn_FKBaseReport = fKBaseReport};
			prc.Execute();
		}
		
		#endregion
	}
}
