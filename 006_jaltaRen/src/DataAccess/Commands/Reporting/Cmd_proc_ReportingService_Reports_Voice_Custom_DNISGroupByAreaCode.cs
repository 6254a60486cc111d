/*
 * Runs one SQL Server stored procedure with thirteen inputs: a device key, a start date, an end
 * date, seven per-weekday flags and three integer interval keys. It returns the results in one of
 * four forms: an open data reader, a new data set, rows added to a caller's data set, or a typed
 * row collection. Callers either set the PIn_ properties on an instance and call an instance
 * method, or call a static overload. Each static overload builds an instance with every input
 * assigned and forwards to the matching instance method. Each instance method creates its own
 * command and connection and binds the same inputs plus the return value, so one instance can be
 * run repeatedly with its properties kept between runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Every execution method reads only the fields below. Property values therefore persist
	/// between runs, and changing one input before calling again reuses all the others.
	/// </summary>
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode
	{
	
		/// <summary>
		/// Stays empty until a constructor assigns it. Both constructors go through the
		/// ConnectionString setter, which stores any value without checking it.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Starts at 0 and is overwritten only when a run finds a non-null return value. After a
		/// run that yields none, it still holds the earlier code.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute stores a count. ExecuteReader
		/// never writes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each input is a value paired with a Set flag. The setter raises the flag, and each
		/// execution method binds the value when the flag is up or the value is non-null. The value
		/// starts as Null and only the setter changes it, together with the flag, so within this
		/// class the flag alone decides. Assigning SqlGuid.Null still binds an explicit database
		/// null, while never assigning the property leaves the parameter's Value unset.
		/// </summary>
		protected bool _fKDeviceSet;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected bool _startDateSet;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _endDateSet;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		/// <summary>
		/// The seven weekday flags are independent of each other and of the date range. Each one is
		/// bound as its own bit parameter, and none is derived here from another input.
		/// </summary>
		protected bool _includeDataForMonSet;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected bool _includeDataForTueSet;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected bool _includeDataForWedSet;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected bool _includeDataForThuSet;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected bool _includeDataForFriSet;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected bool _includeDataForSatSet;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected bool _includeDataForSunSet;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		/// <summary>
		/// The three interval keys are SqlInt32, so a caller can pass a database null instead of a
		/// number. Each is bound as a SQL int.
		/// </summary>
		protected bool _fKHighTimeIntervalSet;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected bool _fKLowTimeIntervalSet;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected bool _fKReportPeriodIntervalSet;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		
		
		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString() once, at
		/// construction. The returned string is stored, so a later change at that source does not
		/// reach an existing instance.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		/// <summary>
		/// Stores the string as given. Nothing is opened or validated until an execution method
		/// builds a SqlConnection from it.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode(string connectionString)
		{
			ConnectionString = connectionString;
		}
		
		/// <summary>
		/// Each execution method reads this when it creates its connection, so a new value takes
		/// effect on the next run.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return this._connectionString;
			}
			
			set
			{
				this._connectionString = value;
			}
		}
		
		/// <summary>
		/// Read-only to callers. Only the execution methods write the underlying field, after the
		/// procedure has run.
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return this._returnValue;
			}
		}
		
		/// <summary>
		/// Meaning depends on the method that ran last. After ExecuteDataSet it is the row count of
		/// the first table in the data set, and after FillDataSet that of the table named tableName.
		/// After Execute it is whatever the reader reports once closed.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>
		/// Like every PIn_ setter, this raises a flag that nothing ever lowers. Once assigned, the
		/// input is bound on every later run of this instance, even after it is set back to
		/// SqlGuid.Null.
		/// </summary>
		public SqlGuid PIn_FKDevice
		{
			set
			{
				_fKDevice = value;
				_fKDeviceSet = true;
			}
			
			get
			{
				return _fKDevice;
			}

		}
					
		/// <summary>
		/// No check relates the start date to the end date on this side. An end before the start is
		/// passed to the procedure unchanged.
		/// </summary>
		public SqlDateTime PIn_StartDate
		{
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
			
			get
			{
				return _startDate;
			}

		}
					
		/// <summary>
		/// The end date is bound independently of the start date. If only one of them was assigned,
		/// only that one carries a value.
		/// </summary>
		public SqlDateTime PIn_EndDate
		{
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
			
			get
			{
				return _endDate;
			}

		}
					
		/// <summary>
		/// SqlBoolean lets a caller send a database null for this day, as well as true or false.
		/// </summary>
		public SqlBoolean PIn_IncludeDataForMon
		{
			set
			{
				_includeDataForMon = value;
				_includeDataForMonSet = true;
			}
			
			get
			{
				return _includeDataForMon;
			}

		}
					
		public SqlBoolean PIn_IncludeDataForTue
		{
			set
			{
				_includeDataForTue = value;
				_includeDataForTueSet = true;
			}
			
			get
			{
				return _includeDataForTue;
			}

		}
					
		public SqlBoolean PIn_IncludeDataForWed
		{
			set
			{
				_includeDataForWed = value;
				_includeDataForWedSet = true;
			}
			
			get
			{
				return _includeDataForWed;
			}

		}
					
		public SqlBoolean PIn_IncludeDataForThu
		{
			set
			{
				_includeDataForThu = value;
				_includeDataForThuSet = true;
			}
			
			get
			{
				return _includeDataForThu;
			}

		}
					
		public SqlBoolean PIn_IncludeDataForFri
		{
			set
			{
				_includeDataForFri = value;
				_includeDataForFriSet = true;
			}
			
			get
			{
				return _includeDataForFri;
			}

		}
					
		public SqlBoolean PIn_IncludeDataForSat
		{
			set
			{
				_includeDataForSat = value;
				_includeDataForSatSet = true;
			}
			
			get
			{
				return _includeDataForSat;
			}

		}
					
		public SqlBoolean PIn_IncludeDataForSun
		{
			set
			{
				_includeDataForSun = value;
				_includeDataForSunSet = true;
			}
			
			get
			{
				return _includeDataForSun;
			}

		}
					
		/// <summary>
		/// No ordering against PIn_FKLowTimeInterval is enforced here. Both keys go to the
		/// procedure exactly as assigned.
		/// </summary>
		public SqlInt32 PIn_FKHighTimeInterval
		{
			set
			{
				_fKHighTimeInterval = value;
				_fKHighTimeIntervalSet = true;
			}
			
			get
			{
				return _fKHighTimeInterval;
			}

		}
					
		public SqlInt32 PIn_FKLowTimeInterval
		{
			set
			{
				_fKLowTimeInterval = value;
				_fKLowTimeIntervalSet = true;
			}
			
			get
			{
				return _fKLowTimeInterval;
			}

		}
					
		/// <summary>
		/// Follows the same assign-once flag rule as the other inputs. It is bound as a SQL int
		/// alongside the two time interval keys.
		/// </summary>
		public SqlInt32 PIn_FKReportPeriodInterval
		{
			set
			{
				_fKReportPeriodInterval = value;
				_fKReportPeriodIntervalSet = true;
			}
			
			get
			{
				return _fKReportPeriodInterval;
			}

		}
					
		/// <summary>
		/// Returns a reader over the procedure's results with its connection still open, so the
		/// caller must close or dispose the reader to release it. This method does not update
		/// RecordsAffected.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader dr;
		
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			
			try
			{
				cmd.Connection = conn;
				// The call is bound by parameter name as a stored procedure call. The names below
				// must match the procedure's declarations, but their order here does not matter.
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Retrurn Value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// SqlClient fills this parameter from the procedure's RETURN status, not from any
				// result set.
				returnValue.Direction = ParameterDirection.ReturnValue;
				

				// Param - FKDevice
				SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				paramFKDevice.Direction = ParameterDirection.Input;
				// This condition is true whenever the property was assigned, including to
				// SqlGuid.Null, which binds a database null. The static ExecuteReader assigns
				// every property, so through it every one of these branches is taken.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					paramFKDevice.Value = PIn_FKDevice;
				}
				

				// Param - StartDate
				SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				paramStartDate.Direction = ParameterDirection.Input;
				// Dates are bound as SQL datetime. SqlDateTime already limits values to that
				// type's range, so an out-of-range date fails when the caller converts a DateTime,
				// not here.
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					paramStartDate.Value = PIn_StartDate;
				}
				

				// Param - EndDate
				SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					paramEndDate.Value = PIn_EndDate;
				}
				

				// Param - IncludeDataForMon
				SqlParameter paramIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				paramIncludeDataForMon.Direction = ParameterDirection.Input;
				// Each weekday flag follows the same bind-if-assigned rule. A day that was never
				// assigned therefore reaches the procedure without a value, rather than as false.
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				

				// Param - IncludeDataForTue
				SqlParameter paramIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				paramIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				

				// Param - IncludeDataForWed
				SqlParameter paramIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				paramIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				

				// Param - IncludeDataForThu
				SqlParameter paramIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				paramIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				

				// Param - IncludeDataForFri
				SqlParameter paramIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				paramIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				

				// Param - IncludeDataForSat
				SqlParameter paramIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				paramIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				

				// Param - IncludeDataForSun
				SqlParameter paramIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				paramIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				

				// Param - FKHighTimeInterval
				SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				paramFKHighTimeInterval.Direction = ParameterDirection.Input;
				// An unassigned interval key reaches the procedure with no value, like any other
				// unassigned input.
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				

				// Param - FKLowTimeInterval
				SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				paramFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				

				// Param - FKReportPeriodInterval
				SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				
				// The connection opens only after all parameters are bound, so an exception while
				// binding never opens it.
				conn.Open();
				// CloseConnection ties the connection's lifetime to the reader: closing or
				// disposing the reader closes the connection.
				dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// Only a value already present at this point updates ReturnValue. The cast to int
				// relies on the parameter being declared as SqlDbType.Int.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}
			}
			catch
			{
				// With no reader to close it later, the connection would be left behind, so it is
				// disposed here before the exception is rethrown.
				conn.Dispose();
				throw;
			}
			finally
			{
				// The command is disposed even on success. The connection is not, because the
				// returned reader now owns it.
				cmd.Dispose();
			}
			
			return dr;
		}
		
		/// <summary>
		/// Loads all result sets into a new DataSet and closes the connection before returning, so
		/// the result stays usable without the database. The adapter names each result set's table
		/// Table, Table1 and so on.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Retrurn Value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// Param - FKDevice
				SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				paramFKDevice.Direction = ParameterDirection.Input;
				// This uses the same bind-if-assigned rule as ExecuteReader. The thirteen bindings
				// are repeated in all four instance methods, so adding or renaming a procedure
				// parameter means editing every block.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					paramFKDevice.Value = PIn_FKDevice;
				}
				
				// Param - StartDate
				SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					paramStartDate.Value = PIn_StartDate;
				}
				
				// Param - EndDate
				SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					paramEndDate.Value = PIn_EndDate;
				}
				
				// Param - IncludeDataForMon
				SqlParameter paramIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				paramIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				// Param - IncludeDataForTue
				SqlParameter paramIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				paramIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				// Param - IncludeDataForWed
				SqlParameter paramIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				paramIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				// Param - IncludeDataForThu
				SqlParameter paramIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				paramIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				// Param - IncludeDataForFri
				SqlParameter paramIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				paramIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				// Param - IncludeDataForSat
				SqlParameter paramIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				paramIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				// Param - IncludeDataForSun
				SqlParameter paramIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				paramIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				// Param - FKHighTimeInterval
				SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				paramFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				// Param - FKLowTimeInterval
				SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				paramFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				// Param - FKReportPeriodInterval
				SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				
				// The connection is opened before Fill, so the adapter uses it as it is and leaves
				// it open. The finally block below then closes it.
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// Counts only the first table: with two result sets of 4 and 9 rows,
				// RecordsAffected becomes 4. If the procedure returns no result set, the data set
				// has no tables, this indexer throws, and ReturnValue is not updated.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}
			}
			finally
			{
				// Runs on success and on failure, so the connection is closed and disposed even
				// when Open, Fill or the table lookup throws. There is no catch, so exceptions
				// reach the caller unchanged.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
		
			return ds;
		}
		
		/// <summary>
		/// Loads the procedure's results into a DataSet the caller owns, under tableName. Other
		/// tables already in that set are left alone, and the connection is closed before
		/// returning.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both arguments are checked before any command or connection exists, so a bad
			// argument throws without touching the database.
			if (ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}
			
			// An empty name is rejected the same way as null, with the same exception type.
			if (tableName == null || tableName.Length == 0)
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}
		
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Retrurn Value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// Param - FKDevice
				SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				paramFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					paramFKDevice.Value = PIn_FKDevice;
				}
				
				// Param - StartDate
				SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					paramStartDate.Value = PIn_StartDate;
				}
				
				// Param - EndDate
				SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					paramEndDate.Value = PIn_EndDate;
				}
				
				// Param - IncludeDataForMon
				SqlParameter paramIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				paramIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				// Param - IncludeDataForTue
				SqlParameter paramIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				paramIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				// Param - IncludeDataForWed
				SqlParameter paramIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				paramIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				// Param - IncludeDataForThu
				SqlParameter paramIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				paramIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				// Param - IncludeDataForFri
				SqlParameter paramIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				paramIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				// Param - IncludeDataForSat
				SqlParameter paramIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				paramIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				// Param - IncludeDataForSun
				SqlParameter paramIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				paramIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				// Param - FKHighTimeInterval
				SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				paramFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				// Param - FKLowTimeInterval
				SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				paramFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				// Param - FKReportPeriodInterval
				SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Fill appends to a table that already has this name instead of replacing it, and
				// extra result sets go to tableName1, tableName2 and so on. For example, if the
				// table held 5 rows and the procedure returns 3 with no primary key to merge on,
				// the count taken next is 8.
				da.Fill(ds, tableName);
				// This reads the table named tableName, the one just filled, even if the caller's
				// data set already held tables.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}
			}
			finally
			{
				// Cleanup runs whether Fill succeeds or throws. The caller's DataSet is never
				// disposed here, because the caller owns it.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
		}
		/// <summary>
		/// Reads every row into a typed collection while the connection is open, then closes
		/// everything, so the collection has no tie to the database. An empty result gives an empty
		/// collection, not null.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRowCollection Execute()
		{
			// The collection is created before the try. If a failure happens partway through the
			// rows, the exception propagates and the partly filled collection is never returned.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRowCollection();
	
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Retrurn Value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// Param - FKDevice
				SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				paramFKDevice.Direction = ParameterDirection.Input;
				// Keep these flag checks identical to the other three methods, so that the same
				// property state sends the same arguments whichever method runs.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					paramFKDevice.Value = PIn_FKDevice;
				}
				
				// Param - StartDate
				SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					paramStartDate.Value = PIn_StartDate;
				}
				
				// Param - EndDate
				SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					paramEndDate.Value = PIn_EndDate;
				}
				
				// Param - IncludeDataForMon
				SqlParameter paramIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				paramIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				// Param - IncludeDataForTue
				SqlParameter paramIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				paramIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				// Param - IncludeDataForWed
				SqlParameter paramIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				paramIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				// Param - IncludeDataForThu
				SqlParameter paramIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				paramIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				// Param - IncludeDataForFri
				SqlParameter paramIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				paramIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				// Param - IncludeDataForSat
				SqlParameter paramIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				paramIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				// Param - IncludeDataForSun
				SqlParameter paramIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				paramIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				// Param - FKHighTimeInterval
				SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				paramFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				// Param - FKLowTimeInterval
				SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				paramFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				// Param - FKReportPeriodInterval
				SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				
				conn.Open();
				// This plain ExecuteReader has no CloseConnection, because the outer finally
				// closes the connection itself.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						// Each row object is given the reader while it sits on the current record.
						// It has to take what it needs before the next Read call moves the reader
						// on.
						Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRow(reader);
						coll.Add(row);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected is read, because SqlDataReader
					// reports its final count only once closed; if the procedure runs only SELECT
					// statements, that count is -1. If the reader was already closed, the stored
					// count keeps its earlier value.
					if (!reader.IsClosed)
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// The return value is read after the reader is closed, because SqlClient fills
				// return and output parameters only once all results have been consumed.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}
			}
			finally
			{
				// Closes the connection on every path. An exception from Open, ExecuteReader or a
				// row constructor still reaches the caller after this cleanup.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
			
			return coll;
		}
		
		/// <summary>
		/// The object initializer assigns every PIn_ property, so all thirteen Set flags are raised
		/// and SqlXxx.Null arguments are bound as database nulls rather than left unbound. The
		/// parameterless constructor runs first and calls ConnectionUtilty.GetConnectionString(),
		/// before the initializer replaces that string with the argument. The caller must close the
		/// returned reader to free the connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			var providerCmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode(){ ConnectionString = connectionString, PIn_FKDevice = fKDevice, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_FKReportPeriodInterval = fKReportPeriodInterval };
			return providerCmd.ExecuteReader();
		}
		
		/// <summary>
		/// Set up the same way as the static ExecuteReader. The temporary instance is discarded
		/// after the call, so its ReturnValue and RecordsAffected cannot be reached, and only the
		/// DataSet comes back.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode providerCmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode(){ ConnectionString = connectionString, PIn_FKDevice = fKDevice, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_FKReportPeriodInterval = fKReportPeriodInterval };
			return providerCmd.ExecuteDataSet();
		}
		
		/// <summary>
		/// Like the other static overloads, this binds every input. The temporary instance's
		/// ReturnValue is lost, so a caller that needs the return code has to create an instance
		/// and call the instance Execute.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			var providerCmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCode(){ ConnectionString = connectionString, PIn_FKDevice = fKDevice, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_FKReportPeriodInterval = fKReportPeriodInterval };
			return providerCmd.Execute();
		}
	}

}
