namespace jaltaRen.DataAccess.Commands.Reporting {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	/// <summary>
	///	This class has been generated based on the table structure of the database to assist
	/// generate Wrapper Classes for the corresponding stored procedures.
	/// The results will be a ClassLibrary containing classes to invoke stored procedures
	/// for any standard .NET framework application.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport {
		#region Construtors
		/// <summary>
		/// Constructor
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport() : this(ConnectionUtilty.GetConnectionString()) {}
		#endregion

		#region Private members
		protected	string	_connectionString = string.Empty;
		protected	int	_recordsAffected = -1;
		/// <summary>
		/// The parameter value starts Null and the flag below starts false, so an unset key is
		/// distinguishable from one explicitly set to Null.
		/// </summary>
		protected	System.Data.SqlTypes.SqlGuid	_fKBaseReport = System.Data.SqlTypes.SqlGuid.Null;
		//	return value of the stored procedure
		protected	int		_returnValue;
		//	private procedure context variables
		protected	bool	_fKBaseReportSet;
		#endregion

		#region Constructors and Connection
		/// <summary>
		/// Parameter Constructor
		/// </summary>
		/// <param name="connectionString">Connection String to the Database</param>
		public Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport(string connectionString) {
			// Only the string is stored; no connection is opened until one of the execute methods
			// runs, and each execute opens its own connection.
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Connection String Propert
		/// </summary>
		public string ConnectionString {
			set { _connectionString = value; }
			get { return _connectionString;}
		}
		#endregion

		#region Result Properties
		/// <summary>
		/// Return Value property
		/// </summary>
		public int ReturnValue {
			// Holds the procedure's return code from the last run only if one came back; otherwise
			// it keeps its previous value, which is zero on a fresh instance.
			get { return _returnValue; }
		}

		/// <summary>
		/// Records Affected property
		/// </summary>
		public int RecordsAffected {
			// Starts at -1 to mean not yet executed. After ExecuteDataSet and FillDataSet it is a
			// row count of the filled table, but after Execute it is the reader's RecordsAffected,
			// which for a plain select is typically -1, so the meaning depends on which method
			// ran.
			get { return _recordsAffected; }
		}

		#endregion

		#region Wrapper Properties
		/// <summary>
		///	Wrapper for the @FKBaseReport IN parameter found in 
		///	the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		///	
		///	Default Value: NULL
		/// </summary>
		public System.Data.SqlTypes.SqlGuid PIn_FKBaseReport { 
			// Setting the property, even to Null, marks the parameter as supplied, so an explicit
			// Null is sent to the procedure instead of leaving the parameter out.
			set {
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
			get { return _fKBaseReport; }
		}
		#endregion

		#region Execute SqlDataReader
		/// <summary>
		///	Gets a SqlDataReader result for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		virtual public SqlDataReader ExecuteReader() {
			SqlDataReader rdr = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// prepare return value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// execute SqlDataReader
				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				// When no value was supplied the parameter's Value is left unset; SqlClient then
				// does not send it, so the procedure falls back to its own default, which the
				// summary gives as NULL.
				if ( _fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				cn.Open();
				// CloseConnection ties the connection's lifetime to the returned reader: the
				// caller must close or dispose the reader, or the connection stays open and is not
				// returned to the pool.
				rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				// copy return value
				if (returnValue.Value != null && returnValue.Value != System.DBNull.Value ) {
					_returnValue = (int)returnValue.Value;
				}

			} finally {
				// Once a reader exists only the command is disposed here; the connection must not be
				// closed in this finally block because the open reader still depends on it. If Open or
				// ExecuteReader throws, the connection is disposed here.
				if (rdr == null) {
					cn.Dispose();
				}
				cmd.Dispose();
			}

			// Returns an open reader positioned before the first record; with no matching report
			// it simply has no rows.
			return rdr;
		}
		#endregion

		#region Execute DataSet
		/// <summary>
		///	Gets a DataSet result for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		virtual public DataSet ExecuteDataSet() {
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// prepare return value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// execute DataSet
				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if ( _fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				// The connection is opened explicitly so that Fill leaves it open and the finally
				// block is the single place it gets closed.
				cn.Open();
				SqlDataAdapter sqlDA = new SqlDataAdapter(cmd);
				sqlDA.Fill(ds);
				// Counts rows of the first table only; if the procedure returned no result set,
				// Tables[0] does not exist and this throws an IndexOutOfRangeException.
				_recordsAffected = ds.Tables[0].Rows.Count;
				// copy return value
				if (returnValue.Value != null && returnValue.Value != System.DBNull.Value ) {
					_returnValue = (int)returnValue.Value;
				}

			} finally {
				// Close and Dispose run on every path, including when Open or Fill throws, so no
				// connection is leaked by this method.
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}

			return ds;
		}
		#endregion

		#region Fill DataSet
		/// <summary>
		///	Fills the supplied DataSet for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		virtual public void FillDataSet(DataSet ds, string tableName) {
			// Both arguments are required; an empty table name is rejected the same way as a null
			// one.
			if ( ds == null ) {
				throw new System.ArgumentNullException("ds is null");
			}
			if ( tableName == null || tableName.Length == 0 ) {
				throw new System.ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// prepare return value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// execute DataSet
				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if ( _fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				cn.Open();
				SqlDataAdapter sqlDA = new SqlDataAdapter(cmd);
				sqlDA.Fill(ds, tableName);
				// Fill names the first result table after tableName, so the lookup normally hits;
				// the fallback to Tables[0] covers a data set that ends up without that name.
				_recordsAffected = ds.Tables.Contains(tableName) ? ds.Tables[tableName].Rows.Count : ds.Tables[0].Rows.Count;
				// copy return value
				if (returnValue.Value != null && returnValue.Value != System.DBNull.Value ) {
					_returnValue = (int)returnValue.Value;
				}

			} finally {
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
		#endregion
		#region Execute Collection
		/// <summary>
		///	Gets a Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRowCollection collection 
		/// for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		virtual public Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRowCollection Execute() {
			Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRowCollection coll = new Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport]";
				cmd.CommandType = CommandType.StoredProcedure;

				// prepare return value
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				// execute SqlDataReader
				SqlParameter paramFKBaseReport = cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
				paramFKBaseReport.Direction = ParameterDirection.Input;
				if ( _fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					paramFKBaseReport.Value = PIn_FKBaseReport;
				}
				cn.Open();
				// Opened without CloseConnection, because the connection is closed by the outer
				// finally once all rows are read.
				SqlDataReader rdr = cmd.ExecuteReader();
				try {
					// Each record becomes one typed row; a report id with no match returns an
					// empty collection, not null.
					while (rdr.Read()) {
						Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow row = new Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow(rdr);
						coll.Add(row);
					}
				} finally {
					if (!rdr.IsClosed) { 
						rdr.Close();
						// RecordsAffected is read after Close, when the reader exposes its final
						// value; if the reader was already closed the count is not updated.
						_recordsAffected = rdr.RecordsAffected;
					}
				}

				// copy return value
				if (returnValue.Value != null && returnValue.Value != System.DBNull.Value ) {
					_returnValue = (int)returnValue.Value;
				}

			} finally {
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}

			return coll;
		}
		#endregion
		#region Shortcut Methods
		/// <summary>
		///	Gets a SqlDataReader result for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		/// <param name="connectionString">Connection String to the Database</param>
		static public SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlGuid fKBaseReport) {
			// The parameterless constructor first loads the configured connection string, which
			// the next line then replaces with the one passed in.
			Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport();
			cmd.ConnectionString = connectionString;
			// Assigning through the property marks the key as supplied, so even a Null argument is
			// sent to the procedure explicitly.
			cmd.PIn_FKBaseReport = fKBaseReport;
			// The static shortcut hands back the reader while discarding the instance, so
			// ReturnValue cannot be inspected; the caller still owns closing the reader and with
			// it the connection.
			return cmd.ExecuteReader();
		}

		/// <summary>
		///	Gets a DataSet result for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		/// <param name="connectionString">Connection String to the Database</param>
		static public DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}
		
		/// <summary>
		///	Gets a Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRowCollection collection 
		/// for the stored procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport.
		/// </summary>
		/// <param name="connectionString">Connection String to the Database</param>
		/// <returns>Collection of Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport</returns>
		static public Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}
		#endregion
	}
}
