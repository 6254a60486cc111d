/*
 * Wraps the stored procedure proc_ReportingService_GetSubmittedRDLReport, which takes one
 * uniqueidentifier input, @FKBaseReport, and maps its result rows onto typed objects. The command
 * class builds the same SqlCommand in each execute method. It returns the results as a live
 * SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a collection of row objects.
 * Execute drives the row class: it advances the reader, and the row's constructor copies the
 * current record's 27 columns by ordinal into Sql* fields. A command instance keeps state across
 * calls: the input value with its set flag, and the return value and row count of its latest run.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	// Stored Procedure: proc_ReportingService_GetSubmittedRDLReport

	#region Cmd_proc_ReportingService_SubmittedRDLReportRow
	[Serializable]
	public class Cmd_proc_ReportingService_SubmittedRDLReportRow
	{
		#region Default Constructor
		/// <summary>
		/// Leaves every field at its Sql*.Null default, so each property reports IsNull until it is
		/// assigned.
		/// </summary>
		public Cmd_proc_ReportingService_SubmittedRDLReportRow() {}
		#endregion
	
		#region Reader Based Constructor
		/// <summary>
		/// Copies the record the reader is already positioned on and never calls Read itself, so
		/// the caller must advance the reader first, as Execute does.
		/// </summary>
		public Cmd_proc_ReportingService_SubmittedRDLReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads by ordinal, not by column name, so ordinals 0 to 26 must match the column order of
		/// the procedure's result set. Some ordinals differ from the field order below: for
		/// example, column 16 goes to _FKFlexibleReport and column 22 to _ReportTitle. A null or
		/// closed reader leaves every field unchanged.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				// A DBNull column skips the assignment, so the field keeps its current value,
				// which on a freshly built row is Null.
				if(!reader.IsDBNull(0))
					_pkey = reader.GetSqlGuid(0);

				if(!reader.IsDBNull(1))
					_fKReport = reader.GetSqlInt32(1);

				if(!reader.IsDBNull(2))
					_fKSchedule = reader.GetSqlGuid(2);

				if(!reader.IsDBNull(3))
					_requestDate = reader.GetSqlDateTime(3);

				if(!reader.IsDBNull(4))
					_flatRequestDate = reader.GetSqlDateTime(4);

				if(!reader.IsDBNull(5))
					_fKUser = reader.GetSqlGuid(5);

				if(!reader.IsDBNull(6))
					_fKState = reader.GetSqlInt32(6);

				if(!reader.IsDBNull(7))
					_fKOutputLanguage = reader.GetSqlInt32(7);

				if(!reader.IsDBNull(8))
					_dataSetFileName = reader.GetSqlString(8);

				if(!reader.IsDBNull(9))
					_excelDistIncludeChart = reader.GetSqlBoolean(9);

				if(!reader.IsDBNull(10))
					_excelDistFKMailGroup = reader.GetSqlGuid(10);

				if(!reader.IsDBNull(11))
					_excelDistPrintOut = reader.GetSqlBoolean(11);

				if(!reader.IsDBNull(12))
					_excelDistFKPrintState = reader.GetSqlInt32(12);

				if(!reader.IsDBNull(13))
					_excelDistFKMailState = reader.GetSqlInt32(13);

				if(!reader.IsDBNull(14))
					_excelDistFKMailContact = reader.GetSqlGuid(14);

				if(!reader.IsDBNull(15))
					_excelDistEmailSpecifiedAddress = reader.GetSqlString(15);

				if(!reader.IsDBNull(16))
					_FKFlexibleReport = reader.GetSqlGuid(16);

				if(!reader.IsDBNull(17))
					_FKRenderType = reader.GetSqlInt32(17);

				if(!reader.IsDBNull(18))
					_executeString = reader.GetSqlString(18);

				if(!reader.IsDBNull(19))
					_startDate = reader.GetSqlDateTime(19);

				if(!reader.IsDBNull(20))
					_endDate = reader.GetSqlDateTime(20);

				if(!reader.IsDBNull(21))
					_excelMailContactName = reader.GetSqlString(21);

				if(!reader.IsDBNull(22))
					_ReportTitle = reader.GetSqlString(22);

				if(!reader.IsDBNull(23))
					_scheduleName = reader.GetSqlString(23);

				if(!reader.IsDBNull(24))
					_loginUserName = reader.GetSqlString(24);

				if(!reader.IsDBNull(25))
					_excelMailGroupName = reader.GetSqlString(25);

				if(!reader.IsDBNull(26))
					_rdlLocation = reader.GetSqlString(26);
			}
		}
		#endregion

		#region DataReader Members
		/// <summary>
		/// Every field starts as its Sql*.Null value, so a property reads IsNull whenever its
		/// column was DBNull or the row was never loaded.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
		/// <summary>
		/// Corresponds to SQL type 'uniqueidentifier'
		/// </summary>
		public SqlGuid Pkey
		{
			get { return _pkey; }
			set { _pkey = value; }
		}

		protected SqlInt32 _fKReport = SqlInt32.Null;
		/// <summary>
		/// Corresponds to SQL type 'int'
		/// </summary>
		public SqlInt32 FKReport
		{
			get { return _fKReport; }
			set { _fKReport = value; }
		}

		protected SqlGuid _fKSchedule = SqlGuid.Null;
		/// <summary>
		/// Corresponds to SQL type 'uniqueidentifier'
		/// </summary>
		public SqlGuid FKSchedule
		{
			get { return _fKSchedule; }
			set { _fKSchedule = value; }
		}

		protected SqlDateTime _requestDate = SqlDateTime.Null;
		/// <summary>
		/// Corresponds to SQL type 'datetime'
		/// </summary>
		public SqlDateTime RequestDate
		{
			get { return _requestDate; }
			set { _requestDate = value; }
		}

		protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
		/// <summary>
		/// Corresponds to SQL type 'datetime'
		/// </summary>
		public SqlDateTime FlatRequestDate
		{
			get { return _flatRequestDate; }
			set { _flatRequestDate = value; }
		}

		protected SqlGuid _fKUser = SqlGuid.Null;
		/// <summary>
		/// Corresponds to SQL type 'uniqueidentifier'
		/// </summary>
		public SqlGuid FKUser
		{
			get { return _fKUser; }
			set { _fKUser = value; }
		}

		protected SqlInt32 _fKState = SqlInt32.Null;
		/// <summary>
		/// Corresponds to SQL type 'int'
		/// </summary>
		public SqlInt32 FKState
		{
			get { return _fKState; }
			set { _fKState = value; }
		}

		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
		/// <summary>
		/// Corresponds to SQL type 'int'
		/// </summary>
		public SqlInt32 FKOutputLanguage
		{
			get { return _fKOutputLanguage; }
			set { _fKOutputLanguage = value; }
		}

		protected SqlString _dataSetFileName = SqlString.Null;
		public SqlString DataSetFileName
		{
			get { return _dataSetFileName; }
			set { _dataSetFileName = value; }
		}

		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		/// <summary>
		/// Corresponds to SQL type 'bit'
		/// </summary>
		public SqlBoolean ExcelDistIncludeChart
		{
			get { return _excelDistIncludeChart; }
			set { _excelDistIncludeChart = value; }
		}

		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		/// <summary>
		/// Corresponds to SQL type 'uniqueidentifier'
		/// </summary>
		public SqlGuid ExcelDistFKMailGroup
		{
			get { return _excelDistFKMailGroup; }
			set { _excelDistFKMailGroup = value; }
		}

		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		/// <summary>
		/// Corresponds to SQL type 'bit'
		/// </summary>
		public SqlBoolean ExcelDistPrintOut
		{
			get { return _excelDistPrintOut; }
			set { _excelDistPrintOut = value; }
		}

		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
		/// <summary>
		/// Corresponds to SQL type 'int'
		/// </summary>
		public SqlInt32 ExcelDistFKPrintState
		{
			get { return _excelDistFKPrintState; }
			set { _excelDistFKPrintState = value; }
		}

		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
		/// <summary>
		/// Corresponds to SQL type 'int'
		/// </summary>
		public SqlInt32 ExcelDistFKMailState
		{
			get { return _excelDistFKMailState; }
			set { _excelDistFKMailState = value; }
		}

		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		/// <summary>
		/// Corresponds to SQL type 'uniqueidentifier'
		/// </summary>
		public SqlGuid ExcelDistFKMailContact
		{
			get { return _excelDistFKMailContact; }
			set { _excelDistFKMailContact = value; }
		}

		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get { return _excelDistEmailSpecifiedAddress; }
			set { _excelDistEmailSpecifiedAddress = value; }
		}

		protected SqlDateTime _startDate = SqlDateTime.Null;
		/// <summary>
		/// Corresponds to SQL type 'datetime'
		/// </summary>
		public SqlDateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		protected SqlDateTime _endDate = SqlDateTime.Null;
		/// <summary>
		/// Corresponds to SQL type 'datetime'
		/// </summary>
		public SqlDateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		protected SqlString _scheduleName = SqlString.Null;
		public SqlString ScheduleName
		{
			get { return _scheduleName; }
			set { _scheduleName = value; }
		}

		protected SqlString _loginUserName = SqlString.Null;
		public SqlString LoginUserName
		{
			get { return _loginUserName; }
			set { _loginUserName = value; }
		}

		protected SqlString _excelMailGroupName = SqlString.Null;
		public SqlString ExcelMailGroupName
		{
			get { return _excelMailGroupName; }
			set { _excelMailGroupName = value; }
		}

		protected SqlString _excelMailContactName = SqlString.Null;
		public SqlString ExcelMailContactName
		{
			get { return _excelMailContactName; }
			set { _excelMailContactName = value; }
		}

		protected SqlGuid _FKFlexibleReport = SqlGuid.Null;
		/// <summary>
		/// Corresponds to SQL type 'uniqueidentifier'
		/// </summary>
		public SqlGuid FKFlexibleReport
		{
			get { return _FKFlexibleReport; }
			set { _FKFlexibleReport = value; }
		}

		protected SqlInt32 _FKRenderType = SqlInt32.Null;
		/// <summary>
		/// Corresponds to SQL type 'int'
		/// </summary>
		public SqlInt32 FKRenderType
		{
			get { return _FKRenderType; }
			set { _FKRenderType = value; }
		}

		protected SqlString _executeString = SqlString.Null;
		/// <summary>
		/// Corresponds to SQL type 'nvarchar(4000)'
		/// </summary>
		public SqlString ExecuteString
		{
			get { return _executeString; }
			set { _executeString = value; }
		}

		/// <summary>
		/// Filled from column 22 and exposed under the name FlexibleReportTitle.
		/// </summary>
		protected SqlString _ReportTitle = SqlString.Null;
		public SqlString FlexibleReportTitle
		{
			get { return _ReportTitle; }
			set { _ReportTitle = value; }
		}

		/// <summary>
		/// Filled from ordinal 26, the last column LoadFromReader reads.
		/// </summary>
		protected SqlString _rdlLocation = SqlString.Null;
		public SqlString RDLLocation
		{
			get { return _rdlLocation; }
			set { _rdlLocation = value; }
		}

		#endregion
	}
	#endregion
		
	#region Cmd_proc_ReportingService_SubmittedRDLReport
	/// <summary>
	/// Stored Procedure Command wrapper for<br />
	/// proc_ReportingService_GetSubmittedRDLReport
	/// </summary>
	public class Cmd_proc_ReportingService_SubmittedRDLReport
	{
		#region Default Constructor
		/// <summary>
		/// Chains to the string constructor with the value from
		/// ConnectionUtilty.GetConnectionString. The static helpers below also go through here and
		/// then overwrite ConnectionString.
		/// </summary>
		public Cmd_proc_ReportingService_SubmittedRDLReport() : this(ConnectionUtilty.GetConnectionString()) {}
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 until an execution reads a non-null return value. A later run that yields none
		/// keeps the earlier value.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// -1 means no count has been recorded yet. ExecuteReader never changes it, while the other
		/// execute methods overwrite it on success.
		/// </summary>
		protected int _recordsAffected = -1;
		#endregion

		#region Constructor
		public Cmd_proc_ReportingService_SubmittedRDLReport(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Read by each execute method at call time, so changing it between calls points the next
		/// run at a different database.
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
			get { return _recordsAffected; }
		}
		#endregion
	
		#region Input Properties
		/// <summary>
		/// Set by the PIn_FKBaseReport setter so that an explicit assignment of SqlGuid.Null can be
		/// told apart from never assigning the input.
		/// </summary>
		protected bool _fKBaseReportSet = false;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		/// <summary>
		/// This member corresponds to the following SQL Type<br />
		/// Parameter: @FKBaseReport
		/// Type: uniqueidentifier
		/// Size: 16
		/// </summary>
		public SqlGuid PIn_FKBaseReport
		{
			get { return _fKBaseReport; }
			set 
			{
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
		}

		#endregion

		#region Execute Methods

		/// <summary>
		/// Returns an open reader that the caller owns. Closing or disposing it also closes the
		/// connection, and this must be done to release that connection.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedRDLReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// '@RETURN_VALUE'
				SqlParameter prm0 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm0.Direction = System.Data.ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = System.Data.ParameterDirection.Input;
				// The parameter gets a value if the setter was called, even with SqlGuid.Null, or
				// if the field holds a non-null Guid. Otherwise its Value stays unassigned.
				if (this._fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					prm.Value = PIn_FKBaseReport;

				conn.Open();
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// SqlClient fills return-value parameters only after the reader is closed. While
				// this reader is still open, prm0.Value may be unset and _returnValue keeps its
				// previous value.
				if (prm0.Value != null && prm0.Value != System.DBNull.Value)
					_returnValue = (int)prm0.Value;
			}
			finally
			{
				// Once a reader exists, the connection has to stay open for it to keep streaming
				// rows, so it is left to the reader to close. Without a reader it is disposed here.
				if (reader == null)
					conn.Dispose();
				cmd.Dispose();
			}
			return reader;
		}

		/// <summary>
		/// Builds a new DataSet holding every result set the procedure returns, one table per set,
		/// and closes the connection before returning.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedRDLReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// '@RETURN_VALUE'
				SqlParameter prm0 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm0.Direction = System.Data.ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = System.Data.ParameterDirection.Input;
				if (this._fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					prm.Value = PIn_FKBaseReport;

				// The connection is opened before Fill, so the adapter leaves it open, and the
				// finally block has to close it.
				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(ds);
				// Counts rows in the first table only. For example, 4 rows there records 4, even
				// if later tables hold more.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (prm0.Value != null && prm0.Value != System.DBNull.Value)
					_returnValue = (int)prm0.Value;
			}
			finally
			{
				// Runs whether the call succeeded or threw, so a failed open or Fill still
				// releases the connection.
				if (conn.State == System.Data.ConnectionState.Open)
					conn.Close();

				conn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}

		/// <summary>
		/// Loads the results into the caller's DataSet under tableName instead of a new one. Both
		/// arguments are checked before any connection is created.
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
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedRDLReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// '@RETURN_VALUE'
				SqlParameter prm0 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm0.Direction = System.Data.ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = System.Data.ParameterDirection.Input;
				if (this._fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					prm.Value = PIn_FKBaseReport;

				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// Fill adds rows to an existing table of that name, or creates the table if it is
				// absent.
				adapter.Fill(ds, tableName);
				// Counts the rows of the table named tableName.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (prm0.Value != null && prm0.Value != System.DBNull.Value)
					_returnValue = (int)prm0.Value;
			}
			finally
			{
				if (conn.State == System.Data.ConnectionState.Open)
					conn.Close();

				conn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Materializes every row into the collection and closes both reader and connection before
		/// returning, so the result can be used without a connection.
		/// </summary>
		public virtual Cmd_proc_ReportingService_SubmittedRDLReportRowCollection Execute()
		{
			Cmd_proc_ReportingService_SubmittedRDLReportRowCollection collection = new Cmd_proc_ReportingService_SubmittedRDLReportRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedRDLReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				// '@RETURN_VALUE'
				SqlParameter prm0 = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm0.Direction = System.Data.ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = System.Data.ParameterDirection.Input;
				if (this._fKBaseReportSet || !PIn_FKBaseReport.IsNull)
					prm.Value = PIn_FKBaseReport;

				conn.Open();
				// No CloseConnection behavior is requested here, because the outer finally closes
				// the connection itself.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						// Each pass builds one row from the current record, so the collection
						// keeps the order in which the procedure returned rows.
						Cmd_proc_ReportingService_SubmittedRDLReportRow row = new Cmd_proc_ReportingService_SubmittedRDLReportRow(reader);
						collection.Add(row);
					}
				}
				finally
				{
					if (!reader.IsClosed)
					{
						// Closing first lets SqlClient fill the return-value parameter read below.
						// RecordsAffected is taken after Close, and for a plain SELECT it is -1.
						reader.Close();
						this._recordsAffected = reader.RecordsAffected;
					}
				}
				// Read only after the reader is closed, so here the procedure's return value is
				// available.
				if (prm0.Value != null && prm0.Value != System.DBNull.Value)
					_returnValue = (int)prm0.Value;
			}
			finally
			{
				if (conn.State == System.Data.ConnectionState.Open)
					conn.Close();

				conn.Dispose();
				cmd.Dispose();
			}
			return collection;
		}


		#endregion

		#region Static Methods

		/// <summary>
		/// Uses the default constructor, which still calls ConnectionUtilty.GetConnectionString
		/// before connectionString replaces it. Assigning fKBaseReport through the property sets
		/// the flag, so even SqlGuid.Null is passed as the parameter value.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_SubmittedRDLReport cmd = new Cmd_proc_ReportingService_SubmittedRDLReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Same setup as the reader helper. The instance is discarded afterwards, so its
		/// ReturnValue and RecordsAffected are not available to the caller.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_SubmittedRDLReport cmd = new Cmd_proc_ReportingService_SubmittedRDLReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Returns the fully loaded collection; as with the other helpers, the command's return
		/// value and row count are lost with the instance.
		/// </summary>
		public static Cmd_proc_ReportingService_SubmittedRDLReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_SubmittedRDLReport cmd = new Cmd_proc_ReportingService_SubmittedRDLReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}

		#endregion
	}
	#endregion
}
