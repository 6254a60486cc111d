/*
 * Runs the stored procedure [dbo].[proc_Forecasting_Queue_OverMidnight] with six optional inputs
 * and hands back its result in one of four forms: a live reader, a new DataSet, rows added to a
 * named table of a caller's DataSet, or a collection of typed row objects.
 * Cmd_proc_Forecasting_Queue_OverMidnight holds the input values, each paired with a flag that
 * records whether its setter was used. Each execute method builds a fresh command from those
 * values and writes the return value and a record count back into instance fields.
 * Cmd_proc_Forecasting_Queue_OverMidnightRow maps one result row, by column position, into a start
 * time plus a calls-offered count and a manned-agents figure for each day from Monday to Sunday.
 * The static overloads create a temporary instance, assign every input and call the matching
 * instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting {

	#region class Cmd_proc_Forecasting_Queue_OverMidnightRow
	/// <summary>
	/// Holds one result row. Every field starts as its SqlTypes Null and keeps that value for any
	/// column the reader reports as database NULL. Callers must therefore check IsNull before
	/// reading Value, which throws on a Null.
	/// </summary>
	[Serializable]
	public class Cmd_proc_Forecasting_Queue_OverMidnightRow
	{
		/// <summary>
		/// The fields follow the ordinals 0 to 14 that LoadFromReader reads. The start time is at
		/// 0, calls offered sit at the odd ordinals and manned agents at the even ordinals from 2,
		/// with Monday first: Monday uses 1 and 2, Tuesday 3 and 4, and so on up to Sunday at 13
		/// and 14.
		/// </summary>
		protected SqlString _starttime = SqlString.Null;
		protected SqlInt32 _monday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _monday_MannedAgents = SqlDouble.Null;
		protected SqlInt32 _tuesday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _tuesday_MannedAgents = SqlDouble.Null;
		protected SqlInt32 _wednesday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _wednesday_MannedAgents = SqlDouble.Null;
		protected SqlInt32 _thursday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _thursday_MannedAgents = SqlDouble.Null;
		protected SqlInt32 _friday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _friday_MannedAgents = SqlDouble.Null;
		protected SqlInt32 _saturday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _saturday_MannedAgents = SqlDouble.Null;
		protected SqlInt32 _sunday_CallsOffered = SqlInt32.Null;
		protected SqlDouble _sunday_MannedAgents = SqlDouble.Null;


		/// <summary>
		/// Leaves every field Null; values can then be assigned through the properties.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_OverMidnightRow() { }

		/// <summary>
		/// Copies the reader's current row, so the caller must already have advanced the reader
		/// with Read, as Execute does.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_OverMidnightRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Columns are read by ordinal, not by name. Renaming a result column changes nothing, but
		/// reordering or inserting one shifts later values into the wrong fields or makes a typed
		/// getter throw. Example: Wednesday calls offered come from ordinal 5 through GetInt32, so
		/// that column must arrive as an int; a bigint or decimal there throws an invalid cast.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every field Null instead of throwing.
			if (reader == null) return;
			if (reader.IsClosed) return;

			// Each column is tested for database NULL first because the typed getters throw on
			// NULL; a skipped column keeps its Null default.
			if (!reader.IsDBNull(0))
				_starttime = reader.GetString(0);

			if (!reader.IsDBNull(1))
				_monday_CallsOffered = reader.GetInt32(1);

			// Manned agents are read as double, so fractional values such as 2.5 are kept as they
			// are.
			if (!reader.IsDBNull(2))
				_monday_MannedAgents = reader.GetDouble(2);

			if (!reader.IsDBNull(3))
				_tuesday_CallsOffered = reader.GetInt32(3);

			if (!reader.IsDBNull(4))
				_tuesday_MannedAgents = reader.GetDouble(4);

			if (!reader.IsDBNull(5))
				_wednesday_CallsOffered = reader.GetInt32(5);

			if (!reader.IsDBNull(6))
				_wednesday_MannedAgents = reader.GetDouble(6);

			if (!reader.IsDBNull(7))
				_thursday_CallsOffered = reader.GetInt32(7);

			if (!reader.IsDBNull(8))
				_thursday_MannedAgents = reader.GetDouble(8);

			if (!reader.IsDBNull(9))
				_friday_CallsOffered = reader.GetInt32(9);

			if (!reader.IsDBNull(10))
				_friday_MannedAgents = reader.GetDouble(10);

			if (!reader.IsDBNull(11))
				_saturday_CallsOffered = reader.GetInt32(11);

			if (!reader.IsDBNull(12))
				_saturday_MannedAgents = reader.GetDouble(12);

			if (!reader.IsDBNull(13))
				_sunday_CallsOffered = reader.GetInt32(13);

			if (!reader.IsDBNull(14))
				_sunday_MannedAgents = reader.GetDouble(14);
		}


		public SqlString starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}


		/// <summary>
		/// Each property reads and writes its backing field directly, so a row can also be built or
		/// edited by hand after loading.
		/// </summary>
		public SqlInt32 Monday_CallsOffered
		{
			get { return _monday_CallsOffered; }
			set { _monday_CallsOffered = value; }
		}


		public SqlDouble Monday_MannedAgents
		{
			get { return _monday_MannedAgents; }
			set { _monday_MannedAgents = value; }
		}


		public SqlInt32 Tuesday_CallsOffered
		{
			get { return _tuesday_CallsOffered; }
			set { _tuesday_CallsOffered = value; }
		}


		public SqlDouble Tuesday_MannedAgents
		{
			get { return _tuesday_MannedAgents; }
			set { _tuesday_MannedAgents = value; }
		}


		public SqlInt32 Wednesday_CallsOffered
		{
			get { return _wednesday_CallsOffered; }
			set { _wednesday_CallsOffered = value; }
		}


		public SqlDouble Wednesday_MannedAgents
		{
			get { return _wednesday_MannedAgents; }
			set { _wednesday_MannedAgents = value; }
		}


		public SqlInt32 Thursday_CallsOffered
		{
			get { return _thursday_CallsOffered; }
			set { _thursday_CallsOffered = value; }
		}


		public SqlDouble Thursday_MannedAgents
		{
			get { return _thursday_MannedAgents; }
			set { _thursday_MannedAgents = value; }
		}


		public SqlInt32 Friday_CallsOffered
		{
			get { return _friday_CallsOffered; }
			set { _friday_CallsOffered = value; }
		}


		public SqlDouble Friday_MannedAgents
		{
			get { return _friday_MannedAgents; }
			set { _friday_MannedAgents = value; }
		}


		public SqlInt32 Saturday_CallsOffered
		{
			get { return _saturday_CallsOffered; }
			set { _saturday_CallsOffered = value; }
		}


		public SqlDouble Saturday_MannedAgents
		{
			get { return _saturday_MannedAgents; }
			set { _saturday_MannedAgents = value; }
		}


		public SqlInt32 Sunday_CallsOffered
		{
			get { return _sunday_CallsOffered; }
			set { _sunday_CallsOffered = value; }
		}


		public SqlDouble Sunday_MannedAgents
		{
			get { return _sunday_MannedAgents; }
			set { _sunday_MannedAgents = value; }
		}

	}
	#endregion


	/// <summary>
	/// Wraps calls of the stored procedure. ReturnValue and RecordsAffected are overwritten by each
	/// call but never reset first. A call that yields no value therefore leaves the one from the
	/// previous call in place.
	/// </summary>
	public class Cmd_proc_Forecasting_Queue_OverMidnight
	{
		#region Constructors

		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString. The static
		/// helpers also use this constructor and then replace the string they get.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_OverMidnight() : this(ConnectionUtilty.GetConnectionString()) { }


		/// <summary>
		/// Stores the string as given. Nothing opens or checks it until an execute method creates a
		/// SqlConnection from it, so a bad string fails only then.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_OverMidnight(string connectionString)
		{
			this.ConnectionString = connectionString;
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Each execute method reads this when it creates its connection, so changing it between
		/// calls affects only later calls.
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		protected string _connectionString = string.Empty;


		/// <summary>
		/// Holds the procedure's RETURN value from the most recent call that produced one; it stays
		/// 0 until then.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		protected int _returnValue;


		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		/// <summary>
		/// Stays at -1 until a method records a count. ExecuteDataSet and FillDataSet store table
		/// row counts, Execute stores the reader's RecordsAffected, and ExecuteReader never changes
		/// it.
		/// </summary>
		protected int _recordsAffected = -1;


		/// <summary>
		/// Every PIn_ setter also raises a matching flag. This tells an explicit assignment of a
		/// Null apart from never assigning the property.
		/// </summary>
		public SqlGuid PIn_FKDevice
		{
			get { return _fKDevice; }
			set
			{
				_fKDevice = value;
				_fKDeviceSet = true;
			}
		}
		/// <summary>
		/// The setter sets this flag and nothing clears it. After one assignment, this input is
		/// bound on every later call made through the same instance.
		/// </summary>
		protected bool _fKDeviceSet;
		protected SqlGuid _fKDevice = SqlGuid.Null;


		public SqlDateTime PIn_StartDate
		{
			get { return _startDate; }
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}
		protected bool _startDateSet;
		protected SqlDateTime _startDate = SqlDateTime.Null;


		public SqlDateTime PIn_EndDate
		{
			get { return _endDate; }
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
		}
		protected bool _endDateSet;
		protected SqlDateTime _endDate = SqlDateTime.Null;


		public SqlInt32 PIn_FKLowTimeInterval
		{
			get { return _fKLowTimeInterval; }
			set
			{
				_fKLowTimeInterval = value;
				_fKLowTimeIntervalSet = true;
			}
		}
		protected bool _fKLowTimeIntervalSet;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;


		public SqlInt32 PIn_FKHighTimeInterval
		{
			get { return _fKHighTimeInterval; }
			set
			{
				_fKHighTimeInterval = value;
				_fKHighTimeIntervalSet = true;
			}
		}
		protected bool _fKHighTimeIntervalSet;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;


		public SqlInt32 PIn_FKReportPeriodInterval
		{
			get { return _fKReportPeriodInterval; }
			set
			{
				_fKReportPeriodInterval = value;
				_fKReportPeriodIntervalSet = true;
			}
		}
		protected bool _fKReportPeriodIntervalSet;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		#endregion Properties

		#region Implementation
		/// <summary>
		/// Returns an open reader over the procedure's result. The connection stays open until the
		/// caller closes that reader.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			// The connection is created here but opened only after all parameters are added. If
			// building a parameter fails, no connection has been opened yet, and the catch block
			// disposes the unopened one.
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				// Set the command object so it knows to execute a stored procedure
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_OverMidnight]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Add parameter for the stored procedure's return value.
				// This parameter must on the first line after you instantiate the Command object.
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// The return-value parameter is added before the inputs, so it is first in the
				// collection. SqlClient fills its Value once the call completes.
				returnParameter.Direction = ParameterDirection.ReturnValue;

				// Add Parameters to SPROC
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				// A value is bound if the setter was used or the field is non-null. If
				// PIn_FKDevice was never assigned, the flag is false and the field is
				// SqlGuid.Null, so Value stays unassigned, SqlClient omits @FKDevice and the
				// procedure's default applies. Assigning PIn_FKDevice = SqlGuid.Null sets the
				// flag, so @FKDevice is sent as SQL NULL instead.
				if (_fKDeviceSet || !(PIn_FKDevice.IsNull))
					parameterFKDevice.Value = PIn_FKDevice;

				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !(PIn_StartDate.IsNull))
					parameterStartDate.Value = PIn_StartDate;

				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !(PIn_EndDate.IsNull))
					parameterEndDate.Value = PIn_EndDate;

				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull))
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;

				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull))
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;

				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull))
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;

				// Execute the command & return the results
				cn.Open();
				// CommandBehavior.CloseConnection ties the connection's life to the returned
				// reader, so the caller must close or dispose the reader; this method closes the
				// connection itself only if the call throws.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				// Retrieve the return value off the parameter collection.
				if (returnParameter.Value != null && returnParameter.Value != System.DBNull.Value)
					_returnValue = (Int32)returnParameter.Value;
			}
			catch
			{
				cn.Dispose();
				throw;
			}
			finally
			{
				cmd.Dispose();
			}

			// A reader is returned only when ExecuteReader succeeded. Every failure rethrows, so
			// callers never receive the null that the variable starts as.
			return reader;
		}


		/// <summary>
		/// Buffers every result set into a new DataSet and closes the connection before returning.
		/// RecordsAffected becomes the row count of the first table only: results of 40 rows and
		/// then 3 rows report 40, and no result set reports 0.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet dataSet = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				// Set the command object so it knows to execute a stored procedure
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_OverMidnight]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Add parameter for the stored procedure's return value.
				// This parameter must on the first line after you instantiate the Command object.
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;

				// Add Parameters to SPROC
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !(PIn_FKDevice.IsNull))
					parameterFKDevice.Value = PIn_FKDevice;

				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !(PIn_StartDate.IsNull))
					parameterStartDate.Value = PIn_StartDate;

				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !(PIn_EndDate.IsNull))
					parameterEndDate.Value = PIn_EndDate;

				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull))
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;

				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull))
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;

				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull))
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;

				// Execute the command & return the results
				cn.Open();
				// The adapter reuses the connection that is already open. Fill leaves it open, and
				// the finally block closes it.
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dataSet);

				if (dataSet.Tables.Count > 0)
					this._recordsAffected = dataSet.Tables[0].Rows.Count;
				else
					this._recordsAffected = 0;

				// Retrieve the return value off the parameter collection.
				if (returnParameter.Value != null && returnParameter.Value != System.DBNull.Value)
					_returnValue = (Int32)returnParameter.Value;
			}
			finally
			{
				// The State check lets cleanup run even when Open itself failed and the connection
				// never opened.
				if (cn.State == ConnectionState.Open) cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}

			return dataSet;
		}


		/// <summary>
		/// Adds the procedure's result to a DataSet the caller owns, under tableName, instead of
		/// creating a new one. The connection is closed afterwards.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both checks run before any connection is created, so bad arguments cost no round
			// trip to the server. An empty table name is rejected just like null.
			if (ds == null) throw new ArgumentNullException("ds is null");
			if (tableName == null || tableName.Length == 0) throw new ArgumentNullException("tableName is null or not specified");

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				// Set the command object so it knows to execute a stored procedure
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_OverMidnight]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Add parameter for the stored procedure's return value.
				// This parameter must on the first line after you instantiate the Command object.
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;

				// Add Parameters to SPROC
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !(PIn_FKDevice.IsNull))
					parameterFKDevice.Value = PIn_FKDevice;

				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !(PIn_StartDate.IsNull))
					parameterStartDate.Value = PIn_StartDate;

				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !(PIn_EndDate.IsNull))
					parameterEndDate.Value = PIn_EndDate;

				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull))
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;

				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull))
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;

				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull))
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;

				// Execute the command & return the results
				cn.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				// With more than one result set, Fill names the extra tables tableName1,
				// tableName2 and so on. Only the table named tableName is counted below.
				dataAdapter.Fill(ds, tableName);

				// This counts the table named by tableName; with a shared data set the count
				// can include rows that table held before the fill.
				if (ds.Tables.Contains(tableName))
					this._recordsAffected = ds.Tables[tableName].Rows.Count;
				else
					this._recordsAffected = 0;

				// Retrieve the return value off the parameter collection.
				if (returnParameter.Value != null && returnParameter.Value != System.DBNull.Value)
					_returnValue = (Int32)returnParameter.Value;
			}
			finally
			{
				if (cn.State == ConnectionState.Open) cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
		}


		/// <summary>
		/// Reads every row into a typed object and returns the rows as a collection, so nothing
		/// stays open after the call. Rows come only from the first result set, because the loop
		/// never calls NextResult.
		/// </summary>
		public virtual Cmd_proc_Forecasting_Queue_OverMidnightRowCollection Execute()
		{
			Cmd_proc_Forecasting_Queue_OverMidnightRowCollection collection = new Cmd_proc_Forecasting_Queue_OverMidnightRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				// Set the command object so it knows to execute a stored procedure
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_OverMidnight]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Add parameter for the stored procedure's return value.
				// This parameter must on the first line after you instantiate the Command object.
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;

				// Add Parameters to SPROC
				SqlParameter parameterFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !(PIn_FKDevice.IsNull))
					parameterFKDevice.Value = PIn_FKDevice;

				SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !(PIn_StartDate.IsNull))
					parameterStartDate.Value = PIn_StartDate;

				SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !(PIn_EndDate.IsNull))
					parameterEndDate.Value = PIn_EndDate;

				SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull))
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;

				SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull))
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;

				SqlParameter parameterFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull))
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;

				// Execute the command & return the results
				cn.Open();
				// Plain ExecuteReader is used here, without CloseConnection, because the outer
				// finally block closes the connection itself.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					// Each Read advances to the next row before the row constructor copies it. An
					// empty result gives an empty collection, not null.
					while (reader.Read())
					{
						Cmd_proc_Forecasting_Queue_OverMidnightRow row = new Cmd_proc_Forecasting_Queue_OverMidnightRow(reader);
						collection.Add(row);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected is read and before the return
					// parameter is checked, because SqlClient settles both only once the reader is
					// closed. For a procedure that only selects, RecordsAffected is -1, not the
					// number of rows read. If the reader was already closed, the earlier count is
					// kept.
					if (!reader.IsClosed)
					{
						reader.Close();
						this._recordsAffected = reader.RecordsAffected;
					}
				}

				// Retrieve the return value off the parameter collection.
				if (returnParameter.Value != null && returnParameter.Value != System.DBNull.Value)
					_returnValue = (Int32)returnParameter.Value;
			}
			finally
			{
				// This runs even when reading throws, so the connection never outlives the call.
				if (cn.State == ConnectionState.Open) cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}

			return collection;
		}
		#endregion Implementation

		#region Debug

		/// <summary>
		/// Builds exec statement text from the current input values for debugging; the text is
		/// never sent to the server. The GUID and the dates are wrapped in quotes and the integers
		/// are not, and a Null prints as Null. Every input is printed whether or not its flag is
		/// set, so the text can show Null for an input that execution would leave out.
		/// </summary>
		public override string ToString()
		{
			StringBuilder outText = new StringBuilder("exec [dbo].[proc_Forecasting_Queue_OverMidnight]");

			outText.Append(String.Format(" '{0}' ,", PIn_FKDevice));
			outText.Append(String.Format(" '{0}' ,", PIn_StartDate));
			outText.Append(String.Format(" '{0}' ,", PIn_EndDate));
			outText.Append(String.Format(" {0} ,", PIn_FKLowTimeInterval));
			outText.Append(String.Format(" {0} ,", PIn_FKHighTimeInterval));
			outText.Append(String.Format(" {0} ", PIn_FKReportPeriodInterval));

			return outText.ToString();
		}
		#endregion

		#region Static

		/// <summary>
		/// Static shortcut: it builds an instance with the parameterless constructor, then replaces
		/// the connection string with the argument.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_Forecasting_Queue_OverMidnight cmd = new Cmd_proc_Forecasting_Queue_OverMidnight();
			cmd.ConnectionString = connectionString;

			// All six inputs are assigned, which sets every flag, so each input is bound and any
			// Null argument is sent as SQL NULL. No input falls back on the procedure's default.
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;

			// The temporary instance is not kept, so the caller cannot read its ReturnValue or
			// RecordsAffected. The returned reader still holds the connection open until it is
			// closed.
			return cmd.ExecuteReader();
		}


		/// <summary>
		/// Same setup as the reader shortcut, but returns the buffered DataSet. ReturnValue and
		/// RecordsAffected are lost with the temporary instance.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_Forecasting_Queue_OverMidnight cmd = new Cmd_proc_Forecasting_Queue_OverMidnight();
			cmd.ConnectionString = connectionString;

			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;

			return cmd.ExecuteDataSet();
		}


		/// <summary>
		/// Same setup again, returning typed rows; an instance is needed whenever the return value
		/// or record count must be read.
		/// </summary>
		public static Cmd_proc_Forecasting_Queue_OverMidnightRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_Forecasting_Queue_OverMidnight cmd = new Cmd_proc_Forecasting_Queue_OverMidnight();
			cmd.ConnectionString = connectionString;

			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;

			return cmd.Execute();
		}
		#endregion

	}
}
