using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;





namespace jaltaRen.DataAccess.Commands.Reporting 
{
	/// <summary>
	///		[C]ommand object for
	///     [proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport]
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport
    {

        #region constructors =====================================
        /// <summary>
        /// Uses the application default connection string. Any instance method runs against it
        /// unless ConnectionString is reassigned first.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport() : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// The string is stored as given and not validated. A bad value surfaces only when a method
        /// opens the connection.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport(string connectionString)
        {
			ConnectionString = connectionString;
        }
        #endregion ===== constructors ==============


        #region private and protected member variables ==================
        protected string _connectionString = string.Empty;
        protected int _returnValue;
        /// <summary>
        /// Stays at -1 until ExecuteDataSet, FillDataSet or Execute completes. ExecuteReader never
        /// changes it.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        /// <summary>
        /// Records that the caller set the key explicitly, even if the value set is SqlGuid.Null.
        /// </summary>
        protected bool _fKBaseReportSet;
        #endregion =========== private and protected member variables ===========


        #region public properties ==========================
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

        public SqlGuid PIn_FKBaseReport 
        {
            get { return _fKBaseReport; }
            // Setting this, even to Null, marks the parameter as supplied. The execute methods
            // rely on that flag.
            set { _fKBaseReport = value; _fKBaseReportSet = true; }
        }
        #endregion ============= public properties ============


		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' returning a SqlDataReader.
		/// <para>Default connection string will be used</para>
		/// <para>To be called using:</para>
		///     using (SqlDataReader reader = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport().ExecuteReader())
		///     {
		///         while (reader.Read())
		///         {
		///             // handle each record
		///         }
		///     }
		/// </summary>
		/// <returns>SqlDataReader</returns>
		public virtual SqlDataReader ExecuteReader()
		{
            SqlDataReader reader = null;
			SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 0);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport  = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 0);
				paramFKBaseReport.Direction = ParameterDirection.Input;

				// The value is attached only when the key was set or is non-null. If the value is
				// left unset, SqlClient sends the parameter as default, so the procedure's own
				// default applies.
				if (this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = this.PIn_FKBaseReport;
				}

				cn.Open();
				// CloseConnection ties the connection's lifetime to the reader. Disposing the
				// returned reader is the only thing that closes the connection, so callers must
				// wrap it in using.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}

			}
			catch
			{
				cn.Dispose();
				throw;
			}
			finally
			{
				// Only the command is disposed here. The connection must stay open for the reader
				// being returned.
				cmd.Dispose();
			}
			return reader;
		}


		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' returning a DataSet.
		/// <para>Default connection string will be used</para>
		///     DataSet ds = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport().ExecuteDataSet();
		/// </summary>
		/// <returns>DataSet</returns>
        /// <remarks>
        /// The connection is (finally) closed after executing the Command and enclosed DataSet is returned.
        /// </remarks>
        /// <example>
        /// <code>
        ///     DataSet ds = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport().ExecuteDataSet();
        /// </code>
        /// </example>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 0);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport  = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 0);
				paramFKBaseReport.Direction = ParameterDirection.Input;

				if (this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = this.PIn_FKBaseReport;
				}

				cn.Open();
                // The adapter uses the already open connection and leaves it open. The finally
                // block closes it.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
				// Counts the rows of the first table only. If the procedure returns more result
				// sets, their rows are not included.
				this._recordsAffected = ds.Tables[0].Rows.Count;
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
        	}
			finally
			{
                // Close runs only when Open succeeded. Dispose always runs, even if Open or Fill
                // threw.
                if (cn.State == ConnectionState.Open) cn.Close();
				cn.Dispose();
                cmd.Dispose();
			}
			return ds;
		}


		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' using an existing dataset and table name (useful for table mappings).
		/// <para>Default connection string will be used</para>
		/// </summary>
		/// <returns>void</returns>
		/// <param name="ds">DataSet</param>
		/// <param name="tableName">DataTable Name e.g. Customers</param>
        /// <remarks>
        /// The connection is (finally) closed after executing the Command and parameter values are filled.
        /// </remarks>
        /// <example>
        /// <code>
        ///     Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport();
        ///         cmd.FillDataSet(ds, "Customers");
        /// </code>
        /// </example>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
            // Validated before any connection is created, so bad arguments never touch the
            // database.
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            // An empty name is rejected like null because Fill needs a table name to map the
            // results to.
            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

			SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 0);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport  = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 0);
				paramFKBaseReport.Direction = ParameterDirection.Input;

				if (this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = this.PIn_FKBaseReport;
				}

				cn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds, tableName);
				// Reads the table named by tableName in the caller's data set.
				this._recordsAffected = ds.Tables[tableName].Rows.Count;
				if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
                if (cn.State == ConnectionState.Open) cn.Close();
						cn.Dispose();
                cmd.Dispose();
            }
		}


		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' returning a collection of rows.
		/// <para>Default connection string will be used</para>
		///     RowCollection rows = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport().Execute();
		/// </summary>
		/// <returns>Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRowCollection</returns>
        /// <remarks>
        /// The connection is closed after executing the Command and enclosed Collection is returned.
        /// </remarks>
        /// <example>
        /// <code>
        ///		RowCollection rows = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport().Execute();
        /// </code>
        /// </example>
		public virtual Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRowCollection Execute()
		{
            Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRowCollection rows = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRowCollection();
            SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 0);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKBaseReport  = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 0);
				paramFKBaseReport.Direction = ParameterDirection.Input;

				if (this._fKBaseReportSet || !this.PIn_FKBaseReport.IsNull)
				{
					paramFKBaseReport.Value = this.PIn_FKBaseReport;
				}

				cn.Open();
                // No CloseConnection here. The outer finally owns closing the connection.
                SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read()) 
					{                  
						// Each row copies its values out of the reader at once, so the rows remain
						// usable after the reader is closed.
						Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow row = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow(reader);
						rows.Add(row);
					}
				}
				finally
				{
					if (!reader.IsClosed)
					{
						reader.Close();
						// RecordsAffected is read after Close, once every result has been
						// consumed.
						this._recordsAffected = reader.RecordsAffected;
					}
				}

				// The return value is read after the reader has been closed.
				if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
                if (cn.State == ConnectionState.Open) cn.Close();
						cn.Dispose();
                cmd.Dispose();
			}
			return rows;
		}


#region static methods =========================================
		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' returning a SqlDataReader.
		/// </summary>
		/// <param name="connectionString">connectionString e.g. "Data Source=localhost;Initial Catalog=MyDB;Integrated Security=SSPI;"</param>
		/// <returns>SqlDataReader</returns>
	    /// <example>
	    /// <code>
	    /// using (SqlDataReader reader = Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport.ExecuteReader(myConnectionString))
	    /// {
	    ///		while (reader.Read())
	    ///		{
	    ///			// handle each record
	    ///     }
	    /// }
	    /// </code>
	    /// </example>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{

			// The static helpers create a fresh instance for each call, so one call's settings
			// never leak into another. Passing SqlGuid.Null still marks the key as set.
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteReader();
		}


		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' returning a DataSet.
		/// </summary>
		/// <param name="connectionString">connectionString e.g. "Data Source=localhost;Initial Catalog=MyDB;Integrated Security=SSPI;"</param>
		/// <returns>DataSet</returns>
	    /// <example>
	    /// <code>
	    ///    DataSet ds = Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport.ExecuteDataSet(myConnectionString);
	    /// </code>
	    /// </example>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}


		/// <summary>
		/// Execute 'proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport' returning a collection of rows.
		/// </summary>
		/// <param name="connectionString">connectionString e.g. "Data Source=localhost;Initial Catalog=MyDB;Integrated Security=SSPI;"</param>
	    /// <example>
	    /// <code>
	    ///		RowCollection rows = Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport.Execute(myConnectionString);
	    /// </code>
	    /// </example>
		public static Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport cmd = new Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}

#endregion ========= static methods ==========================
	}
}
