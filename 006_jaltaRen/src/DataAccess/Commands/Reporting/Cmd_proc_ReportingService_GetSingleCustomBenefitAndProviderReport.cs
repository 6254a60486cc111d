/*
 * Runs one stored procedure that takes a single optional uniqueidentifier key, and maps each
 * returned record into a row object whose fields are read by column position. The command class
 * has four instance methods that build the same command and send the key the same way:
 * ExecuteReader hands an open reader to the caller, ExecuteDataSet and FillDataSet load a DataSet
 * through an adapter, and Execute turns each record into a row object in a collection. Each run
 * updates ReturnValue from the procedure's return parameter. ExecuteDataSet, FillDataSet and
 * Execute also set RecordsAffected. The static overloads create a fresh instance, set its
 * connection string and key, and call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds one record of the procedure's result set as SqlTypes, so a database NULL stays
	/// distinguishable from a real value such as false or zero.
	/// </summary>
	[Serializable()]
	public class Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow
	{
		#region RowStruct
		/// <summary>
		/// Every field starts as its type's Null and keeps it when the matching column is DBNull.
		/// Fields are filled by ordinal 0 to 38 in LoadFromReader, in the same order as declared
		/// here.
		/// </summary>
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
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected SqlInt32 _fKInterval_StartHour = SqlInt32.Null;
		protected SqlInt32 _fKInterval_EndHour = SqlInt32.Null;
		protected SqlGuid _fKQueue_Benefit = SqlGuid.Null;
		protected SqlGuid _fKQueue_Provider = SqlGuid.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _benefitReporting = SqlString.Null;
		protected SqlString _benefitDeviceName = SqlString.Null;
		protected SqlString _providerReporting = SqlString.Null;
		protected SqlString _providerDeviceName = SqlString.Null;
		protected SqlString _mediaServerName = SqlString.Null;
		protected SqlString _excelMailContactName = SqlString.Null;
		#endregion

		/// <summary>
		/// Leaves every field Null. Values can then be assigned through the property setters
		/// without touching a database.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow() { }

		/// <summary>
		/// Copies the reader's current record, so the caller must already have called Read and got
		/// true, as Execute does.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		
		/// <summary>
		/// Reads columns by ordinal, not by name, so renaming a result column has no effect here.
		/// Inserting or reordering columns in the procedure shifts every later field, and a changed
		/// column type makes the typed getter throw InvalidCastException. A null or closed reader
		/// is ignored, which leaves all fields Null.
		/// </summary>
		protected void LoadFromReader( SqlDataReader reader)
		{
			if ( reader!=null && !reader.IsClosed)
			{
				// Each column is tested with IsDBNull first because the typed getters throw
				// SqlNullValueException on DBNull. The returned CLR value converts implicitly to
				// the field's Sql type.
				if ( !reader.IsDBNull(0))
					_pkey = reader.GetGuid(0);
				if ( !reader.IsDBNull(1))
					_fKReport = reader.GetInt32(1);
				if ( !reader.IsDBNull(2))
					_fKSchedule = reader.GetGuid(2);
				if ( !reader.IsDBNull(3))
					_requestDate = reader.GetDateTime(3);
				if ( !reader.IsDBNull(4))
					_flatRequestDate = reader.GetDateTime(4);
				if ( !reader.IsDBNull(5))
					_fKUser = reader.GetGuid(5);
				if ( !reader.IsDBNull(6))
					_fKState = reader.GetInt32(6);
				if ( !reader.IsDBNull(7))
					_fKOutputLanguage = reader.GetInt32(7);
				// String columns arrive as System.String and become SqlString, so an empty string
				// stays distinct from SqlString.Null.
				if ( !reader.IsDBNull(8))
					_dataSetFileName = reader.GetString(8);
				if ( !reader.IsDBNull(9))
					_excelDistIncludeChart = reader.GetBoolean(9);
				if ( !reader.IsDBNull(10))
					_excelDistFKMailGroup = reader.GetGuid(10);
				if ( !reader.IsDBNull(11))
					_excelDistPrintOut = reader.GetBoolean(11);
				if ( !reader.IsDBNull(12))
					_excelDistFKPrintState = reader.GetInt32(12);
				if ( !reader.IsDBNull(13))
					_excelDistFKMailState = reader.GetInt32(13);
				if ( !reader.IsDBNull(14))
					_excelDistFKMailContact = reader.GetGuid(14);
				if ( !reader.IsDBNull(15))
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				// StartDate and EndDate come from DATETIME-style columns via GetDateTime. A value
				// outside SqlDateTime's range would throw on the implicit conversion.
				if ( !reader.IsDBNull(16))
					_startDate = reader.GetDateTime(16);
				if ( !reader.IsDBNull(17))
					_endDate = reader.GetDateTime(17);
				// The seven day flags are read independently, and any of them can be Null when the
				// column is NULL.
				if ( !reader.IsDBNull(18))
					_includeDataForMon = reader.GetBoolean(18);
				if ( !reader.IsDBNull(19))
					_includeDataForTue = reader.GetBoolean(19);
				if ( !reader.IsDBNull(20))
					_includeDataForWed = reader.GetBoolean(20);
				if ( !reader.IsDBNull(21))
					_includeDataForThu = reader.GetBoolean(21);
				if ( !reader.IsDBNull(22))
					_includeDataForFri = reader.GetBoolean(22);
				if ( !reader.IsDBNull(23))
					_includeDataForSat = reader.GetBoolean(23);
				if ( !reader.IsDBNull(24))
					_includeDataForSun = reader.GetBoolean(24);
				if ( !reader.IsDBNull(25))
					_fKInterval_StartHour = reader.GetInt32(25);
				if ( !reader.IsDBNull(26))
					_fKInterval_EndHour = reader.GetInt32(26);
				if ( !reader.IsDBNull(27))
					_fKQueue_Benefit = reader.GetGuid(27);
				if ( !reader.IsDBNull(28))
					_fKQueue_Provider = reader.GetGuid(28);
				if ( !reader.IsDBNull(29))
					_fKBaseReport = reader.GetGuid(29);
				if ( !reader.IsDBNull(30))
					_scheduleName = reader.GetString(30);
				if ( !reader.IsDBNull(31))
					_loginUserName = reader.GetString(31);
				if ( !reader.IsDBNull(32))
					_excelMailGroupName = reader.GetString(32);
				if ( !reader.IsDBNull(33))
					_benefitReporting = reader.GetString(33);
				if ( !reader.IsDBNull(34))
					_benefitDeviceName = reader.GetString(34);
				if ( !reader.IsDBNull(35))
					_providerReporting = reader.GetString(35);
				if ( !reader.IsDBNull(36))
					_providerDeviceName = reader.GetString(36);
				if ( !reader.IsDBNull(37))
					_mediaServerName = reader.GetString(37);
				if ( !reader.IsDBNull(38))
					_excelMailContactName = reader.GetString(38);
			}
		}

		#region Properties

		/// <summary>
		/// Each property is a plain pass-through to its field, with no validation and no write back
		/// to the database.
		/// </summary>
		public SqlGuid Pkey
		{
			get { return _pkey; }
			set { _pkey = value; }
		}

		public SqlInt32 FKReport
		{
			get { return _fKReport; }
			set { _fKReport = value; }
		}

		public SqlGuid FKSchedule
		{
			get { return _fKSchedule; }
			set { _fKSchedule = value; }
		}

		public SqlDateTime RequestDate
		{
			get { return _requestDate; }
			set { _requestDate = value; }
		}

		public SqlDateTime FlatRequestDate
		{
			get { return _flatRequestDate; }
			set { _flatRequestDate = value; }
		}

		public SqlGuid FKUser
		{
			get { return _fKUser; }
			set { _fKUser = value; }
		}

		public SqlInt32 FKState
		{
			get { return _fKState; }
			set { _fKState = value; }
		}

		public SqlInt32 FKOutputLanguage
		{
			get { return _fKOutputLanguage; }
			set { _fKOutputLanguage = value; }
		}

		public SqlString DataSetFileName
		{
			get { return _dataSetFileName; }
			set { _dataSetFileName = value; }
		}

		public SqlBoolean ExcelDistIncludeChart
		{
			get { return _excelDistIncludeChart; }
			set { _excelDistIncludeChart = value; }
		}

		public SqlGuid ExcelDistFKMailGroup
		{
			get { return _excelDistFKMailGroup; }
			set { _excelDistFKMailGroup = value; }
		}

		public SqlBoolean ExcelDistPrintOut
		{
			get { return _excelDistPrintOut; }
			set { _excelDistPrintOut = value; }
		}

		public SqlInt32 ExcelDistFKPrintState
		{
			get { return _excelDistFKPrintState; }
			set { _excelDistFKPrintState = value; }
		}

		public SqlInt32 ExcelDistFKMailState
		{
			get { return _excelDistFKMailState; }
			set { _excelDistFKMailState = value; }
		}

		public SqlGuid ExcelDistFKMailContact
		{
			get { return _excelDistFKMailContact; }
			set { _excelDistFKMailContact = value; }
		}

		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get { return _excelDistEmailSpecifiedAddress; }
			set { _excelDistEmailSpecifiedAddress = value; }
		}

		public SqlDateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		public SqlDateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		public SqlBoolean IncludeDataForMon
		{
			get { return _includeDataForMon; }
			set { _includeDataForMon = value; }
		}

		public SqlBoolean IncludeDataForTue
		{
			get { return _includeDataForTue; }
			set { _includeDataForTue = value; }
		}

		public SqlBoolean IncludeDataForWed
		{
			get { return _includeDataForWed; }
			set { _includeDataForWed = value; }
		}

		public SqlBoolean IncludeDataForThu
		{
			get { return _includeDataForThu; }
			set { _includeDataForThu = value; }
		}

		public SqlBoolean IncludeDataForFri
		{
			get { return _includeDataForFri; }
			set { _includeDataForFri = value; }
		}

		public SqlBoolean IncludeDataForSat
		{
			get { return _includeDataForSat; }
			set { _includeDataForSat = value; }
		}

		public SqlBoolean IncludeDataForSun
		{
			get { return _includeDataForSun; }
			set { _includeDataForSun = value; }
		}

		public SqlInt32 FKInterval_StartHour
		{
			get { return _fKInterval_StartHour; }
			set { _fKInterval_StartHour = value; }
		}

		public SqlInt32 FKInterval_EndHour
		{
			get { return _fKInterval_EndHour; }
			set { _fKInterval_EndHour = value; }
		}

		public SqlGuid FKQueue_Benefit
		{
			get { return _fKQueue_Benefit; }
			set { _fKQueue_Benefit = value; }
		}

		public SqlGuid FKQueue_Provider
		{
			get { return _fKQueue_Provider; }
			set { _fKQueue_Provider = value; }
		}

		public SqlGuid FKBaseReport
		{
			get { return _fKBaseReport; }
			set { _fKBaseReport = value; }
		}

		public SqlString ScheduleName
		{
			get { return _scheduleName; }
			set { _scheduleName = value; }
		}

		public SqlString LoginUserName
		{
			get { return _loginUserName; }
			set { _loginUserName = value; }
		}

		public SqlString ExcelMailGroupName
		{
			get { return _excelMailGroupName; }
			set { _excelMailGroupName = value; }
		}

		public SqlString BenefitReporting
		{
			get { return _benefitReporting; }
			set { _benefitReporting = value; }
		}

		public SqlString BenefitDeviceName
		{
			get { return _benefitDeviceName; }
			set { _benefitDeviceName = value; }
		}

		public SqlString ProviderReporting
		{
			get { return _providerReporting; }
			set { _providerReporting = value; }
		}

		public SqlString ProviderDeviceName
		{
			get { return _providerDeviceName; }
			set { _providerDeviceName = value; }
		}

		public SqlString MediaServerName
		{
			get { return _mediaServerName; }
			set { _mediaServerName = value; }
		}

		public SqlString ExcelMailContactName
		{
			get { return _excelMailContactName; }
			set { _excelMailContactName = value; }
		}

		#endregion
	}
	
	/// <summary>
	/// Each run overwrites ReturnValue and RecordsAffected, so read them after the call and before
	/// running the same instance again.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport
	{
		#region Private Members		
		/// <summary>
		/// Stays 0 until a run finds a non-null return parameter. A run whose return value comes
		/// back null keeps the previous run's value.
		/// </summary>
		protected int _returnValue;
		#endregion

		#region Constructors
		/// <summary>
		/// Chains to the string constructor with ConnectionUtilty's connection string. The static
		/// methods replace that value right afterwards.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport() : this(ConnectionUtilty.GetConnectionString())
		{}
		#endregion

		#region Properties		
		protected string _connectionString = String.Empty;
		/// <summary>
		/// Is -1 until ExecuteDataSet, FillDataSet or Execute sets it. ExecuteReader never changes
		/// it.
		/// </summary>
		protected int _recordsAffected = -1;
		
		// @FKBaseReport uniqueidentifier=null, primitive=System.Guid, maxLength=16
		protected bool _fKBaseReportSet;
		
		/// <summary>
		/// Paired with _fKBaseReportSet, which the setter raises. An explicitly assigned
		/// SqlGuid.Null is then sent as NULL, while a key never assigned is not sent at all.
		/// </summary>
		protected SqlGuid _fKBaseReport = SqlGuid.Null; // (default null)
		
		// Constructor
		public Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport(string connectionString)
		{
			// Only stores the string. No connection is opened until one of the execute methods
			// runs.
			ConnectionString = connectionString;
		}
		
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		public int ReturnValue
		{			
			get { return _returnValue; }
		}
		
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		
		/// <summary>
		/// Once the setter runs, the flag stays true for the life of the instance, so later runs
		/// keep sending the parameter.
		/// </summary>
		public SqlGuid PIn_FKBaseReport
		{
			get { return _fKBaseReport; }
			set { _fKBaseReport = value; _fKBaseReportSet = true; }
		}
		#endregion

		#region Virtual Methods
		/// <summary>
		/// Opens with CommandBehavior.CloseConnection, so closing the returned reader also closes
		/// the connection. The caller owns the reader and must close it. If opening or executing
		/// throws, reader is still null and the finally block disposes the connection. The command
		/// is disposed in every case, while a returned reader stays usable.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
				{
			SqlDataReader reader = null;

			SqlCommand cmd = new SqlCommand();			
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				// The command runs the stored procedure, and its result rows are what the row
				// class maps by ordinal.
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBenefitAndProviderReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// @RETURN_VALUE int=null
				SqlParameter _p1 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// Declared first so the procedure's integer RETURN value can be read back after
				// execution.
				_p1.Direction = ParameterDirection.ReturnValue;

				// @FKBaseReport
				SqlParameter _p2 = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				_p2.Direction = System.Data.ParameterDirection.Input;
				// The key is sent when the setter was used or when the key holds a value.
				// Otherwise Value stays null, ADO.NET leaves the parameter out of the call, and
				// the procedure applies its own default.
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					_p2.Value = PIn_FKBaseReport;
				}		
				
				conn.Open();

				
				// Success hands the connection over to the reader, so the finally block below must
				// not dispose it.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				// Copies the return value only when one is present, so a missing value leaves
				// ReturnValue unchanged.
				if ( _p1.Value != null && _p1.Value != DBNull.Value)
				{
					_returnValue = (int) _p1.Value;
				}
			}
			finally
			{
				// A non-null reader means success, and the reader then owns the connection.
				// Disposing it here would break the returned reader.
				if (reader == null)
				{
					conn.Dispose();
				}
				cmd.Dispose();
			}		

			return reader;
		}

		/// <summary>
		/// Opens the connection itself, so the adapter's Fill leaves it open, and the finally block
		/// closes and disposes it. Result sets land in tables named Table, Table1 and so on, and
		/// RecordsAffected counts only the first.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();

			SqlCommand cmd = new SqlCommand();			
			SqlConnection conn = new SqlConnection(ConnectionString);

			SqlDataAdapter adapter; 

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBenefitAndProviderReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// @RETURN_VALUE int=null
				SqlParameter _p1 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_p1.Direction = ParameterDirection.ReturnValue;

				// @FKBaseReport
				SqlParameter _p2 = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				_p2.Direction = System.Data.ParameterDirection.Input;
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					_p2.Value = PIn_FKBaseReport;
				}		
				
				conn.Open();

				
				// The adapter reuses the command with its parameters already set, so nothing about
				// the key is decided again here.
				adapter = new SqlDataAdapter(cmd);
				
				adapter.Fill(ds);
				// For example, a single result set of 3 records gives a RecordsAffected of 3.
				_recordsAffected = ds.Tables[0].Rows.Count;

				if ( _p1.Value != null && _p1.Value != DBNull.Value)
				{
					_returnValue = (int) _p1.Value;
				}
			}
			finally
			{
				// Closes only when still open, since an exception thrown before Open leaves the
				// connection closed. Dispose then runs unconditionally.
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
		/// Loads into a DataSet the caller supplies. If tableName already exists there, Fill adds
		/// the new rows to it, or updates matching rows when the table has a primary key. Extra
		/// result sets go into tableName1, tableName2 and so on.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both arguments are checked before any command or connection is created, so a bad
			// call costs no database round trip.
			if(ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			
			// Verify table name
			if(tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
					
			SqlCommand cmd = new SqlCommand();			
			SqlConnection conn = new SqlConnection(ConnectionString);

			SqlDataAdapter adapter; 

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBenefitAndProviderReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// @RETURN_VALUE int=null
				SqlParameter _p1 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_p1.Direction = ParameterDirection.ReturnValue;

				// @FKBaseReport
				SqlParameter _p2 = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				_p2.Direction = System.Data.ParameterDirection.Input;
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					_p2.Value = PIn_FKBaseReport;
				}		
				
				// Opened explicitly so that the finally block, not the adapter, decides when the
				// connection closes.
				conn.Open();

				
				adapter = new SqlDataAdapter(cmd);
				
				// Rows go into the table named by the caller, and RecordsAffected below counts
				// that table.
				adapter.Fill(ds, tableName);
				// Counts the rows of the table named by the caller.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				if ( _p1.Value != null && _p1.Value != DBNull.Value)
				{
					_returnValue = (int) _p1.Value;
				}
			}
			finally
			{
				// Same cleanup as ExecuteDataSet: close if open, then dispose both connection and
				// command.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				
				conn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Uses a plain ExecuteReader without CloseConnection, so the outer finally block closes
		/// the connection. An empty result set gives an empty collection, not null.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRowCollection coll = new Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRowCollection();
			
			SqlCommand cmd = new SqlCommand();			
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBenefitAndProviderReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// @RETURN_VALUE int=null
				SqlParameter _p1 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_p1.Direction = ParameterDirection.ReturnValue;

				// @FKBaseReport
				SqlParameter _p2 = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				_p2.Direction = System.Data.ParameterDirection.Input;
				if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					_p2.Value = PIn_FKBaseReport;
				}		
				
				conn.Open();

				// The reader is owned locally and closed before leaving the method, so the caller
				// never sees it.
				SqlDataReader reader = cmd.ExecuteReader();

				try
				{
					// Builds one row object per record, in the order the procedure returns them.
					// Each constructor call reads the reader's current record.
					while (reader.Read())
					{
						Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow rec = new Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow(reader);
						coll.Add(rec);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected and the return parameter are
					// read, because SqlClient fills both only once the reader is closed.
					// RecordsAffected is -1 when the procedure only selects.
					if(!reader.IsClosed)
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}

				// Read after the inner finally has closed the reader, when the return parameter
				// holds the procedure's value.
				if ( _p1.Value != null && _p1.Value != DBNull.Value)
				{
					_returnValue = (int) _p1.Value;
				}

			}
			finally
			{
				// Runs even if reading a record throws, so the connection is always released.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}		

			return coll;
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// A new instance is made for every call, so no state is shared between calls. That
		/// instance's ReturnValue and RecordsAffected are not reachable afterwards. Passing
		/// SqlGuid.Null still sends an explicit NULL because the setter raises the flag.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport();			
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Works like the ExecuteReader overload, returning the filled DataSet from the fresh
		/// instance. Its ReturnValue and RecordsAffected are discarded with that instance.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport();			
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Works like the other overloads, returning the collection of row objects. Use an instance
		/// instead when ReturnValue or RecordsAffected are needed.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBenefitAndProviderReport();			
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}
		#endregion
	}
}
