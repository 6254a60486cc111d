/*
 * Wraps one stored procedure call in a command object. Callers set any of twelve typed input
 * properties, then run the procedure in one of four ways: as an open SqlDataReader, as a new
 * DataSet, into a table of the caller's DataSet, or as a typed row collection. Each property
 * setter records a value plus a "was set" flag, and every execution method rebuilds the same
 * parameter list from those pairs. A parameter never touched is left without a value, while one
 * set to a SQL null is sent as NULL. After a run the instance keeps the procedure's return value
 * and a row count for the caller, and static overloads create an instance, set every parameter and
 * delegate to the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
/// <summary>
/// Encapsulates the 'proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight' stored procedure
/// </summary>
public class Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight
{
	/// <summary>
	/// Holds the procedure's integer return value from the last execution that produced one. It
	/// starts at 0 and is never reset between calls, so a run that yields no return value leaves
	/// the previous result in place.
	/// </summary>
	protected int _returnValue;
	/// <summary>
	/// Starts empty, but both constructors overwrite it before any execution method can read it.
	/// </summary>
	protected string _connectionString = string.Empty;
	/// <summary>
	/// Starts at -1 and is overwritten only by ExecuteDataSet, FillDataSet and Execute.
	/// ExecuteReader never touches it, so after a reader call it still holds -1 or the value from
	/// an earlier run.
	/// </summary>
	protected int _recordsAffected = -1;

	/// <summary>
	/// One flag per input parameter, set to true by the matching PIn_ setter and never cleared. The
	/// flag separates "never assigned" (flag false, value Null, so the parameter gets no value)
	/// from "explicitly assigned SQL null" (flag true, value Null, so NULL is sent).
	/// </summary>
	protected bool _fKDeviceSet;
	protected bool _startDateSet;
	protected bool _endDateSet;
	protected bool _includeDataForMonSet;
	protected bool _includeDataForTueSet;
	protected bool _includeDataForWedSet;
	protected bool _includeDataForThuSet;
	protected bool _includeDataForFriSet;
	protected bool _includeDataForSatSet;
	protected bool _includeDataForSunSet;
	protected bool _fKHighTimeIntervalSet;
	protected bool _fKLowTimeIntervalSet;

	/// <summary>
	/// Parameter values start as the SqlTypes null of their type, so an instance that sets nothing
	/// supplies no value for any parameter. The fields are protected, so a subclass can assign them
	/// without raising the flags; the execution methods still send such a value as long as it is
	/// not null.
	/// </summary>
	protected SqlGuid _fKDevice = SqlGuid.Null;
	protected SqlDateTime _startDate = SqlDateTime.Null;
	protected SqlDateTime _endDate = SqlDateTime.Null;
	protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
	protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
	protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
	protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
	protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
	protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
	protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
	protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
	protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;

	/// <summary>
	/// Create a new Cmd_... object using the default connection string.
	/// </summary>
	public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight() : this(ConnectionUtilty.GetConnectionString())
	{
	}

	/// <summary>
	/// Stores the string without checking it. A null, empty or malformed connection string only
	/// fails once an execution method creates or opens the SqlConnection.
	/// </summary>
	public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight(string connectionString)
	{
        ConnectionString = connectionString;
	}

	/// <summary>
	/// Read on each execution when the SqlConnection is created, so changing it between calls
	/// redirects later runs without building a new instance.
	/// </summary>
	public string ConnectionString
	{
		get { return _connectionString; }
		set { _connectionString = value; }
	}

	/// <summary>
	/// Read-only to callers. It reflects the last run in which the return parameter came back with
	/// a value; otherwise it is 0 or an earlier result.
	/// </summary>
	public int ReturnValue
	{
		get { return _returnValue; }
	}

	/// <summary>
	/// Gets the number of records affected by the
	/// stored procedure.
	/// </summary>
	public int RecordsAffected
	{
		// Its meaning depends on which method ran last. It is the row count of the filled table
		// for the two DataSet methods and the driver's changed-row count for Execute, and
		// ExecuteReader leaves it unchanged.
		get { return _recordsAffected; }
	}

	public SqlGuid PIn_FKDevice
	{
		get { return _fKDevice; }
		// Setting the property, even to SqlGuid.Null, raises the flag, so this instance sends the
		// value on every later execution. Only a new instance goes back to "not supplied".
		set { _fKDevice = value; _fKDeviceSet = true; }
	}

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
	/// The high and low intervals are passed as independent Int parameters. Nothing here checks
	/// that one is above the other or that either lies in any range.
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

	/// <summary>
	/// Executes the stored procedure and returns a SqlDataReader.
	/// </summary>
	/// <remarks>
	/// The underlying connection is always closed when the reader
	/// is closed.
	/// </remarks>
	/// <returns>A SqlDataReader instance</returns>
	public virtual SqlDataReader ExecuteReader()
	{
		// Stays null until ExecuteReader succeeds. The finally block uses that to decide whether
		// the connection still belongs to this method or has passed to the reader.
		SqlDataReader reader = null;

		SqlCommand sqlCommand = new SqlCommand();
		SqlConnection sqlConnection = new SqlConnection(ConnectionString);

		try
		{
			// The parameter list below is rebuilt the same way in ExecuteDataSet, FillDataSet and
			// Execute. Adding, renaming or retyping a parameter means changing all four copies
			// alike.
			sqlCommand.Connection = sqlConnection;
			// The name is schema-qualified and bracketed. CommandType.StoredProcedure makes
			// SqlClient call it by name with the parameters below instead of treating the text as
			// a SQL batch.
			sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight]";
			sqlCommand.CommandType = CommandType.StoredProcedure;

			// Parameters
			SqlParameter retParam = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			// SqlClient fills this slot with the procedure's RETURN value, which is what
			// ReturnValue later exposes.
			retParam.Direction = ParameterDirection.ReturnValue;

			SqlParameter FKDeviceParam = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
			FKDeviceParam.Direction = ParameterDirection.Input;
			// Value is assigned when the setter was used or the field holds a non-null value.
			// Example: if PIn_FKHighTimeInterval was never touched, the test is false || false, so
			// Value stays null and SqlClient supplies no argument, leaving the procedure's
			// declared default to apply. After PIn_FKHighTimeInterval = SqlInt32.Null, the flag is
			// true and SQL NULL is sent instead.
			if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
			{
				FKDeviceParam.Value = this.PIn_FKDevice;
			}

			SqlParameter StartDateParam = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
			StartDateParam.Direction = ParameterDirection.Input;
			if (_startDateSet || !this.PIn_StartDate.IsNull)
			{
				StartDateParam.Value = this.PIn_StartDate;
			}

			SqlParameter EndDateParam = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
			EndDateParam.Direction = ParameterDirection.Input;
			if (_endDateSet || !this.PIn_EndDate.IsNull)
			{
				EndDateParam.Value = this.PIn_EndDate;
			}

			// The seven day flags go out as Bit parameters under the same set-or-non-null rule, so
			// a day never assigned gets no value at all rather than false.
			SqlParameter IncludeDataForMonParam = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
			IncludeDataForMonParam.Direction = ParameterDirection.Input;
			if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
			{
				IncludeDataForMonParam.Value = this.PIn_IncludeDataForMon;
			}

			SqlParameter IncludeDataForTueParam = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
			IncludeDataForTueParam.Direction = ParameterDirection.Input;
			if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
			{
				IncludeDataForTueParam.Value = this.PIn_IncludeDataForTue;
			}

			SqlParameter IncludeDataForWedParam = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
			IncludeDataForWedParam.Direction = ParameterDirection.Input;
			if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
			{
				IncludeDataForWedParam.Value = this.PIn_IncludeDataForWed;
			}

			SqlParameter IncludeDataForThuParam = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
			IncludeDataForThuParam.Direction = ParameterDirection.Input;
			if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
			{
				IncludeDataForThuParam.Value = this.PIn_IncludeDataForThu;
			}

			SqlParameter IncludeDataForFriParam = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
			IncludeDataForFriParam.Direction = ParameterDirection.Input;
			if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
			{
				IncludeDataForFriParam.Value = this.PIn_IncludeDataForFri;
			}

			SqlParameter IncludeDataForSatParam = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
			IncludeDataForSatParam.Direction = ParameterDirection.Input;
			if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
			{
				IncludeDataForSatParam.Value = this.PIn_IncludeDataForSat;
			}

			SqlParameter IncludeDataForSunParam = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
			IncludeDataForSunParam.Direction = ParameterDirection.Input;
			if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
			{
				IncludeDataForSunParam.Value = this.PIn_IncludeDataForSun;
			}

			SqlParameter FKHighTimeIntervalParam = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
			FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
			{
				FKHighTimeIntervalParam.Value = this.PIn_FKHighTimeInterval;
			}

			SqlParameter FKLowTimeIntervalParam = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
			FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
			{
				FKLowTimeIntervalParam.Value = this.PIn_FKLowTimeInterval;
			}

			// The connection opens only after every parameter is built, so an error while building
			// them never leaves an open connection behind.
			sqlConnection.Open();
			// CommandBehavior.CloseConnection hands ownership of the open connection to the
			// reader. Once the reader exists, the connection is not closed or disposed in the finally
			// block, because that would make the returned reader unusable. The caller must close or
			// dispose the reader to release the connection.
			reader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);

			// The return value is copied only when the parameter holds something other than null
			// or DBNull. Otherwise _returnValue keeps whatever an earlier call left there.
			if (retParam.Value != null && retParam.Value != System.DBNull.Value)
				_returnValue = (int)retParam.Value;
		}
		finally
		{
			// The command is disposed on every path, but the connection only if no reader was
			// produced. If Open or the execute call throws, reader is still null, so the
			// connection is released here before the exception propagates.
			sqlCommand.Dispose();
			if (reader == null)
				sqlConnection.Dispose();
		}

		// On success the caller owns this reader and, through it, the open connection.
		return reader;
	}

	/// <summary>
	/// Executes the stored procedure and returns a DataSet.
	/// </summary>
	/// <remarks>
	/// The connection is opened and closed as needed.
	/// </remarks>
	/// <returns>A DataSet instance</returns>
	public virtual DataSet ExecuteDataSet()
	{
		// A fresh DataSet is created for each call, so results of earlier runs are never mixed
		// into the one returned.
		DataSet ds = new DataSet();

		SqlCommand sqlCommand = new SqlCommand();
		SqlConnection sqlConnection = new SqlConnection(ConnectionString);

		try
		{
			sqlCommand.Connection = sqlConnection;
			sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight]";
			sqlCommand.CommandType = CommandType.StoredProcedure;

			// Parameters

			SqlParameter retParam = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			retParam.Direction = ParameterDirection.ReturnValue;

			SqlParameter FKDeviceParam = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
			FKDeviceParam.Direction = ParameterDirection.Input;
			if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
			{
				FKDeviceParam.Value = this.PIn_FKDevice;
			}

			SqlParameter StartDateParam = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
			StartDateParam.Direction = ParameterDirection.Input;
			if (_startDateSet || !this.PIn_StartDate.IsNull)
			{
				StartDateParam.Value = this.PIn_StartDate;
			}

			SqlParameter EndDateParam = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
			EndDateParam.Direction = ParameterDirection.Input;
			if (_endDateSet || !this.PIn_EndDate.IsNull)
			{
				EndDateParam.Value = this.PIn_EndDate;
			}

			SqlParameter IncludeDataForMonParam = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
			IncludeDataForMonParam.Direction = ParameterDirection.Input;
			if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
			{
				IncludeDataForMonParam.Value = this.PIn_IncludeDataForMon;
			}

			SqlParameter IncludeDataForTueParam = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
			IncludeDataForTueParam.Direction = ParameterDirection.Input;
			if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
			{
				IncludeDataForTueParam.Value = this.PIn_IncludeDataForTue;
			}

			SqlParameter IncludeDataForWedParam = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
			IncludeDataForWedParam.Direction = ParameterDirection.Input;
			if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
			{
				IncludeDataForWedParam.Value = this.PIn_IncludeDataForWed;
			}

			SqlParameter IncludeDataForThuParam = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
			IncludeDataForThuParam.Direction = ParameterDirection.Input;
			if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
			{
				IncludeDataForThuParam.Value = this.PIn_IncludeDataForThu;
			}

			SqlParameter IncludeDataForFriParam = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
			IncludeDataForFriParam.Direction = ParameterDirection.Input;
			if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
			{
				IncludeDataForFriParam.Value = this.PIn_IncludeDataForFri;
			}

			SqlParameter IncludeDataForSatParam = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
			IncludeDataForSatParam.Direction = ParameterDirection.Input;
			if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
			{
				IncludeDataForSatParam.Value = this.PIn_IncludeDataForSat;
			}

			SqlParameter IncludeDataForSunParam = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
			IncludeDataForSunParam.Direction = ParameterDirection.Input;
			if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
			{
				IncludeDataForSunParam.Value = this.PIn_IncludeDataForSun;
			}

			SqlParameter FKHighTimeIntervalParam = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
			FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
			{
				FKHighTimeIntervalParam.Value = this.PIn_FKHighTimeInterval;
			}

			SqlParameter FKLowTimeIntervalParam = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
			FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
			{
				FKLowTimeIntervalParam.Value = this.PIn_FKLowTimeInterval;
			}

			sqlConnection.Open();

			// The adapter runs the command on the connection that is already open. Fill leaves a
			// connection in the state it found it, which is why the finally block below still has
			// to close it.
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
			// Each result set the procedure returns becomes its own table in ds, named by the
			// adapter's defaults.
			sqlDataAdapter.Fill(ds);
			// Counts rows in the first table only, so later result sets add nothing to
			// RecordsAffected. The line expects at least one result set: with none, ds has no
			// tables and the indexer throws before the return value is read.
			_recordsAffected = ds.Tables[0].Rows.Count;

			if (retParam.Value != null && retParam.Value != System.DBNull.Value)
				_returnValue = (int)retParam.Value;
		}
		finally
		{
			// Close runs only if the connection reached the Open state. Dispose follows in every
			// case, including when Open itself failed.
			if (sqlConnection.State == ConnectionState.Open)
				sqlConnection.Close();

			sqlConnection.Dispose();
			sqlCommand.Dispose();
		}

		return ds;
	}

	/// <summary>
	/// Fills up a given DataSet using this stored procedure.
	/// The name of the resulting table is dictated by the
	/// tableName argument.
	/// </summary>
	/// <param name="ds">Destination DataSet</param>
	/// <param name="tableName">Name of the resulting table within the DataSet</param>
	public virtual void FillDataSet(DataSet ds, string tableName)
	{
		// Both argument checks run before any connection or command is created, so bad arguments
		// fail without touching the database.
		if(ds == null)
			throw new System.ArgumentNullException("ds is null");

		// An empty name is rejected with the same exception type as a null one.
		if(tableName == null || tableName.Length == 0)
			throw new System.ArgumentNullException("tableName is null or not specified");

		SqlCommand sqlCommand = new SqlCommand();
		SqlConnection sqlConnection = new SqlConnection(ConnectionString);

		try
		{
			sqlCommand.Connection = sqlConnection;
			sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight]";
			sqlCommand.CommandType = CommandType.StoredProcedure;

			// Parameters

			SqlParameter retParam = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			retParam.Direction = ParameterDirection.ReturnValue;

			SqlParameter FKDeviceParam = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
			FKDeviceParam.Direction = ParameterDirection.Input;
			if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
			{
				FKDeviceParam.Value = this.PIn_FKDevice;
			}

			SqlParameter StartDateParam = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
			StartDateParam.Direction = ParameterDirection.Input;
			if (_startDateSet || !this.PIn_StartDate.IsNull)
			{
				StartDateParam.Value = this.PIn_StartDate;
			}

			SqlParameter EndDateParam = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
			EndDateParam.Direction = ParameterDirection.Input;
			if (_endDateSet || !this.PIn_EndDate.IsNull)
			{
				EndDateParam.Value = this.PIn_EndDate;
			}

			SqlParameter IncludeDataForMonParam = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
			IncludeDataForMonParam.Direction = ParameterDirection.Input;
			if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
			{
				IncludeDataForMonParam.Value = this.PIn_IncludeDataForMon;
			}

			SqlParameter IncludeDataForTueParam = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
			IncludeDataForTueParam.Direction = ParameterDirection.Input;
			if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
			{
				IncludeDataForTueParam.Value = this.PIn_IncludeDataForTue;
			}

			SqlParameter IncludeDataForWedParam = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
			IncludeDataForWedParam.Direction = ParameterDirection.Input;
			if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
			{
				IncludeDataForWedParam.Value = this.PIn_IncludeDataForWed;
			}

			SqlParameter IncludeDataForThuParam = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
			IncludeDataForThuParam.Direction = ParameterDirection.Input;
			if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
			{
				IncludeDataForThuParam.Value = this.PIn_IncludeDataForThu;
			}

			SqlParameter IncludeDataForFriParam = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
			IncludeDataForFriParam.Direction = ParameterDirection.Input;
			if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
			{
				IncludeDataForFriParam.Value = this.PIn_IncludeDataForFri;
			}

			SqlParameter IncludeDataForSatParam = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
			IncludeDataForSatParam.Direction = ParameterDirection.Input;
			if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
			{
				IncludeDataForSatParam.Value = this.PIn_IncludeDataForSat;
			}

			SqlParameter IncludeDataForSunParam = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
			IncludeDataForSunParam.Direction = ParameterDirection.Input;
			if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
			{
				IncludeDataForSunParam.Value = this.PIn_IncludeDataForSun;
			}

			SqlParameter FKHighTimeIntervalParam = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
			FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
			{
				FKHighTimeIntervalParam.Value = this.PIn_FKHighTimeInterval;
			}

			SqlParameter FKLowTimeIntervalParam = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
			FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
			{
				FKLowTimeIntervalParam.Value = this.PIn_FKLowTimeInterval;
			}

			// The parameters and the open/close sequence match ExecuteDataSet. Only the
			// destination DataSet and the table naming differ.
			sqlConnection.Open();

			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
			// Rows land in the table named tableName, and any further result sets get the
			// adapter's numbered variants of that name. If ds already holds a table of that name,
			// the new rows are added to it instead of replacing it.
			sqlDataAdapter.Fill(ds, tableName);
			// The count is taken from the whole table after filling, so rows already there before
			// the call are counted too. For example, 3 existing rows plus 5 returned gives 8 when
			// the table has no primary key to merge them.
			_recordsAffected = ds.Tables[tableName].Rows.Count;

			if (retParam.Value != null && retParam.Value != System.DBNull.Value)
				_returnValue = (int)retParam.Value;
		}
		finally
		{
			// Release follows the same order as ExecuteDataSet: close the connection if it opened,
			// then dispose the connection and the command.
			if (sqlConnection.State == ConnectionState.Open)
				sqlConnection.Close();

			sqlConnection.Dispose();
			sqlCommand.Dispose();
		}
	}

	/// <summary>
	/// Executes this instance.
	/// </summary>
	/// <returns>Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRowCollection.</returns>
	public virtual Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRowCollection Execute()
	{
		// The collection is created up front, so a procedure that returns no rows yields an empty
		// collection rather than null.
		Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRowCollection resultCollection = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRowCollection();

		SqlCommand sqlCommand = new SqlCommand();
		SqlConnection sqlConnection = new SqlConnection(ConnectionString);

		try
		{
			sqlCommand.Connection = sqlConnection;
			sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight]";
			sqlCommand.CommandType = CommandType.StoredProcedure;

			// Parameters

			SqlParameter retParam = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			retParam.Direction = ParameterDirection.ReturnValue;

			SqlParameter FKDeviceParam = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
			FKDeviceParam.Direction = ParameterDirection.Input;
			if (_fKDeviceSet || !this.PIn_FKDevice.IsNull)
			{
				FKDeviceParam.Value = this.PIn_FKDevice;
			}

			SqlParameter StartDateParam = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
			StartDateParam.Direction = ParameterDirection.Input;
			if (_startDateSet || !this.PIn_StartDate.IsNull)
			{
				StartDateParam.Value = this.PIn_StartDate;
			}

			SqlParameter EndDateParam = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
			EndDateParam.Direction = ParameterDirection.Input;
			if (_endDateSet || !this.PIn_EndDate.IsNull)
			{
				EndDateParam.Value = this.PIn_EndDate;
			}

			SqlParameter IncludeDataForMonParam = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
			IncludeDataForMonParam.Direction = ParameterDirection.Input;
			if (_includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
			{
				IncludeDataForMonParam.Value = this.PIn_IncludeDataForMon;
			}

			SqlParameter IncludeDataForTueParam = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
			IncludeDataForTueParam.Direction = ParameterDirection.Input;
			if (_includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
			{
				IncludeDataForTueParam.Value = this.PIn_IncludeDataForTue;
			}

			SqlParameter IncludeDataForWedParam = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
			IncludeDataForWedParam.Direction = ParameterDirection.Input;
			if (_includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
			{
				IncludeDataForWedParam.Value = this.PIn_IncludeDataForWed;
			}

			SqlParameter IncludeDataForThuParam = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
			IncludeDataForThuParam.Direction = ParameterDirection.Input;
			if (_includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
			{
				IncludeDataForThuParam.Value = this.PIn_IncludeDataForThu;
			}

			SqlParameter IncludeDataForFriParam = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
			IncludeDataForFriParam.Direction = ParameterDirection.Input;
			if (_includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
			{
				IncludeDataForFriParam.Value = this.PIn_IncludeDataForFri;
			}

			SqlParameter IncludeDataForSatParam = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
			IncludeDataForSatParam.Direction = ParameterDirection.Input;
			if (_includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
			{
				IncludeDataForSatParam.Value = this.PIn_IncludeDataForSat;
			}

			SqlParameter IncludeDataForSunParam = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
			IncludeDataForSunParam.Direction = ParameterDirection.Input;
			if (_includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
			{
				IncludeDataForSunParam.Value = this.PIn_IncludeDataForSun;
			}

			SqlParameter FKHighTimeIntervalParam = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
			FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
			{
				FKHighTimeIntervalParam.Value = this.PIn_FKHighTimeInterval;
			}

			SqlParameter FKLowTimeIntervalParam = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
			FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
			if (_fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
			{
				FKLowTimeIntervalParam.Value = this.PIn_FKLowTimeInterval;
			}

			sqlConnection.Open();
			// Unlike ExecuteReader, this call does not ask the reader to close the connection. The
			// connection stays owned by this method and is closed in its outer finally once all
			// rows are read.
			SqlDataReader reader = sqlCommand.ExecuteReader();
			try
			{
				// Reads only the first result set. Any further result sets are skipped when the
				// reader is closed.
				while (reader.Read())
				{
					// Each row object is built from the reader's current record. It therefore has
					// to take what it needs in its constructor, before the next Read moves the
					// reader on.
					Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRow row = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRow(reader);
					resultCollection.Add(row);
				}
			}
			finally
			{
				// The inner finally closes the reader even if building a row throws, which frees
				// the connection for the outer finally to close.
				if (!reader.IsClosed)
				{
					reader.Close();
					// RecordsAffected is read after Close, when SqlDataReader reports its final
					// total. It counts rows changed by insert, update or delete statements rather
					// than rows read, so it need not match the collection's Count and can be -1
					// when the procedure only reads data.
					this._recordsAffected = reader.RecordsAffected;
				}
			}

			// The return value is read after the reader has been closed, by which point SqlClient
			// has processed the procedure's final results.
			if (retParam.Value != null && retParam.Value != System.DBNull.Value)
				_returnValue = (int)retParam.Value;
		}
		finally
		{
			if (sqlConnection.State == ConnectionState.Open)
				sqlConnection.Close();

			sqlConnection.Dispose();
			sqlCommand.Dispose();
		}

		// Rows appear in the order the reader returned them.
		return resultCollection;
	}

	/// <summary>
	/// Convenience method provided to invoke a stored procedure using the ExecuteReader method.
	/// </summary>
	/// <param name="connectionString">ConnectionString to use for the command</param>
	/// <returns>A SqlDataReader instance</returns>
	public static SqlDataReader ExecuteReader(
		string connectionString, 
		SqlGuid fKDevice, 
		SqlDateTime startDate, 
		SqlDateTime endDate, 
		SqlBoolean includeDataForMon, 
		SqlBoolean includeDataForTue, 
		SqlBoolean includeDataForWed, 
		SqlBoolean includeDataForThu, 
		SqlBoolean includeDataForFri, 
		SqlBoolean includeDataForSat, 
		SqlBoolean includeDataForSun, 
		SqlInt32 fKHighTimeInterval, 
		SqlInt32 fKLowTimeInterval)
	{
		// The parameterless constructor is used, so ConnectionUtilty.GetConnectionString runs and
		// its result is replaced on the next line. Any failure in that call still surfaces here,
		// even though a connection string was passed in.
		Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight();

		cmd.ConnectionString = connectionString;
		// Every argument goes through its setter, raising all twelve flags, so these overloads
		// always send a value for each parameter. Passing SqlInt32.Null sends SQL NULL, and the
		// procedure's own defaults never apply.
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

		// The temporary instance is not returned, so its ReturnValue cannot be reached from this
		// overload. The reader carries the open connection to the caller, who must close it.
		return cmd.ExecuteReader();
	}

	/// <summary>
	/// Convenience method provided to invoke a stored procedure using the ExecuteDataSet method.
	/// </summary>
	/// <param name="connectionString">ConnectionString to use for the command</param>
	/// <returns>A DataSet instance</returns>
	public static DataSet ExecuteDataSet(
		string connectionString, 
		SqlGuid fKDevice, 
		SqlDateTime startDate, 
		SqlDateTime endDate, 
		SqlBoolean includeDataForMon, 
		SqlBoolean includeDataForTue, 
		SqlBoolean includeDataForWed, 
		SqlBoolean includeDataForThu, 
		SqlBoolean includeDataForFri, 
		SqlBoolean includeDataForSat, 
		SqlBoolean includeDataForSun, 
		SqlInt32 fKHighTimeInterval, 
		SqlInt32 fKLowTimeInterval)
	{
		// The setup is the same as in the static ExecuteReader. The temporary instance, and with
		// it ReturnValue and RecordsAffected, is discarded once the DataSet comes back.
		Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight();

		cmd.ConnectionString = connectionString;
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

		return cmd.ExecuteDataSet();
	}

	/// <summary>
	/// Executes the specified connection string.
	/// </summary>
	/// <param name="connectionString">The connection string.</param>
	/// <param name="fKDevice">The f k device.</param>
	/// <param name="startDate">The start date.</param>
	/// <param name="endDate">The end date.</param>
	/// <param name="includeDataForMon">The include data for mon.</param>
	/// <param name="includeDataForTue">The include data for tue.</param>
	/// <param name="includeDataForWed">The include data for wed.</param>
	/// <param name="includeDataForThu">The include data for thu.</param>
	/// <param name="includeDataForFri">The include data for fri.</param>
	/// <param name="includeDataForSat">The include data for sat.</param>
	/// <param name="includeDataForSun">The include data for sun.</param>
	/// <param name="fKHighTimeInterval">The f k high time interval.</param>
	/// <param name="fKLowTimeInterval">The f k low time interval.</param>
	/// <returns>Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRowCollection.</returns>
	public static Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_OvermidnightRowCollection Execute(
		string connectionString, 
		SqlGuid fKDevice, 
		SqlDateTime startDate, 
		SqlDateTime endDate, 
		SqlBoolean includeDataForMon, 
		SqlBoolean includeDataForTue, 
		SqlBoolean includeDataForWed, 
		SqlBoolean includeDataForThu, 
		SqlBoolean includeDataForFri, 
		SqlBoolean includeDataForSat, 
		SqlBoolean includeDataForSun, 
		SqlInt32 fKHighTimeInterval, 
		SqlInt32 fKLowTimeInterval)
	{
		// As in the other static overloads, every parameter is explicitly set, so a null argument
		// becomes SQL NULL rather than the procedure's default.
		Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight();

		cmd.ConnectionString = connectionString;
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

		// Only the row collection reaches the caller. The return value and affected-row count stay
		// on the discarded instance.
		return cmd.Execute();
	}
}

}
