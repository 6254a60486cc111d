/*
 * Runs one stored procedure that takes thirteen input parameters. Its results come back in one of
 * four forms: a live SqlDataReader, a new DataSet, a table added to a caller's DataSet, or a typed
 * row collection. Each input is held as a nullable Sql type beside a flag that its property setter
 * raises. Every execute method builds a fresh SqlCommand from those fields, so the properties must
 * be assigned before the call. Calls store the procedure's return value on the instance when one
 * comes back, and all but ExecuteReader also store a row count. The static overloads create an
 * instance, assign every property and delegate to the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
/// <summary>
///Wraps the stored procedure proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs.
///A parameter is sent only if it was explicitly set or holds a non-null value.
/// </summary>
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs
	{
		
		/// <summary>
		/// Constructor for this class using the default connection string.
		/// Calls full constructor.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs():this(ConnectionUtilty.GetConnectionString()){}

		/// <summary>
		/// Constructor for this class.
		/// </summary>
		/// <param name="connectionString">Connection string to use when communicating with a SQL Server</param> 
		public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs(string connectionString)
		{
			// The connection string is only stored here. Nothing connects until an execute method
			// opens its own SqlConnection.
			ConnectionString = connectionString;
		}
		/// <summary>
		/// Each execute method builds a new SqlConnection from the value current at call time, so
		/// changing it between calls on one instance switches the target database.
		/// </summary>
		protected string             _connectionString   = string.Empty;
		/// <summary>
		/// Starts at -1 so a caller can tell that no count has been recorded. ExecuteReader never
		/// updates it, so after that method it holds -1 or the count from an earlier call on the
		/// same instance.
		/// </summary>
		protected int                _recordsAffected    = -1;
		/// <summary>
		/// Defaults to 0. It is overwritten only when the return parameter comes back non-null, so
		/// a call that yields no return value leaves the previous call's value in place.
		/// </summary>
		protected int                _returnValue;
		/// <summary>
		/// Every input follows this pair pattern: a Sql-typed value that starts as Null and a flag
		/// that starts false. The flag records that the property setter ran, even when it assigned
		/// Null. This lets the execute methods tell "send SQL NULL" apart from "send nothing".
		/// </summary>
		protected SqlGuid	_fKDevice = SqlGuid.Null;
		/// <summary>
		/// Nothing in the class resets this flag. Once the property has been assigned, the
		/// parameter is sent on every later call from this instance.
		/// </summary>
		protected bool		_fKDeviceSet = false;
		/// <summary>
		/// SqlDateTime only holds the SQL Server datetime range, 1753-01-01 through 9999-12-31. A
		/// DateTime outside that range fails when it is converted to SqlDateTime, before it ever
		/// reaches this class.
		/// </summary>
		protected SqlDateTime	_startDate = SqlDateTime.Null;
		protected bool		_startDateSet = false;
		protected SqlDateTime	_endDate = SqlDateTime.Null;
		protected bool		_endDateSet = false;
		/// <summary>
		/// The seven day values map to Bit parameters. SqlBoolean.Null is distinct from false, and
		/// an unset day is not sent at all.
		/// </summary>
		protected SqlBoolean	_includeDataForMon = SqlBoolean.Null;
		protected bool		_includeDataForMonSet = false;
		protected SqlBoolean	_includeDataForTue = SqlBoolean.Null;
		protected bool		_includeDataForTueSet = false;
		protected SqlBoolean	_includeDataForWed = SqlBoolean.Null;
		protected bool		_includeDataForWedSet = false;
		protected SqlBoolean	_includeDataForThu = SqlBoolean.Null;
		protected bool		_includeDataForThuSet = false;
		protected SqlBoolean	_includeDataForFri = SqlBoolean.Null;
		protected bool		_includeDataForFriSet = false;
		protected SqlBoolean	_includeDataForSat = SqlBoolean.Null;
		protected bool		_includeDataForSatSet = false;
		protected SqlBoolean	_includeDataForSun = SqlBoolean.Null;
		protected bool		_includeDataForSunSet = false;
		/// <summary>
		/// These are sent as Int parameters. Like the other inputs, an unset one stays
		/// SqlInt32.Null and is left out of the call.
		/// </summary>
		protected SqlInt32	_fKHighTimeInterval = SqlInt32.Null;
		protected bool		_fKHighTimeIntervalSet = false;
		protected SqlInt32	_fKLowTimeInterval = SqlInt32.Null;
		protected bool		_fKLowTimeIntervalSet = false;
		protected SqlInt32	_fKReportPeriodInterval = SqlInt32.Null;
		protected bool		_fKReportPeriodIntervalSet = false;

		/// <summary>
		/// The connection string specifies the source database.
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		/// <summary>
		/// The return value of the stored procedure.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// The number of records affected by the stored procedure.
		/// </summary>
		public int RecordsAffected
		{
			// The meaning depends on the method last run. ExecuteDataSet and FillDataSet store a
			// count of rows read into a table. Execute stores the reader's RecordsAffected, which
			// counts rows changed by INSERT, UPDATE or DELETE and is -1 for SELECT statements.
			get { return _recordsAffected; }
		}

		/// <summary>
		/// Assigning this property, even to SqlGuid.Null, raises the flag. No member clears it, so
		/// going back to omitting the parameter needs a new instance.
		/// </summary>
		public SqlGuid PIn_FKDevice
		{
			get { return _fKDevice; }
			set { _fKDevice = value; _fKDeviceSet = true; }
		}

		/// <summary>
		/// An explicit SqlDateTime.Null here sends SQL NULL for the start date instead of leaving
		/// the parameter out.
		/// </summary>
		public SqlDateTime PIn_StartDate
		{
			get { return _startDate; }
			set { _startDate = value; _startDateSet = true; }
		}

		public SqlDateTime PIn_EndDate
		{
			get { return _endDate; }
			set { _endDate = value; _endDateSet = true; }
		}

		/// <summary>
		/// Once assigned, true and false reach the procedure as bit 1 and 0, and SqlBoolean.Null
		/// reaches it as SQL NULL.
		/// </summary>
		public SqlBoolean PIn_IncludeDataForMon
		{
			get { return _includeDataForMon; }
			set { _includeDataForMon = value; _includeDataForMonSet = true; }
		}

		public SqlBoolean PIn_IncludeDataForTue
		{
			get { return _includeDataForTue; }
			set { _includeDataForTue = value; _includeDataForTueSet = true; }
		}

		public SqlBoolean PIn_IncludeDataForWed
		{
			get { return _includeDataForWed; }
			set { _includeDataForWed = value; _includeDataForWedSet = true; }
		}

		public SqlBoolean PIn_IncludeDataForThu
		{
			get { return _includeDataForThu; }
			set { _includeDataForThu = value; _includeDataForThuSet = true; }
		}

		public SqlBoolean PIn_IncludeDataForFri
		{
			get { return _includeDataForFri; }
			set { _includeDataForFri = value; _includeDataForFriSet = true; }
		}

		public SqlBoolean PIn_IncludeDataForSat
		{
			get { return _includeDataForSat; }
			set { _includeDataForSat = value; _includeDataForSatSet = true; }
		}

		public SqlBoolean PIn_IncludeDataForSun
		{
			get { return _includeDataForSun; }
			set { _includeDataForSun = value; _includeDataForSunSet = true; }
		}

		/// <summary>
		/// The high and low intervals are independent properties. Nothing here compares them, so
		/// any pair reaches the procedure exactly as given.
		/// </summary>
		public SqlInt32 PIn_FKHighTimeInterval
		{
			get { return _fKHighTimeInterval; }
			set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
		}

		public SqlInt32 PIn_FKLowTimeInterval
		{
			get { return _fKLowTimeInterval; }
			set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
		}

		public SqlInt32 PIn_FKReportPeriodInterval
		{
			get { return _fKReportPeriodInterval; }
			set { _fKReportPeriodInterval = value; _fKReportPeriodIntervalSet = true; }
		}

		/// <summary>
		/// Returns an open reader whose connection stays open until the caller closes the reader;
		/// CommandBehavior.CloseConnection then closes the connection too. The connection is not
		/// disposed here, so a reader that is never closed keeps its connection. If Open or
		/// ExecuteReader throws, the command and the connection are both disposed.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			// Stays null unless cmd.ExecuteReader returns. The finally block uses that as its sign
			// that the try block failed.
			SqlDataReader result = null;

			// The command and connection are created before the try. A throw from the
			// SqlConnection constructor, such as one for a malformed connection string, leaves
			// before there is anything to dispose.
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				// With CommandType.StoredProcedure the text must be the procedure name alone, with
				// no EXEC keyword or argument list. The parameters below carry the arguments.
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter  p;
				SqlParameter  returnParam;
				// The return parameter is added first and kept in returnParam so that its Value
				// can be read after execution.
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction = ParameterDirection.ReturnValue;
				returnParam = p;
				// The same parameter block is repeated in all four execute methods. A change to
				// the procedure's signature must be made in each of them.
				p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				// A value is sent when the setter ran or when the protected field holds non-null
				// data, which covers a subclass that writes the field directly. Otherwise Value
				// stays null and SqlClient treats the parameter as not supplied. The procedure
				// then uses its own default, or fails if it declares none. For example, never
				// touching PIn_FKDevice omits @FKDevice, while assigning SqlGuid.Null sends SQL
				// NULL.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					// The SqlGuid struct itself is assigned. SqlClient accepts the
					// System.Data.SqlTypes structs as values and sends their Null as SQL NULL.
					p.Value = PIn_FKDevice;
				}
				p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					p.Value = PIn_StartDate;
				}
				p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					p.Value = PIn_EndDate;
				}
				p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					p.Value = PIn_IncludeDataForMon;
				}
				p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					p.Value = PIn_IncludeDataForTue;
				}
				p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					p.Value = PIn_IncludeDataForWed;
				}
				p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					p.Value = PIn_IncludeDataForThu;
				}
				p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					p.Value = PIn_IncludeDataForFri;
				}
				p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					p.Value = PIn_IncludeDataForSat;
				}
				p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					p.Value = PIn_IncludeDataForSun;
				}
				p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					p.Value = PIn_FKHighTimeInterval;
				}
				p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					p.Value = PIn_FKLowTimeInterval;
				}
				p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					p.Value = PIn_FKReportPeriodInterval;
				}
				// Execute the command
				cn.Open();
				// CommandBehavior.CloseConnection hands the open connection to the reader, so
				// closing the reader closes the connection. On this success path nothing in the
				// method closes cn.
				result = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				// Fill the return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
				{
					// The cast relies on the Int return parameter holding a boxed int. The null
					// and DBNull checks skip the assignment when nothing came back.
					_returnValue = (int)returnParam.Value;
				}
			}
			finally
			{
				// A null result means Open or ExecuteReader threw, so no reader owns the
				// connection. On success cn must stay open for the caller, so it is left alone.
				if (result == null)
				{
					cn.Dispose();
				}
				cmd.Dispose();
			}

			return result;
		}

		public virtual DataSet ExecuteDataSet()
		{
			// Created before the try but returned only if the try block completes. An exception
			// propagates instead, so the caller never receives a partly filled DataSet from a
			// failed call.
			DataSet result = new DataSet();

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter  p;
				SqlParameter  returnParam;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction = ParameterDirection.ReturnValue;
				returnParam = p;
				p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					p.Value = PIn_FKDevice;
				}
				p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					p.Value = PIn_StartDate;
				}
				p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					p.Value = PIn_EndDate;
				}
				p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					p.Value = PIn_IncludeDataForMon;
				}
				p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					p.Value = PIn_IncludeDataForTue;
				}
				p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					p.Value = PIn_IncludeDataForWed;
				}
				p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					p.Value = PIn_IncludeDataForThu;
				}
				p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					p.Value = PIn_IncludeDataForFri;
				}
				p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					p.Value = PIn_IncludeDataForSat;
				}
				p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					p.Value = PIn_IncludeDataForSun;
				}
				p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					p.Value = PIn_FKHighTimeInterval;
				}
				p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					p.Value = PIn_FKLowTimeInterval;
				}
				p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					p.Value = PIn_FKReportPeriodInterval;
				}
				// Execute the command
				cn.Open();
				// Fill leaves a connection in the state it found it. Because cn was opened
				// explicitly, it stays open through Fill and the finally block closes it.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(result);
				// Counts rows in the first table only. A procedure returning result sets of 5 and
				// 12 rows gives 5. If the procedure returns no result set, Tables[0] does not
				// exist and the indexer throws, and the finally block still releases the
				// connection.
				_recordsAffected = result.Tables[0].Rows.Count;

				// Fill the return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
				{
					_returnValue = (int)returnParam.Value;
				}
			}
			finally
			{
				// The state check skips Close for a connection that never opened, for example when
				// Open itself threw. Dispose and the command's disposal run either way.
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}

			return result;
		}		
		
		/// <summary>
		/// Adds the results to a DataSet the caller owns, under tableName, instead of creating a
		/// new one. Tables already in ds stay in place. If a table named tableName exists without a
		/// primary key, Fill appends to it, so 10 existing rows plus 40 new ones give a count of
		/// 50.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null)
			{
				// Both argument checks run before any command or connection is created. An empty
				// tableName is rejected the same way as null.
				throw new ArgumentNullException("ds is null");
			}
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter  p;
				SqlParameter  returnParam;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction = ParameterDirection.ReturnValue;
				returnParam = p;
				p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					p.Value = PIn_FKDevice;
				}
				p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					p.Value = PIn_StartDate;
				}
				p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					p.Value = PIn_EndDate;
				}
				p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					p.Value = PIn_IncludeDataForMon;
				}
				p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					p.Value = PIn_IncludeDataForTue;
				}
				p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					p.Value = PIn_IncludeDataForWed;
				}
				p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					p.Value = PIn_IncludeDataForThu;
				}
				p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					p.Value = PIn_IncludeDataForFri;
				}
				p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					p.Value = PIn_IncludeDataForSat;
				}
				p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					p.Value = PIn_IncludeDataForSun;
				}
				p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					p.Value = PIn_FKHighTimeInterval;
				}
				p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					p.Value = PIn_FKLowTimeInterval;
				}
				p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					p.Value = PIn_FKReportPeriodInterval;
				}
				// Execute the command
				cn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// When the procedure returns several result sets, Fill names the extra tables
				// tableName1, tableName2 and so on. Only the table named tableName is counted
				// below.
				da.Fill(ds, tableName);
				// Reads the table named tableName, so tables already in ds do not affect the count.
				// For example, if ds holds "Summary" with 3 rows and Fill adds "Weekly" with 40 rows,
				// RecordsAffected becomes 40.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				// Fill the return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
				{
					_returnValue = (int)returnParam.Value;
				}
			}
			finally
			{
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Reads every record through a forward-only reader and wraps each one in a row object. The
		/// connection is closed before the collection is returned, so the caller holds no open
		/// database resources.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowCollection Execute()
		{
			Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowCollection result = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowCollection();

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter  p;
				SqlParameter  returnParam;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction = ParameterDirection.ReturnValue;
				returnParam = p;
				p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					p.Value = PIn_FKDevice;
				}
				p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					p.Value = PIn_StartDate;
				}
				p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					p.Value = PIn_EndDate;
				}
				p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					p.Value = PIn_IncludeDataForMon;
				}
				p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					p.Value = PIn_IncludeDataForTue;
				}
				p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					p.Value = PIn_IncludeDataForWed;
				}
				p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					p.Value = PIn_IncludeDataForThu;
				}
				p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					p.Value = PIn_IncludeDataForFri;
				}
				p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					p.Value = PIn_IncludeDataForSat;
				}
				p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					p.Value = PIn_IncludeDataForSun;
				}
				p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					p.Value = PIn_FKHighTimeInterval;
				}
				p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					p.Value = PIn_FKLowTimeInterval;
				}
				p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				p.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					p.Value = PIn_FKReportPeriodInterval;
				}
				// Execute the command
				cn.Open();
				// Uses the plain ExecuteReader overload without CloseConnection, because this
				// method's own finally block closes the connection.
				SqlDataReader dr = cmd.ExecuteReader();
				try
				{
					while(dr.Read())
					{
						// A row is built from dr while it sits on the current record, once per
						// successful Read. An empty result gives an empty collection.
						Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow(dr);
						result.Add(row);
					}
				}
				finally
				{
					// Closing the reader first makes RecordsAffected final and completes the
					// results before the return parameter is read below. If Read or the row
					// constructor throws, this block still closes the reader before the exception
					// leaves.
					if (!dr.IsClosed)
					{
						dr.Close();
						// The value is -1 when the procedure only selects. Otherwise it is the
						// number of rows changed by its INSERT, UPDATE and DELETE statements.
						_recordsAffected = dr.RecordsAffected;
					}
				}

				// Fill the return value
				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
				{
					// Reached only after the reader has been closed, which is when SqlClient fills
					// a ReturnValue parameter with the procedure's RETURN value.
					_returnValue = (int)returnParam.Value;
				}
			}
			finally
			{
				// Because the reader was opened without CloseConnection, the connection is still
				// open here and must be closed explicitly.
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}

			return result;
		}		
		
		
		
		/// <summary>
		/// This method will call the stored procedure and use the specified connection
		/// and return a SqlDataReader.
		/// </summary> 
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// The parameterless constructor runs ConnectionUtilty.GetConnectionString before the
			// connectionString argument replaces it, so that lookup happens on every call.
			Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs();
			// Every property is assigned, so every Set flag becomes true and all thirteen
			// parameters are sent. A Null argument reaches the procedure as SQL NULL, and the
			// procedure's own defaults never apply through these static overloads.
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			cmd.ConnectionString = connectionString;
			// The instance is local, so its ReturnValue and RecordsAffected are not reachable by
			// the caller. The returned reader still owns its open connection until the caller
			// closes it.
			return cmd.ExecuteReader();
		}


		/// <summary>
		/// This method will call the stored procedure and use the specified connection
		/// and return a DataSet.
		/// </summary> 
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Same pattern as the reader overload: every argument counts as set, so each Null
			// becomes an explicit SQL NULL parameter.
			Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs();
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			cmd.ConnectionString = connectionString;
			// The caller gets the DataSet only. The return value and row count stay on the
			// discarded instance.
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// The connection is opened and closed within this call, so the returned collection stays
		/// usable after the method returns.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{		
			Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs();
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			cmd.ConnectionString = connectionString;
			// As with the other static overloads, ReturnValue and RecordsAffected are dropped
			// along with the local instance.
			return cmd.Execute();
			
		}
	}
}
