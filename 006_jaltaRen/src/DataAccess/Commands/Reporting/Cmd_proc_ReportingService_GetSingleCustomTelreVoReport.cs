/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetSingleCustomTelreVoReport] with one
 * input, @FKBaseReport, and returns its result in one of four shapes: a live SqlDataReader, a new
 * DataSet, rows added to a caller's DataSet, or a collection of typed row objects. Each instance
 * method builds its own connection and command from ConnectionString and the stored parameter
 * value, so one command object can be run more than once. ReturnValue and RecordsAffected keep
 * what the most recent call wrote. The row class turns one reader record into typed SqlTypes
 * fields by fixed column ordinal, so the procedure's column order and the ordinals in
 * LoadFromReader must stay in step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// One record of the procedure's result set, held as SqlTypes values so that a database NULL
	/// stays distinguishable from a default value such as Guid.Empty or false.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRow
	{
		/// <summary>
		/// Every field starts as its type's Null. LoadFromReader overwrites only the columns that
		/// are not DBNull, so a NULL column leaves the matching field Null.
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
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected SqlGuid _fKQueueGroup1 = SqlGuid.Null;
		protected SqlGuid _fKQueueGroup2 = SqlGuid.Null;
		protected SqlGuid _fKQueueGroup3 = SqlGuid.Null;
		protected SqlGuid _fKQueueGroup4 = SqlGuid.Null;
		protected SqlGuid _fKQueueGroup5 = SqlGuid.Null;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _deviceName = SqlString.Null;
		protected SqlString _queueGroup2Name = SqlString.Null;
		protected SqlString _queueGroup3Name = SqlString.Null;
		protected SqlString _queueGroup4Name = SqlString.Null;
		protected SqlString _queueGroup5Name = SqlString.Null;
		protected SqlString _queueGroup1Reporting = SqlString.Null;
		protected SqlString _queueGroup2Reporting = SqlString.Null;
		protected SqlString _queueGroup3Reporting = SqlString.Null;
		protected SqlString _queueGroup4Reporting = SqlString.Null;
		protected SqlString _queueGroup5Reporting = SqlString.Null;
		protected SqlString _excelMailContactName = SqlString.Null;

		/// <summary>
		/// Leaves every field Null, for building a row by hand through the property setters.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRow()
		{
		}
		/// <summary>
		/// Reads from the record the reader is currently on, so the caller must already have called
		/// Read and got true.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);			
		}
		/// <summary>
		/// Copies columns 0 to 47 by ordinal into the fields, using the implicit conversions from
		/// Guid, int, DateTime, bool and string to the matching SqlTypes. A typed getter throws
		/// InvalidCastException if a column's database type differs from the one expected here.
		/// Reordering the procedure's columns puts values into the wrong fields or causes those
		/// cast errors.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped with no error, so the row keeps whatever values
			// it already had.
			if(reader != null && !reader.IsClosed)
			{
				if(!reader.IsDBNull(0))
					_pkey = reader.GetGuid(0);

				if(!reader.IsDBNull(1))
					_fKReport = reader.GetInt32(1);

				if(!reader.IsDBNull(2))
					_fKSchedule = reader.GetGuid(2);

				if(!reader.IsDBNull(3))
					_requestDate = reader.GetDateTime(3);

				if(!reader.IsDBNull(4))
					_flatRequestDate = reader.GetDateTime(4);

				if(!reader.IsDBNull(5))
					_fKUser = reader.GetGuid(5);

				if(!reader.IsDBNull(6))
					_fKState = reader.GetInt32(6);

				if(!reader.IsDBNull(7))
					_fKOutputLanguage = reader.GetInt32(7);

				if(!reader.IsDBNull(8))
					_dataSetFileName = reader.GetString(8);

				if(!reader.IsDBNull(9))
					_excelDistIncludeChart = reader.GetBoolean(9);

				if(!reader.IsDBNull(10))
					_excelDistFKMailGroup = reader.GetGuid(10);

				if(!reader.IsDBNull(11))
					_excelDistPrintOut = reader.GetBoolean(11);

				if(!reader.IsDBNull(12))
					_excelDistFKPrintState = reader.GetInt32(12);

				if(!reader.IsDBNull(13))
					_excelDistFKMailState = reader.GetInt32(13);

				if(!reader.IsDBNull(14))
					_excelDistFKMailContact = reader.GetGuid(14);

				if(!reader.IsDBNull(15))
					_excelDistEmailSpecifiedAddress = reader.GetString(15);

				if(!reader.IsDBNull(16))
					_fKBaseReport = reader.GetGuid(16);

				if(!reader.IsDBNull(17))
					_startDate = reader.GetDateTime(17);

				if(!reader.IsDBNull(18))
					_endDate = reader.GetDateTime(18);

				if(!reader.IsDBNull(19))
					_includeDataForMon = reader.GetBoolean(19);

				if(!reader.IsDBNull(20))
					_includeDataForTue = reader.GetBoolean(20);

				if(!reader.IsDBNull(21))
					_includeDataForWed = reader.GetBoolean(21);

				if(!reader.IsDBNull(22))
					_includeDataForThu = reader.GetBoolean(22);

				if(!reader.IsDBNull(23))
					_includeDataForFri = reader.GetBoolean(23);

				if(!reader.IsDBNull(24))
					_includeDataForSat = reader.GetBoolean(24);

				if(!reader.IsDBNull(25))
					_includeDataForSun = reader.GetBoolean(25);

				// Ordinals 26 to 30 fill the five queue group keys in order, so FKQueueGroup1
				// comes from column 26 and FKQueueGroup5 from column 30.
				if(!reader.IsDBNull(26))
					_fKQueueGroup1 = reader.GetGuid(26);

				if(!reader.IsDBNull(27))
					_fKQueueGroup2 = reader.GetGuid(27);

				if(!reader.IsDBNull(28))
					_fKQueueGroup3 = reader.GetGuid(28);

				if(!reader.IsDBNull(29))
					_fKQueueGroup4 = reader.GetGuid(29);

				if(!reader.IsDBNull(30))
					_fKQueueGroup5 = reader.GetGuid(30);

				if(!reader.IsDBNull(31))
					_fKHighTimeInterval = reader.GetInt32(31);

				if(!reader.IsDBNull(32))
					_fKLowTimeInterval = reader.GetInt32(32);

				if(!reader.IsDBNull(33))
					_scheduleName = reader.GetString(33);

				if(!reader.IsDBNull(34))
					_loginUserName = reader.GetString(34);

				if(!reader.IsDBNull(35))
					_excelMailGroupName = reader.GetString(35);

				if(!reader.IsDBNull(36))
					_reporting = reader.GetString(36);

				// As the code stands, column 37 goes to _deviceName and columns 38 to 41 go to the
				// names for queue groups 2 to 5. Columns 42 to 46 then fill the reporting strings
				// for queue groups 1 to 5.
				if(!reader.IsDBNull(37))
					_deviceName = reader.GetString(37);

				if(!reader.IsDBNull(38))
					_queueGroup2Name = reader.GetString(38);

				if(!reader.IsDBNull(39))
					_queueGroup3Name = reader.GetString(39);

				if(!reader.IsDBNull(40))
					_queueGroup4Name = reader.GetString(40);

				if(!reader.IsDBNull(41))
					_queueGroup5Name = reader.GetString(41);

				if(!reader.IsDBNull(42))
					_queueGroup1Reporting = reader.GetString(42);

				if(!reader.IsDBNull(43))
					_queueGroup2Reporting = reader.GetString(43);

				if(!reader.IsDBNull(44))
					_queueGroup3Reporting = reader.GetString(44);

				if(!reader.IsDBNull(45))
					_queueGroup4Reporting = reader.GetString(45);

				if(!reader.IsDBNull(46))
					_queueGroup5Reporting = reader.GetString(46);

				if(!reader.IsDBNull(47))
					_excelMailContactName = reader.GetString(47);
			}
		}
		/// <summary>
		/// The properties below only get and set their backing field, with no validation or
		/// conversion.
		/// </summary>
		public SqlGuid Pkey
		{
			set { _pkey = value; }
			get { return _pkey; }
		}
		public SqlInt32 FKReport
		{
			set { _fKReport = value; }
			get { return _fKReport; }
		}
		public SqlGuid FKSchedule
		{
			set { _fKSchedule = value; }
			get { return _fKSchedule; }
		}
		public SqlDateTime RequestDate
		{
			set { _requestDate = value; }
			get { return _requestDate; }
		}
		public SqlDateTime FlatRequestDate
		{
			set { _flatRequestDate = value; }
			get { return _flatRequestDate; }
		}
		public SqlGuid FKUser
		{
			set { _fKUser = value; }
			get { return _fKUser; }
		}
		public SqlInt32 FKState
		{
			set { _fKState = value; }
			get { return _fKState; }
		}
		public SqlInt32 FKOutputLanguage
		{
			set { _fKOutputLanguage = value; }
			get { return _fKOutputLanguage; }
		}
		public SqlString DataSetFileName
		{
			set { _dataSetFileName = value; }
			get { return _dataSetFileName; }
		}
		public SqlBoolean ExcelDistIncludeChart
		{
			set { _excelDistIncludeChart = value; }
			get { return _excelDistIncludeChart; }
		}
		public SqlGuid ExcelDistFKMailGroup
		{
			set { _excelDistFKMailGroup = value; }
			get { return _excelDistFKMailGroup; }
		}
		public SqlBoolean ExcelDistPrintOut
		{
			set { _excelDistPrintOut = value; }
			get { return _excelDistPrintOut; }
		}
		public SqlInt32 ExcelDistFKPrintState
		{
			set { _excelDistFKPrintState = value; }
			get { return _excelDistFKPrintState; }
		}
		public SqlInt32 ExcelDistFKMailState
		{
			set { _excelDistFKMailState = value; }
			get { return _excelDistFKMailState; }
		}
		public SqlGuid ExcelDistFKMailContact
		{
			set { _excelDistFKMailContact = value; }
			get { return _excelDistFKMailContact; }
		}
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			set { _excelDistEmailSpecifiedAddress = value; }
			get { return _excelDistEmailSpecifiedAddress; }
		}
		public SqlGuid FKBaseReport
		{
			set { _fKBaseReport = value; }
			get { return _fKBaseReport; }
		}
		public SqlDateTime StartDate
		{
			set { _startDate = value; }
			get { return _startDate; }
		}
		public SqlDateTime EndDate
		{
			set { _endDate = value; }
			get { return _endDate; }
		}
		public SqlBoolean IncludeDataForMon
		{
			set { _includeDataForMon = value; }
			get { return _includeDataForMon; }
		}
		public SqlBoolean IncludeDataForTue
		{
			set { _includeDataForTue = value; }
			get { return _includeDataForTue; }
		}
		public SqlBoolean IncludeDataForWed
		{
			set { _includeDataForWed = value; }
			get { return _includeDataForWed; }
		}
		public SqlBoolean IncludeDataForThu
		{
			set { _includeDataForThu = value; }
			get { return _includeDataForThu; }
		}
		public SqlBoolean IncludeDataForFri
		{
			set { _includeDataForFri = value; }
			get { return _includeDataForFri; }
		}
		public SqlBoolean IncludeDataForSat
		{
			set { _includeDataForSat = value; }
			get { return _includeDataForSat; }
		}
		public SqlBoolean IncludeDataForSun
		{
			set { _includeDataForSun = value; }
			get { return _includeDataForSun; }
		}
		public SqlGuid FKQueueGroup1
		{
			set { _fKQueueGroup1 = value; }
			get { return _fKQueueGroup1; }
		}
		public SqlGuid FKQueueGroup2
		{
			set { _fKQueueGroup2 = value; }
			get { return _fKQueueGroup2; }
		}
		public SqlGuid FKQueueGroup3
		{
			set { _fKQueueGroup3 = value; }
			get { return _fKQueueGroup3; }
		}
		public SqlGuid FKQueueGroup4
		{
			set { _fKQueueGroup4 = value; }
			get { return _fKQueueGroup4; }
		}
		public SqlGuid FKQueueGroup5
		{
			set { _fKQueueGroup5 = value; }
			get { return _fKQueueGroup5; }
		}
		public SqlInt32 FKHighTimeInterval
		{
			set { _fKHighTimeInterval = value; }
			get { return _fKHighTimeInterval; }
		}
		public SqlInt32 FKLowTimeInterval
		{
			set { _fKLowTimeInterval = value; }
			get { return _fKLowTimeInterval; }
		}
		public SqlString ScheduleName
		{
			set { _scheduleName = value; }
			get { return _scheduleName; }
		}
		public SqlString LoginUserName
		{
			set { _loginUserName = value; }
			get { return _loginUserName; }
		}
		public SqlString ExcelMailGroupName
		{
			set { _excelMailGroupName = value; }
			get { return _excelMailGroupName; }
		}
		public SqlString Reporting
		{
			set { _reporting = value; }
			get { return _reporting; }
		}
		public SqlString DeviceName
		{
			set { _deviceName = value; }
			get { return _deviceName; }
		}
		public SqlString QueueGroup2Name
		{
			set { _queueGroup2Name = value; }
			get { return _queueGroup2Name; }
		}
		public SqlString QueueGroup3Name
		{
			set { _queueGroup3Name = value; }
			get { return _queueGroup3Name; }
		}
		public SqlString QueueGroup4Name
		{
			set { _queueGroup4Name = value; }
			get { return _queueGroup4Name; }
		}
		public SqlString QueueGroup5Name
		{
			set { _queueGroup5Name = value; }
			get { return _queueGroup5Name; }
		}
		public SqlString QueueGroup1Reporting
		{
			set { _queueGroup1Reporting = value; }
			get { return _queueGroup1Reporting; }
		}
		public SqlString QueueGroup2Reporting
		{
			set { _queueGroup2Reporting = value; }
			get { return _queueGroup2Reporting; }
		}
		public SqlString QueueGroup3Reporting
		{
			set { _queueGroup3Reporting = value; }
			get { return _queueGroup3Reporting; }
		}
		public SqlString QueueGroup4Reporting
		{
			set { _queueGroup4Reporting = value; }
			get { return _queueGroup4Reporting; }
		}
		public SqlString QueueGroup5Reporting
		{
			set { _queueGroup5Reporting = value; }
			get { return _queueGroup5Reporting; }
		}
		public SqlString ExcelMailContactName
		{
			set { _excelMailContactName = value; }
			get { return _excelMailContactName; }
		}
	}
	/// <summary>
	/// Wraps the stored procedure call. Set PIn_FKBaseReport and optionally ConnectionString, then
	/// call one of the Execute methods. Instances hold per-call results in fields, so one instance
	/// should not be shared across concurrent calls.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleCustomTelreVoReport
	{
		/// <summary>
		/// Stays 0 until a call finds a non-null return value parameter. After that it keeps the
		/// last such value, even when later calls get none.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Records that PIn_FKBaseReport was assigned, even with SqlGuid.Null. This lets an
		/// explicit Null be sent to the procedure rather than left unset.
		/// </summary>
		protected bool _fKBaseReportSet;

		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString(). The static
		/// helpers below overwrite it straight after construction.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomTelreVoReport() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		protected string _connectionString = string.Empty;
		public Cmd_proc_ReportingService_GetSingleCustomTelreVoReport(string connectionString)
		{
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
		/// <summary>
		/// -1 means no count has been recorded yet. Each method that sets it defines it
		/// differently: ExecuteDataSet and FillDataSet store a table's row count, and Execute
		/// stores the reader's RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		public SqlGuid PIn_FKBaseReport
		{
			// Any assignment raises the flag, which stays raised for the life of the instance.
			set { _fKBaseReport = value; _fKBaseReportSet = true; }
			get { return _fKBaseReport; }
		}

		/// <summary>
		/// Returns an open reader the caller must close or dispose. Because of
		/// CommandBehavior.CloseConnection, closing it also closes the connection. ReturnValue and
		/// RecordsAffected are not updated from the reader's results here.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader=null;
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomTelreVoReport]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter fKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				fKBaseReport.Direction = ParameterDirection.Input;
				// The parameter's Value is assigned when the key was explicitly set (Null
				// included, which goes to the database as NULL) or holds a non-null value.
				// Otherwise Value is left unassigned.
				if(_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					fKBaseReport.Value = PIn_FKBaseReport;

				connection.Open();
				// CommandBehavior.CloseConnection ties the connection's lifetime to the reader.
				// That is why, once a reader exists, the finally block disposes only the command
				// and leaves the connection open for the caller.
				reader = command.ExecuteReader(CommandBehavior.CloseConnection);
				// Only a non-null return value is copied. Otherwise _returnValue keeps its earlier
				// value.
				if(returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
			}
			finally
			{
				// A null reader means opening or executing threw, so nothing owns the connection
				// and it is disposed here. After success the connection belongs to the reader.
				if(reader == null)
					connection.Dispose();
				command.Dispose();
			}
			return reader;
		}
		/// <summary>
		/// Loads every result set of the procedure into a new DataSet as Table, Table1 and so on,
		/// then closes the connection before returning. The caller gets a disconnected copy.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet dataSet = new DataSet();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomTelreVoReport]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter fKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				fKBaseReport.Direction = ParameterDirection.Input;
				if(_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					fKBaseReport.Value = PIn_FKBaseReport;

				connection.Open();
				new SqlDataAdapter(command).Fill(dataSet);
				// RecordsAffected becomes the row count of the first table only. If the procedure
				// returns no result set, Tables[0] does not exist and this line throws.
				_recordsAffected = dataSet.Tables[0].Rows.Count;
				if(returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
			}
			finally
			{
				// Close is called only when the connection is open, so a failed Open does not
				// cause a second exception. Dispose and command cleanup run either way.
				if(connection.State == ConnectionState.Open)
					connection.Close();
				connection.Dispose();
				command.Dispose();
			}
			return dataSet;
		}
		/// <summary>
		/// Adds the procedure's results to a DataSet the caller owns, under tableName, and leaves
		/// the DataSet's other tables untouched.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if(ds == null)
				throw new ArgumentNullException("ds is null");
			// An empty name is rejected the same way as null, so Fill always has a table name to
			// map the first result set to.
			if(tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");

			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomTelreVoReport]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter fKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				fKBaseReport.Direction = ParameterDirection.Input;
				if(_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					fKBaseReport.Value = PIn_FKBaseReport;

				connection.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				// Fill appends to an existing table of that name, and further result sets go to
				// tableName1, tableName2 and so on. The count below therefore includes earlier
				// rows: a table that already held 3 rows and receives 2 gives a RecordsAffected of
				// 5, unless a primary key on the table merges rows.
				adapter.Fill(ds, tableName);
				// Counts the rows of the table named tableName.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if(returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
			}
			finally
			{
				if(connection.State == ConnectionState.Open)
					connection.Close();
				connection.Dispose();
				command.Dispose();
			}
		}
		/// <summary>
		/// Reads every result row into a new typed row object through the row class's reader
		/// constructor and returns the collection. The collection is empty when the procedure
		/// returns no rows.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRowCollection collection = new Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomTelreVoReport]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter fKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				fKBaseReport.Direction = ParameterDirection.Input;
				if(_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					fKBaseReport.Value = PIn_FKBaseReport;

				connection.Open();
				// This reader has no CloseConnection behaviour, because the outer finally closes
				// and disposes the connection itself.
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					// Each Read moves to the next record, and the row constructor copies that
					// record's columns before the loop moves on.
					while(reader.Read())
						collection.Add(new Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRow(reader));
				}
				finally
				{
					// The reader is closed before RecordsAffected is read from it. For a procedure
					// that only selects, that value is -1, and a closed reader leaves any earlier
					// count unchanged.
					if(!reader.IsClosed)
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// The return value parameter is read here, after the reader is closed, because
				// SqlClient fills return and output parameters only once the reader is closed.
				if(returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
			}
			finally
			{
				if(connection.State == ConnectionState.Open)
					connection.Close();
				connection.Dispose();
				command.Dispose();
			}
			return collection;
		}
		/// <summary>
		/// The three static helpers build a fresh command, apply the given connection string and
		/// key, and delegate to the matching instance method. Because they always assign the key, a
		/// SqlGuid.Null argument is sent as NULL. Their ReturnValue and RecordsAffected are lost
		/// with the temporary instance.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomTelreVoReport command = new Cmd_proc_ReportingService_GetSingleCustomTelreVoReport();
			command.ConnectionString = connectionString;
			command.PIn_FKBaseReport = fKBaseReport;
			return command.ExecuteReader();
		}
		/// <summary>
		/// The returned DataSet is disconnected, so nothing needs closing afterwards.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomTelreVoReport command = new Cmd_proc_ReportingService_GetSingleCustomTelreVoReport();
			command.ConnectionString = connectionString;
			command.PIn_FKBaseReport = fKBaseReport;
			return command.ExecuteDataSet();
		}
		/// <summary>
		/// Returns the typed rows with the connection already closed.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleCustomTelreVoReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomTelreVoReport command = new Cmd_proc_ReportingService_GetSingleCustomTelreVoReport();
			command.ConnectionString = connectionString;
			command.PIn_FKBaseReport = fKBaseReport;
			return command.Execute();
		}
	}
}
