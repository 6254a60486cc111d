/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetNextNBaseReportsForGeneration] with
 * one optional @MaxRows input and returns its rows in four shapes: a typed row collection, an open
 * SqlDataReader, a new DataSet, or rows added to a caller's DataSet. Each instance method builds
 * its own SqlCommand and SqlConnection from ConnectionString, so one command object can be run
 * again. The procedure's return code and a row count go into fields that later calls update. Row
 * objects copy the current reader row column by column by ordinal, so the procedure's column order
 * must match. The static helpers make an instance, set the connection string and max rows, and
 * call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds one result row. Each field starts as its SQL null and stays null when its column is
	/// DBNull, so callers must test IsNull rather than compare with a default value.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRow
	{
		protected SqlGuid	_pkey = SqlGuid.Null;
		protected SqlInt32	_fKReport = SqlInt32.Null;
		protected SqlGuid	_fKSchedule = SqlGuid.Null;
		protected SqlDateTime	_requestDate = SqlDateTime.Null;
		protected SqlDateTime	_flatRequestDate = SqlDateTime.Null;
		protected SqlGuid	_fKUser = SqlGuid.Null;
		protected SqlInt32	_fKState = SqlInt32.Null;
		protected SqlInt32	_fKOutputLanguage = SqlInt32.Null;
		protected SqlString	_dataSetFileName = SqlString.Null;
		protected SqlBoolean	_excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid	_excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean	_excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32	_excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32	_excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid	_excelDistFKMailContact = SqlGuid.Null;
		protected SqlString	_excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlInt32 _fKReportClassifier = SqlInt32.Null;

		/// <summary>
		/// Leaves every field SQL null, so a row can be built by hand through the setters.
		/// </summary>
		public Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRow()
		{
		}

		/// <summary>
		/// The reader must already sit on a row after Read(); this copies that row only and does
		/// not advance the reader.
		/// </summary>
		public Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// A null or closed reader is skipped without error and every field stays null. Columns are
		/// taken by position, 0 for the key through 16 for the classifier, so adding or reordering
		/// columns in the procedure shifts every mapping, and a column of another type makes its
		/// typed getter throw InvalidCastException.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if ( reader != null && !(reader.IsClosed) )
			{
				// The IsDBNull test comes first because the typed getters throw on a null column;
				// the cast then wraps the CLR value in its Sql type.
				if ( !reader.IsDBNull(0) )
				{
					_pkey = (SqlGuid)reader.GetGuid(0);
				}
				if ( !reader.IsDBNull(1) )
				{
					_fKReport = (SqlInt32)reader.GetInt32(1);
				}
				if ( !reader.IsDBNull(2) )
				{
					_fKSchedule = (SqlGuid)reader.GetGuid(2);
				}
				if ( !reader.IsDBNull(3) )
				{
					_requestDate = (SqlDateTime)reader.GetDateTime(3);
				}
				if ( !reader.IsDBNull(4) )
				{
					_flatRequestDate = (SqlDateTime)reader.GetDateTime(4);
				}
				if ( !reader.IsDBNull(5) )
				{
					_fKUser = (SqlGuid)reader.GetGuid(5);
				}
				if ( !reader.IsDBNull(6) )
				{
					_fKState = (SqlInt32)reader.GetInt32(6);
				}
				if ( !reader.IsDBNull(7) )
				{
					_fKOutputLanguage = (SqlInt32)reader.GetInt32(7);
				}
				if ( !reader.IsDBNull(8) )
				{
					_dataSetFileName = (SqlString)reader.GetString(8);
				}
				if ( !reader.IsDBNull(9) )
				{
					_excelDistIncludeChart = (SqlBoolean)reader.GetBoolean(9);
				}
				if ( !reader.IsDBNull(10) )
				{
					_excelDistFKMailGroup = (SqlGuid)reader.GetGuid(10);
				}
				if ( !reader.IsDBNull(11) )
				{
					_excelDistPrintOut = (SqlBoolean)reader.GetBoolean(11);
				}
				if ( !reader.IsDBNull(12) )
				{
					_excelDistFKPrintState = (SqlInt32)reader.GetInt32(12);
				}
				if ( !reader.IsDBNull(13) )
				{
					_excelDistFKMailState = (SqlInt32)reader.GetInt32(13);
				}
				if ( !reader.IsDBNull(14) )
				{
					_excelDistFKMailContact = (SqlGuid)reader.GetGuid(14);
				}
				if ( !reader.IsDBNull(15) )
				{
					_excelDistEmailSpecifiedAddress = (SqlString)reader.GetString(15);
				}
				if ( !reader.IsDBNull(16) )
				{
					_fKReportClassifier = (SqlInt32)reader.GetInt32(16);
				}
			}
		}

		/// <summary>
		/// The setters store values without any check; LoadFromReader writes the same fields
		/// directly.
		/// </summary>
		public SqlGuid Pkey
		{
			get
			{
				return _pkey;
			}

			set
			{
				_pkey = value;
			}
		}

		public SqlInt32 FKReport
		{
			get
			{
				return _fKReport;
			}

			set
			{
				_fKReport = value;
			}
		}

		public SqlGuid FKSchedule
		{
			get
			{
				return _fKSchedule;
			}

			set
			{
				_fKSchedule = value;
			}
		}

		public SqlDateTime RequestDate
		{
			get
			{
				return _requestDate;
			}

			set
			{
				_requestDate = value;
			}
		}

		public SqlDateTime FlatRequestDate
		{
			get
			{
				return _flatRequestDate;
			}

			set
			{
				_flatRequestDate = value;
			}
		}

		public SqlGuid FKUser
		{
			get
			{
				return _fKUser;
			}

			set
			{
				_fKUser = value;
			}
		}

		public SqlInt32 FKState
		{
			get
			{
				return _fKState;
			}

			set
			{
				_fKState = value;
			}
		}

		public SqlInt32 FKOutputLanguage
		{
			get
			{
				return _fKOutputLanguage;
			}

			set
			{
				_fKOutputLanguage = value;
			}
		}

		public SqlString DataSetFileName
		{
			get
			{
				return _dataSetFileName;
			}

			set
			{
				_dataSetFileName = value;
			}
		}

		public SqlBoolean ExcelDistIncludeChart
		{
			get
			{
				return _excelDistIncludeChart;
			}

			set
			{
				_excelDistIncludeChart = value;
			}
		}

		public SqlGuid ExcelDistFKMailGroup
		{
			get
			{
				return _excelDistFKMailGroup;
			}

			set
			{
				_excelDistFKMailGroup = value;
			}
		}

		public SqlBoolean ExcelDistPrintOut
		{
			get
			{
				return _excelDistPrintOut;
			}

			set
			{
				_excelDistPrintOut = value;
			}
		}

		public SqlInt32 ExcelDistFKPrintState
		{
			get
			{
				return _excelDistFKPrintState;
			}

			set
			{
				_excelDistFKPrintState = value;
			}
		}

		public SqlInt32 ExcelDistFKMailState
		{
			get
			{
				return _excelDistFKMailState;
			}

			set
			{
				_excelDistFKMailState = value;
			}
		}

		public SqlGuid ExcelDistFKMailContact
		{
			get
			{
				return _excelDistFKMailContact;
			}

			set
			{
				_excelDistFKMailContact = value;
			}
		}

		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get
			{
				return _excelDistEmailSpecifiedAddress;
			}

			set
			{
				_excelDistEmailSpecifiedAddress = value;
			}
		}

		public SqlInt32 FKReportClassifier
		{
			get
			{
				return _fKReportClassifier;
			}

			set
			{
				_fKReportClassifier = value;
			}
		}
	}

	/// <summary>
	/// Wraps the procedure for callers; set PIn_MaxRows before calling one of the Execute methods,
	/// then read ReturnValue and RecordsAffected.
	/// </summary>
	public class Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration
	{
		protected string _connectionString = string.Empty;

		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString().
		/// </summary>
		public Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Read at the start of each call, so a change affects only later calls.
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
		/// Stays 0 until a call gets a non-null return code, and otherwise keeps the value from the
		/// previous call.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// -1 means no count has been taken; ExecuteReader never changes it.
		/// </summary>
		protected int _recordsAffected = -1;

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

		/// <summary>
		/// Records that the setter ran, even with SqlInt32.Null. If it never ran and the value is
		/// null, the parameter's Value stays unassigned, which ADO.NET treats as not supplied; if
		/// it was set to null, NULL is sent explicitly.
		/// </summary>
		protected bool _maxRowsSet;
		protected SqlInt32 _maxRows = SqlInt32.Null;

		public SqlInt32 PIn_MaxRows
		{
			get
			{
				return _maxRows;
			}

			set
			{
				_maxRows = value;
				_maxRowsSet = true;
			}
		}

		/// <summary>
		/// Reads every row into the collection, closes the reader, then reads the return code,
		/// since ADO.NET fills return parameters only after the reader is closed. With no rows the
		/// collection is empty.
		/// </summary>
		public virtual jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRowCollection Execute()
		{
			jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRowCollection results = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_ReportingService_GetNextNBaseReportsForGeneration]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramMaxRows = command.Parameters.Add("@MaxRows", SqlDbType.Int);
				paramMaxRows.Direction = ParameterDirection.Input;
				if ( _maxRowsSet || !(PIn_MaxRows.IsNull) )
				{
					paramMaxRows.Value = PIn_MaxRows;
				}
				conn.Open();
				// Opened without CommandBehavior.CloseConnection; the outer finally closes the
				// connection instead.
				SqlDataReader dr = command.ExecuteReader();
				try
				{
					while (dr.Read())
					{
						Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRow row = new Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRow(dr);
						results.Add(row);
					}
				}
				finally
				{
					// Runs even when building a row throws, so the reader is never left open on
					// the connection.
					if (!dr.IsClosed)
					{
						dr.Close();
						// Read after Close. For a procedure that only selects, SqlDataReader
						// reports -1 here.
						_recordsAffected = dr.RecordsAffected;
					}
				}
				if ( paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int) paramReturnValue.Value;
				}
			}
			finally
			{
				// Runs on failure as well, so the connection is closed and disposed whether or not
				// the read succeeded.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
			return results;
		}

		/// <summary>
		/// Returns an open reader that the caller owns and must close.
		/// CommandBehavior.CloseConnection makes closing the reader close the connection too.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader results = null;
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_ReportingService_GetNextNBaseReportsForGeneration]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramMaxRows = command.Parameters.Add("@MaxRows", SqlDbType.Int);
				paramMaxRows.Direction = ParameterDirection.Input;
				if ( _maxRowsSet || !(PIn_MaxRows.IsNull) )
				{
					paramMaxRows.Value = PIn_MaxRows;
				}
				conn.Open();
				results = command.ExecuteReader(CommandBehavior.CloseConnection);
				// The reader is still open here, and return parameters are filled only once it
				// closes, so this value is normally still null and ReturnValue keeps its earlier
				// value.
				if ( paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int) paramReturnValue.Value;
				}
			}
			catch
			{
				conn.Dispose();
				throw;
			}
			finally
			{
				// Disposing the command does not close the returned reader, which stays usable.
				command.Dispose();
			}
			return results;
		}

		/// <summary>
		/// Fills a new DataSet with every result set the procedure returns, the first as Tables[0].
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet results = new DataSet();
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_ReportingService_GetNextNBaseReportsForGeneration]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramMaxRows = command.Parameters.Add("@MaxRows", SqlDbType.Int);
				paramMaxRows.Direction = ParameterDirection.Input;
				if ( _maxRowsSet || !(PIn_MaxRows.IsNull) )
				{
					paramMaxRows.Value = PIn_MaxRows;
				}
				SqlDataAdapter da = new SqlDataAdapter(command);
				// Fill leaves an already open connection open, so the finally block below closes
				// it.
				conn.Open();
				da.Fill(results);
				// Counts rows in the first table only. If the procedure returned no result set,
				// there is no table 0 and this line throws.
				_recordsAffected = results.Tables[0].Rows.Count;
				if ( paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int) paramReturnValue.Value;
				}
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
			return results;
		}

		/// <summary>
		/// Adds the first result set to the caller's DataSet under tableName. A null DataSet, or a
		/// null or empty name, throws ArgumentNullException before any database work.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if ( ds == null )
			{
				throw new ArgumentNullException("ds is null");
			}
			if ( tableName == null || tableName.Length == 0 )
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_ReportingService_GetNextNBaseReportsForGeneration]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramMaxRows = command.Parameters.Add("@MaxRows", SqlDbType.Int);
				paramMaxRows.Direction = ParameterDirection.Input;
				if ( _maxRowsSet || !(PIn_MaxRows.IsNull) )
				{
					paramMaxRows.Value = PIn_MaxRows;
				}
				SqlDataAdapter da = new SqlDataAdapter(command);
				conn.Open();
				// If a table with this name already exists, Fill adds the rows to it instead of
				// replacing it.
				da.Fill(ds, tableName);
				// This counts rows in the table named tableName, even when ds already held other
				// tables, and it includes rows that were there before the fill.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if ( paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int) paramReturnValue.Value;
				}
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
			return;
		}

		/// <summary>
		/// The default constructor first reads ConnectionUtilty.GetConnectionString(); the given
		/// string then replaces it. Setting PIn_MaxRows here always sets the flag, so SqlInt32.Null
		/// is sent as NULL rather than left unsupplied.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlInt32 maxRows)
		{
			Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration cmd = new Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration();
			cmd.ConnectionString = connectionString;
			cmd.PIn_MaxRows = maxRows;
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Same setup as the reader helper; returns a new DataSet, so ReturnValue and
		/// RecordsAffected go with the discarded instance.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlInt32 maxRows)
		{
			Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration cmd = new Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration();
			cmd.ConnectionString = connectionString;
			cmd.PIn_MaxRows = maxRows;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Same setup; returns the typed row collection. The instance and its return code are not
		/// kept.
		/// </summary>
		public static jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetNextNBaseReportsForGenerationRowCollection Execute(string connectionString, SqlInt32 maxRows)
		{
			Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration cmd = new Cmd_proc_ReportingService_GetNextNBaseReportsForGeneration();
			cmd.ConnectionString = connectionString;
			cmd.PIn_MaxRows = maxRows;
			return cmd.Execute();
		}
	}
}
