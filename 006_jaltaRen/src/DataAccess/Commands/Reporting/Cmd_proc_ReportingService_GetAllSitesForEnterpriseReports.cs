/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetAllSitesForEnterpriseReports] with no
 * input parameters and returns its rows as a live reader, a new DataSet, a table in a caller's
 * DataSet, or a typed collection of row objects. Each instance method builds its own SqlCommand
 * and SqlConnection from ConnectionString and adds only a return-value parameter. After execution
 * it stores the procedure's return value and, on some paths, a row count in instance fields. The
 * static overloads use a throwaway instance, so the caller cannot read ReturnValue or
 * RecordsAffected from those calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region Result Row Class
	[Serializable]
	public class Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRow
	{
		/// <summary>
		/// The fields start as SQL nulls, so a column that comes back as DBNull stays null rather
		/// than becoming an empty guid or string.
		/// </summary>
		protected SqlGuid		_pkey			= SqlGuid.Null;
		protected SqlString		_reporting		= SqlString.Null;
		protected SqlString		_fullDeviceName	= SqlString.Null;

		public Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRow()
		{
		}

		public Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader( SqlDataReader reader)
		{
			// A null or closed reader leaves all three fields null without throwing. Columns are
			// read by position, so the procedure must return the guid first and then the two
			// strings.
			if ( (reader != null) && ( !reader.IsClosed ) )
			{
				if (! reader.IsDBNull(0)) _pkey = reader.GetGuid(0);
				if (! reader.IsDBNull(1)) _reporting = reader.GetString(1);
				if (! reader.IsDBNull(2)) _fullDeviceName = reader.GetString(2);
			}
		}

		public SqlGuid Pkey
		{
			get { return _pkey; }
			set { _pkey = value; }
		}

		public SqlString Reporting
		{
			get { return _reporting; }
			set { _reporting = value; }
		}

		public SqlString FullDeviceName
		{
			get { return _fullDeviceName; }
			set { _fullDeviceName = value; }
		}
	}
	#endregion
	#region Command Class

	/// <summary>
	/// This class is used to execute the sproc '[proc_ReportingService_GetAllSitesForEnterpriseReports]'
	/// </summary>
	public class Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports
	{
	#region Constructors

		/// <summary>
		/// Takes the connection string from ConnectionUtilty when the caller supplies none.
		/// </summary>
		public Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string	_connectionString	= string.Empty;
		protected int		_returnValue		= 0;
		/// <summary>
		/// Starts at -1 and keeps that value until ExecuteDataSet, FillDataSet or Execute sets it;
		/// ExecuteReader never changes it.
		/// </summary>
		protected int		_recordsAffected	= -1;


		/// <param name="connectionString">The database connection</param>
		public Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports(string connectionString)
		{
			ConnectionString = connectionString;
		}
	#endregion


	#region Public Properties

		/// <summary>
		/// The database connection string
        /// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Return value from the sproc
        /// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// Number of records affected by the last execution
        /// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
	#endregion

	#region Public Methods
		/// <summary>
		/// Execute the sproc and return the data in a sql data reader
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader r = null;
			SqlCommand		cmd = new SqlCommand();
			SqlConnection	cn = new SqlConnection(ConnectionString);
            
			
			try
			{
				cmd.Connection		= cn;
				cmd.CommandText		= "[dbo].[proc_ReportingService_GetAllSitesForEnterpriseReports]";
				cmd.CommandType		= CommandType.StoredProcedure;

				SqlParameter p;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction	= ParameterDirection.ReturnValue;

				cn.Open();
				// CloseConnection ties the connection's lifetime to the returned reader, so the
				// caller must close the reader to release the connection. SqlClient fills return
				// values only after the reader is closed, so p.Value is usually still unset at the
				// next line and ReturnValue keeps its earlier value.
				r = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (p.Value != null && p.Value != DBNull.Value) _returnValue = (int)p.Value;
			}
			catch
			{
				// On failure the caller never receives the reader or connection, so both are
				// released here. The finally block disposes only the command.
				if (r != null) r.Close();
				cn.Dispose();
				throw;
			}
			finally 
			{
				cmd.Dispose();
			}
			return r;
		}

		/// <summary>
		/// Execute the sproc and return the data in a dataset
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand		cmd = new SqlCommand();
			SqlConnection	cn = new SqlConnection(ConnectionString);
            
			
			try
			{
				cmd.Connection		= cn;
				cmd.CommandText		= "[dbo].[proc_ReportingService_GetAllSitesForEnterpriseReports]";
				cmd.CommandType		= CommandType.StoredProcedure;

				SqlParameter p;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction	= ParameterDirection.ReturnValue;

				cn.Open();
				// The connection is already open, so Fill leaves it open and the finally block
				// closes it.
				SqlDataAdapter da = new SqlDataAdapter( cmd );
				da.Fill(ds);
				// Counts the rows of the first result table, which requires the procedure to
				// return at least one result set.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (p.Value != null && p.Value != DBNull.Value) _returnValue = (int)p.Value;
			}
			finally 
			{
				if (cn.State == ConnectionState.Open)cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}

		/// <summary>
		/// Fills a dataset with the data
		/// </summary>
		/// <param name="ds">A valid dataset object</param>
		/// <param name="tableName">The name of the table to create</param>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			//Check that ds is not null before trying to fill it.
			if ( ds == null)
			{
				throw new System.ArgumentNullException( "ds is null" );
			}

			if ( (tableName == null) || ( tableName.Length == 0 ) )
			{
				throw new System.ArgumentNullException( "tableName is null or not specified" );
			}

			SqlCommand		cmd = new SqlCommand();
			SqlConnection	cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection		= cn;
				cmd.CommandText		= "[dbo].[proc_ReportingService_GetAllSitesForEnterpriseReports]";
				cmd.CommandType		= CommandType.StoredProcedure;

				SqlParameter p;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction	= ParameterDirection.ReturnValue;

				cn.Open();
				SqlDataAdapter da = new SqlDataAdapter( cmd );
				da.Fill(ds, tableName);
				// Fill names the first result table tableName. If ds already had a table of that
				// name, the new rows are appended to it and the count includes the old ones: 3
				// existing rows plus 5 fetched gives 8.
				_recordsAffected = ds.Tables.Contains(tableName) ? ds.Tables[tableName].Rows.Count : ds.Tables[0].Rows.Count;
				if (p.Value != null && p.Value != DBNull.Value) _returnValue = (int)p.Value;
			}
			finally 
			{
				if (cn.State == ConnectionState.Open)cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Execute and return a typed collection of results
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRowCollection results = new Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRowCollection();
			SqlCommand		cmd = new SqlCommand();
			SqlConnection	cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection		= cn;
				cmd.CommandText		= "[dbo].[proc_ReportingService_GetAllSitesForEnterpriseReports]";
				cmd.CommandType		= CommandType.StoredProcedure;

				SqlParameter p;
				p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p.Direction	= ParameterDirection.ReturnValue;

				cn.Open();
				// There is no CloseConnection here because the outer finally block closes the
				// connection after the rows are copied.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while ( reader.Read() )
					{
						// Each row object copies the reader's current record at once, so it stays
						// usable after the reader moves on or closes.
						Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRow row = new Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRow( reader );
						results.Add(row);
					}
				}
				finally 
				{
					// The reader is closed before RecordsAffected is read so that the count is
					// final. That count reflects rows changed by statements, not rows read, so it
					// need not equal results.Count.
					if (! reader.IsClosed)
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// The return value is read only after the reader is closed, because SqlClient sets
				// it only then.
				if (p.Value != null && p.Value != DBNull.Value) _returnValue = (int)p.Value;
			}
			finally 
			{
				if (cn.State == ConnectionState.Open)cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
			return results;
		}

		public static SqlDataReader ExecuteReader(string connectionString)
		{
			// The parameterless constructor first reads the default connection string, and the
			// next line then replaces it.
			Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports cmd = new Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports();
			cmd.ConnectionString = connectionString;
			return cmd.ExecuteReader();
		}

		public static DataSet ExecuteDataSet(string connectionString)
		{
			Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports cmd = new Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports();
			cmd.ConnectionString = connectionString;
			return cmd.ExecuteDataSet();
		}

		public static Cmd_proc_ReportingService_GetAllSitesForEnterpriseReportsRowCollection Execute(string connectionString)
		{
			Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports cmd = new Cmd_proc_ReportingService_GetAllSitesForEnterpriseReports();
			cmd.ConnectionString = connectionString;
			return cmd.Execute();
		}
		#endregion
	}
	#endregion
}
