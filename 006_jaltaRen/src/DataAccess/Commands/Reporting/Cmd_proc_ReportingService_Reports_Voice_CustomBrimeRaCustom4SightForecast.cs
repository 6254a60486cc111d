/*
 * Runs one SQL Server stored procedure and hands its results back in one of four forms: an open
 * reader, a new DataSet, rows added to a caller's DataSet, or a typed row collection. Callers set
 * up to thirteen typed inputs through the PIn_ properties. Each run builds a fresh SqlCommand and
 * SqlConnection, adds the return-value parameter and the inputs in the same order, then stores the
 * procedure's return code and a row count in fields read through ReturnValue and RecordsAffected.
 * Input values and their set flags stay on the instance between runs, so one configured instance
 * can be run repeatedly. The static helpers build a throwaway instance, fill in all thirteen
 * inputs, and delegate to the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds no open database resources between calls. The exception is ExecuteReader, whose
	/// connection stays open until the caller closes the returned reader.
	/// </summary>
	public class Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast
	{
		/// <summary>
		/// Starts empty. The parameterless constructor replaces it with the configured string, and
		/// the static helpers then overwrite that with their own argument.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 on a fresh instance until a run finds a non-null return parameter. A later run
		/// that finds none leaves the earlier code in place, so a stale value can survive a run.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// -1 means no run has stored a count yet. ExecuteDataSet, FillDataSet and Execute update
		/// it; ExecuteReader never does.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each input value starts as SQL NULL and is paired with a flag further down. The value
		/// alone cannot show whether a caller chose NULL or never touched the input.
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
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;

		/// <summary>
		/// Set to true by the matching property setter, even when the assigned value is Null. A run
		/// uses the flag to tell an input deliberately set to NULL, which is sent as NULL, from one
		/// never set. A never-set input gets a parameter with no value assigned, and SqlClient then
		/// lets the procedure fall back to its own default for it. Nothing in this class clears a
		/// flag once it is set.
		/// </summary>
		protected bool _fKDeviceSet=false;
		protected bool _startDateSet=false;
		protected bool _endDateSet=false;
		protected bool _includeDataForMonSet=false;
		protected bool _includeDataForTueSet=false;
		protected bool _includeDataForWedSet=false;
		protected bool _includeDataForThuSet=false;
		protected bool _includeDataForFriSet=false;
		protected bool _includeDataForSatSet=false;
		protected bool _includeDataForSunSet=false;
		protected bool _fKHighTimeIntervalSet=false;
		protected bool _fKLowTimeIntervalSet=false;
		protected bool _fKReportPeriodIntervalSet=false;


		#region Constructors

		/// <summary>
		/// Chains to the string constructor with the value from
		/// ConnectionUtilty.GetConnectionString. That lookup runs on every use of this constructor,
		/// the static helpers included, even when the string is replaced right after.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast() : this(ConnectionUtilty.GetConnectionString()) {}

		/// <summary>
		/// Takes the connection string as given. It is not checked here, so a bad string only fails
		/// when a run opens the connection.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast(string connectionString)
		{
			ConnectionString = connectionString;
		}

		#endregion


		#region Properties

		/// <summary>
		/// Read each time a run creates its SqlConnection, so a change takes effect on the next run
		/// and does not affect a reader that is already open.
		/// </summary>
		public string ConnectionString 
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Has no setter. Only the run methods change the underlying field, and only when the
		/// return parameter actually holds an integer.
		/// </summary>
		public int ReturnValue 
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// For ExecuteDataSet this is the row count of the first table, for FillDataSet that of the
		/// table named tableName. For Execute it is what the reader reports after closing.
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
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

		public SqlDateTime PIn_StartDate 
		{
			get { return _startDate; }
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}

		public SqlDateTime PIn_EndDate 
		{
			get { return _endDate; }
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
		}

		/// <summary>
		/// The seven day inputs are separate bit parameters with separate flags. Setting one does
		/// not affect the others, and each unset one is left to the procedure's default.
		/// </summary>
		public SqlBoolean PIn_IncludeDataForMon 
		{
			get { return _includeDataForMon; }
			set
			{
				_includeDataForMon = value;
				_includeDataForMonSet = true;
			}
		}

		public SqlBoolean PIn_IncludeDataForTue 
		{
			get { return _includeDataForTue; }
			set
			{
				_includeDataForTue = value;
				_includeDataForTueSet = true;
			}
		}

		public SqlBoolean PIn_IncludeDataForWed 
		{
			get { return _includeDataForWed; }
			set
			{
				_includeDataForWed = value;
				_includeDataForWedSet = true;
			}
		}

		public SqlBoolean PIn_IncludeDataForThu 
		{
			get { return _includeDataForThu; }
			set
			{
				_includeDataForThu = value;
				_includeDataForThuSet = true;
			}
		}

		public SqlBoolean PIn_IncludeDataForFri 
		{
			get { return _includeDataForFri; }
			set
			{
				_includeDataForFri = value;
				_includeDataForFriSet = true;
			}
		}

		public SqlBoolean PIn_IncludeDataForSat 
		{
			get { return _includeDataForSat; }
			set
			{
				_includeDataForSat = value;
				_includeDataForSatSet = true;
			}
		}

		public SqlBoolean PIn_IncludeDataForSun 
		{
			get { return _includeDataForSun; }
			set
			{
				_includeDataForSun = value;
				_includeDataForSunSet = true;
			}
		}

		/// <summary>
		/// The three SqlInt32 inputs follow the same set-flag pattern and map to Int parameters of
		/// the same names without the PIn_ prefix.
		/// </summary>
		public SqlInt32 PIn_FKHighTimeInterval 
		{
			get { return _fKHighTimeInterval; }
			set
			{
				_fKHighTimeInterval = value;
				_fKHighTimeIntervalSet = true;
			}
		}

		public SqlInt32 PIn_FKLowTimeInterval 
		{
			get { return _fKLowTimeInterval; }
			set
			{
				_fKLowTimeInterval = value;
				_fKLowTimeIntervalSet = true;
			}
		}

		public SqlInt32 PIn_FKReportPeriodInterval 
		{
			get { return _fKReportPeriodInterval; }
			set
			{
				_fKReportPeriodInterval = value;
				_fKReportPeriodIntervalSet = true;
			}
		}

		#endregion


		#region ExecuteReader

		/// <summary>
		/// Returns an open reader that owns its connection, so the caller must close or dispose it
		/// to release that connection. RecordsAffected is not touched here.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader returnReader;
			// Both objects are created before the try block so the catch and finally clauses can
			// release them.
			SqlCommand sqlCommand = new SqlCommand();
			SqlConnection sqlConnection = new SqlConnection(ConnectionString);

			try
			{
				sqlCommand.Connection = sqlConnection;
				// Identical in all four run methods. Renaming the procedure means changing each
				// copy.
				sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast]";
				sqlCommand.CommandType = CommandType.StoredProcedure;

				// The return code arrives through a parameter with ReturnValue direction. No name
				// is required for matching, but the same name is used in every run method.
				SqlParameter parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				// Each input parameter is added with an explicit SqlDbType, so a Null SqlTypes
				// value is still sent with the right SQL type.
				SqlParameter parameterPIn_FKDevice = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterPIn_FKDevice.Direction = ParameterDirection.Input;
				// The value is assigned when the input was set or holds a non-null value; the
				// second test also covers a subclass writing the protected field directly.
				// Example: never set and still Null gives false || false, so no value is assigned
				// and the procedure default applies. Set to SqlGuid.Null gives true, so NULL is
				// sent.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					// A SqlTypes value is assigned directly; SqlClient converts it, including its
					// Null form, when the command runs.
					parameterPIn_FKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterPIn_StartDate = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterPIn_StartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterPIn_StartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterPIn_EndDate = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterPIn_EndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterPIn_EndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterPIn_IncludeDataForMon = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterPIn_IncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterPIn_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterPIn_IncludeDataForTue = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterPIn_IncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterPIn_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterPIn_IncludeDataForWed = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterPIn_IncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterPIn_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterPIn_IncludeDataForThu = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterPIn_IncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterPIn_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterPIn_IncludeDataForFri = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterPIn_IncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterPIn_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterPIn_IncludeDataForSat = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterPIn_IncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterPIn_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterPIn_IncludeDataForSun = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterPIn_IncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterPIn_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterPIn_FKHighTimeInterval = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterPIn_FKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterPIn_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterPIn_FKLowTimeInterval = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterPIn_FKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterPIn_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterPIn_FKReportPeriodInterval = sqlCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterPIn_FKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterPIn_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}

				// The connection is opened by hand before executing because ExecuteReader needs an
				// open connection.
				sqlConnection.Open();
				// With CommandBehavior.CloseConnection, closing the returned reader also closes
				// this connection. That is how the connection is released on the success path.
				returnReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);

				// The parameter is read right after execution. _returnValue is only changed when
				// the value is neither null nor DBNull; otherwise it keeps its previous content.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
				return returnReader;
			}
			catch
			{
				// Disposes the connection only when something failed, because on success the
				// returned reader still needs it. The original exception is then rethrown
				// unchanged.
				sqlConnection.Dispose();
				throw;
			}
			finally
			{
				// Runs on both paths. The returned reader keeps its own link to the connection, so
				// only the connection, not the command, has to stay alive.
				sqlCommand.Dispose();
			}
		}

		#endregion


		#region ExecuteDataSet

		/// <summary>
		/// Buffers all result sets into a new DataSet and closes the connection before returning,
		/// so the caller holds no database resource afterwards.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			// A new DataSet per call, so earlier results are never mixed into a later run's
			// output.
			DataSet returnValue = new DataSet();
			SqlCommand sqlCommand = new SqlCommand();
			SqlConnection sqlConnection = new SqlConnection(ConnectionString);

			try
			{
				sqlCommand.Connection = sqlConnection;
				sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast]";
				sqlCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterPIn_FKDevice = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterPIn_FKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterPIn_FKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterPIn_StartDate = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterPIn_StartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterPIn_StartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterPIn_EndDate = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterPIn_EndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterPIn_EndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterPIn_IncludeDataForMon = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterPIn_IncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterPIn_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterPIn_IncludeDataForTue = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterPIn_IncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterPIn_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterPIn_IncludeDataForWed = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterPIn_IncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterPIn_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterPIn_IncludeDataForThu = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterPIn_IncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterPIn_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterPIn_IncludeDataForFri = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterPIn_IncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterPIn_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterPIn_IncludeDataForSat = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterPIn_IncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterPIn_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterPIn_IncludeDataForSun = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterPIn_IncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterPIn_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterPIn_FKHighTimeInterval = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterPIn_FKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterPIn_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterPIn_FKLowTimeInterval = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterPIn_FKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterPIn_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterPIn_FKReportPeriodInterval = sqlCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterPIn_FKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterPIn_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}

				// The connection is opened before Fill. A data adapter leaves a connection in the
				// state it found it, so this connection stays open until the finally block closes
				// it.
				sqlConnection.Open();
				// The adapter wraps the configured command. Each result set of the procedure
				// becomes one table, named Table, Table1 and so on.
				SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
				dataAdapter.Fill(returnValue);
				// Requires the procedure to return at least one result set; with none, Tables is
				// empty and indexing it throws. Example: a first result of 12 rows and a second of
				// 3 rows gives RecordsAffected 12.
				_recordsAffected = returnValue.Tables[0].Rows.Count;

				// Read after Fill has consumed all results, then applied under the same null and
				// DBNull check as the other run methods.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
				return returnValue;
			}
			finally
			{
				// Closes only when the connection is open, which covers a failure in Open itself,
				// and then disposes in every case.
				if (sqlConnection.State == ConnectionState.Open) sqlConnection.Close();
				sqlConnection.Dispose();
				sqlCommand.Dispose();
			}
		}

		/// <summary>
		/// Loads the procedure's results into a DataSet the caller owns, under a table name the
		/// caller picks, so results from several commands can share one DataSet.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Checked before any connection is created, so bad arguments never reach the database.
			if(ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}

			// An empty name is rejected as well as null. Both cases raise the same exception type.
			if(tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand sqlCommand = new SqlCommand();
			SqlConnection sqlConnection = new SqlConnection(ConnectionString);

			try
			{
				sqlCommand.Connection = sqlConnection;
				sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast]";
				sqlCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterPIn_FKDevice = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterPIn_FKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterPIn_FKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterPIn_StartDate = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterPIn_StartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterPIn_StartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterPIn_EndDate = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterPIn_EndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterPIn_EndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterPIn_IncludeDataForMon = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterPIn_IncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterPIn_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterPIn_IncludeDataForTue = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterPIn_IncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterPIn_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterPIn_IncludeDataForWed = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterPIn_IncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterPIn_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterPIn_IncludeDataForThu = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterPIn_IncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterPIn_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterPIn_IncludeDataForFri = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterPIn_IncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterPIn_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterPIn_IncludeDataForSat = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterPIn_IncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterPIn_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterPIn_IncludeDataForSun = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterPIn_IncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterPIn_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterPIn_FKHighTimeInterval = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterPIn_FKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterPIn_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterPIn_FKLowTimeInterval = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterPIn_FKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterPIn_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterPIn_FKReportPeriodInterval = sqlCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterPIn_FKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterPIn_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}

				sqlConnection.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
				// The first result set goes into tableName, and any further ones into tableName1,
				// tableName2 and so on. If tableName already exists, the new rows are added to it,
				// so the count below also includes rows that were there before.
				dataAdapter.Fill(ds, tableName);
				// Counts rows in the table named tableName, even when the caller's DataSet already
				// held other tables.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				// Unlike ExecuteDataSet, nothing is returned; the results live only in the
				// caller's DataSet and the two fields.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
			}
			finally
			{
				// Same cleanup as ExecuteDataSet: close if open, then dispose both objects even if
				// Fill or the count threw.
				if (sqlConnection.State == ConnectionState.Open) sqlConnection.Close();

				sqlConnection.Dispose();
				sqlCommand.Dispose();
			}
		}

		#endregion

		#region Execute

		/// <summary>
		/// Reads the first result set into a collection of typed rows, building one row object per
		/// record. It ignores any further result sets and closes everything before returning.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRowCollection Execute()
		{
			// Created up front, so a procedure that returns no rows yields an empty collection,
			// not null.
			Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRowCollection returnCollection = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRowCollection();
			SqlCommand sqlCommand = new SqlCommand();
			SqlConnection sqlConnection = new SqlConnection(ConnectionString);

			try
			{
				sqlCommand.Connection = sqlConnection;
				sqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast]";
				sqlCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterPIn_FKDevice = sqlCommand.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterPIn_FKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterPIn_FKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterPIn_StartDate = sqlCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterPIn_StartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterPIn_StartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterPIn_EndDate = sqlCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterPIn_EndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterPIn_EndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterPIn_IncludeDataForMon = sqlCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterPIn_IncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterPIn_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterPIn_IncludeDataForTue = sqlCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterPIn_IncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterPIn_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterPIn_IncludeDataForWed = sqlCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterPIn_IncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterPIn_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterPIn_IncludeDataForThu = sqlCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterPIn_IncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterPIn_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterPIn_IncludeDataForFri = sqlCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterPIn_IncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterPIn_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterPIn_IncludeDataForSat = sqlCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterPIn_IncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterPIn_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterPIn_IncludeDataForSun = sqlCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterPIn_IncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterPIn_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterPIn_FKHighTimeInterval = sqlCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterPIn_FKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterPIn_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterPIn_FKLowTimeInterval = sqlCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterPIn_FKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterPIn_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterPIn_FKReportPeriodInterval = sqlCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterPIn_FKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterPIn_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}

				sqlConnection.Open();
				// No CommandBehavior is given, so closing the reader leaves the connection open;
				// the outer finally closes it instead.
				SqlDataReader dataReader = sqlCommand.ExecuteReader();
				try
				{
					// Each Read moves to the next record, and the row constructor takes its values
					// from the reader's current record. The collection keeps the order the
					// procedure returned.
					while (dataReader.Read())
					{
						Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRow tempRow = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRow(dataReader);
						returnCollection.Add(tempRow);
					}
				}
				finally
				{
					// Runs even if a row constructor throws, so the reader is closed before the
					// connection. The reader's count is only readable once it is closed.
					if (!dataReader.IsClosed)
					{
						dataReader.Close();
						// This is the reader's count of rows changed by the procedure's
						// statements, not the number of rows read into the collection. A procedure
						// that only selects gives -1.
						_recordsAffected = dataReader.RecordsAffected;
					}
				}

				// The reader is closed by this point, which is when SqlClient fills in return and
				// output parameters.
				if(parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
				return returnCollection;
			}
			finally
			{
				// Closes the connection the reader left open, then disposes both objects on
				// success and failure alike.
				if (sqlConnection.State == ConnectionState.Open) sqlConnection.Close();
				sqlConnection.Dispose();
				sqlCommand.Dispose();
			}
		}

		#endregion

		#region Static Helper Methods

		#region ExecuteReader

		/// <summary>
		/// One-call form of ExecuteReader. The caller still has to close the returned reader to
		/// release its connection. All thirteen properties are assigned, so every input is sent,
		/// and a Null argument becomes an explicit NULL rather than the procedure's default.
		/// </summary>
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
			SqlInt32 fKLowTimeInterval,
			SqlInt32 fKReportPeriodInterval)
		{
			// The parameterless constructor runs the ConnectionUtilty lookup before the next line
			// replaces its result.
			Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast tempCmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast();
			tempCmd.ConnectionString = connectionString;
			tempCmd.PIn_FKDevice = fKDevice;
			tempCmd.PIn_StartDate = startDate;
			tempCmd.PIn_EndDate = endDate;
			tempCmd.PIn_IncludeDataForMon = includeDataForMon;
			tempCmd.PIn_IncludeDataForTue = includeDataForTue;
			tempCmd.PIn_IncludeDataForWed = includeDataForWed;
			tempCmd.PIn_IncludeDataForThu = includeDataForThu;
			tempCmd.PIn_IncludeDataForFri = includeDataForFri;
			tempCmd.PIn_IncludeDataForSat = includeDataForSat;
			tempCmd.PIn_IncludeDataForSun = includeDataForSun;
			tempCmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			tempCmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			tempCmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			// Any exception from the instance run reaches the caller unchanged; the throwaway
			// instance, along with its ReturnValue, is not exposed.
			return tempCmd.ExecuteReader();
		}

		#endregion

		#region ExecuteDataSet

		/// <summary>
		/// One-call form of ExecuteDataSet, with the same rule that every input is sent, Null
		/// arguments as NULL.
		/// </summary>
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
			SqlInt32 fKLowTimeInterval,
			SqlInt32 fKReportPeriodInterval)
		{
			// A throwaway instance, so its ReturnValue and RecordsAffected are lost once this
			// method returns.
			Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast tempCmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast();
			tempCmd.ConnectionString = connectionString;
			tempCmd.PIn_FKDevice = fKDevice;
			tempCmd.PIn_StartDate = startDate;
			tempCmd.PIn_EndDate = endDate;
			tempCmd.PIn_IncludeDataForMon = includeDataForMon;
			tempCmd.PIn_IncludeDataForTue = includeDataForTue;
			tempCmd.PIn_IncludeDataForWed = includeDataForWed;
			tempCmd.PIn_IncludeDataForThu = includeDataForThu;
			tempCmd.PIn_IncludeDataForFri = includeDataForFri;
			tempCmd.PIn_IncludeDataForSat = includeDataForSat;
			tempCmd.PIn_IncludeDataForSun = includeDataForSun;
			tempCmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			tempCmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			tempCmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return tempCmd.ExecuteDataSet();
		}

		#endregion

		#region Execute

		/// <summary>
		/// One-call form of Execute. It returns only the row collection; the return code and the
		/// changed-row count stay on the discarded instance.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRowCollection Execute(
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
			SqlInt32 fKLowTimeInterval,
			SqlInt32 fKReportPeriodInterval)
		{
			// Same setup as the other helpers: constructor lookup first, then the passed
			// connection string and all thirteen inputs.
			Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast tempCmd = new Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast();
			tempCmd.ConnectionString = connectionString;
			tempCmd.PIn_FKDevice = fKDevice;
			tempCmd.PIn_StartDate = startDate;
			tempCmd.PIn_EndDate = endDate;
			tempCmd.PIn_IncludeDataForMon = includeDataForMon;
			tempCmd.PIn_IncludeDataForTue = includeDataForTue;
			tempCmd.PIn_IncludeDataForWed = includeDataForWed;
			tempCmd.PIn_IncludeDataForThu = includeDataForThu;
			tempCmd.PIn_IncludeDataForFri = includeDataForFri;
			tempCmd.PIn_IncludeDataForSat = includeDataForSat;
			tempCmd.PIn_IncludeDataForSun = includeDataForSun;
			tempCmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			tempCmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			tempCmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			return tempCmd.Execute();
		}
		#endregion

		#endregion
	} 
}
