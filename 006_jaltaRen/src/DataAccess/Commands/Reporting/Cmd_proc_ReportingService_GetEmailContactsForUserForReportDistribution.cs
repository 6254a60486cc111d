namespace jaltaRen.DataAccess.Commands.Reporting
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;


	/// <summary>
	/// Encapsulates the 'proc_ReportingService_GetEmailContactsForUserForReportDistribution' stored procedure
	/// Returns rows of data. Each row is encapsulated in a 'Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow' object.
	/// These objects are encapsuled in a 'Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRowCollection' object.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow
	{
		protected SqlGuid _emailGroup = SqlGuid.Null;
		protected SqlString _emailTo = SqlString.Null;

		public Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow() {}

		public Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads by ordinal, so the procedure must return the group GUID in column 0 and the
		/// address in column 1. A DBNull column, a null reader or a closed reader leaves the field
		/// at its Null default.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
				{
					_emailGroup = reader.GetGuid(0);
				}

				if (!reader.IsDBNull(1))
				{
					_emailTo = reader.GetString(1);
				}
			}
		}

		/// <summary>
		/// Wraps database field: emailGroup
		/// </summary>
		public SqlGuid EmailGroup
		{
			get { return _emailGroup; }
			set { _emailGroup = value; }
		}

		/// <summary>
		/// Wraps database field: emailTo
		/// </summary>
		public SqlString EmailTo
		{
			get { return _emailTo; }
			set { _emailTo = value; }
		}
	}

	/// <summary>
	/// Encapsulates the 'proc_ReportingService_GetEmailContactsForUserForReportDistribution' stored procedure
	/// Returns rows of data. Each row is encapsulated in a 'Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow' object.
	/// These objects are encapsuled in a 'Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRowCollection' object.
	/// </summary>
	public class Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution
	{
		protected string _connectionString = string.Empty;
		/// <summary>
		/// A value of -1 means no Execute call has recorded a count yet. ReturnValue likewise stays
		/// 0 until a call reads one.
		/// </summary>
		protected int _recordsAffected = -1;
		protected int _returnValue;
		protected SqlGuid _user = SqlGuid.Null;
		/// <summary>
		/// This flag tells an explicit assignment of SqlGuid.Null apart from never setting the
		/// user. Only an explicit assignment sends a database NULL.
		/// </summary>
		protected bool _userSet;

		/// <summary>
		/// The connection string is fetched here even when a static helper overwrites it straight
		/// after.
		/// </summary>
		public Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution() : this(ConnectionUtilty.GetConnectionString()) {}

		public Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Gets or sets the database connection string
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Gets the value of the Return Value from the stored procedure call
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// Gets the number of records affected by the last 'Execute' call, as returned by SqlCommand.ExecuteNonQuery()
		/// Does not apply to methods that return a SqlDataReader
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		/// <summary>
		/// Gets or sets the value of the @User input parameter
		/// </summary>
		public SqlGuid PIn_User
		{
			get { return _user; }
			set
			{
				_user = value;
				_userSet = true;
			}
		}

		/// <summary>
		/// Wraps the stored procedure and returns a SQL data reader (assumes the sproc returns rows).
		/// Be sure to close() the data reader after use.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetEmailContactsForUserForReportDistribution]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;


				SqlParameter parameterUser;
				parameterUser = cmd.Parameters.Add("@User", SqlDbType.UniqueIdentifier);
				parameterUser.Direction = ParameterDirection.Input;
				// When the user was never set and is Null, Value stays unassigned. SqlClient then
				// omits the parameter, so the procedure's own default for @User applies, or the
				// call fails if there is none.
				if (_userSet || !PIn_User.IsNull)
				{
					parameterUser.Value = PIn_User;
				}
				conn.Open();

				// CloseConnection hands ownership of conn to the reader. The connection is not
				// disposed here, and it closes only when the caller closes the reader.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				// SqlClient fills return and output parameters only after the reader is closed. At
				// this point the value is normally still unset, so ReturnValue keeps its earlier
				// value.
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterReturnValue.Value);
				}
			}
			finally
			{
				// Disposing the command leaves the connection open, because the returned reader
				// still needs it.
				if (reader == null)
				{
					conn.Dispose();
				}
				cmd.Dispose();
			}

			return reader;
		}

		/// <summary>
		/// Wraps the stored procedure and returns a DataSet (assumes the sproc returns rows).
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetEmailContactsForUserForReportDistribution]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;


				SqlParameter parameterUser;
				parameterUser = cmd.Parameters.Add("@User", SqlDbType.UniqueIdentifier);
				parameterUser.Direction = ParameterDirection.Input;
				if (_userSet || !PIn_User.IsNull)
				{
					parameterUser.Value = PIn_User;
				}
				conn.Open();

				// Fill leaves an already open connection open, so the finally block must close it.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// The count is the row count of the first table, and it is 0 when the procedure
				// returns no result set.
				if (ds.Tables.Count > 0)
				{
					_recordsAffected = ds.Tables[0].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterReturnValue.Value);
				}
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

			return ds;
		}

		/// <summary>
		/// Wraps the stored procedure and fills the provider DataSet object with the provided table name (assumes the sproc returns rows).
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

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetEmailContactsForUserForReportDistribution]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;


				SqlParameter parameterUser;
				parameterUser = cmd.Parameters.Add("@User", SqlDbType.UniqueIdentifier);
				parameterUser.Direction = ParameterDirection.Input;
				if (_userSet || !PIn_User.IsNull)
				{
					parameterUser.Value = PIn_User;
				}
				conn.Open();

			SqlDataAdapter da = new SqlDataAdapter(cmd);
			da.Fill(ds, tableName);
			// This counts rows of the table named tableName, even if ds already held tables.
			if (ds.Tables.Contains(tableName))
			{
				_recordsAffected = ds.Tables[tableName].Rows.Count;
			}
			else
			{
				_recordsAffected = 0;
			}
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterReturnValue.Value);
				}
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
		}

		/// <summary>
		/// Wraps the stored procedure and fills a collection of rows with the list of objects returned by the stored procedure
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRowCollection coll = new Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRowCollection();

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetEmailContactsForUserForReportDistribution]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterUser;
				parameterUser = cmd.Parameters.Add("@User", SqlDbType.UniqueIdentifier);
				parameterUser.Direction = ParameterDirection.Input;
				if (_userSet || !PIn_User.IsNull)
				{
					parameterUser.Value = PIn_User;
				}
				conn.Open();

				// There is no CloseConnection here, because this method closes the connection
				// itself in the finally block below.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow row = new Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRow(reader);
						coll.Add(row);
					}
				}
				finally
				{
					// The reader is closed before the return value is read, since SqlClient sets
					// return parameters only once the reader is closed.
					if (!reader.IsClosed)
					{
						reader.Close();
						// RecordsAffected is final only after Close. For a procedure that only
						// selects, it is -1, not the number of rows read; coll.Count gives that.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				if (parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value)
				{
					_returnValue = ((int)parameterReturnValue.Value);
				}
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

			return coll;
		}

		/// <summary>
		/// These helpers set PIn_User, which marks the user as set. A SqlGuid.Null argument is
		/// therefore sent as a database NULL, not omitted.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid user)
		{
			Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution sproc = new Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution();
			sproc.ConnectionString = connectionString;
			sproc.PIn_User = user;
			// The caller must close the returned reader to release the connection.
			return sproc.ExecuteReader();
		}

		public static DataSet ExecuteDataSet(string connectionString, SqlGuid user)
		{
			Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution sproc = new Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution();
			sproc.ConnectionString = connectionString;
			sproc.PIn_User = user;
			return sproc.ExecuteDataSet();
		}

		public static Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistributionRowCollection Execute(string connectionString, SqlGuid user)
		{
			Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution sproc = new Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution();
			sproc.ConnectionString = connectionString;
			sproc.PIn_User = user;
			return sproc.Execute();
		}
	}
}
