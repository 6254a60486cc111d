/*
 * Runs one stored procedure that returns report rows for a user and a date range, and offers four
 * ways to consume the result. A command object takes the connection string and three inputs
 * through properties. ExecuteReader, ExecuteDataSet, FillDataSet and Execute each build a fresh
 * SqlCommand, bind @StartDate, @EndDate and @FKUser, run the procedure and copy its return code
 * into ReturnValue. Execute turns each result row into a row object whose LoadFromReader maps
 * columns by position into nullable SQL-typed fields. The static overloads create a command, set
 * all three inputs and delegate to the instance method of the same name, while ReturnValue and
 * RecordsAffected stay as instance state that later runs can overwrite.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRow
	/// <summary>
	/// Simple object wrapper for the result set returned by proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly.
	/// </summary>
	[System.Serializable]
	public class Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRow
	{
		#region private/protected members

		/// <summary>
		/// Field for PKey
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _pkey = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Field for FKReport
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKReport = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Field for FKSchedule
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKSchedule = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Field for RequestDate
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _requestDate = System.Data.SqlTypes.SqlDateTime.Null;

		/// <summary>
		/// Field for FlatRequestDate
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _flatRequestDate = System.Data.SqlTypes.SqlDateTime.Null;

		/// <summary>
		/// Field for FKUser
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Field for FKState
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKState = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Field for FKOutputLanguage
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKOutputLanguage = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Field for DataSetFileName
		/// </summary>
		protected System.Data.SqlTypes.SqlString _dataSetFileName = System.Data.SqlTypes.SqlString.Null;

		/// <summary>
		/// Field for ExcelDistIncludeChart
		/// </summary>
		protected System.Data.SqlTypes.SqlBoolean _excelDistIncludeChart = System.Data.SqlTypes.SqlBoolean.Null;

		/// <summary>
		/// Field for ExcelDistFKMailGroup
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _excelDistFKMailGroup = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Field for ExcelDistPrintOut
		/// </summary>
		protected System.Data.SqlTypes.SqlBoolean _excelDistPrintOut = System.Data.SqlTypes.SqlBoolean.Null;

		/// <summary>
		/// Field for ExcelDistFKPrintState
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _excelDistFKPrintState = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Field for ExcelDistFKMailState
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _excelDistFKMailState = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Field for ExcelDistFKMailContact
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _excelDistFKMailContact = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Field for ExcelDistEmailSpecifiedAddress
		/// </summary>
		protected System.Data.SqlTypes.SqlString _excelDistEmailSpecifiedAddress = System.Data.SqlTypes.SqlString.Null;

		/// <summary>
		/// Field for FKReportClassifier
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKReportClassifier = System.Data.SqlTypes.SqlInt32.Null;
		#endregion

		#region Public Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRow()
		{
		}

		/// <summary>
		/// Constructs an object out of the supplied SqlDataReader
		/// </summary>
		/// <param name="reader">SqlDataReader to read from</param>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRow(System.Data.SqlClient.SqlDataReader reader)
		{
			// Loading happens once, at construction, so the reader must already sit on a row after
			// a successful Read, as Execute ensures before each call.
			LoadFromReader(reader);
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Loads this object with data from the supplied SqlDataReader
		/// </summary>
		/// <param name="reader">SqlDataReader to read from</param>
		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			// A null or closed reader is skipped without an exception, which leaves every field at
			// its Null default.
			if (reader != null && !reader.IsClosed)
			{
				// Columns are read by position 0 to 16, so the procedure's result set must list
				// them in exactly this order; a reordered column would land in the wrong field or
				// make the typed Get call throw. A NULL column leaves its field at the Null
				// default.
				if (!reader.IsDBNull(0))
				{
					// GetGuid returns a System.Guid that converts to SqlGuid; every later column
					// follows the same pattern with the Get method that matches its field type.
					_pkey = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(0);
				}

				if (!reader.IsDBNull(1))
				{
					_fKReport = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(1);
				}

				if (!reader.IsDBNull(2))
				{
					_fKSchedule = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(2);
				}

				if (!reader.IsDBNull(3))
				{
					_requestDate = (System.Data.SqlTypes.SqlDateTime)reader.GetDateTime(3);
				}

				if (!reader.IsDBNull(4))
				{
					_flatRequestDate = (System.Data.SqlTypes.SqlDateTime)reader.GetDateTime(4);
				}

				if (!reader.IsDBNull(5))
				{
					_fKUser = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(5);
				}

				if (!reader.IsDBNull(6))
				{
					_fKState = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(6);
				}

				if (!reader.IsDBNull(7))
				{
					_fKOutputLanguage = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(7);
				}

				if (!reader.IsDBNull(8))
				{
					// A NULL string column stays SqlString.Null, which is distinct from an empty
					// string, so callers must tell the two apart through IsNull.
					_dataSetFileName = (System.Data.SqlTypes.SqlString)reader.GetString(8);
				}

				if (!reader.IsDBNull(9))
				{
					// SqlBoolean has three states here: true, false, or Null when the column is
					// NULL.
					_excelDistIncludeChart = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(9);
				}

				if (!reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(10);
				}

				if (!reader.IsDBNull(11))
				{
					_excelDistPrintOut = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(11);
				}

				if (!reader.IsDBNull(12))
				{
					_excelDistFKPrintState = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(12);
				}

				if (!reader.IsDBNull(13))
				{
					_excelDistFKMailState = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(13);
				}

				if (!reader.IsDBNull(14))
				{
					_excelDistFKMailContact = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(14);
				}

				if (!reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = (System.Data.SqlTypes.SqlString)reader.GetString(15);
				}

				if (!reader.IsDBNull(16))
				{
					_fKReportClassifier = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(16);
				}
			}
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Property for PKey
		/// </summary>
		public System.Data.SqlTypes.SqlGuid Pkey
		{
			// Each property stores or returns its field with no checks; reading Value on a Null
			// field throws SqlNullValueException, so callers should test IsNull first.
			get
			{
				return _pkey;
			}
			set
			{
				_pkey = value;
			}
		}

		/// <summary>
		/// Property for FKReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKReport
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

		/// <summary>
		/// Property for FKSchedule
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKSchedule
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

		/// <summary>
		/// Property for RequestDate
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime RequestDate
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

		/// <summary>
		/// Property for FlatRequestDate
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime FlatRequestDate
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

		/// <summary>
		/// Property for FKUser
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKUser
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

		/// <summary>
		/// Property for FKState
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKState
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

		/// <summary>
		/// Property for FKOutputLanguage
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKOutputLanguage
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

		/// <summary>
		/// Property for DataSetFileName
		/// </summary>
		public System.Data.SqlTypes.SqlString DataSetFileName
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

		/// <summary>
		/// Property for ExcelDistIncludeChart
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean ExcelDistIncludeChart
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

		/// <summary>
		/// Property for ExcelDistFKMailGroup
		/// </summary>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailGroup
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

		/// <summary>
		/// Property for ExcelDistPrintOut
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean ExcelDistPrintOut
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

		/// <summary>
		/// Property for ExcelDistFKPrintState
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKPrintState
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

		/// <summary>
		/// Property for ExcelDistFKMailState
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKMailState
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

		/// <summary>
		/// Property for ExcelDistFKMailContact
		/// </summary>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailContact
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

		/// <summary>
		/// Property for ExcelDistEmailSpecifiedAddress
		/// </summary>
		public System.Data.SqlTypes.SqlString ExcelDistEmailSpecifiedAddress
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

		/// <summary>
		/// Property for FKReportClassifier
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKReportClassifier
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
		#endregion
	}
	#endregion


	/// <summary>
	/// Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly.
	/// </summary>
	public class Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly
	{
		#region Private/Protected Members
		/// <summary>
		/// Connection string used by the object
		/// </summary>
		protected string _connectionString = System.String.Empty;   
		/// <summary>
		/// Field for RECORDS_AFFECTED
		/// </summary>
		protected int _recordsAffected = -1;
		
		/// <summary>
		/// Field for PIn_StartDate
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
		/// <summary>
		/// Records that the setter ran, even with a Null value, so that an explicit Null is sent to
		/// the procedure as SQL NULL instead of being left out.
		/// </summary>
		protected bool _startDateSet = false;
		
		/// <summary>
		/// Field for PIn_EndDate
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected bool _endDateSet = false;
		
		/// <summary>
		/// Field for PIn_FKUser
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;
		protected bool _fKUserSet = false;
		
		/// <summary>
		/// Field for RETURN_VALUE
		/// </summary>
		protected int _returnValue;
		
		#endregion
		#region Public Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectionString">Connection String to use for the command</param>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly(string connectionString)
		{
			// The default constructor passes ConnectionUtilty.GetConnectionString() here; the
			// string is not checked, so a bad value only shows up when a connection is opened.
			ConnectionString = connectionString;
		}
		#endregion
		#region Public Properties

		/// <summary>
		/// Connection string used by the object
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Property for RETURN_VALUE
		/// </summary>
		public int ReturnValue
		{
			// Holds the return code from the last run that produced one. Before any run it is 0,
			// and a run whose parameter stays null or DBNull leaves the previous code in place.
			get
			{
				return _returnValue;
			}
		}

		/// <summary>
		/// Property for RECORDS_AFFECTED
		/// </summary>
		public int RecordsAffected
		{
			// Starts at -1. ExecuteDataSet and FillDataSet set it to a table row count, and
			// Execute sets it to the reader's count; ExecuteReader never changes it.
			get 
			{
				return _recordsAffected;
			}
		}

		/// <summary>
		/// Property for PIn_StartDate
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_StartDate
		{
			get
			{
				return _startDate;
			}
			// Setting marks the value as supplied, so even PIn_StartDate = SqlDateTime.Null
			// reaches the procedure as NULL.
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}

		/// <summary>
		/// Property for PIn_EndDate
		/// </summary>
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
		/// Property for PIn_FKUser
		/// </summary>
		public System.Data.SqlTypes.SqlGuid PIn_FKUser
		{
			get
			{
				return _fKUser;
			}
			set
			{
				_fKUser = value;
				_fKUserSet = true;
			}
		}

		#endregion
		#region Public Methods


		/// <summary>
		/// Executes the command returning a SqlDataReader
		/// </summary>
		public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
		{
			System.Data.SqlClient.SqlDataReader result = null;
			using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
			{
				// The connection is disposed in this method only if ExecuteReader throws.
				// CloseConnection on the reader hands its lifetime to the caller, who must close or
				// dispose the returned reader to release it.
				System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString);
				cmd.Connection = con;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				
				// The return-status parameter receives the procedure's RETURN code once execution
				// finishes, and is read back below.
				System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
				
				// Both date parameters are typed DateTime; SqlDateTime already rejects values
				// outside the SQL datetime range when it is constructed, so out-of-range dates
				// fail before this point.
				System.Data.SqlClient.SqlParameter parameterPIn_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
				parameterPIn_StartDate.Direction = System.Data.ParameterDirection.Input;
				// An input gets a value when its setter ran or it holds a non-null value;
				// otherwise Value stays null and SqlClient does not send the parameter, so the
				// procedure's own default applies. For example, a fresh object with only
				// PIn_FKUser set sends @FKUser alone, while setting PIn_EndDate = SqlDateTime.Null
				// also sends @EndDate as NULL.
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterPIn_StartDate.Value = PIn_StartDate;
				}
				
				System.Data.SqlClient.SqlParameter parameterPIn_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
				parameterPIn_EndDate.Direction = System.Data.ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterPIn_EndDate.Value = PIn_EndDate;
				}
				
				System.Data.SqlClient.SqlParameter parameterPIn_FKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
				parameterPIn_FKUser.Direction = System.Data.ParameterDirection.Input;
				if (_fKUserSet || !PIn_FKUser.IsNull)
				{
					parameterPIn_FKUser.Value = PIn_FKUser;
				}
				
				con.Open();
				try
				{
					result = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
				}
				catch
				{
					// No reader exists to close the connection on this path, so the connection is
					// disposed here and the same exception is rethrown with its original stack.
					con.Dispose();
					throw;
				}
				// The code is copied only when the parameter holds something other than null or
				// DBNull; otherwise ReturnValue keeps what an earlier run left.
				if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
				{
					_returnValue = (int)parameterRETURN_VALUE.Value;
				}
			}
			// The returned reader sits before the first row, so the caller must call Read before
			// accessing any column.
			return result;
		}

		/// <summary>
		/// Executes the command returning a DataSet
		/// </summary>
		public virtual System.Data.DataSet ExecuteDataSet()
		{
			// The DataSet is returned with whatever tables Fill created, which can include a table
			// with zero rows.
			System.Data.DataSet result = new System.Data.DataSet();
			using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
			{
				// Unlike ExecuteReader, this method owns the connection for its whole run and
				// releases it in the finally block.
				System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString);
				try
				{
					cmd.Connection = con;
					cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly]";
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
				
					System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
					parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
				
					System.Data.SqlClient.SqlParameter parameterPIn_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
					parameterPIn_StartDate.Direction = System.Data.ParameterDirection.Input;
					if (_startDateSet || !PIn_StartDate.IsNull)
					{
						parameterPIn_StartDate.Value = PIn_StartDate;
					}
				
					System.Data.SqlClient.SqlParameter parameterPIn_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
					parameterPIn_EndDate.Direction = System.Data.ParameterDirection.Input;
					if (_endDateSet || !PIn_EndDate.IsNull)
					{
						parameterPIn_EndDate.Value = PIn_EndDate;
					}
				
					System.Data.SqlClient.SqlParameter parameterPIn_FKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
					parameterPIn_FKUser.Direction = System.Data.ParameterDirection.Input;
					if (_fKUserSet || !PIn_FKUser.IsNull)
					{
						parameterPIn_FKUser.Value = PIn_FKUser;
					}
				
					con.Open();
					// Fill runs the command on the connection that is already open and leaves it
					// open. It adds one table per result set, named Table, Table1 and so on.
					System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
					adapter.Fill(result);
					// The count covers the first table only; a first result set of 12 rows gives
					// 12, and rows in any later result sets are not included.
					_recordsAffected = result.Tables[0].Rows.Count;
					if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
					{
						_returnValue = (int)parameterRETURN_VALUE.Value;
					}
				}
				finally
				{
					// Close runs only while the connection is still open, and Dispose runs in
					// every case, including after a failed Open or Fill.
					if (con.State == System.Data.ConnectionState.Open)
					{
						con.Close();
					}
					con.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Executes the command filling the supplied DataSet
		/// </summary>
		public virtual void FillDataSet(System.Data.DataSet ds, string tableName)
		{
			// Both arguments are validated before any connection is created, so bad input never
			// reaches the database.
			if (ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}
			if ((tableName == null) || (tableName.Length == 0))
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}
			using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
			{
				System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString);
				try
				{
					cmd.Connection = con;
					cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly]";
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
				
					System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
					parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
				
					System.Data.SqlClient.SqlParameter parameterPIn_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
					parameterPIn_StartDate.Direction = System.Data.ParameterDirection.Input;
					if (_startDateSet || !PIn_StartDate.IsNull)
					{
						parameterPIn_StartDate.Value = PIn_StartDate;
					}
				
					System.Data.SqlClient.SqlParameter parameterPIn_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
					parameterPIn_EndDate.Direction = System.Data.ParameterDirection.Input;
					if (_endDateSet || !PIn_EndDate.IsNull)
					{
						parameterPIn_EndDate.Value = PIn_EndDate;
					}
				
					System.Data.SqlClient.SqlParameter parameterPIn_FKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
					parameterPIn_FKUser.Direction = System.Data.ParameterDirection.Input;
					if (_fKUserSet || !PIn_FKUser.IsNull)
					{
						parameterPIn_FKUser.Value = PIn_FKUser;
					}
				
					con.Open();
					System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
					// Fill puts the first result set into the table named tableName, creating it
					// if absent, and later result sets go to tableName1, tableName2 and so on.
					// Rows already in an existing table are kept and new rows are appended unless
					// a primary key merges them, so 5 existing rows plus 3 fetched give a count of
					// 8.
					adapter.Fill(ds, tableName);
					// This counts the rows of the table named tableName in ds.
					_recordsAffected = ds.Tables[tableName].Rows.Count;
					if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
					{
						_returnValue = (int)parameterRETURN_VALUE.Value;
					}
				}
				finally
				{
					if (con.State == System.Data.ConnectionState.Open)
					{
						con.Close();
					}
					con.Dispose();
				}
			}
		}

		/// <summary>
		/// Executes the command returning a strongly typed collection
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRowCollection Execute()
		{
			// Rows are added in the order the reader returns them, so the collection keeps the
			// procedure's row order; a result with no rows yields an empty collection.
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRowCollection result = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRowCollection();
			using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
			{
				System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString);
				try
				{
					cmd.Connection = con;
					cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly]";
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
				
					System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
					parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
				
					System.Data.SqlClient.SqlParameter parameterPIn_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
					parameterPIn_StartDate.Direction = System.Data.ParameterDirection.Input;
					if (_startDateSet || !PIn_StartDate.IsNull)
					{
						parameterPIn_StartDate.Value = PIn_StartDate;
					}
				
					System.Data.SqlClient.SqlParameter parameterPIn_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
					parameterPIn_EndDate.Direction = System.Data.ParameterDirection.Input;
					if (_endDateSet || !PIn_EndDate.IsNull)
					{
						parameterPIn_EndDate.Value = PIn_EndDate;
					}
				
					System.Data.SqlClient.SqlParameter parameterPIn_FKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
					parameterPIn_FKUser.Direction = System.Data.ParameterDirection.Input;
					if (_fKUserSet || !PIn_FKUser.IsNull)
					{
						parameterPIn_FKUser.Value = PIn_FKUser;
					}
				
					con.Open();
					// This uses default behaviour, so the reader does not close the connection;
					// the outer finally does that.
					System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader();
					try
					{
						// Each row object copies all 17 columns before the next Read, because
						// advancing the reader discards the current row.
						while (reader.Read()) 
						{
							Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRow rec = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRow(reader);
							result.Add(rec);
						}
					}
					finally
					{
						// RecordsAffected is taken after Close and reports rows changed by the
						// batch, not rows read; the collection's size gives the number of rows
						// returned. A reader that is already closed leaves the previous value.
						if (!reader.IsClosed) 
						{
							reader.Close();
							_recordsAffected = reader.RecordsAffected;
						}
					}
					// The reader is closed by this point, so the return-status parameter has been
					// filled in.
					if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
					{
						_returnValue = (int)parameterRETURN_VALUE.Value;
					}
				}
				finally
				{
					if (con.State == System.Data.ConnectionState.Open)
					{
						con.Close();
					}
					con.Dispose();
				}
			}
			return result;
		}

		#endregion
		#region Static Methods

		/// <summary>
		/// Executes the command returning a SqlDataReader
		/// </summary>
		public static System.Data.SqlClient.SqlDataReader ExecuteReader( string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKUser)
		{
			// The command is built with the default constructor, and its connection string is then
			// replaced by the argument. Setting all three properties marks each one as supplied,
			// so Null arguments are sent as SQL NULL rather than omitted.
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly();
			cmd.ConnectionString = connectionString;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKUser = fKUser;
			// The caller owns the returned reader and must close it to release its connection.
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Executes the command returning a DataSet
		/// </summary>
		public static System.Data.DataSet ExecuteDataSet( string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKUser)
		{
			// Uses the same setup as the reader overload; the connection is opened and closed
			// entirely within ExecuteDataSet.
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly();
			cmd.ConnectionString = connectionString;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKUser = fKUser;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Executes the command returning a strongly typed collection
		/// </summary>
		public static Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnlyRowCollection Execute( string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKUser)
		{
			// Uses the same setup as the reader overload and returns the fully loaded row
			// collection, whose connection is already released.
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly();
			cmd.ConnectionString = connectionString;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKUser = fKUser;
			return cmd.Execute();
		}

		#endregion
	}

	
} // End Namespace
