/*
 * Runs the stored procedure [dbo].[proc_GetRegisteredServices] with two optional inputs, a bit
 * flag and an NVarChar filter, and returns its results in one of four forms: an open
 * SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a typed row collection. Every
 * instance path builds the same command and parameters, opens its own connection and reads the
 * procedure's return code into ReturnValue. Callers set PIn_IsUserService and PIn_FilterExpression
 * before executing and read ReturnValue and RecordsAffected after it. The static helpers create a
 * new instance per call, so those outputs are not available to their callers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
	public class proc_GetRegisteredServices
	{
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute sets it; ExecuteReader never
		/// changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Only assigned when the return parameter holds a value, so a call that gets none leaves
		/// the value from the previous call in place.
		/// </summary>
		protected int _returnValue;
		protected SqlBoolean _isUserService = SqlBoolean.Null;
		protected SqlString _filterExpression = SqlString.Null;
		/// <summary>
		/// These flags record that a setter ran, even with a Null value. A parameter is given a
		/// value when its flag is set or its value is non-Null; otherwise its Value is left
		/// unassigned.
		/// </summary>
		protected bool _isUserServiceSet;
		protected bool _filterExpressionSet;

		public proc_GetRegisteredServices() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public proc_GetRegisteredServices(string connectionString)
		{
			ConnectionString = connectionString;
		}

		#region Properties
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

		public SqlBoolean PIn_IsUserService
		{
			get
			{
				return _isUserService;
			}
			set
			{
				_isUserService = value;
				_isUserServiceSet = true;
			}
		}

		public SqlString PIn_FilterExpression
		{
			get
			{
				return _filterExpression;
			}
			set
			{
				_filterExpression = value;
				_filterExpressionSet = true;
			}
		}

		#endregion Properties

		#region Execute Methods

		/// <summary>
		/// Hands the caller an open reader. Because of CommandBehavior.CloseConnection, closing the
		/// reader closes the connection. The connection is disposed here only if setup or execution
		/// throws. The command is disposed before returning, while the reader stays usable.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_GetRegisteredServices]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterIsUserService = command.Parameters.Add("@IsUserService", SqlDbType.Bit);
				parameterIsUserService.Direction = ParameterDirection.Input;
				if( _isUserServiceSet || PIn_IsUserService.IsNull == false )
				{
					parameterIsUserService.Value = PIn_IsUserService;
				}

				SqlParameter parameterFilterExpression = command.Parameters.Add("@FilterExpression", SqlDbType.NVarChar);
				parameterFilterExpression.Direction = ParameterDirection.Input;
				// Input strings longer than 255 characters are truncated to that size when sent.
				parameterFilterExpression.Size = 255;
				if( _filterExpressionSet || PIn_FilterExpression.IsNull == false )
				{
					parameterFilterExpression.Value = PIn_FilterExpression;
				}

				conn.Open();
				reader = command.ExecuteReader(CommandBehavior.CloseConnection);

				// Return and output parameters are populated only after the reader is closed, so
				// this check usually finds no value here.
				if( parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int)parameterReturnValue.Value;
				}
			}
			catch
			{
				conn.Dispose();
				throw;
			}
			finally
			{
				command.Dispose();
			}
			return reader;
		}

		/// <summary>
		/// Fills a new DataSet with one table per result set. RecordsAffected becomes the row count
		/// of the first table, for example 3 when the first result set has three rows, or 0 when
		/// the procedure returns no result set.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet dsDataSet = new DataSet();
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_GetRegisteredServices]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterIsUserService = command.Parameters.Add("@IsUserService", SqlDbType.Bit);
				parameterIsUserService.Direction = ParameterDirection.Input;
				if( _isUserServiceSet || PIn_IsUserService.IsNull == false )
				{
					parameterIsUserService.Value = PIn_IsUserService;
				}

				SqlParameter parameterFilterExpression = command.Parameters.Add("@FilterExpression", SqlDbType.NVarChar);
				parameterFilterExpression.Direction = ParameterDirection.Input;
				parameterFilterExpression.Size = 255;
				if( _filterExpressionSet || PIn_FilterExpression.IsNull == false )
				{
					parameterFilterExpression.Value = PIn_FilterExpression;
				}

				// Opening the connection before Fill makes the adapter leave it open, so the
				// finally block closes and disposes it.
				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				adapter.Fill(dsDataSet);

				if( dsDataSet.Tables.Count > 0 )
				{
					_recordsAffected = dsDataSet.Tables[0].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}

				if( parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				if( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
			return dsDataSet;
		}

		/// <summary>
		/// An empty tableName is rejected the same way as null. Fill maps the first result set to
		/// tableName and adds rows to an existing table of that name, so the count taken afterwards
		/// can include rows that were already in it.
		/// </summary>
		public virtual void FillDataSet( DataSet ds, string tableName )
		{
			if( ds == null )
			{
				throw(new System.ArgumentNullException("ds is null"));
			}
			if( tableName == null || tableName.Length == 0 )
			{
				throw(new System.ArgumentNullException("tableName is null or not specified"));
			}

			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_GetRegisteredServices]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterIsUserService = command.Parameters.Add("@IsUserService", SqlDbType.Bit);
				parameterIsUserService.Direction = ParameterDirection.Input;
				if( _isUserServiceSet || PIn_IsUserService.IsNull == false )
				{
					parameterIsUserService.Value = PIn_IsUserService;
				}

				SqlParameter parameterFilterExpression = command.Parameters.Add("@FilterExpression", SqlDbType.NVarChar);
				parameterFilterExpression.Direction = ParameterDirection.Input;
				parameterFilterExpression.Size = 255;
				if( _filterExpressionSet || PIn_FilterExpression.IsNull == false )
				{
					parameterFilterExpression.Value = PIn_FilterExpression;
				}

				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				adapter.Fill(ds, tableName);

				// The count is taken from the table named tableName in ds.
				if( ds.Tables.Contains(tableName) )
				{
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}

				if( parameterReturnValue.Value != null && parameterReturnValue.Value != DBNull.Value )
				{
					_returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				if( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
		}

		/// <summary>
		/// Builds one proc_GetRegisteredServicesRow per record from the still-positioned reader,
		/// then closes the reader before reading the return code, when its value is available.
		/// </summary>
		public virtual proc_GetRegisteredServicesRowCollection Execute()
		{
			proc_GetRegisteredServicesRowCollection	_rows = new proc_GetRegisteredServicesRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_GetRegisteredServices]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterIsUserService = command.Parameters.Add("@IsUserService", SqlDbType.Bit);
				parameterIsUserService.Direction = ParameterDirection.Input;
				if( _isUserServiceSet || PIn_IsUserService.IsNull == false )
				{
					parameterIsUserService.Value = PIn_IsUserService;
				}

				SqlParameter parameterFilterExpression = command.Parameters.Add("@FilterExpression", SqlDbType.NVarChar);
				parameterFilterExpression.Direction = ParameterDirection.Input;
				parameterFilterExpression.Size = 255;
				if( _filterExpressionSet || PIn_FilterExpression.IsNull == false )
				{
					parameterFilterExpression.Value = PIn_FilterExpression;
				}

				conn.Open();
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					while( reader.Read() )
					{
						proc_GetRegisteredServicesRow _row = new proc_GetRegisteredServicesRow( reader );
						_rows.Add( _row );
					}
				}
				finally
				{
					// RecordsAffected is read only after Close. For a procedure that only runs
					// SELECT statements it is -1, not the number of rows returned, so a call that
					// yields five rows can still leave RecordsAffected at -1.
					if( reader.IsClosed == false )
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				
				if ( parameterReturnValue.Value != null && parameterReturnValue.Value != System.DBNull.Value )
				{
					_returnValue = (int)parameterReturnValue.Value;
				}
			}
			finally
			{
				// Runs on success and on failure, so the connection and command are released even
				// if the reader loop throws.
				if( conn.State == ConnectionState.Open )
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
			return _rows;
		}


		#endregion Execute Methods

		#region Static Methods
		/// <summary>
		/// Calls both setters, which sets both flags, so both parameters are always sent with a
		/// value. A Null argument therefore goes to the procedure as NULL. The instance's default
		/// constructor still calls ConnectionUtilty.GetConnectionString() before the given string
		/// replaces it.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlBoolean isUserService, SqlString filterExpression)
		{
			proc_GetRegisteredServices proc = new proc_GetRegisteredServices();
			proc.ConnectionString = connectionString;
			proc.PIn_IsUserService = isUserService;
			proc.PIn_FilterExpression = filterExpression;
			return proc.ExecuteReader();
		}

		/// <summary>
		/// Same setup as the static ExecuteReader. The instance is discarded afterwards, so its
		/// ReturnValue and RecordsAffected cannot be read.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlBoolean isUserService, SqlString filterExpression)
		{
			proc_GetRegisteredServices proc = new proc_GetRegisteredServices();
			proc.ConnectionString = connectionString;
			proc.PIn_IsUserService = isUserService;
			proc.PIn_FilterExpression = filterExpression;
			return proc.ExecuteDataSet();
		}

		/// <summary>
		/// Same setup as the static ExecuteReader. The row collection is the only result the caller
		/// gets back.
		/// </summary>
		public static proc_GetRegisteredServicesRowCollection Execute(string connectionString, SqlBoolean isUserService, SqlString filterExpression)
		{
			proc_GetRegisteredServices proc = new proc_GetRegisteredServices();
			proc.ConnectionString = connectionString;
			proc.PIn_IsUserService = isUserService;
			proc.PIn_FilterExpression = filterExpression;
			return proc.Execute();
		}
		#endregion Static Methods
	}
}
