/*
 * Wraps one SQL Server stored procedure that takes a single uniqueidentifier input and returns
 * report request rows. It maps each result row onto a row object of SQL-nullable fields. The
 * command class builds the same SqlCommand in four ways: ExecuteReader hands back an open reader
 * whose connection closes with it, ExecuteDataSet and FillDataSet load results through a
 * SqlDataAdapter, and Execute reads every row into a row collection. Each instance keeps its
 * connection string, the optional FKBaseReport input, and the return value and record count of its
 * last run, so the input must be set before an execute method is called. The static helpers create
 * a fresh instance for each call and set all of these.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Returns Reports values picked up from sysReport
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_SubmittedFlexibleReportRow
	{
		
		/// <summary>
		/// Every field starts as its SQL Null, so a DBNull column, or a reader that is null or
		/// closed, leaves the matching property with IsNull true rather than a default such as
		/// Guid.Empty or 0.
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
		protected SqlString _excelMailGroupName = SqlString.Null;		
		protected SqlString _excelMailContactName = SqlString.Null;		
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;		
		protected SqlString _executeString = SqlString.Null;		
		protected SqlDateTime _startDate = SqlDateTime.Null;		
		protected SqlDateTime _endDate = SqlDateTime.Null;		
		protected SqlString _scheduleName = SqlString.Null;		
		protected SqlString _loginUserName = SqlString.Null;		
		protected SqlGuid _FKFlexibleReport = SqlGuid.Null;		
		protected SqlInt32 _FKRenderType = SqlInt32.Null;		
		protected SqlString _ReportTitle = SqlString.Null;		
		protected SqlString _rdlLocation = SqlString.Null;		
		

		/// <summary>
		/// Leaves every field Null; the property setters can then fill the row by hand.
		/// </summary>
		public Cmd_proc_ReportingService_SubmittedFlexibleReportRow()
		{
		}

		public Cmd_proc_ReportingService_SubmittedFlexibleReportRow( SqlDataReader reader )
		{
			// Copies the reader's current row, so the caller must already have called Read and
			// found a row, as Execute does in its loop.
			LoadFromReader( reader );
		}		

		/// <summary>
		/// Copies the current row into the fields by fixed column ordinal, 0 through 26, so the
		/// procedure's column order is the contract. That order is not the field order: ordinal 16
		/// is FKFlexibleReport and ordinal 21 is ExcelMailContactName. Moving or retyping a column
		/// in the result set sends its value to another field or makes a typed getter throw
		/// InvalidCastException.
		/// </summary>
		protected void LoadFromReader( SqlDataReader reader )
		{
			// A null or closed reader is skipped silently, so the row keeps all-Null fields and no
			// exception is thrown.
			if( reader != null && !reader.IsClosed )
			{
				// Each column is tested for DBNull before its typed getter, because GetGuid,
				// GetInt32 and the other getters throw on a null value.
				if( !reader.IsDBNull(0) )
				{
					// The cast wraps the CLR Guid in a SqlGuid; every column below follows the
					// same pattern with its own Sql type.
					_pkey = ( SqlGuid )reader.GetGuid(0); // As Pkey
				}

				if( !reader.IsDBNull(1) )
				{
					_fKReport = ( SqlInt32 )reader.GetInt32(1); // As FKReport
				}

				if( !reader.IsDBNull(2) )
				{
					_fKSchedule = ( SqlGuid )reader.GetGuid(2); // As FKSchedule
				}

				if( !reader.IsDBNull(3) )
				{
					_requestDate = ( SqlDateTime )reader.GetDateTime(3); // As RequestDate
				}

				if( !reader.IsDBNull(4) )
				{
					_flatRequestDate = ( SqlDateTime )reader.GetDateTime(4); // As FlatRequestDate
				}

				if( !reader.IsDBNull(5) )
				{
					_fKUser = ( SqlGuid )reader.GetGuid(5); // As FKUser
				}

				if( !reader.IsDBNull(6) )
				{
					_fKState = ( SqlInt32 )reader.GetInt32(6); // As FKState
				}

				if( !reader.IsDBNull(7) )
				{
					_fKOutputLanguage = ( SqlInt32 )reader.GetInt32(7); // As FKOutputLanguage
				}

				if( !reader.IsDBNull(8) )
				{
					_dataSetFileName = ( SqlString )reader.GetString(8); // As DataSetFileName
				}

				if( !reader.IsDBNull(9) )
				{
					_excelDistIncludeChart = ( SqlBoolean )reader.GetBoolean(9); // As ExcelDistIncludeChart
				}


				if( !reader.IsDBNull(10) )
				{
					_excelDistFKMailGroup = ( SqlGuid )reader.GetGuid(10); // As ExcelDistFKMailGroup
				}


				if( !reader.IsDBNull(11) )
				{
					_excelDistPrintOut = ( SqlBoolean )reader.GetBoolean(11); // As ExcelDistPrintOut
				}


				if( !reader.IsDBNull(12) )
				{
					_excelDistFKPrintState = ( SqlInt32 )reader.GetInt32(12); // As ExcelDistFKPrintState
				}


				if( !reader.IsDBNull(13) )
				{
					_excelDistFKMailState = ( SqlInt32 )reader.GetInt32(13); // As ExcelDistFKMailState
				}


				if( !reader.IsDBNull(14) )
				{
					_excelDistFKMailContact = ( SqlGuid )reader.GetGuid(14); // As ExcelDistFKMailContact
				}


				if( !reader.IsDBNull(15) )
				{
					_excelDistEmailSpecifiedAddress = ( SqlString )reader.GetString(15); // As ExcelDistEmailSpecifiedAddress
				}

				if( !reader.IsDBNull(16) )
				{
					_FKFlexibleReport = ( SqlGuid )reader.GetGuid(16); // As FKFlexibleReport
				}

				if( !reader.IsDBNull(17) )
				{
					_FKRenderType = ( SqlInt32 )reader.GetInt32(17); // As FKRenderType
				}

				if( !reader.IsDBNull(18) )
				{
					// ExecuteString is read from ordinal 18, after the two flexible-report
					// columns, not in its field's declared position.
					_executeString = ( SqlString )reader.GetString(18); // As ExecuteString
				}

				if (!reader.IsDBNull(19))
				{
					_startDate = (SqlDateTime)reader.GetDateTime(19); // As StartDate
				}

				if (!reader.IsDBNull(20))
				{
					_endDate = (SqlDateTime)reader.GetDateTime(20); // As EndDate
				}
		
				if( !reader.IsDBNull(21) )
				{
					_excelMailContactName = ( SqlString )reader.GetString(21); // As ExcelMailContactName
				}

				if (!reader.IsDBNull(22))
				{
					// Ordinal 22 fills _ReportTitle, which is exposed as FlexibleReportTitle.
					_ReportTitle = (SqlString)reader.GetString(22); // As ReportTitle
				}

				if( !reader.IsDBNull(23) )
				{
					_scheduleName = ( SqlString )reader.GetString(23); // As ScheduleName
				}

				if( !reader.IsDBNull(24) )
				{
					_loginUserName = ( SqlString )reader.GetString(24); // As LoginUserName
				}

				if (!reader.IsDBNull(25))
				{
					_excelMailGroupName = (SqlString)reader.GetString(25); // As ExcelMailGroupName
				}

				if (!reader.IsDBNull(26))
				{
					// Ordinal 26 is the last column read; any further columns in the result set
					// are ignored.
					_rdlLocation = (SqlString)reader.GetString(26); // As RDLLocation
				}
			}

		}
		
#region Public Properties

		/// <summary>
		/// Each property passes straight through to its field with no validation, so a caller can
		/// overwrite a loaded value or assign Null.
		/// </summary>
		public SqlGuid Pkey
		{
			get { return _pkey; }
			set	{ _pkey = value; }
		}
		
		public SqlInt32 FKReport
		{
			get { return _fKReport; }
			set	{ _fKReport = value; }
		}
		
		public SqlGuid FKSchedule
		{
			get { return _fKSchedule; }
			set	{ _fKSchedule = value; }
		}
		
		public SqlDateTime RequestDate
		{
			get { return _requestDate; }
			set	{ _requestDate = value; }
		}
		
		public SqlDateTime FlatRequestDate
		{
			get { return _flatRequestDate; }
			set	{ _flatRequestDate = value; }
		}
		
		public SqlGuid FKUser
		{
			get { return _fKUser; }
			set	{ _fKUser = value; }
		}
		
		public SqlInt32 FKState
		{
			get { return _fKState; }
			set	{ _fKState = value; }
		}
		
		public SqlInt32 FKOutputLanguage
		{
			get { return _fKOutputLanguage; }
			set	{ _fKOutputLanguage = value; }
		}
		
		public SqlString DataSetFileName
		{
			get { return _dataSetFileName; }
			set	{ _dataSetFileName = value; }
		}
		
		public SqlBoolean ExcelDistIncludeChart
		{
			get { return _excelDistIncludeChart; }
			set	{ _excelDistIncludeChart = value; }
		}
		
		public SqlGuid ExcelDistFKMailGroup
		{
			get { return _excelDistFKMailGroup; }
			set	{ _excelDistFKMailGroup = value; }
		}
		
		public SqlBoolean ExcelDistPrintOut
		{
			get { return _excelDistPrintOut; }
			set	{ _excelDistPrintOut = value; }
		}
		
		public SqlInt32 ExcelDistFKPrintState
		{
			get { return _excelDistFKPrintState; }
			set	{ _excelDistFKPrintState = value; }
		}
		
		public SqlInt32 ExcelDistFKMailState
		{
			get { return _excelDistFKMailState; }
			set	{ _excelDistFKMailState = value; }
		}
		
		public SqlGuid ExcelDistFKMailContact
		{
			get { return _excelDistFKMailContact; }
			set	{ _excelDistFKMailContact = value; }
		}
		
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get { return _excelDistEmailSpecifiedAddress; }
			set	{ _excelDistEmailSpecifiedAddress = value; }
		}
		
		public SqlDateTime StartDate
		{
			get { return _startDate; }
			set	{ _startDate = value; }
		}
		
		public SqlDateTime EndDate
		{
			get { return _endDate; }
			set	{ _endDate = value; }
		}
		
		public SqlString ScheduleName
		{
			get { return _scheduleName; }
			set	{ _scheduleName = value; }
		}
		
		public SqlString LoginUserName
		{
			get { return _loginUserName; }
			set	{ _loginUserName = value; }
		}
		
		public SqlString ExcelMailGroupName
		{
			get { return _excelMailGroupName; }
			set	{ _excelMailGroupName = value; }
		}
		
		public SqlString ExcelMailContactName
		{
			get { return _excelMailContactName; }
			set	{ _excelMailContactName = value; }
		}
		
		public SqlGuid FKFlexibleReport
		{
			get { return _FKFlexibleReport; }
			set	{ _FKFlexibleReport = value; }
		}
		
		public SqlInt32 FKRenderType
		{
			get { return _FKRenderType; }
			set	{ _FKRenderType = value; }
		}
		
		public SqlString ExecuteString
		{
			get { return _executeString; }
			set	{ _executeString = value; }
		}
		
		/// <summary>
		/// Exposes _ReportTitle, loaded from ordinal 22, under a different name than its field.
		/// </summary>
		public SqlString FlexibleReportTitle
		{
			get { return _ReportTitle; }
			set	{ _ReportTitle = value; }
		}
		
		
		public SqlString RDLLocation
		{
			get { return _rdlLocation; }
			set	{ _rdlLocation = value; }
		}

#endregion


	} // End of Cmd_proc_ReportingService_SubmittedFlexibleReport_Row Class



	/// <summary>
	/// Wrapper class for the proc_ReportingService_SubmittedFlexibleReport procedure
	/// Returns Reports values picked up from sysReport
	/// </summary>
	public class Cmd_proc_ReportingService_SubmittedFlexibleReport
	{
		/// <summary>
		/// Both constructors replace this value; every execute method opens a new SqlConnection
		/// from it.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 until a run returns a value, and keeps its previous value when the return
		/// parameter comes back null.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Remains -1 until a run sets it. ExecuteDataSet and FillDataSet store a table's row
		/// count, while Execute stores the reader's RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;
		

		// Param for Query By Example
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		/// <summary>
		/// Records that the input was assigned. An explicit SqlGuid.Null is then sent as a database
		/// NULL, while an input that was never set leaves the parameter value unassigned.
		/// </summary>
		protected bool _fKBaseReportSet = false;


		/// <summary>
		/// Constructor that uses the default connection string
		/// </summary>
		public Cmd_proc_ReportingService_SubmittedFlexibleReport() : this( ConnectionUtilty.GetConnectionString() )
		{
		}

		/// <summary>
		/// Constuctor that takes a connection string as a parameter
		/// </summary>
		/// <param name="connectionString">A SQL Server Connection String</param>
		public Cmd_proc_ReportingService_SubmittedFlexibleReport( string connectionString )
		{
			// Stored as given; a null or empty string is not checked here and only fails when a
			// connection is opened.
			ConnectionString = connectionString;
		}
		

		/// <summary>
		/// Returns the current connection string for the instance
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
		/// Returns the return value for proc_ReportingService_SubmittedFlexibleReport procedure
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		/// <summary>
		/// Returns the number of records affected on last execute
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
		
		
		/// <summary>
		/// Input name for parameter FKBaseReport
		/// </summary>
		public SqlGuid PIn_FKBaseReport
		{
			set 
			{
				// Setting the value also raises the flag, even when the value is SqlGuid.Null, and
				// nothing clears the flag afterwards.
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			
			}
			get { return _fKBaseReport; }
		}

		/// <summary>
		/// Executes proc_ReportingService_SubmittedFlexibleReport stored procedure and returns an SQLDataReader
		/// </summary>
		/// <returns>Returns an SQLDataReader</returns>
		public virtual SqlDataReader ExecuteReader()
		{
			// The caller owns the returned reader and must close or dispose it, which also closes
			// the connection through CommandBehavior.CloseConnection.
			SqlDataReader reader = null;
			
			SqlCommand cmd = new SqlCommand(); 
			SqlConnection conn = new SqlConnection( ConnectionString );

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedFlexibleReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// The return-value parameter is added before execution so that SqlClient has a
				// place to put the procedure's integer result.
				SqlParameter paramRet = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramRet.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier );
				paramFKBaseReport.Direction = ParameterDirection.Input;
				// While the flag is false the input can only hold its initial Null, so the test
				// reduces to whether the setter ran. If it never ran, Value stays null, SqlClient
				// does not send the parameter, and the procedure's own default for @FKBaseReport
				// applies.
				if( this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
					paramFKBaseReport.Value = PIn_FKBaseReport;

				conn.Open();
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if( paramRet.Value != null && paramRet.Value != DBNull.Value )
					_returnValue = ( int )paramRet.Value;					
			}
			catch
			{
				// The connection is disposed only on failure; on success it must stay open for the
				// returned reader, which will close it.
				conn.Dispose();
				throw;
			}
			finally
			{
				// Disposing the command does not close the reader or the connection it uses.
				cmd.Dispose();
			}

			return reader;
		}		
		

		/// <summary>
		/// Executes proc_ReportingService_SubmittedFlexibleReport stored procedure and returns the results in a dataset
		/// </summary>
		/// <returns>A typed DataSet</returns>
		public virtual DataSet ExecuteDataSet()
		{
			// Returns a new untyped DataSet holding every result set as a table, and the
			// connection is always closed before returning.
			DataSet ds = new DataSet();				
			SqlCommand cmd = new SqlCommand(); 
			SqlConnection conn = new SqlConnection( ConnectionString );
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedFlexibleReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter paramRet = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramRet.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier );
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if( this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
					paramFKBaseReport.Value = PIn_FKBaseReport;

				conn.Open();
				
				// Fill finds the connection already open and leaves it open, so the finally block
				// below closes it.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);

				// Assumes at least one result set came back, or Tables[0] throws. Only the first
				// table is counted, so result sets of 4 and 6 rows store 4.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if( paramRet.Value != null && paramRet.Value != DBNull.Value )
					_returnValue = ( int )paramRet.Value;				
			}
			finally
			{
				// The close and dispose calls run on success and on failure, so no connection is
				// left open when Fill or Open throws.
				if ( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}		


		
		/// <summary>
		/// Executes proc_ReportingService_SubmittedFlexibleReport stored procedure and fills the supplied typed DataSet object
		/// </summary>
		/// <param name="ds">A typed or untyped DataSet object</param>
		public virtual void FillDataSet( DataSet ds, string tableName )
		{
			// Both arguments are checked before any connection is made, and an empty tableName is
			// rejected the same way as null.
			if( ds == null )
				throw ( new ArgumentNullException("ds is null") );

			if( tableName == null || tableName.Length == 0 )
				throw( new ArgumentNullException("tableName is null or not specified") );

			SqlCommand cmd = new SqlCommand(); 
			SqlConnection conn = new SqlConnection( ConnectionString );

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedFlexibleReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter paramRet = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramRet.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier );
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if( this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
					paramFKBaseReport.Value = PIn_FKBaseReport;

				conn.Open();
				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Fill adds to a table of that name if ds already has one, and it refreshes rows
				// that match an existing primary key. The count below therefore includes older
				// rows: 3 rows already present plus 2 new unkeyed rows give 5.
				da.Fill(ds, tableName);
				// Reads the row count from the named table that was just filled.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				
				if( paramRet.Value != null && paramRet.Value != DBNull.Value )
					_returnValue = ( int )paramRet.Value;
			}
			finally
			{
				if ( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
		}		

		/// <summary>
		/// Execute proc_ReportingService_SubmittedFlexibleReport
		/// </summary>
		/// <returns>Cmd_proc_ReportingService_SubmittedFlexibleReport_RowCollection </returns>
		public virtual Cmd_proc_ReportingService_SubmittedFlexibleReportRowCollection Execute()
		{
			// Streams the rows through a reader into a new collection; an empty result set yields
			// an empty collection, not null.
			Cmd_proc_ReportingService_SubmittedFlexibleReportRowCollection result = new Cmd_proc_ReportingService_SubmittedFlexibleReportRowCollection();
			
			SqlCommand cmd = new SqlCommand(); 
			SqlConnection conn = new SqlConnection( ConnectionString );

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSubmittedFlexibleReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter paramRet = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramRet.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier );
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if( this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
					paramFKBaseReport.Value = PIn_FKBaseReport;

				conn.Open();
				
				// Opened without CloseConnection, so the outer finally must close the connection
				// after the reader.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						// Read has already advanced to this row, so the constructor copies it
						// before the loop moves on.
						Cmd_proc_ReportingService_SubmittedFlexibleReportRow row = new Cmd_proc_ReportingService_SubmittedFlexibleReportRow(reader);
						result.Add( row );
					}
				}
				finally	
				{
					// If the reader is already closed, both the close and the count update are
					// skipped and _recordsAffected keeps its earlier value.
					if( !reader.IsClosed) 
					{	
						// The reader is closed before the return parameter below is read, because
						// SqlClient fills return values only after the reader closes.
						reader.Close();
						// Counts rows changed by insert, update or delete statements rather than
						// rows read, so it need not match the collection's count; a plain select
						// gives -1.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// Reached only after the reader closes; an exception during the read loop skips
				// this step and leaves the previous return value.
				if( paramRet.Value != null && paramRet.Value != DBNull.Value )
					_returnValue = ( int )paramRet.Value;
			}
			finally
			{
				if ( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return result;
		}

		/// <summary>
		///  Static method to execute proc_ReportingService_SubmittedFlexibleReport and return an SQLDataReader 
		/// </summary>
		/// <param name="connectionString">a valid connection string for a SqlConnection</param>
		/// <param name="fKBaseReport">input parameter FKBaseReport of type SqlGuid</param>
		/// <returns>A typed SqlDataReaderReader</returns>
		public static SqlDataReader ExecuteReader( string connectionString,SqlGuid fKBaseReport)
		{
			// The default constructor first fetches the default connection string from
			// ConnectionUtilty, which the next line replaces.
			Cmd_proc_ReportingService_SubmittedFlexibleReport cmd = new Cmd_proc_ReportingService_SubmittedFlexibleReport();
			cmd.ConnectionString = connectionString;
			// Assigning through the property always sets the flag, so passing SqlGuid.Null sends
			// an explicit NULL instead of using the procedure's default.
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteReader();
		}


		/// <summary>
		/// Static method to execute proc_ReportingService_SubmittedFlexibleReport and return a result set in a dataset
		/// </summary>
		/// <param name="connectionString">a valid connection string for a SqlConnection</param>
		/// <param name="fKBaseReport">input parameter FKBaseReport of type SqlGuid</param>
		/// <returns>A typed DataSet</returns>
		public static DataSet ExecuteDataSet( string connectionString,SqlGuid fKBaseReport)
		{
			// Builds a throwaway instance, so its ReturnValue and RecordsAffected are lost and
			// only the DataSet reaches the caller.
			Cmd_proc_ReportingService_SubmittedFlexibleReport cmd = new Cmd_proc_ReportingService_SubmittedFlexibleReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}


		/// <summary>
		/// Static method to execute proc_ReportingService_SubmittedFlexibleReport stored procedure
		/// </summary>
		/// <param name="fKBaseReport">input parameter FKBaseReport of type SqlGuid</param>
		/// <returns>Cmd_proc_ReportingService_SubmittedFlexibleReport_RowCollection</returns>
		public static Cmd_proc_ReportingService_SubmittedFlexibleReportRowCollection Execute(string connectionString ,SqlGuid fKBaseReport)
		{
			// Like the other static helpers, this always sends fKBaseReport, and the collection is
			// its only result.
			Cmd_proc_ReportingService_SubmittedFlexibleReport cmd = new Cmd_proc_ReportingService_SubmittedFlexibleReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}

		
	}// End of Cmd_proc_ReportingService_SubmittedFlexibleReport Class


} // End of NameSpace
