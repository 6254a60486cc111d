/*
 * Runs the stored procedure [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod]
 * and returns its rows in one of four shapes: an open SqlDataReader, a new DataSet, a table in a
 * caller-supplied DataSet, or a typed row collection. Its inputs are a device GUID, a start and
 * end date, seven per-weekday bit flags and three integer interval keys. Callers set the PIn_
 * properties on an instance and then call one execute method. Each execute method builds its own
 * SqlCommand and SqlConnection from ConnectionString, adds the same return-value and input
 * parameters, and stores the procedure's return code in ReturnValue; the three methods that read
 * the rows also store a count in RecordsAffected. The static helpers create an instance, copy
 * their arguments into the properties and call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace jaltaRen.DataAccess.Commands.Reporting
{
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod
	{
		#region Private Declaration

		//Class Fields
		protected int _returnValue;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute stores a count. ExecuteReader
		/// never changes it, so after a reader call it still shows -1 or whatever an earlier call
		/// on the same instance left there.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each input value starts as its SQL null and is paired with a Set flag that only the
		/// property setter turns on. The pair lets the execute methods tell a value the caller
		/// assigned, even a null one, from one nobody touched.
		/// </summary>
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected bool _fKDeviceSet = false;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _startDateSet = false;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _endDateSet = false;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected bool _includeDataForMonSet = false;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected bool _includeDataForTueSet = false;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected bool _includeDataForWedSet = false;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected bool _includeDataForThuSet = false;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected bool _includeDataForFriSet = false;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected bool _includeDataForSatSet = false;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected bool _includeDataForSunSet = false;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected bool _fKHighTimeIntervalSet = false;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected bool _fKLowTimeIntervalSet = false;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        protected bool _fKReportPeriodIntervalSet = false;
        #endregion
		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString(). The static
		/// helpers also go through this constructor and then overwrite ConnectionString with their
		/// own argument, so that lookup still runs on every helper call.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod()
			: this(ConnectionUtilty.GetConnectionString())
		{
		}

		#region Constructors

		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod(string connectionString)
		{
			// No check is made here. An empty connection string is only caught later, when an
			// execute method tries to open the connection.
			ConnectionString = connectionString;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// The Connection String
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
		/// The Resultant ReturnValue
		/// </summary>
		public int ReturnValue
		{
			get
			{
				// Holds 0 until an execute method reads a non-null return parameter. A later call
				// that gets no value leaves the earlier code in place, so a value here may belong
				// to a previous run.
				return _returnValue;
			}
		}
		/// <summary>
		/// The RecordsAffected
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlGuid PIn_FKDevice
		{
			get
			{
				return _fKDevice;
			}
			set
			{
				_fKDevice = value;
				// Setting the flag is what lets an explicitly assigned SqlGuid.Null reach the
				// procedure as a null value, instead of leaving @FKDevice without any value. Every
				// other setter below follows the same pattern.
				_fKDeviceSet = true;
			}
		}
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlDateTime PIn_StartDate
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlDateTime PIn_EndDate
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
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForMon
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForTue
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForWed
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForThu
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForFri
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForSat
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlBoolean PIn_IncludeDataForSun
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
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlInt32 PIn_FKHighTimeInterval
		{
			get
			{
				return _fKHighTimeInterval;
			}
			set
			{
				_fKHighTimeInterval = value;
				_fKHighTimeIntervalSet = true;
			}
		}
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlInt32 PIn_FKLowTimeInterval
		{
			get
			{
				return _fKLowTimeInterval;
			}
			set
			{
				_fKLowTimeInterval = value;
				_fKLowTimeIntervalSet = true;
			}
		}
		/// <summary>
		/// Input parameter
		/// </summary>
		public SqlInt32 PIn_FKReportPeriodInterval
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
		#endregion
		#region Public Methods
		/// <summary>
		/// Executes the Query, and returns a SqlDataReader
		/// </summary>
		/// <returns><c>SqlDataReader</c></returns>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader dr = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection con = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = con;
				// With CommandType.StoredProcedure, SqlClient sends the parameters below by their
				// @ names, so their names must match the procedure's, while the order in which
				// they are added does not matter.
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Carries the integer from the procedure's RETURN statement; after execution it is
				// copied into _returnValue if it came back non-null.
				SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				//Setup the Input Parameters
				SqlParameter param;
				param = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				// The value is assigned when the caller set the property or when the field holds a
				// non-null value; if neither holds, Value stays unassigned. For example, a caller
				// that sets only PIn_StartDate and PIn_EndDate leaves @FKDevice and the other
				// eleven untouched parameters without values.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull) param.Value = PIn_FKDevice;

				param = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull) param.Value = PIn_StartDate;

				param = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull) param.Value = PIn_EndDate;

				// The seven weekday flags are sent as bit values under the same set-or-non-null
				// rule, so a day the caller never touches is not sent as false but left without a
				// value.
				param = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param.Value = PIn_IncludeDataForMon;

				param = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param.Value = PIn_IncludeDataForTue;

				param = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param.Value = PIn_IncludeDataForWed;

				param = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param.Value = PIn_IncludeDataForThu;

				param = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param.Value = PIn_IncludeDataForFri;

				param = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param.Value = PIn_IncludeDataForSat;

				param = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param.Value = PIn_IncludeDataForSun;

				// The three interval keys are passed as given; nothing here checks that the low
				// key is below the high key or that they exist.
				param = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param.Value = PIn_FKHighTimeInterval;

				param = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param.Value = PIn_FKLowTimeInterval;

				param = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param.Value = PIn_FKReportPeriodInterval;

				// The connection is created in this method, so it is always opened here. If
				// opening throws, no reader exists yet and the finally block disposes the
				// connection.
				if (con != null && con.State != ConnectionState.Open)
					con.Open();

				// CloseConnection ties the connection's lifetime to the reader. The caller owns
				// the returned reader and must close or dispose it, and doing so also closes the
				// connection. The connection is disposed in this method's finally block only when
				// no reader was created, because otherwise the reader still needs it.
				dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				//Get the Return Values
				if ((returnParam.Value != null) && (returnParam.Value != DBNull.Value))
					_returnValue = (int)returnParam.Value;

			}
			finally
			{
				if (dr == null)
					con.Dispose();
				// Disposing the command does not close the reader or its connection, so the reader
				// stays usable for the caller.
				cmd.Dispose();
			}

			// The caller gets an open reader positioned before the first row, together with the
			// open connection it now owns.
			return dr;
		}
		/// <summary>
		/// Executes the Query, and returns a DataSet
		/// </summary>
		/// <returns><c>DataSet</c></returns>
		public virtual DataSet ExecuteDataSet()
		{

			// A new DataSet is created on every call, so results from earlier calls never mix into
			// it.
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection con = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = con;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				//Setup the Input Parameters
				SqlParameter param;
				param = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull) param.Value = PIn_FKDevice;

				param = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull) param.Value = PIn_StartDate;

				param = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull) param.Value = PIn_EndDate;

				param = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param.Value = PIn_IncludeDataForMon;

				param = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param.Value = PIn_IncludeDataForTue;

				param = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param.Value = PIn_IncludeDataForWed;

				param = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param.Value = PIn_IncludeDataForThu;

				param = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param.Value = PIn_IncludeDataForFri;

				param = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param.Value = PIn_IncludeDataForSat;

				param = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param.Value = PIn_IncludeDataForSun;

				param = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param.Value = PIn_FKHighTimeInterval;

				param = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param.Value = PIn_FKLowTimeInterval;

				param = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param.Value = PIn_FKReportPeriodInterval;

				if (con != null && con.State != ConnectionState.Open)
					con.Open();

				// Because the connection is already open, Fill leaves it open. It loads every
				// result set the procedure returns, into tables named Table, Table1 and so on.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// Only the first table is counted: two result sets of 5 and 3 rows give
				// RecordsAffected 5. If the procedure returns no result set, ds.Tables is empty
				// and this index throws before the return value is read.
				_recordsAffected = ds.Tables[0].Rows.Count;

				//Get the Return Values
				if ((returnParam.Value != null) && (returnParam.Value != DBNull.Value))
					_returnValue = (int)returnParam.Value;

			}
			finally
			{
				// Runs on success and on exceptions alike, so the connection never outlives the
				// call, even when Fill or the row count throws.
				if (con != null && con.State == ConnectionState.Open)
					con.Close();
				con.Dispose();
				cmd.Dispose();
			}
			// The returned DataSet is disconnected and holds no connection, so the caller has no
			// database resources to release.
			return ds;

		}
		/// <summary>
		/// Fills a DataSet with the given table name.
		/// </summary>
		/// <param name="ds">The DataSet to be filled</param>
		/// <param name="tableName">The table name as which the table should be filled with</param>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{

			// Both argument checks run before a command or connection is created, so bad arguments
			// never reach the database.
			if (ds == null)
				throw new ArgumentNullException("ds is null");
			// An empty name is rejected as well as null, because Fill needs a name to find or
			// create the target table.
			if (tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");

			SqlCommand cmd = new SqlCommand();
			SqlConnection con = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = con;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				//Setup the Input Parameters
				SqlParameter param;
				param = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull) param.Value = PIn_FKDevice;

				param = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull) param.Value = PIn_StartDate;

				param = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull) param.Value = PIn_EndDate;

				param = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param.Value = PIn_IncludeDataForMon;

				param = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param.Value = PIn_IncludeDataForTue;

				param = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param.Value = PIn_IncludeDataForWed;

				param = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param.Value = PIn_IncludeDataForThu;

				param = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param.Value = PIn_IncludeDataForFri;

				param = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param.Value = PIn_IncludeDataForSat;

				param = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param.Value = PIn_IncludeDataForSun;

				param = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param.Value = PIn_FKHighTimeInterval;

				param = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param.Value = PIn_FKLowTimeInterval;

				param = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param.Value = PIn_FKReportPeriodInterval;

				if (con != null && con.State != ConnectionState.Open)
					con.Open();

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// If ds already holds a table named tableName, Fill adds the new rows to it
				// instead of replacing it (merging by primary key where one is defined), so the
				// count below also includes rows that were already there. Further result sets go
				// to tables named tableName1, tableName2 and so on, and those are not counted.
				da.Fill(ds, tableName);
				// This counts the table named tableName, which is the table just filled.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				//Get the Return Values
				if ((returnParam.Value != null) && (returnParam.Value != DBNull.Value))
					_returnValue = (int)returnParam.Value;

			}
			finally
			{
				// Closes and disposes the connection whether the fill succeeded or threw, leaving
				// the caller's DataSet as the only result.
				if (con != null && con.State == ConnectionState.Open)
					con.Close();
				con.Dispose();
				cmd.Dispose();
			}
		}
		/// <summary>
		/// Executes the stored procedure.
		/// </summary>
		/// <returns><c>proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRowCollection</c></returns>
		public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRowCollection Execute()
		{
			// The collection is created before the query runs, so a query with no rows returns it
			// empty rather than null.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRowCollection col = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection con = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = con;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				//Setup the Input Parameters
				SqlParameter param;
				param = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull) param.Value = PIn_FKDevice;

				param = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull) param.Value = PIn_StartDate;

				param = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull) param.Value = PIn_EndDate;

				param = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param.Value = PIn_IncludeDataForMon;

				param = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param.Value = PIn_IncludeDataForTue;

				param = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param.Value = PIn_IncludeDataForWed;

				param = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param.Value = PIn_IncludeDataForThu;

				param = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param.Value = PIn_IncludeDataForFri;

				param = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param.Value = PIn_IncludeDataForSat;

				param = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				param.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param.Value = PIn_IncludeDataForSun;

				param = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param.Value = PIn_FKHighTimeInterval;

				param = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param.Value = PIn_FKLowTimeInterval;

				param = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param.Value = PIn_FKReportPeriodInterval;

				if (con != null && con.State != ConnectionState.Open)
					con.Open();

				// Uses the default behavior rather than CloseConnection, because this method
				// closes the connection itself in the outer finally block.
				SqlDataReader dr = cmd.ExecuteReader();
				try
				{
					// Read walks only the first result set; any further result sets from the
					// procedure are never read here.
					while (dr.Read())
					{
						// One row object is built per row read and added in the order the
						// procedure returned the rows; no rows are filtered or merged.
						Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRow c = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRow(dr);
						col.Add(c);
					} //End While
				}
				finally
				{
					// The inner finally closes the reader even when building a row throws, so the
					// outer finally can then close the connection.
					if (!dr.IsClosed)
					{
						dr.Close();
						// Read after Close, this is the reader's count of rows inserted, updated
						// or deleted, not of rows read. A procedure that only selects gives -1,
						// unlike ExecuteDataSet, which counts the rows returned.
						_recordsAffected = dr.RecordsAffected;
					}
				}

				//Get the Return Values
				if ((returnParam.Value != null) && (returnParam.Value != DBNull.Value))
					_returnValue = (int)returnParam.Value;
			}
			finally
			{
				if (con != null && con.State == ConnectionState.Open)
					con.Close();
				con.Dispose();
				cmd.Dispose();
			}
			// The collection is fully loaded and the connection already closed, so the caller
			// holds no database resources.
			return col;
		}
		#endregion



		#region Helpers
		/// <summary>
		/// Executes the Query, and returns a SqlDataReader
		/// </summary>
		/// <returns><c>SqlDataReader</c></returns>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Every property is assigned through its setter, so every Set flag becomes true and
			// each parameter is sent with the given value; a SQL null argument goes through as a
			// null rather than being left unassigned.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod command = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod() {ConnectionString = connectionString, PIn_FKDevice = fKDevice, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_FKReportPeriodInterval = fKReportPeriodInterval};
			// The command instance is dropped once this returns, so the caller cannot read its
			// ReturnValue. The returned reader still holds the open connection, and closing the
			// reader closes it.
			return command.ExecuteReader();
		}

		/// <summary>
		/// Executes the Query, and returns a DataSet
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Same setup as the reader helper: every argument, SQL nulls included, is sent as a
			// value for its parameter.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod command = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod() {ConnectionString = connectionString, PIn_FKDevice = fKDevice, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_FKReportPeriodInterval = fKReportPeriodInterval};
			// ReturnValue and RecordsAffected of this run stay on the dropped instance; only the
			// filled DataSet reaches the caller.
			return command.ExecuteDataSet();
		}

		/// <summary>
		/// Executes the stored procedure.
		/// </summary>
		/// <returns><c>proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRowCollection</c></returns>
		public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Same setup as the other helpers, so each parameter carries exactly the argument
			// passed in.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod command = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriod() {ConnectionString = connectionString, PIn_FKDevice = fKDevice, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_FKReportPeriodInterval = fKReportPeriodInterval};
			// Returns the fully loaded collection; the return code and record count of this run
			// are not available to the caller.
			return command.Execute();
		}
		#endregion
	}
}
