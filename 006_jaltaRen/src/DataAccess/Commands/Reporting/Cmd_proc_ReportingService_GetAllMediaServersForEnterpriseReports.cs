/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetAllMediaServersForEnterpriseReports]
 * with no input parameters and returns its result in one of four forms: an open reader, a new
 * DataSet, rows added to a caller's DataSet, or a collection of typed rows. Each row holds one
 * guid key and two strings. Every execution path builds its own connection and command from
 * ConnectionString and registers the procedure's return value, copying it into ReturnValue when a
 * value is present. The static overloads create an instance, which first reads the default
 * connection string through the parameterless constructor, and then overwrite that string with the
 * given one before running. ReturnValue and RecordsAffected describe only the latest call on the
 * instance.
 */
using System;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds one result row; a field stays SqlGuid.Null or SqlString.Null when its column is
	/// DBNull, or when the reader passed in is null or closed.
	/// </summary>
	[Serializable()]
	public class Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRow
	{
		protected SqlGuid _pkey = SqlGuid.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _fullDeviceName = SqlString.Null;

		public Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRow()
		{
		}

		public Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads columns by ordinal, so the procedure must return the guid key at position 0 and
		/// strings at positions 1 and 2. The reader must already be positioned on a row by Read, as
		/// Execute does before building each row.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
				{
					_pkey = (SqlGuid)reader.GetGuid(0);
				}

				if (!reader.IsDBNull(1))
				{
					_reporting = (SqlString)reader.GetString(1);
				}

				if (!reader.IsDBNull(2))
				{
					_fullDeviceName = (SqlString)reader.GetString(2);
				}

			}
		}

		public SqlGuid Pkey
		{
			get
			{
				return _pkey;
			}
			set
			{
				_pkey = value;
			}
		}

		public SqlString Reporting
		{
			get
			{
				return _reporting;
			}
			set
			{
				_reporting = value;
			}
		}

		public SqlString FullDeviceName
		{
			get
			{
				return _fullDeviceName;
			}
			set
			{
				_fullDeviceName = value;
			}
		}

	}

	/// <summary>
	///
	///       ***********************************************************************
	///       ***  Name:  proc_ReportingService_GetAllMediaServersForEnterpriseReports
	///       ***  Description: procedure to return all media servers for enterprise reports 
	///       ***********************************************************************
	///
	/// </summary>
	public class Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports
	{
		/// <summary>
		/// Stays 0 until a call finds a non-null return value.
		/// </summary>
		protected int _returnValue = 0;

		public Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute sets it; ExecuteReader leaves it
		/// unchanged.
		/// </summary>
		protected int _recordsAffected = -1;

		public Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports(string connectionString)
		{
			ConnectionString = connectionString;
		}

		#region Public Properties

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
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		#endregion

		#region public ExecuteReader()
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetAllMediaServersForEnterpriseReports]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter _param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_param.Direction = ParameterDirection.ReturnValue;
				
				connection.Open();
				// Closing the returned reader also closes the connection. The caller owns the
				// reader and must close it, because this method disposes the connection only if
				// the call throws.
				reader = command.ExecuteReader(CommandBehavior.CloseConnection);

				if (_param.Value != null && _param.Value != DBNull.Value)
				{
					_returnValue = (int)_param.Value;
				}
			}
			catch
			{
				// No reader exists yet to close the connection, so it is disposed here before
				// rethrowing. The command is disposed in every case, which leaves a returned
				// reader open.
				connection.Dispose();
				throw;
			}
			finally
			{
				command.Dispose();
			}

			return reader;
		}
		#endregion

		#region public ExecuteDataSet()
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetAllMediaServersForEnterpriseReports]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter _param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_param.Direction = ParameterDirection.ReturnValue;
				
				connection.Open();
				SqlDataAdapter da = new SqlDataAdapter(command);
				da.Fill(ds);
				// Counts rows in the first table only. For example, three media servers give 3,
				// and any further result sets are not counted.
				_recordsAffected = ds.Tables[0].Rows.Count;

				if (_param.Value != null && _param.Value != DBNull.Value)
				{
					_returnValue = (int)_param.Value;
				}
			}
			finally
			{
				// Open may have thrown, so the connection is closed only if it actually reached
				// the open state.
				if(connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}

			return ds;
		}

		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both checks run before any connection is created, so bad arguments never touch the
			// database.
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}

			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetAllMediaServersForEnterpriseReports]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter _param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_param.Direction = ParameterDirection.ReturnValue;
				
				connection.Open();
				SqlDataAdapter da = new SqlDataAdapter(command);
				da.Fill(ds, tableName);
				// Counts every row in the named table after Fill has appended to it. A table that
				// already held 2 rows and receives 3 more reports 5.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				if (_param.Value != null && _param.Value != DBNull.Value)
				{
					_returnValue = (int)_param.Value;
				}
			}
			finally
			{
				if(connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}

		#endregion

		#region public Execute()
		public virtual Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRowCollection rows = new Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetAllMediaServersForEnterpriseReports]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter _param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_param.Direction = ParameterDirection.ReturnValue;
				
				connection.Open();
				// Uses the default behaviour, so closing the reader leaves the connection open;
				// the outer finally closes it.
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRow row = new Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRow(reader);
						rows.Add(row);
					}
				}
				finally
				{
					if (!reader.IsClosed)
					{
						reader.Close();
						// Read only after Close. It counts rows changed by insert, update or
						// delete statements in the procedure, or is -1 if there were none. It is
						// not the number of rows read, which is rows.Count.
						_recordsAffected = reader.RecordsAffected;
					}
				}

				// The reader has been closed by this point, so the return value sent back after
				// the result set is available.
				if (_param.Value != null && _param.Value != DBNull.Value)
				{
					_returnValue = (int)_param.Value;
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}

			return rows;
		}

		/// <summary>
		/// Runs the instance ExecuteReader against the given connection string, so the caller must
		/// close the returned reader to release the connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString)
		{
			Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports cmd = new  Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports();
			cmd.ConnectionString = connectionString;
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Runs ExecuteDataSet on a new instance, so its ReturnValue and RecordsAffected are not
		/// visible to the caller.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString)
		{
			Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports cmd = new  Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports();
			cmd.ConnectionString = connectionString;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Runs Execute on a new instance; an empty result gives an empty collection, not null.
		/// </summary>
		public static Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReportsRowCollection Execute(string connectionString)
		{
			Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports cmd = new  Cmd_proc_ReportingService_GetAllMediaServersForEnterpriseReports();
			cmd.ConnectionString = connectionString;
			return cmd.Execute();
		}

		#endregion

	}
}
