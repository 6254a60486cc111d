using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{					

	/// <summary>
	/// A typed row from the ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport procedure command.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow {

		#region Private Members

		/// <summary>
		/// All fields start as their SqlTypes Null, so a row built with the parameterless
		/// constructor reads as all nulls.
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
		protected SqlGuid _fKAgentGroup = SqlGuid.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _deviceName = SqlString.Null;
		protected SqlString _mediaServerName = SqlString.Null;
		protected SqlString _excelMailContactName = SqlString.Null;

		#endregion

		/// <summary>
		/// Leaves every field Null, for building a row by hand or for serialization.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow()	{
		}

		/// <summary>
		/// Creates a new procedure Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow object
		/// and then loads the object's data from the result row pointed to by
		/// the specified reader.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow(SqlDataReader reader) {
			// Copies only the current row; the reader is neither advanced nor closed here.
			LoadFromReader(reader);
		}


		/// <summary>
		/// Loads this procedure Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow object with the data
		/// from the Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow result row pointed to by
		/// the specified reader.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {

			// Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow results
			if(null != reader && !reader.IsClosed) {
				// A database NULL is skipped, so the field keeps its Null default and callers must
				// test IsNull before reading Value.
				if(!reader.IsDBNull(0)) this._pkey = reader.GetGuid(0);	
				if(!reader.IsDBNull(1)) this._fKReport = reader.GetInt32(1);	
				if(!reader.IsDBNull(2)) this._fKSchedule = reader.GetGuid(2);	
				if(!reader.IsDBNull(3)) this._requestDate = reader.GetDateTime(3);	
				if(!reader.IsDBNull(4)) this._flatRequestDate = reader.GetDateTime(4);	
				if(!reader.IsDBNull(5)) this._fKUser = reader.GetGuid(5);	
				if(!reader.IsDBNull(6)) this._fKState = reader.GetInt32(6);	
				if(!reader.IsDBNull(7)) this._fKOutputLanguage = reader.GetInt32(7);	
				if(!reader.IsDBNull(8)) this._dataSetFileName = reader.GetString(8);	
				if(!reader.IsDBNull(9)) this._excelDistIncludeChart = reader.GetBoolean(9);	
				if(!reader.IsDBNull(10)) this._excelDistFKMailGroup = reader.GetGuid(10);	
				if(!reader.IsDBNull(11)) this._excelDistPrintOut = reader.GetBoolean(11);	
				if(!reader.IsDBNull(12)) this._excelDistFKPrintState = reader.GetInt32(12);	
				if(!reader.IsDBNull(13)) this._excelDistFKMailState = reader.GetInt32(13);	
				if(!reader.IsDBNull(14)) this._excelDistFKMailContact = reader.GetGuid(14);	
				if(!reader.IsDBNull(15)) this._excelDistEmailSpecifiedAddress = reader.GetString(15);	
				if(!reader.IsDBNull(16)) this._startDate = reader.GetDateTime(16);	
				if(!reader.IsDBNull(17)) this._endDate = reader.GetDateTime(17);	
				if(!reader.IsDBNull(18)) this._fKAgentGroup = reader.GetGuid(18);	
				if(!reader.IsDBNull(19)) this._fKBaseReport = reader.GetGuid(19);	
				if(!reader.IsDBNull(20)) this._scheduleName = reader.GetString(20);	
				if(!reader.IsDBNull(21)) this._loginUserName = reader.GetString(21);	
				if(!reader.IsDBNull(22)) this._excelMailGroupName = reader.GetString(22);	
				if(!reader.IsDBNull(23)) this._reporting = reader.GetString(23);	
				if(!reader.IsDBNull(24)) this._deviceName = reader.GetString(24);	
				if(!reader.IsDBNull(25)) this._mediaServerName = reader.GetString(25);	
				if(!reader.IsDBNull(26)) this._excelMailContactName = reader.GetString(26);	
			} // end if(null != reader)			
		} // end LoadFromReader


		#region Public Properties

		/// <summary>
		/// Strongly-typed Db property wrapper around the [pkey]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid Pkey {
			get { return this._pkey; }
			set {
				this._pkey = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKReport]
		/// property (int datatype).
		/// </summary>
		public SqlInt32 FKReport {
			get { return this._fKReport; }
			set {
				this._fKReport = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKSchedule]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid FKSchedule {
			get { return this._fKSchedule; }
			set {
				this._fKSchedule = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [RequestDate]
		/// property (datetime datatype).
		/// </summary>
		public SqlDateTime RequestDate {
			get { return this._requestDate; }
			set {
				this._requestDate = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FlatRequestDate]
		/// property (datetime datatype).
		/// </summary>
		public SqlDateTime FlatRequestDate {
			get { return this._flatRequestDate; }
			set {
				this._flatRequestDate = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKUser]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid FKUser {
			get { return this._fKUser; }
			set {
				this._fKUser = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKState]
		/// property (int datatype).
		/// </summary>
		public SqlInt32 FKState {
			get { return this._fKState; }
			set {
				this._fKState = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKOutputLanguage]
		/// property (int datatype).
		/// </summary>
		public SqlInt32 FKOutputLanguage {
			get { return this._fKOutputLanguage; }
			set {
				this._fKOutputLanguage = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [DataSetFileName]
		/// property (m_uc_sz datatype).
		/// </summary>
		public SqlString DataSetFileName {
			get { return this._dataSetFileName; }
			set {
				this._dataSetFileName = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistIncludeChart]
		/// property (bit datatype).
		/// </summary>
		public SqlBoolean ExcelDistIncludeChart {
			get { return this._excelDistIncludeChart; }
			set {
				this._excelDistIncludeChart = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistFKMailGroup]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid ExcelDistFKMailGroup {
			get { return this._excelDistFKMailGroup; }
			set {
				this._excelDistFKMailGroup = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistPrintOut]
		/// property (bit datatype).
		/// </summary>
		public SqlBoolean ExcelDistPrintOut {
			get { return this._excelDistPrintOut; }
			set {
				this._excelDistPrintOut = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistFKPrintState]
		/// property (int datatype).
		/// </summary>
		public SqlInt32 ExcelDistFKPrintState {
			get { return this._excelDistFKPrintState; }
			set {
				this._excelDistFKPrintState = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistFKMailState]
		/// property (int datatype).
		/// </summary>
		public SqlInt32 ExcelDistFKMailState {
			get { return this._excelDistFKMailState; }
			set {
				this._excelDistFKMailState = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistFKMailContact]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid ExcelDistFKMailContact {
			get { return this._excelDistFKMailContact; }
			set {
				this._excelDistFKMailContact = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelDistEmailSpecifiedAddress]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString ExcelDistEmailSpecifiedAddress {
			get { return this._excelDistEmailSpecifiedAddress; }
			set {
				this._excelDistEmailSpecifiedAddress = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [StartDate]
		/// property (datetime datatype).
		/// </summary>
		public SqlDateTime StartDate {
			get { return this._startDate; }
			set {
				this._startDate = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [EndDate]
		/// property (datetime datatype).
		/// </summary>
		public SqlDateTime EndDate {
			get { return this._endDate; }
			set {
				this._endDate = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKAgentGroup]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid FKAgentGroup {
			get { return this._fKAgentGroup; }
			set {
				this._fKAgentGroup = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [FKBaseReport]
		/// property (uniqueidentifier datatype).
		/// </summary>
		public SqlGuid FKBaseReport {
			get { return this._fKBaseReport; }
			set {
				this._fKBaseReport = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ScheduleName]
		/// property (varchar datatype).
		/// </summary>
		public SqlString ScheduleName {
			get { return this._scheduleName; }
			set {
				this._scheduleName = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [LoginUserName]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString LoginUserName {
			get { return this._loginUserName; }
			set {
				this._loginUserName = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelMailGroupName]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString ExcelMailGroupName {
			get { return this._excelMailGroupName; }
			set {
				this._excelMailGroupName = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [Reporting]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString Reporting {
			get { return this._reporting; }
			set {
				this._reporting = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [DeviceName]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString DeviceName {
			get { return this._deviceName; }
			set {
				this._deviceName = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [MediaServerName]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString MediaServerName {
			get { return this._mediaServerName; }
			set {
				this._mediaServerName = value;
			}
		}

		/// <summary>
		/// Strongly-typed Db property wrapper around the [ExcelMailContactName]
		/// property (nvarchar datatype).
		/// </summary>
		public SqlString ExcelMailContactName {
			get { return this._excelMailContactName; }
			set {
				this._excelMailContactName = value;
			}
		}
		#endregion
	}  // end Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow


	/// <summary>
	/// Strongly-typed wrapper around a stored procedure command.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport {

		#region Default Constructor
		/// <summary>
		/// Uses the shared connection string; the static helpers below call this constructor and
		/// then overwrite ConnectionString with the one they are given.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport() : this(ConnectionUtilty.GetConnectionString()) {
		}
		#endregion


		#region Custom Constructors

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 until a method reads a non-null return value, and keeps the value from an
		/// earlier call if a later call gets none.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// -1 until a method has run: Execute sets it from the reader, ExecuteDataSet and
		/// FillDataSet from the row count, and ExecuteReader leaves it unchanged.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected bool _fKBaseReportSet = false;

		public Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport(string connectionString)	{
			this.ConnectionString = connectionString;
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// Gets or sets the connection string used when executing this procedure.
		/// </summary>
		public string ConnectionString {
			get { return this._connectionString; }
			set { this._connectionString = value; }
		}

		/// <summary>
		/// Gets the integer result value of a procedure that has a return statement.
		/// </summary>
		public int ReturnValue {
			get {
				return this._returnValue;
			}
		}

		/// <summary>
		/// Gets the integer value of the RecordsAffected property after the command executes.
		/// </summary>
		public int RecordsAffected {
			get { return this._recordsAffected; }
		}

		/// <summary>
		/// Gets or sets the @FKBaseReport parameter value.
		/// </summary>
		public SqlGuid PIn_FKBaseReport {
			// Returns SqlGuid.Null until assigned.
			get { return this._fKBaseReport; }
			set {
				this._fKBaseReport = value;
				// Records that the caller assigned the parameter, so that assigning SqlGuid.Null
				// still sends an explicit database NULL instead of leaving the parameter out.
				this._fKBaseReportSet = true;
			}
		}

		#endregion


		#region Public Strongly-Typed Methods

		/// <summary>
		/// Returns an open reader positioned before the first row; the caller owns it. If Open or
		/// ExecuteReader throws, the connection created here is disposed before the exception propagates.
		/// </summary>
		public virtual SqlDataReader ExecuteReader() {
			SqlDataReader rdr = null;

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);

			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter param;
				param = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter returnParam = param;

				param = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				// The parameter is given a value when it was set explicitly, even to SqlGuid.Null,
				// or when it holds a non-null value. When never set, Value stays null and
				// SqlClient omits the parameter, so the procedure's default for @FKBaseReport
				// applies if it has one.
				if(this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull) { param.Value = this.PIn_FKBaseReport; }

				conn.Open();
				// CloseConnection ties the connection's lifetime to the reader: the caller must
				// close or dispose the returned reader, or the connection stays open. Only the
				// command is disposed in the finally block below.
				rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// The return value is read before the caller has read the rows, and SqlClient
				// fills output and return parameters only after the reader is closed, so
				// ReturnValue may still hold its previous value after this call.
				if(null != returnParam.Value && returnParam.Value != DBNull.Value) this._returnValue = (int)returnParam.Value;

			} catch {
				conn.Dispose();
				throw;
			} finally {
				cmd.Dispose();
			}
			return rdr;
		}


		public virtual DataSet ExecuteDataSet() {
			DataSet ds = new DataSet();

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter param;
				param = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter returnParam = param;

				param = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if(this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull) { param.Value = this.PIn_FKBaseReport; }

				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// Counts rows in the first table of the set. With Fill(ds) on a new DataSet that
				// is the first result set; if the procedure returns no result set, Tables[0]
				// throws.
				this._recordsAffected = ds.Tables[0].Rows.Count;
				if(null != returnParam.Value && returnParam.Value != DBNull.Value) this._returnValue = (int)returnParam.Value;

			} finally {
				if(conn.State == ConnectionState.Open) {
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}

		/// <summary>
		/// Fills a caller-supplied DataSet instead of creating one, so results can be merged with
		/// tables already loaded.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName) {
			if(null == ds) {
				throw new ArgumentNullException("ds is null");
			}
			// An empty name is refused just like null, so the thrown type is ArgumentNullException
			// in both cases.
			if(null == tableName || tableName.Length == 0) {
				throw new ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter param;
				param = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter returnParam = param;

				param = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if(this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull) { param.Value = this.PIn_FKBaseReport; }

				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Rows are added to tableName, creating it when absent; existing rows in that
				// table are kept.
				da.Fill(ds, tableName);
				// This counts the rows of the table named tableName, including any rows it
				// already held.
				this._recordsAffected = ds.Tables[tableName].Rows.Count;
				if(null != returnParam.Value && returnParam.Value != DBNull.Value) this._returnValue = (int)returnParam.Value;

			} finally {
				if(conn.State == ConnectionState.Open) {
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
		}


		/// <summary>
		/// Reads the full result into typed rows and closes the connection before returning, so
		/// nothing is left for the caller to release.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRowCollection Execute() {
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRowCollection results = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRowCollection();

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter param;
				param = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				param.Direction = ParameterDirection.ReturnValue;
				SqlParameter returnParam = param;

				param = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;
				if(this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull) { param.Value = this.PIn_FKBaseReport; }

				conn.Open();
				SqlDataReader rdr = cmd.ExecuteReader();
				try {
					// Every row the procedure returns becomes one typed row. An empty result gives
					// an empty collection, not null.
					while(rdr.Read()) {
						Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow row = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow(rdr);
						results.Add(row);
					}
				} finally {
				 	// Closing the reader before leaving the outer try is what allows the return
				 	// value to be read and the connection to be closed cleanly.
				 	if(!rdr.IsClosed) {
				 		rdr.Close();
						// RecordsAffected is read after Close so the count is final. For a
						// procedure that only selects it stays at -1 rather than giving the row
						// count, unlike ExecuteDataSet, which counts rows.
						this._recordsAffected = rdr.RecordsAffected;
					}
				}

				// Read only after the reader has been closed above, which is when SqlClient makes
				// the return value available.
				if(null != returnParam.Value && returnParam.Value != DBNull.Value) this._returnValue = (int)returnParam.Value;

			} finally {
				if(conn.State == ConnectionState.Open) {
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return results;
		}


		/// <summary>
		/// Convenience method provided for when you need to use this command in an ad-hoc manner,
		/// but don't want to incur the hassle of declaring and initializing a new command object instance.
		/// Instead, you can just do something like:
		/// Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport.ExecuteReader(connectionString, PIn_FKBaseReport);
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport) {
			// Calls the instance ExecuteReader, so the returned reader owns an open connection
			// that the caller must close.
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteReader();
		}


		/// <summary>
		/// Convenience method provided for when you need to use this command in an ad-hoc manner,
		/// but don't want to incur the hassle of declaring and initializing a new command object instance.
		/// Instead, you can just do something like:
		/// Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport.ExecuteDataSet(connectionString, PIn_FKBaseReport);
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}


		/// <summary>
		/// Convenience method provided for when you need to use this command in an ad-hoc manner,
		/// but don't want to incur the hassle of declaring and initializing a new command object instance.
		/// Instead, you can just do something like:
		/// Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport.Execute(connectionString, PIn_FKBaseReport);
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}

		#endregion



	}

}
