/*
 * Runs the stored procedure
 * [dbo].[proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport] with one optional GUID
 * input and returns its result in one of three shapes: an open SqlDataReader, a DataSet, or a
 * typed collection of row objects. Each instance execute method builds its own connection and
 * command, adds a return-value parameter and the @FKBaseReport input, opens the connection, then
 * copies the procedure's return value and a record count into fields exposed through ReturnValue
 * and RecordsAffected. The row class maps one reader row by column position into nullable Sql*
 * fields. The static helpers create an instance, set the connection string and parameter, then
 * call the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	using System;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Data.SqlClient;

	/// <summary>
	/// Holds one result row; Execute builds one instance per row read, so the column order
	/// LoadFromReader expects must match the procedure's result set.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow
	{
		/// <summary>
		/// Every field starts as its Sql type's Null, so a database NULL and a column that was
		/// never loaded look the same to callers (IsNull is true).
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
		protected SqlGuid _fKQueueGroup = SqlGuid.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _deviceName = SqlString.Null;
		protected SqlString _excelMailContactName = SqlString.Null;
		
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow()
		{
		}

		/// <summary>
		/// Copies whichever row the reader is currently on; the reader is not advanced here, so the
		/// caller must have called Read() and got true first.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads by ordinal 0 to 25, not by column name, so adding, removing or reordering a column
		/// in the procedure's SELECT shifts every later field or makes a typed getter throw on a
		/// type mismatch.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader loads nothing and leaves all 26 fields at Null instead of
			// throwing.
			if (reader != null && !reader.IsClosed)
			{
				// Each IsDBNull check is needed because the typed getters throw on a NULL column;
				// a skipped column keeps its field at Null.
				if (!reader.IsDBNull(0))
					_pkey = reader.GetGuid(0);
				if (!reader.IsDBNull(1))
					_fKReport = reader.GetInt32(1);
				if (!reader.IsDBNull(2))
					_fKSchedule = reader.GetGuid(2);
				if (!reader.IsDBNull(3))
					_requestDate = reader.GetDateTime(3);
				if (!reader.IsDBNull(4))
					_flatRequestDate = reader.GetDateTime(4);
				if (!reader.IsDBNull(5))
					_fKUser = reader.GetGuid(5);
				if (!reader.IsDBNull(6))
					_fKState = reader.GetInt32(6);
				if (!reader.IsDBNull(7))
					_fKOutputLanguage = reader.GetInt32(7);
				if (!reader.IsDBNull(8))
					_dataSetFileName = reader.GetString(8);
				if (!reader.IsDBNull(9))
					_excelDistIncludeChart = reader.GetBoolean(9);
				if (!reader.IsDBNull(10))
					_excelDistFKMailGroup = reader.GetGuid(10);
				if (!reader.IsDBNull(11))
					_excelDistPrintOut = reader.GetBoolean(11);
				if (!reader.IsDBNull(12))
					_excelDistFKPrintState = reader.GetInt32(12);
				if (!reader.IsDBNull(13))
					_excelDistFKMailState = reader.GetInt32(13);
				if (!reader.IsDBNull(14))
					_excelDistFKMailContact = reader.GetGuid(14);
				if (!reader.IsDBNull(15))
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				if (!reader.IsDBNull(16))
					_startDate = reader.GetDateTime(16);
				if (!reader.IsDBNull(17))
					_endDate = reader.GetDateTime(17);
				if (!reader.IsDBNull(18))
					_fKQueueGroup = reader.GetGuid(18);
				if (!reader.IsDBNull(19))
					_fKBaseReport = reader.GetGuid(19);
				if (!reader.IsDBNull(20))
					_scheduleName = reader.GetString(20);
				if (!reader.IsDBNull(21))
					_loginUserName = reader.GetString(21);
				if (!reader.IsDBNull(22))
					_excelMailGroupName = reader.GetString(22);
				if (!reader.IsDBNull(23))
					_reporting = reader.GetString(23);
				if (!reader.IsDBNull(24))
					_deviceName = reader.GetString(24);
				if (!reader.IsDBNull(25))
					_excelMailContactName = reader.GetString(25);
			}
		}

		/// <summary>
		/// The properties only wrap the fields; setting one does not write anything back to the
		/// database.
		/// </summary>
		public SqlGuid Pkey
		{
			get {
				return _pkey;
			}
			set {
				_pkey = value;
			}
		}
		public SqlInt32 FKReport
		{
			get {
				return _fKReport;
			}
			set {
				_fKReport = value;
			}
		}
		public SqlGuid FKSchedule
		{
			get {
				return _fKSchedule;
			}
			set {
				_fKSchedule = value;
			}
		}
		public SqlDateTime RequestDate
		{
			get {
				return _requestDate;
			}
			set {
				_requestDate = value;
			}
		}
		public SqlDateTime FlatRequestDate
		{
			get {
				return _flatRequestDate;
			}
			set {
				_flatRequestDate = value;
			}
		}
		public SqlGuid FKUser
		{
			get {
				return _fKUser;
			}
			set {
				_fKUser = value;
			}
		}
		public SqlInt32 FKState
		{
			get {
				return _fKState;
			}
			set {
				_fKState = value;
			}
		}
		public SqlInt32 FKOutputLanguage
		{
			get {
				return _fKOutputLanguage;
			}
			set {
				_fKOutputLanguage = value;
			}
		}
		public SqlString DataSetFileName
		{
			get {
				return _dataSetFileName;
			}
			set {
				_dataSetFileName = value;
			}
		}
		public SqlBoolean ExcelDistIncludeChart
		{
			get {
				return _excelDistIncludeChart;
			}
			set {
				_excelDistIncludeChart = value;
			}
		}
		public SqlGuid ExcelDistFKMailGroup
		{
			get {
				return _excelDistFKMailGroup;
			}
			set {
				_excelDistFKMailGroup = value;
			}
		}
		public SqlBoolean ExcelDistPrintOut
		{
			get {
				return _excelDistPrintOut;
			}
			set {
				_excelDistPrintOut = value;
			}
		}
		public SqlInt32 ExcelDistFKPrintState
		{
			get {
				return _excelDistFKPrintState;
			}
			set {
				_excelDistFKPrintState = value;
			}
		}
		public SqlInt32 ExcelDistFKMailState
		{
			get {
				return _excelDistFKMailState;
			}
			set {
				_excelDistFKMailState = value;
			}
		}
		public SqlGuid ExcelDistFKMailContact
		{
			get {
				return _excelDistFKMailContact;
			}
			set {
				_excelDistFKMailContact = value;
			}
		}
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get {
				return _excelDistEmailSpecifiedAddress;
			}
			set {
				_excelDistEmailSpecifiedAddress = value;
			}
		}
		public SqlDateTime StartDate
		{
			get {
				return _startDate;
			}
			set {
				_startDate = value;
			}
		}
		public SqlDateTime EndDate
		{
			get {
				return _endDate;
			}
			set {
				_endDate = value;
			}
		}
		public SqlGuid FKQueueGroup
		{
			get {
				return _fKQueueGroup;
			}
			set {
				_fKQueueGroup = value;
			}
		}
		public SqlGuid FKBaseReport
		{
			get {
				return _fKBaseReport;
			}
			set {
				_fKBaseReport = value;
			}
		}
		public SqlString ScheduleName
		{
			get {
				return _scheduleName;
			}
			set {
				_scheduleName = value;
			}
		}
		public SqlString LoginUserName
		{
			get {
				return _loginUserName;
			}
			set {
				_loginUserName = value;
			}
		}
		public SqlString ExcelMailGroupName
		{
			get {
				return _excelMailGroupName;
			}
			set {
				_excelMailGroupName = value;
			}
		}
		public SqlString Reporting
		{
			get {
				return _reporting;
			}
			set {
				_reporting = value;
			}
		}
		public SqlString DeviceName
		{
			get {
				return _deviceName;
			}
			set {
				_deviceName = value;
			}
		}
		public SqlString ExcelMailContactName
		{
			get {
				return _excelMailContactName;
			}
			set {
				_excelMailContactName = value;
			}
		}
	}
	
	/// <summary>
	/// Wraps one call of the procedure; the instance keeps the connection string, the parameter
	/// value and the results of the last run, so reusing it for a second call overwrites
	/// ReturnValue and RecordsAffected.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport
	{
		/// <summary>
		/// Left at 0 until a run finds a non-null return value, and afterwards keeps the last such
		/// value.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Marks that PIn_FKBaseReport was assigned explicitly, even to SqlGuid.Null, so the
		/// execute methods then pass the value instead of leaving the parameter unassigned.
		/// </summary>
		protected bool _fKBaseReportSet = false;

		/// <summary>
		/// Uses the connection string from ConnectionUtilty.GetConnectionString(); the static
		/// helpers call this constructor and then replace that string with their own argument.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport()
			: this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		protected string _connectionString = string.Empty;
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport(string connectionString)
		{
			ConnectionString = connectionString;
		}
		
		public string ConnectionString
		{
			get { return _connectionString; }
			set {_connectionString = value;}
		}
		
		/// <summary>
		/// Stays -1 until a run sets it; the DataSet methods store a row count, while Execute
		/// stores the reader's RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		
		public SqlGuid PIn_FKBaseReport {
			get { return _fKBaseReport; }
			// Any assignment sets the flag for the life of the instance; it is never cleared.
			set { _fKBaseReport = value;  _fKBaseReportSet = true;}
		}
		
		
		/// <summary>
		/// The caller owns the returned reader and must close it; CommandBehavior.CloseConnection
		/// makes closing the reader also close the connection, which is why the connection is only
		/// disposed here when no reader is returned.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader result = null;
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);

			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter myParameter;

				// The return-value parameter is added first on every path so that _returnValue can
				// be read from it after the call.
				SqlParameter returnValueParameter = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParameter.Direction = ParameterDirection.ReturnValue;

				myParameter = myCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				myParameter.Direction = ParameterDirection.Input;
				// Case check: never assigned and Null leaves Value unassigned; assigned to Null
				// passes SqlGuid.Null; any non-null GUID is passed whether or not the flag is set.
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					myParameter.Value = PIn_FKBaseReport;
				myConnection.Open();
				// The connection is handed over to the reader here, so it must stay open after
				// this method returns.
				result = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
				
				// When the parameter holds null or DBNull, _returnValue keeps whatever it held
				// before this call.
				if (returnValueParameter.Value != null && returnValueParameter.Value != DBNull.Value)
					_returnValue = (int)returnValueParameter.Value;
			}
			finally
			{	
				// A null result means Open or ExecuteReader threw, so no reader owns the
				// connection and it is disposed here; otherwise the reader's close releases it.
				if (result == null)
					myConnection.Dispose();
				myCommand.Dispose();
			}
			return result;			
		}
		
		/// <summary>
		/// Buffers every result set into a new DataSet, so the connection is closed before
		/// returning, unlike ExecuteReader.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet result = new DataSet();	
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter myParameter;

				SqlParameter returnValueParameter = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParameter.Direction = ParameterDirection.ReturnValue;

				myParameter = myCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				myParameter.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					myParameter.Value = PIn_FKBaseReport;
				myConnection.Open();
	
	
		
				// The adapter reuses the already open connection, so Fill leaves it open and the
				// finally block closes it.
				SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
				myAdapter.Fill(result);
				// Counts only the first table, the one Fill names "Table"; for example, 3 rows in
				// the first result set and 5 in a second gives RecordsAffected 3.
				_recordsAffected = result.Tables[0].Rows.Count;
				
				
				if (returnValueParameter.Value != null && returnValueParameter.Value != DBNull.Value)
					_returnValue = (int)returnValueParameter.Value;
			}
			finally
			{
				// The finally block runs on success and on any exception from Open or Fill, so the
				// connection is always closed and disposed before leaving.
				if (myConnection.State == ConnectionState.Open)
					myConnection.Close();
				myConnection.Dispose();
				myCommand.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Loads the procedure's first result set into a caller-supplied DataSet under a chosen
		/// table name instead of creating a new DataSet.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{			
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			
			// An empty table name is rejected the same way as null.
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter myParameter;

				SqlParameter returnValueParameter = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParameter.Direction = ParameterDirection.ReturnValue;

				myParameter = myCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				myParameter.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					myParameter.Value = PIn_FKBaseReport;
				myConnection.Open();
				
								
				SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
				// Fill adds rows to an existing table of that name; without a primary key, a table
				// already holding 2 rows plus 3 returned rows gives a count of 5 below.
				myAdapter.Fill(ds, tableName);
				// Counts rows of the table named tableName in the caller's data set.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (returnValueParameter.Value != null && returnValueParameter.Value != DBNull.Value)
					_returnValue = (int)returnValueParameter.Value;
			}
			finally
			{
				if(myConnection.State == ConnectionState.Open)
					myConnection.Close();
				myConnection.Dispose();
				myCommand.Dispose();
			}
		}

		/// <summary>
		/// Reads the result rows one by one into row objects and returns the filled collection,
		/// which is empty when the procedure returns no rows.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRowCollection result = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRowCollection();	

			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter myParameter;

				SqlParameter returnValueParameter = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParameter.Direction = ParameterDirection.ReturnValue;

				myParameter = myCommand.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				myParameter.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					myParameter.Value = PIn_FKBaseReport;
				myConnection.Open();
					// Opened without CommandBehavior.CloseConnection because the outer finally
					// closes the connection itself after the reader is done.
					SqlDataReader resultReader = myCommand.ExecuteReader();
					try
					{
						while (resultReader.Read())
						{
							// Each call copies the current row into a new object, so the
							// collection keeps the data after the reader is closed.
							Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow aRow = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow(resultReader);
							result.Add(aRow);
						}
					}
					finally
					{
						// Closes the reader even when building a row throws, so the outer finally
						// can then close the connection.
						if (!resultReader.IsClosed)
						{
							resultReader.Close();
							// Taken from the reader rather than from the number of rows added, and
							// set only when this block closes the reader.
							_recordsAffected = resultReader.RecordsAffected;
						}
					}
	
				// Read after the reader loop has finished, so the value is only taken once all
				// rows have been consumed.
				if (returnValueParameter.Value != null)
				{
					if (returnValueParameter.Value != DBNull.Value)
						_returnValue = (int)returnValueParameter.Value;
				}
			}
			finally
			{
				if (myConnection.State == ConnectionState.Open)
					myConnection.Close();
				myConnection.Dispose();
				myCommand.Dispose();
			}
			return result;
		}
		/// <summary>Executes the stored procedure and returns it's output with a SqlDataReader</summary>
		/// <param name="connectionString">The SQL connection string</param>
		/// <param name="fKBaseReport">a System.Data.SqlTypes.SqlGuid object that represents the input parameter @FKBaseReport</param>
		/// <returns>A System.Data.SqlClient.SqlDataReader.</returns>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			// The parameter is always assigned here, which sets the flag, so a Null fKBaseReport
			// is passed as SqlGuid.Null rather than left unassigned.
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport instance = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport();
			instance.ConnectionString = connectionString;
			instance.PIn_FKBaseReport = fKBaseReport;
			return instance.ExecuteReader();
		}
		

		/// <summary>Executes the stored procedure and returns it's output within a DataSet</summary>
		/// <param name="connectionString">The SQL connection string</param>
		/// <param name="fKBaseReport">a System.Data.SqlTypes.SqlGuid object that represents the input parameter @FKBaseReport</param>
		/// <returns>A System.Data.DataSet.</returns>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			// Same setup as the static ExecuteReader; the new instance is discarded, so its
			// ReturnValue and RecordsAffected cannot be read by the caller.
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport instance = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport();
			instance.ConnectionString = connectionString;
			instance.PIn_FKBaseReport = fKBaseReport;
			return instance.ExecuteDataSet();
		}
		

		/// <summary>Executes the stored procedure and returns it's output within a Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRowCollection</summary>
		/// <param name="connectionString">The SQL connection string</param>
		/// <param name="fKBaseReport">a System.Data.SqlTypes.SqlGuid object that represents the input parameter @FKBaseReport</param>
		/// <returns>A Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRowCollection.</returns>
		public static Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			// Same setup as the other static helpers; callers who need ReturnValue or
			// RecordsAffected must create an instance and call Execute on it instead.
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport instance = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport();
			instance.ConnectionString = connectionString;
			instance.PIn_FKBaseReport = fKBaseReport;
			return instance.Execute();
		}
		
	}
}
