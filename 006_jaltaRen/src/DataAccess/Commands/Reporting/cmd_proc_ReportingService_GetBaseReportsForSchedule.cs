/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetBaseReportsForSchedule] for one
 * schedule id and hands back the result as an open SqlDataReader, a new or caller-supplied
 * DataSet, or a collection of row objects. Each row object is filled by reading 19 columns by
 * position. The command object keeps the connection string and the input parameter between calls,
 * so set PIn_FKSchedule before an execute method and read ReturnValue and RecordsAffected after
 * it. The static methods build a fresh command, set both values and pass the call to the matching
 * instance method.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region Row Class

	/// <summary>
	/// Holds one result row of the procedure. Every field starts as its SqlTypes null and stays
	/// null when its column is DBNull, when the parameterless constructor is used, or when the
	/// reader is null or closed.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetBaseReportsForScheduleRow
	{
		protected SqlGuid _pkey = SqlGuid.Null;
		protected SqlInt32 _fKReport = SqlInt32.Null;
		protected SqlGuid _fKSchedule = SqlGuid.Null;
		protected SqlDateTime _requestDate = SqlDateTime.Null;
		protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
		protected SqlGuid _fKUser = SqlGuid.Null;
		protected SqlInt32 _fKState = SqlInt32.Null;
		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
		protected SqlString _dataSetFileName = SqlString.Null;
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlGuid _FKFlexibleReport = SqlGuid.Null;
		protected SqlInt32 _FKRenderType = SqlInt32.Null;
		protected SqlInt32 _fKReportClassifier = SqlInt32.Null;

		public Cmd_proc_ReportingService_GetBaseReportsForScheduleRow()
		{
		}
		/// <summary>
		/// Reads the reader's current row, so the caller must already have called Read and got
		/// true, as Execute does.
		/// </summary>
		public Cmd_proc_ReportingService_GetBaseReportsForScheduleRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		/// <summary>
		/// Reads columns by ordinal 0 to 18, so the procedure's column order must match these
		/// positions exactly. A column of another type makes the typed getter throw
		/// InvalidCastException.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is not an error here; the row keeps all-null fields.
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
				{
					_pkey = reader.GetGuid(0);
				}

				if (!reader.IsDBNull(1))
				{
					_fKReport = reader.GetInt32(1);
				}

				if (!reader.IsDBNull(2))
				{
					_fKSchedule = reader.GetGuid(2);
				}

				if (!reader.IsDBNull(3))
				{
					_requestDate = reader.GetDateTime(3);
				}

				if (!reader.IsDBNull(4))
				{
					_flatRequestDate = reader.GetDateTime(4);
				}

				if (!reader.IsDBNull(5))
				{
					_fKUser = reader.GetGuid(5);
				}

				if (!reader.IsDBNull(6))
				{
					_fKState = reader.GetInt32(6);
				}

				if (!reader.IsDBNull(7))
				{
					_fKOutputLanguage = reader.GetInt32(7);
				}

				if (!reader.IsDBNull(8))
				{
					_dataSetFileName = reader.GetString(8);
				}

				if (!reader.IsDBNull(9))
				{
					_excelDistIncludeChart = reader.GetBoolean(9);
				}

				if (!reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = reader.GetGuid(10);
				}

				if (!reader.IsDBNull(11))
				{
					_excelDistPrintOut = reader.GetBoolean(11);
				}

				if (!reader.IsDBNull(12))
				{
					_excelDistFKPrintState = reader.GetInt32(12);
				}

				if (!reader.IsDBNull(13))
				{
					_excelDistFKMailState = reader.GetInt32(13);
				}

				if (!reader.IsDBNull(14))
				{
					_excelDistFKMailContact = reader.GetGuid(14);
				}

				if (!reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				}

				if (!reader.IsDBNull(16))
				{
					_FKFlexibleReport = reader.GetGuid(16);
				}

				if (!reader.IsDBNull(17))
				{
					_FKRenderType = reader.GetInt32(17);
				}
				// Column 18 is the last one read; any extra columns the procedure returns are
				// ignored.
				if (!reader.IsDBNull(18))
				{
					_fKReportClassifier = reader.GetInt32(18);
				}
			}
		}

		/// <summary>
		/// Like every property of this class, this is a plain get/set over its field. Property
		/// order differs from column order, so use LoadFromReader to find a column's ordinal.
		/// </summary>
		public SqlGuid FKFlexibleReport
		{
			get
			{
				return _FKFlexibleReport;
			}
			set
			{
				_FKFlexibleReport = value;
			}
		}

		public SqlInt32 FKRenderType
		{
			get
			{
				return _FKRenderType;
			}
			set
			{
				_FKRenderType = value;
			}
		}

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
		public SqlInt32 FKReportClassifier {
			get {
				return _fKReportClassifier;
			}
			set {
				_fKReportClassifier = value;
			}
		}
	}

	#endregion

	/// <summary>
	/// Wraps one call of the procedure. ReturnValue and RecordsAffected describe the most recent
	/// execute call on this instance and are not reset between calls.
	/// </summary>
	public class Cmd_proc_ReportingService_GetBaseReportsForSchedule
	{
		#region Constructors
		/// <summary>
		/// Takes its connection string from ConnectionUtilty; the static methods overwrite it right
		/// after construction.
		/// </summary>
		public Cmd_proc_ReportingService_GetBaseReportsForSchedule()
			: this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string _connectionString = String.Empty;
		/// <summary>
		/// Keeps its previous value when the procedure's return value comes back null.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute sets it; ExecuteReader never
		/// changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _fKSchedule = SqlGuid.Null;
		/// <summary>
		/// Records that the setter ran, so an explicit assignment of SqlGuid.Null is still sent, as
		/// SQL NULL.
		/// </summary>
		protected bool _fKScheduleSet;
		public Cmd_proc_ReportingService_GetBaseReportsForSchedule(string connectionString)
		{
			ConnectionString = connectionString;
		}
		#endregion

		#region Public Properties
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

		public SqlGuid PIn_FKSchedule
		{
			get
			{
				return _fKSchedule;
			}
			set
			{
				_fKSchedule = value;
				// Set even when value is SqlGuid.Null.
				_fKScheduleSet = true;
			}
		}

		#endregion

		#region ExecuteReader
		/// <summary>
		/// Execute command Cmd_proc_ReportingService_GetBaseReportsForSchedule using Parameters from current command object instance
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetBaseReportsForSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam;
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter param;
				param = cmd.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				// If the property was never set and is null, Value stays null, which SqlClient
				// treats as a parameter not supplied, so the procedure's own default applies or
				// the call fails.
				if (_fKScheduleSet || !PIn_FKSchedule.IsNull)
					param.Value = PIn_FKSchedule;

				conn.Open();
				// CloseConnection ties the connection to the reader: the caller owns the returned
				// reader and must close it to release the connection.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
					_returnValue = (int)returnParam.Value;
			}
			finally
			{
				// A null reader means opening or executing failed, so nothing else will close the
				// connection; otherwise it stays open for the reader.
				if (reader == null)
					conn.Dispose();
				cmd.Dispose();
			}
			return reader;
		}
		#endregion

		#region ExecuteDataset
		/// <summary>
		/// Execute Cmd_proc_ReportingService_GetBaseReportsForSchedule using a SqlDataAdapter to fill a DataSet.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetBaseReportsForSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam;
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter param;
				param = cmd.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if (_fKScheduleSet || !PIn_FKSchedule.IsNull)
					param.Value = PIn_FKSchedule;

				conn.Open();
				// The adapter names the tables Table, Table1 and so on. If the procedure returns
				// no result set, ds.Tables[0] on the next line throws.
				new SqlDataAdapter(cmd).Fill(ds);
				// Counts the rows of the first result table only, not rows changed on the server.
				_recordsAffected = ds.Tables[0].Rows.Count;


				// Fill has consumed every result by now, so the return value is available.
				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
					_returnValue = (int)returnParam.Value;

			}
			finally
			{
				// Fill leaves an already opened connection open, so it is closed here, and also
				// after a failure.
				if (conn.State == ConnectionState.Open)
					conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}
		#endregion

		#region FillDataset
		/// <summary>
		/// Execute Cmd_proc_ReportingService_GetBaseReportsForSchedule using a SqlDataAdapter to fill the specified DataSet.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null)
				throw new ArgumentNullException("ds is null");
			if (tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetBaseReportsForSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam;
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter param;
				param = cmd.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if (_fKScheduleSet || !PIn_FKSchedule.IsNull)
					param.Value = PIn_FKSchedule;

				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// If tableName already exists in ds, Fill adds to it, merging by primary key when
				// the table has one. For example, a table with 3 rows and no key that gets 5 new
				// rows yields 8.
				da.Fill(ds, tableName);
				// Counts the rows of the table named tableName, which Fill has just filled.
				_recordsAffected = ds.Tables[tableName].Rows.Count;


				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
					_returnValue = (int)returnParam.Value;
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
					conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
		}
		#endregion

		#region Execute
		public virtual Cmd_proc_ReportingService_GetBaseReportsForScheduleRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetBaseReportsForScheduleRowCollection collection = new Cmd_proc_ReportingService_GetBaseReportsForScheduleRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetBaseReportsForSchedule]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter returnParam;
				returnParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter param;
				param = cmd.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if (_fKScheduleSet || !PIn_FKSchedule.IsNull)
					param.Value = PIn_FKSchedule;

				conn.Open();
				// Opened without CloseConnection, because the outer finally closes the connection
				// itself.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						// Each row copies the reader's current values, so later Read calls do not
						// affect rows already added.
						Cmd_proc_ReportingService_GetBaseReportsForScheduleRow c = new Cmd_proc_ReportingService_GetBaseReportsForScheduleRow(reader);
						collection.Add(c);
					}
				}
				finally
				{
					// Runs after a failed Read too, so the reader is always closed before the
					// connection.
					if (!reader.IsClosed)
					{
						reader.Close();
						// Read after Close, this is the server's count of rows inserted, updated
						// or deleted, and -1 when the procedure only selects. It is not the number
						// of rows in collection.
						_recordsAffected = reader.RecordsAffected;
					}
				}


				// The return value is only filled in once the reader is closed, which happened
				// just above.
				if (returnParam.Value != null && returnParam.Value != DBNull.Value)
					_returnValue = (int)returnParam.Value;
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
					conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
			return collection;
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// The caller must close the returned reader; that also closes the connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKSchedule)
		{
			Cmd_proc_ReportingService_GetBaseReportsForSchedule command = new Cmd_proc_ReportingService_GetBaseReportsForSchedule();
			command.ConnectionString = connectionString;
			// Going through the property marks the parameter as set, so a SqlGuid.Null argument is
			// sent as SQL NULL instead of being left out.
			command.PIn_FKSchedule = fKSchedule;
			return command.ExecuteReader();
		}

		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKSchedule)
		{
			Cmd_proc_ReportingService_GetBaseReportsForSchedule command = new Cmd_proc_ReportingService_GetBaseReportsForSchedule();
			command.ConnectionString = connectionString;
			command.PIn_FKSchedule = fKSchedule;
			return command.ExecuteDataSet();
		}

		/// <summary>
		/// Returns an empty collection when the procedure yields no rows.
		/// </summary>
		public static Cmd_proc_ReportingService_GetBaseReportsForScheduleRowCollection Execute(string connectionString, SqlGuid fKSchedule)
		{
			Cmd_proc_ReportingService_GetBaseReportsForSchedule command = new Cmd_proc_ReportingService_GetBaseReportsForSchedule();
			command.ConnectionString = connectionString;
			command.PIn_FKSchedule = fKSchedule;
			return command.Execute();
		}

		#endregion
	}
}
