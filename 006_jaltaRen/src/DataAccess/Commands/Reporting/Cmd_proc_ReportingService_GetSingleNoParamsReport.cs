/*
 * Runs one stored procedure with a single optional unique-identifier input and returns its rows in
 * one of four forms: a live reader, a new DataSet, rows added to a caller's DataSet, or a
 * collection of typed row objects. Each instance method builds its own command and connection,
 * binds the return-value and input parameters, opens, runs, and stores the return code and a row
 * count in instance fields that ReturnValue and RecordsAffected expose. The row class copies one
 * reader row by column position into SqlTypes fields. The static overloads build a command, set
 * the connection string and input, and delegate to the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Text;

	/// <summary>
	/// Holds one result row. Each field maps to a fixed column ordinal of the procedure's result
	/// set, from 0 to 20.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleNoParamsReportRow 
	{
		#region Members

		/// <summary>
		/// Every field starts as its type's Null, and a DBNull column leaves it that way, so
		/// callers test IsNull rather than comparing with a default value.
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
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlInt32 _fKNodeFamily = SqlInt32.Null;
		protected SqlString _excelMailContactName = SqlString.Null;

		#endregion

		public Cmd_proc_ReportingService_GetSingleNoParamsReportRow()
		{
		}
		
		/// <summary>
		/// The reader must already sit on a row, meaning Read returned true, or the Get calls
		/// throw.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleNoParamsReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads by position, not by name. If the procedure's columns are reordered, values land in
		/// the wrong fields or the typed Get calls throw on a type mismatch. A null or closed
		/// reader is skipped silently, leaving every field Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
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
					// The DateTime converts implicitly to SqlDateTime, which throws for values
					// outside SqlDateTime's narrower range.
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
					_scheduleName = reader.GetString(16);
				}
				if (!reader.IsDBNull(17))
				{
					_loginUserName = reader.GetString(17);
				}
				if (!reader.IsDBNull(18))
				{
					_excelMailGroupName = reader.GetString(18);
				}
				if (!reader.IsDBNull(19))
				{
					_fKNodeFamily = reader.GetInt32(19);
				}
				if (!reader.IsDBNull(20))
				{
					_excelMailContactName = reader.GetString(20);
				}
			}
		}

		#region public	properties

		public SqlGuid Pkey 
		{ 
			get {return _pkey;}
			set {_pkey = value;}
		}

		public SqlInt32 FKReport 
		{ 
			get {return _fKReport;}
			set {_fKReport = value;}
		}

		public SqlGuid FKSchedule 
		{ 
			get {return _fKSchedule;}
			set {_fKSchedule = value;}
		}

		public SqlDateTime RequestDate 
		{ 
			get {return _requestDate;}
			set {_requestDate = value;}
		}

		public SqlDateTime FlatRequestDate 
		{ 
			get {return _flatRequestDate;}
			set {_flatRequestDate = value;}
		}

		public SqlGuid FKUser 
		{ 
			get {return _fKUser;}
			set {_fKUser = value;}
		}

		public SqlInt32 FKState 
		{ 
			get {return _fKState;}
			set {_fKState = value;}
		}

		public SqlInt32 FKOutputLanguage 
		{ 
			get {return _fKOutputLanguage;}
			set {_fKOutputLanguage = value;}
		}

		public SqlString DataSetFileName 
		{ 
			get {return _dataSetFileName;}
			set {_dataSetFileName = value;}
		}

		public SqlBoolean ExcelDistIncludeChart 
		{ 
			get {return _excelDistIncludeChart;}
			set {_excelDistIncludeChart = value;}
		}

		public SqlGuid ExcelDistFKMailGroup 
		{ 
			get {return _excelDistFKMailGroup;}
			set {_excelDistFKMailGroup = value;}
		}

		public SqlBoolean ExcelDistPrintOut 
		{ 
			get {return _excelDistPrintOut;}
			set {_excelDistPrintOut = value;}
		}

		public SqlInt32 ExcelDistFKPrintState 
		{ 
			get {return _excelDistFKPrintState;}
			set {_excelDistFKPrintState = value;}
		}

		public SqlInt32 ExcelDistFKMailState 
		{ 
			get {return _excelDistFKMailState;}
			set {_excelDistFKMailState = value;}
		}

		public SqlGuid ExcelDistFKMailContact 
		{ 
			get {return _excelDistFKMailContact;}
			set {_excelDistFKMailContact = value;}
		}

		public SqlString ExcelDistEmailSpecifiedAddress 
		{ 
			get {return _excelDistEmailSpecifiedAddress;}
			set {_excelDistEmailSpecifiedAddress = value;}
		}

		public SqlString ScheduleName 
		{ 
			get {return _scheduleName;}
			set {_scheduleName = value;}
		}

		public SqlString LoginUserName 
		{ 
			get {return _loginUserName;}
			set {_loginUserName = value;}
		}

		public SqlString ExcelMailGroupName 
		{ 
			get {return _excelMailGroupName;}
			set {_excelMailGroupName = value;}
		}

		public SqlInt32 FKNodeFamily 
		{ 
			get {return _fKNodeFamily;}
			set {_fKNodeFamily = value;}
		}

		public SqlString ExcelMailContactName 
		{ 
			get {return _excelMailContactName;}
			set {_excelMailContactName = value;}
		}

		#endregion
	}

	/// <summary>
	/// Wraps the stored procedure. Parameter state and the last run's results live on the instance,
	/// so one instance should not be run concurrently.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleNoParamsReport 
	{
		#region Members

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 until a run reads a non-null return value. A value from an earlier run persists
		/// if a later run reads none.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute sets it. ExecuteReader never
		/// changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Records that the input was assigned at all. This lets an explicit SqlGuid.Null be sent
		/// as NULL instead of being treated as not supplied.
		/// </summary>
		protected bool  _fKBaseReportSet;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;

		#endregion

		#region Constructors

		/// <summary>
		/// Takes the default connection string from ConnectionUtilty.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleNoParamsReport() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		public Cmd_proc_ReportingService_GetSingleNoParamsReport(string connectionString)
		{
			ConnectionString = connectionString;
		}


		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets or sets the database connection string used to connect to the SQL Server 
		/// database.
		/// </summary>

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
			get {return _recordsAffected;}
		}


		#region PIn_FKBaseReport

		/// <summary>
		/// Any assignment sets the flag, including Null, and nothing resets it for this instance.
		/// </summary>
		public SqlGuid PIn_FKBaseReport 
		{
			set 
			{ 
				_fKBaseReport = value; 
				_fKBaseReportSet = true;
			}
			get {return _fKBaseReport;}
		}
		

		#endregion //PIn_FKBaseReport

		#endregion

		/// <summary>
		/// The connection is not closed here on success. CommandBehavior.CloseConnection hands it
		/// to the returned reader, so the caller must close or dispose the reader to release it. If
		/// Open or ExecuteReader throws, the connection and the command are both disposed.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader __result = null;
			SqlCommand __cmd = new SqlCommand();
			SqlConnection __conn = new SqlConnection(ConnectionString);
			try	
			{	
				__cmd.Connection = __conn;
				__cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleNoParamsReport]";
				__cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retParam = __cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int );
				retParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter __param = null;				
				__param = __cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				__param.Direction = ParameterDirection.Input;
    
				// When the input was never assigned and is Null, Value stays a C# null. SqlClient
				// then does not send the parameter, so the procedure's own default applies. A
				// SqlGuid.Null that was assigned goes out as SQL NULL.
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
				{
					__param.Value = PIn_FKBaseReport;
				}				

				__conn.Open();

				__result = __cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (retParam.Value != null && retParam.Value != DBNull.Value) 
					_returnValue = (int) retParam.Value;
			}
			finally
			{
				if (__result == null)
				{
					__conn.Dispose();
				}
				// Only the command is disposed here on success. The connection stays open for the
				// returned reader.
				__cmd.Dispose();
			}
			
			return __result;
		}

		public virtual DataSet ExecuteDataSet()
		{
			DataSet __result = new DataSet();
			SqlCommand __cmd = new SqlCommand();
			SqlConnection __conn = new SqlConnection(ConnectionString);
			try	
			{	
				__cmd.Connection = __conn;
				__cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleNoParamsReport]";
				__cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retParam = __cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int );
				retParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter __param = null;				
				__param = __cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				__param.Direction = ParameterDirection.Input;
    
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
				{
					__param.Value = PIn_FKBaseReport;
				}				

				__conn.Open();

				// Fill leaves the connection open because it was already open. The finally block
				// closes it.
				SqlDataAdapter __da = new SqlDataAdapter(__cmd);
				__da.Fill(__result);
				// Counts only the first table. For two result sets of 5 and 3 rows,
				// RecordsAffected becomes 5.
				_recordsAffected = __result.Tables[0].Rows.Count; 

				// Fill has finished reading and closed its internal reader by now, which is when
				// SqlClient fills the return-value parameter.
				if (retParam.Value != null && retParam.Value != DBNull.Value) 
					_returnValue = (int) retParam.Value;
			}
			finally
			{
				// Closes before disposing so the connection is released even if Open succeeded and
				// a later step threw.
				if (__conn.State == ConnectionState.Open)
				{
					__conn.Close();
				}
				__conn.Dispose();
				__cmd.Dispose();
			}
			
			return __result;
		}

		/// <summary>
		/// An empty table name is rejected the same as null.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{

			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand __cmd = new SqlCommand();
			SqlConnection __conn = new SqlConnection(ConnectionString);
			try	
			{	
				__cmd.Connection = __conn;
				__cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleNoParamsReport]";
				__cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retParam = __cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int );
				retParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter __param = null;				
				__param = __cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				__param.Direction = ParameterDirection.Input;
    
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
				{
					__param.Value = PIn_FKBaseReport;
				}				

				__conn.Open();

				SqlDataAdapter __da = new SqlDataAdapter(__cmd);
				// Fill adds to an existing table of that name rather than replacing it. Without a
				// primary key, the count read next includes earlier rows: 4 rows present plus 3
				// returned gives 7.
				__da.Fill(ds, tableName);
				// Counts rows in the table just filled, found by its name.
				_recordsAffected = ds.Tables[tableName].Rows.Count; 

				if (retParam.Value != null && retParam.Value != DBNull.Value) 
					_returnValue = (int) retParam.Value;
			}
			finally
			{
				if (__conn.State == ConnectionState.Open)
				{
					__conn.Close();
				}
				__conn.Dispose();
				__cmd.Dispose();
			}
			
	
		}

		/// <summary>
		/// Reads each row into a row object. The connection stays under this method's control and
		/// is closed before returning, so the collection can be used after the database is gone.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleNoParamsReportRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetSingleNoParamsReportRowCollection collection = new Cmd_proc_ReportingService_GetSingleNoParamsReportRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try	
			{	
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleNoParamsReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int );
				retParam.Direction = ParameterDirection.ReturnValue;


				SqlParameter __param = null;				
				__param = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				__param.Direction = ParameterDirection.Input;
    
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
				{
					__param.Value = PIn_FKBaseReport;
				}				

				conn.Open();

				// No CommandBehavior.CloseConnection is used here, unlike ExecuteReader, because
				// the outer finally closes the connection.
				SqlDataReader __reader = cmd.ExecuteReader();
				try
				{
					while (__reader.Read())
					{
						Cmd_proc_ReportingService_GetSingleNoParamsReportRow __val = new Cmd_proc_ReportingService_GetSingleNoParamsReportRow(__reader);
						collection.Add(__val);
					}
				}
				finally
				{
					// RecordsAffected is read after Close because only then is it final. It counts
					// rows changed by statements, not rows read, so the collection's size is the
					// count of returned rows.
					if (!__reader.IsClosed)
					{
						__reader.Close();
						_recordsAffected = __reader.RecordsAffected;
					}
				}

				// The return value is taken only after the reader is closed, since SqlClient
				// populates it once the results are consumed.
				if (retParam.Value != null && retParam.Value != DBNull.Value) 
					_returnValue = (int) retParam.Value;
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			
			return collection;
		}

		/// <summary>
		/// The parameterless constructor runs first, so the default connection string lookup
		/// happens before the given string replaces it. Assigning the input always sets the flag,
		/// so a Null argument is sent as SQL NULL. The caller must close the returned reader.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleNoParamsReport _cmd = new Cmd_proc_ReportingService_GetSingleNoParamsReport();
			_cmd.ConnectionString = connectionString;

			_cmd.PIn_FKBaseReport = fKBaseReport;
			return _cmd.ExecuteReader();
		}

		/// <summary>
		/// Same setup as the reader overload. The result is a fresh DataSet whose first table is
		/// counted in RecordsAffected.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleNoParamsReport _cmd = new Cmd_proc_ReportingService_GetSingleNoParamsReport();
			_cmd.ConnectionString = connectionString;

			_cmd.PIn_FKBaseReport = fKBaseReport;
			return _cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Same setup. The result is the collection of row objects, which no longer needs the
		/// connection.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleNoParamsReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleNoParamsReport _cmd = new Cmd_proc_ReportingService_GetSingleNoParamsReport();
			_cmd.ConnectionString = connectionString;

			_cmd.PIn_FKBaseReport = fKBaseReport;
			return _cmd.Execute();
		}


	}
}
