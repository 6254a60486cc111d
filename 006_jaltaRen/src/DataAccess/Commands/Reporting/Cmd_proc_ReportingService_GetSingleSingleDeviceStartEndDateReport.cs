/*
 * Runs one stored procedure that takes a single uniqueidentifier input and offers four ways to
 * consume its result: a live reader the caller closes, a new DataSet, a caller-supplied DataSet
 * table, or a typed collection of row objects. Each instance method builds its own command and
 * connection, binds the return-value parameter and @FKBaseReport, opens, executes, then copies the
 * integer return value into ReturnValue when one is available. Row objects map result columns by
 * ordinal position, so the procedure's column order must match LoadFromReader. The static
 * overloads create an instance, set its connection string and parameter, and delegate to the
 * matching instance method. ConnectionString, the parameter, ReturnValue and RecordsAffected live
 * on the instance and are overwritten by each run.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
			
namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region Generated output row class
	/// <summary>
	/// Holds one result record; every field starts as its SqlTypes Null, so a column that comes
	/// back as DBNull leaves the field Null instead of 0, an empty string or Guid.Empty.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow
	{
		#region Member Variables
		protected SqlGuid _pkey = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlInt32 _fKReport = SqlInt32.Null; // SQL type = int
		protected SqlGuid _fKSchedule = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlDateTime _requestDate = SqlDateTime.Null; // SQL type = datetime
		protected SqlDateTime _flatRequestDate = SqlDateTime.Null; // SQL type = smalldatetime
		protected SqlGuid _fKUser = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlInt32 _fKState = SqlInt32.Null; // SQL type = int
		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null; // SQL type = int
		protected SqlString _dataSetFileName = SqlString.Null; // SQL type = nvarchar
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null; // SQL type = bit
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null; // SQL type = bit
		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null; // SQL type = int
		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null; // SQL type = int
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null; // SQL type = nvarchar
		protected SqlGuid _fKBaseReport = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlGuid _fKDevice = SqlGuid.Null; // SQL type = uniqueidentifier
		protected SqlInt32 _fKDeviceType = SqlInt32.Null; // SQL type = int
		protected SqlDateTime _startDate = SqlDateTime.Null; // SQL type = datetime
		protected SqlDateTime _endDate = SqlDateTime.Null; // SQL type = datetime
		protected SqlString _scheduleName = SqlString.Null; // SQL type = nvarchar
		protected SqlString _loginUserName = SqlString.Null; // SQL type = nvarchar
		protected SqlString _excelMailGroupName = SqlString.Null; // SQL type = nvarchar
		protected SqlString _reporting = SqlString.Null; // SQL type = nvarchar
		protected SqlString _firstName = SqlString.Null; // SQL type = nvarchar
		protected SqlString _lastName = SqlString.Null; // SQL type = nvarchar
		protected SqlString _mediaServerName = SqlString.Null; // SQL type = nvarchar
		protected SqlInt32 _fKNodeFamily = SqlInt32.Null; // SQL type = int
		protected SqlString _excelMailContactName = SqlString.Null; // SQL type = nvarchar
		#endregion

		#region Constructors
		/// <summary>
		/// Leaves every field Null; values can then be assigned through the property setters.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow()
		{
		}
	
		/// <summary>
		/// Copies the reader's current record, so Read must already have returned true, as it has
		/// in the loop in Execute.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow(SqlDataReader reader)
		{
			this.LoadFromReader(reader);
		}
		#endregion
	
		#region Public Methods
		/// <summary>
		/// Reads by position, not by column name: ordinal 0 goes to _pkey and ordinal 29 to
		/// _excelMailContactName. If the procedure reorders or retypes columns, values land in the
		/// wrong fields or the typed getters throw InvalidCastException.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is ignored without error, so the row stays all Null.
			if(reader != null && ! reader.IsClosed)
			{
				// GetGuid, GetInt32 and the other typed getters throw on DBNull, so each column is
				// tested first; a skipped column keeps its Null default.
				if(!reader.IsDBNull(0))
				{
					// The CLR value is converted explicitly into the matching SqlTypes struct,
					// which also gives IsNull a meaning for these fields.
					_pkey = (SqlGuid)reader.GetGuid(0);
				}
				if(!reader.IsDBNull(1))
				{
					_fKReport = (SqlInt32)reader.GetInt32(1);
				}
				if(!reader.IsDBNull(2))
				{
					_fKSchedule = (SqlGuid)reader.GetGuid(2);
				}
				if(!reader.IsDBNull(3))
				{
					_requestDate = (SqlDateTime)reader.GetDateTime(3);
				}
				if(!reader.IsDBNull(4))
				{
					// The smalldatetime column is read through the same GetDateTime call as the
					// datetime columns and stored as SqlDateTime.
					_flatRequestDate = (SqlDateTime)reader.GetDateTime(4);
				}
				if(!reader.IsDBNull(5))
				{
					_fKUser = (SqlGuid)reader.GetGuid(5);
				}
				if(!reader.IsDBNull(6))
				{
					_fKState = (SqlInt32)reader.GetInt32(6);
				}
				if(!reader.IsDBNull(7))
				{
					_fKOutputLanguage = (SqlInt32)reader.GetInt32(7);
				}
				if(!reader.IsDBNull(8))
				{
					_dataSetFileName = (SqlString)reader.GetString(8);
				}
				if(!reader.IsDBNull(9))
				{
					// The bit column arrives as a bool from GetBoolean and is wrapped in
					// SqlBoolean so that a NULL bit stays distinct from false.
					_excelDistIncludeChart = (SqlBoolean)reader.GetBoolean(9);
				}
				if(!reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = (SqlGuid)reader.GetGuid(10);
				}
				if(!reader.IsDBNull(11))
				{
					_excelDistPrintOut = (SqlBoolean)reader.GetBoolean(11);
				}
				if(!reader.IsDBNull(12))
				{
					_excelDistFKPrintState = (SqlInt32)reader.GetInt32(12);
				}
				if(!reader.IsDBNull(13))
				{
					_excelDistFKMailState = (SqlInt32)reader.GetInt32(13);
				}
				if(!reader.IsDBNull(14))
				{
					_excelDistFKMailContact = (SqlGuid)reader.GetGuid(14);
				}
				if(!reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = (SqlString)reader.GetString(15);
				}
				if(!reader.IsDBNull(16))
				{
					_fKBaseReport = (SqlGuid)reader.GetGuid(16);
				}
				if(!reader.IsDBNull(17))
				{
					_fKDevice = (SqlGuid)reader.GetGuid(17);
				}
				if(!reader.IsDBNull(18))
				{
					_fKDeviceType = (SqlInt32)reader.GetInt32(18);
				}
				if(!reader.IsDBNull(19))
				{
					_startDate = (SqlDateTime)reader.GetDateTime(19);
				}
				if(!reader.IsDBNull(20))
				{
					_endDate = (SqlDateTime)reader.GetDateTime(20);
				}
				if(!reader.IsDBNull(21))
				{
					_scheduleName = (SqlString)reader.GetString(21);
				}
				if(!reader.IsDBNull(22))
				{
					_loginUserName = (SqlString)reader.GetString(22);
				}
				if(!reader.IsDBNull(23))
				{
					_excelMailGroupName = (SqlString)reader.GetString(23);
				}
				if(!reader.IsDBNull(24))
				{
					_reporting = (SqlString)reader.GetString(24);
				}
				if(!reader.IsDBNull(25))
				{
					_firstName = (SqlString)reader.GetString(25);
				}
				if(!reader.IsDBNull(26))
				{
					_lastName = (SqlString)reader.GetString(26);
				}
				if(!reader.IsDBNull(27))
				{
					_mediaServerName = (SqlString)reader.GetString(27);
				}
				if(!reader.IsDBNull(28))
				{
					_fKNodeFamily = (SqlInt32)reader.GetInt32(28);
				}
				if(!reader.IsDBNull(29))
				{
					_excelMailContactName = (SqlString)reader.GetString(29);
				}
			}			
		}
		#endregion
	
		#region Public Properties
		/// <summary>
		/// Properties pass straight through to the fields with no checks, so a loaded row can be
		/// edited freely before use.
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
		
		public SqlGuid FKBaseReport 
		{
			get
			{
				return _fKBaseReport;
			}
			set
			{
				_fKBaseReport = value;
			}
		}
		
		public SqlGuid FKDevice 
		{
			get
			{
				return _fKDevice;
			}
			set
			{
				_fKDevice = value;
			}
		}
		
		public SqlInt32 FKDeviceType 
		{
			get
			{
				return _fKDeviceType;
			}
			set
			{
				_fKDeviceType = value;
			}
		}
		
		/// <summary>
		/// StartDate and EndDate are stored exactly as returned, with no check between them.
		/// </summary>
		public SqlDateTime StartDate 
		{
			get
			{
				return _startDate;
			}
			set
			{
				_startDate = value;
			}
		}
		
		public SqlDateTime EndDate 
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
			}
		}
		
		public SqlString ScheduleName 
		{
			get
			{
				return _scheduleName;
			}
			set
			{
				_scheduleName = value;
			}
		}
		
		public SqlString LoginUserName 
		{
			get
			{
				return _loginUserName;
			}
			set
			{
				_loginUserName = value;
			}
		}
		
		public SqlString ExcelMailGroupName 
		{
			get
			{
				return _excelMailGroupName;
			}
			set
			{
				_excelMailGroupName = value;
			}
		}
		
		public SqlString Reporting 
		{
			get
			{
				return _reporting;
			}
			set
			{
				_reporting = value;
			}
		}
		
		public SqlString FirstName 
		{
			get
			{
				return _firstName;
			}
			set
			{
				_firstName = value;
			}
		}
		
		public SqlString LastName 
		{
			get
			{
				return _lastName;
			}
			set
			{
				_lastName = value;
			}
		}
		
		public SqlString MediaServerName 
		{
			get
			{
				return _mediaServerName;
			}
			set
			{
				_mediaServerName = value;
			}
		}
		
		public SqlInt32 FKNodeFamily 
		{
			get
			{
				return _fKNodeFamily;
			}
			set
			{
				_fKNodeFamily = value;
			}
		}
		
		/// <summary>
		/// The last property maps ordinal 29, the highest column LoadFromReader reads.
		/// </summary>
		public SqlString ExcelMailContactName 
		{
			get
			{
				return _excelMailContactName;
			}
			set
			{
				_excelMailContactName = value;
			}
		}
		
		#endregion
	}
	#endregion
				
	/// <summary>
	/// Stored Procedure class [proc_ReportingService_GetSingleSingleDeviceStartEndDateReport]
	///
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport
	{		
		#region Constructors
		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString; the static
		/// overloads call this constructor and then replace that string with their own argument.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		#endregion
		// Constructor
		public Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport(string connectionString)
		{
			// The string is only stored here; it is first used, and can first fail, when a method
			// opens the connection.
			ConnectionString = connectionString;
		}
		#region Public Properties
		
		/// <summary>
		/// Empty by default, so opening a connection before a string is assigned fails at Open.
		/// </summary>
		protected string _connectionString = String.Empty;
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		/// <summary>
		/// Stays 0 until a run sees a non-null return value, and otherwise keeps whatever an
		/// earlier run stored.
		/// </summary>
		protected int _returnValue;
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}
		
		/// <summary>
		/// -1 means no count yet. ExecuteReader never writes it, so after that method it still
		/// holds -1 or the count from an earlier call.
		/// </summary>
		protected int _recordsAffected = -1; // Not set by all methods
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		
		
		/// <summary>
		/// Records that the setter ran even if the value given was SqlGuid.Null, which decides
		/// whether an explicit NULL is sent.
		/// </summary>
		protected bool _fKBaseReportSet;
		protected SqlGuid _fKBaseReport = SqlGuid.Null; // = null
		public SqlGuid PIn_FKBaseReport
		{
			get
			{
				return _fKBaseReport;
			}
			set
			{
				// Every assignment, Null included, marks the parameter as supplied.
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
		}
		

		#endregion

		
		#region Public Methods
		/// <summary>
		/// The caller owns the returned reader and must close it. CommandBehavior.CloseConnection
		/// makes closing the reader close the connection, which is why the finally block disposes
		/// the connection only when no reader was created, and otherwise leaves it open.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
				 
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
		
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceStartEndDateReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// Parameter Return Value
				SqlParameter prmRetVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				// Parameter FKBaseReport
				SqlParameter prmFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				prmFKBaseReport.Direction = System.Data.ParameterDirection.Input;
				// The value is assigned if the setter ran or the value is non-null. If neither
				// holds, Value stays unset, ADO.NET omits the parameter, and the procedure's own
				// default for @FKBaseReport applies. If the setter was given SqlGuid.Null, an
				// explicit SQL NULL is sent instead.
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {prmFKBaseReport.Value = PIn_FKBaseReport;}
				conn.Open();
				// CloseConnection ties the connection's lifetime to the returned reader, so the
				// caller closing the reader also closes the connection.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// Get return value
				if(prmRetVal.Value != null && prmRetVal.Value != System.DBNull.Value)
					_returnValue = (int)prmRetVal.Value;
			}
			finally
			{
				if (reader == null) conn.Dispose();
				// Disposing the command does not close the reader, so the returned reader stays
				// usable.
				cmd.Dispose();
			}

			return reader;
		}
		
		/// <summary>
		/// Builds a new DataSet, fills it from the procedure, and closes the connection before
		/// returning, so the caller gets disconnected data.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{	
			DataSet ds = new DataSet();
			 
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
		
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceStartEndDateReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// Parameter Return Value
				SqlParameter prmRetVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				// Parameter FKBaseReport
				SqlParameter prmFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				prmFKBaseReport.Direction = System.Data.ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {prmFKBaseReport.Value = PIn_FKBaseReport;}
				// The connection is opened here rather than by the adapter. Fill therefore leaves
				// it open, and the finally block closes it.
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// Only the first result table is counted, so at least one result set must come
				// back; for example, a 5-row result gives RecordsAffected 5.
				_recordsAffected = ds.Tables[0].Rows.Count;
				// Get return value
				if(prmRetVal.Value != null && prmRetVal.Value != System.DBNull.Value)
					_returnValue = (int)prmRetVal.Value;
			}
			finally
			{
				// Runs even when Fill throws, closing an open connection and then disposing both
				// objects.
				if (conn.State == ConnectionState.Open) conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
			
			return ds;
		}
		
		/// <summary>
		/// Adds the procedure's rows to the caller's DataSet under tableName. The same steps as
		/// ExecuteDataSet apply, but the caller keeps ownership of the DataSet.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if(ds == null) throw new ArgumentNullException("ds is null");
			// An empty name is rejected as well as null, because Fill and the lookup below both
			// need a named table.
			if(tableName == null || tableName.Length == 0) throw new ArgumentNullException("tableName is null or not specified");
			 
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
		
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceStartEndDateReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// Parameter Return Value
				SqlParameter prmRetVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				// Parameter FKBaseReport
				SqlParameter prmFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				prmFKBaseReport.Direction = System.Data.ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {prmFKBaseReport.Value = PIn_FKBaseReport;}
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// If a table with this name already exists, Fill adds rows to it instead of
				// replacing it. Further result sets, if any, go into tables with numbered names.
				da.Fill(ds, tableName);
				// Counts the rows of the table just filled.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				// Get return value
				if(prmRetVal.Value != null && prmRetVal.Value != System.DBNull.Value)
					_returnValue = (int)prmRetVal.Value;
			}
			finally
			{
				if (conn.State == ConnectionState.Open) conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
		}
		
		/// <summary>
		/// Reads every record into a row object and fully closes the reader before reading the
		/// return value, so ReturnValue is up to date when this method returns.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRowCollection coll = new Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRowCollection();
			 
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
		
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleSingleDeviceStartEndDateReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// Parameter Return Value
				SqlParameter prmRetVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				prmRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
				// Parameter FKBaseReport
				SqlParameter prmFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				prmFKBaseReport.Direction = System.Data.ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {prmFKBaseReport.Value = PIn_FKBaseReport;}
				conn.Open();
				// This reader does not use CloseConnection; the outer finally closes the
				// connection instead.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					// Each pass moves the reader to the next record before the row constructor
					// copies it, so an empty result produces an empty collection.
					while (reader.Read())
					{
						Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow row = new Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow(reader);
						coll.Add(row);
					}
				}
				finally
				{
					if (!reader.IsClosed)
					{
						// The return value and RecordsAffected are only filled in once the reader
						// is closed, which is why closing happens before either is read.
						reader.Close();
						// For a procedure that only selects rows, ADO.NET reports -1 here, not the
						// row count.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// Get return value
				if(prmRetVal.Value != null && prmRetVal.Value != System.DBNull.Value)
					_returnValue = (int)prmRetVal.Value;
			}
			finally
			{
				if (conn.State == ConnectionState.Open) conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}

			return coll;
		}
		
		/// <summary>
		/// Creates an instance through the parameterless constructor, so the default connection
		/// string is looked up and then overwritten. Because the value goes through the setter, the
		/// set flag becomes true, and SqlGuid.Null is sent as an explicit NULL rather than left to
		/// the procedure's default.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport cmdMethods 
				= new Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport();
			cmdMethods.ConnectionString = connectionString;
			cmdMethods.PIn_FKBaseReport = fKBaseReport;
			return cmdMethods.ExecuteReader();
		}
		
		/// <summary>
		/// Works like the reader overload but returns the DataSet from ExecuteDataSet. The instance
		/// and its ReturnValue are discarded afterwards.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport cmdMethods 
				= new Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport();
			cmdMethods.ConnectionString = connectionString;
			cmdMethods.PIn_FKBaseReport = fKBaseReport;
			return cmdMethods.ExecuteDataSet();
		}
		
		/// <summary>
		/// Works like the other static overloads and returns the filled collection. ReturnValue and
		/// RecordsAffected cannot be read afterwards because the instance is not kept.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport cmdMethods 
				= new Cmd_proc_ReportingService_GetSingleSingleDeviceStartEndDateReport();
			cmdMethods.ConnectionString = connectionString;
			cmdMethods.PIn_FKBaseReport = fKBaseReport;
			return cmdMethods.Execute();
		}
		#endregion
	}			
}
