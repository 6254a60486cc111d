using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    ///	The command class for the stored procedure 'proc_GetSubscribersForEvent'.
    /// </summary>
    public class proc_GetSubscribersForEvent
    {
        /// <summary>
        /// Holds the procedure's return code from the last run. It stays 0 until a run yields a
        /// non-null return value, and it keeps the previous value when a later run yields none.
        /// </summary>
        protected int		_returnValue;
        /// <summary>
        /// Becomes true once PIn_EventName has been assigned, even to SqlString.Null. This
        /// separates "send NULL" from "leave unset so the procedure default applies".
        /// </summary>
        protected bool		_eventNameSet;

        /// <summary>
        ///	Default ctor of the command
        /// </summary>
        public proc_GetSubscribersForEvent() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public proc_GetSubscribersForEvent(string connectionString)
		{
			ConnectionString = connectionString;
		}

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until an execute method records a count.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// While unset and Null, the parameter keeps no value, so SqlClient omits it and the
        /// procedure's own default applies.
        /// </summary>
        protected SqlString _eventName = SqlString.Null;

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

		/// <summary>
		///	Gets the return value of the associated stored procedure.
		/// </summary>
		/// <returns>
		///	The integer value which was returned from the stored procedure.
		/// </returns>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		///	Gets the count of affected records when the procedure was called. -1 by default.
		/// </summary>
		/// <returns>
		///	An integer representing the number of records affected by the procedure.
		/// </returns>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		/// <summary>
		/// For all non-null values in the class, creates a parameter for that non-null
		///	value. Sets the instance variable RecordsAffected to the number of
		///	records affected by the database operation.
		///
		/// <para>Each parameter set to null will use the value defined in the database schema.</para>
		/// </summary>
		/// <returns>
		/// This procedure set's 'PIn_EventName' as an 'input' parameter.
		/// </returns>
		public SqlString PIn_EventName
		{
			get { return _eventName; }
			// Assigning through the setter always marks the value as set, so a Null assigned here
			// goes to the database as an explicit NULL.
			set { _eventName = value; _eventNameSet = true; }
		}


        /// <summary>
        /// Executes this command object a single time against the database via a 
        /// <see cref='System.Data.SqlClient.SqlConnection'/> instance and yields the result as an <see cref='System.Data.SqlClient.SqlDataReader'/>.
        /// </summary>
        /// <returns>
        /// This command may call stored procedures which UPDATE, INSERT, or DELETE records; or use statements that
        /// `vary based on input parameters.
        /// 
        /// If the record count is required, get the value of the output parameter in the stored procedure or the RecordsAffected property and call
        /// the non-result yielding Execute method instead.
        /// 
        /// <para>If the command generates other result sets after the reader is closed, or the reader was closed and visible to this command
        /// is no longer valid.</para>
        /// </returns>
        public virtual SqlDataReader ExecuteReader()
        {
            // The caller owns the returned reader and must close it. Because of CloseConnection,
            // closing the reader also closes the connection opened here.
            SqlDataReader rdr = null;
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_GetSubscribersForEvent]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 255;
                // A value is passed when the caller assigned one, including Null, or when it is
                // non-null. If neither holds, Value stays unassigned and the procedure default is
                // used.
                if (_eventNameSet || !PIn_EventName.IsNull) 
                    prm.Value = PIn_EventName ;
				

                cn.Open();
                // The connection is deliberately left open here. On success only the reader,
                // through CloseConnection, closes it; the catch block closes it when a step fails.
                rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // The return value is read while the reader is still open. A missing value leaves
                // ReturnValue unchanged.
                if (returnValuePrm.Value != null && returnValuePrm.Value != System.DBNull.Value) 
                    _returnValue = (int)returnValuePrm.Value;

            }
            catch
            {
                if (rdr != null) rdr.Close();
                cn.Dispose();
                throw;
            }
            finally
            {
                // Disposing the command does not close the connection or the reader handed back to
                // the caller.
                cmd.Dispose();
            }

            return rdr;
        }

		/// <summary>
		/// Executes this command object a single time against the database via a 
		/// <see cref='System.Data.SqlClient.SqlConnection'/> instance and yields
		/// the results in a <see cref='System.Data.DataSet'/>.
		/// 
		/// This command may call stored procedures which UPDATE, INSERT, or DELETE records; or use statements that
		/// vary based on input parameters.
		/// 
		/// If the record count is required, get the value of the output parameter in the stored procedure or the RecordsAffected property and call
		/// the non-result yielding Execute method instead.
		/// 
		/// <para>Use ExecuteReader() if the command is called using dynamic SQL.</para>
		/// </summary>
		/// <returns>
		///	A <see cref='System.Data.DataSet'/> with one table called "Table" containing the rows of results.
		/// </returns>
		/// <seealso cref="ExecuteReader()"/>
		public virtual DataSet ExecuteDataSet()
		{
		    DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_GetSubscribersForEvent]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 255;
                if (_eventNameSet || !PIn_EventName.IsNull) 
                    prm.Value = PIn_EventName ;
				

                cn.Open();
                // Fill runs on the connection that was already opened, and the finally block
                // closes it.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill( ds );
				// The count is the row count of the first table. With no result set it is 0 rather
				// than -1.
				if( ds.Tables.Count > 0 ) 
				{
					_recordsAffected = ds.Tables[0].Rows.Count;
				}
				else 
				{
					_recordsAffected = 0;
				}
	 			
                if (returnValuePrm.Value != null && returnValuePrm.Value != System.DBNull.Value) 
                	_returnValue = (int)returnValuePrm.Value;
            }
            finally
            {
            	if(cn.State == System.Data.ConnectionState.Open) 
            	{
	                cn.Close();
            	}

                cn.Dispose();
            	cmd.Dispose();
            }

			return ds;
		}


		/// <summary>
		/// Executes this command object a single time against the database and fills
		/// the specified <see cref='System.Data.DataSet'/> instance.
		///
		/// This command may call stored procedures which UPDATE, INSERT, or DELETE records; or use statements that
		/// vary based on input parameters.
		/// 
		/// If the record count is required, get the value of the output parameter in the stored procedure or the RecordsAffected property.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both arguments are checked before any connection is created, so invalid input never
			// opens one.
			if(ds == null)
            {
				throw new ArgumentNullException(@"ds is null");
            }

			// An empty table name is rejected the same way as null.
			if(tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_GetSubscribersForEvent]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
				
                SqlParameter prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 255;
                if (_eventNameSet || !PIn_EventName.IsNull) 
					prm.Value = PIn_EventName ;
				

				cn.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				// Rows are loaded into the table named by tableName inside the caller's DataSet.
				dataAdapter.Fill( ds, tableName );
				if( ds.Tables.Contains( tableName ) ) 
				{
					// This counts rows in the table named by tableName in the caller's DataSet.
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				}
				else 
				{
					_recordsAffected = 0;
				}
	 			
                if (returnValuePrm.Value != null && returnValuePrm.Value != System.DBNull.Value) 
                	_returnValue = (int)returnValuePrm.Value;
			}
			finally
			{
            	if(cn.State == System.Data.ConnectionState.Open) 
            	{
	                cn.Close();
            	}

                cn.Dispose();
            	cmd.Dispose();
			}
        }

		public virtual proc_GetSubscribersForEventRowCollection Execute()
		{
		    proc_GetSubscribersForEventRowCollection rdrResults = new proc_GetSubscribersForEventRowCollection();
		    SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

		    try
		    {
		        cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_GetSubscribersForEvent]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter returnValuePrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValuePrm.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
                prm.Direction = ParameterDirection.Input;
                prm.Size = 255;
                if (_eventNameSet || !PIn_EventName.IsNull) 
                    prm.Value = PIn_EventName ;
				
                cn.Open();
		        // The rows are read with default behaviour, so this method still owns the
		        // connection and closes it in the outer finally.
		        SqlDataReader rdr = cmd.ExecuteReader();
		        try
		        {
		            while (rdr.Read())
		            {
		                proc_GetSubscribersForEventRow rd = new proc_GetSubscribersForEventRow(rdr);
		                rdrResults.Add( rd );
		            }
		        }
		        finally
		        {
                    // Close reader
                    if (!rdr.IsClosed) 
                    {
                        rdr.Close();
                        // The reader reports RecordsAffected only after it is closed. If the
                        // reader was already closed, the count is left as it was.
                        _recordsAffected = rdr.RecordsAffected;
                    }
                }

                // This is read after the reader closes, while the connection is still open.
                if (returnValuePrm.Value != null && returnValuePrm.Value != System.DBNull.Value) 
                    _returnValue = (int)returnValuePrm.Value;

            }
            finally
            {
            	if(cn.State == System.Data.ConnectionState.Open) 
            	{
	                cn.Close();
            	}

                cn.Dispose();
            	cmd.Dispose();
            }

            return rdrResults;
		}

        /// <summary>
		/// Creates a new <see cref="proc_GetSubscribersForEvent" /> instance and executes with a given ConnectionString, and
        /// all properties of the command set (passed as varargs)
        /// </summary>
        /// <returns>
        /// This command may call stored procedures which UPDATE, INSERT, or DELETE records; or use statements that
        /// vary based on input parameters.
        /// 
        /// If the record count is required, get the value of the output parameter in the stored procedure or the RecordsAffected property and call
        /// the non-result yielding Execute method instead.
        /// 
        /// <para>If the command generates other result sets after the reader is closed, or the reader was closed and visible to this command
        /// is no longer valid.</para>
        /// </returns>
        public static SqlDataReader ExecuteReader( string connectionString, 
                SqlString eventName ) 
		{
            // The object initializer goes through the setter, so eventName always counts as set. A
            // Null argument is sent as explicit NULL, not as the procedure default.
            var command = new proc_GetSubscribersForEvent
                            {
                                ConnectionString = connectionString,
                                PIn_EventName = eventName,
                            };

			return command.ExecuteReader();
		}

        /// <summary>
		/// Creates a new <see cref="proc_GetSubscribersForEvent" /> instance and executes with a given ConnectionString, and
        /// all properties of the command set (passed as varargs), yielding the result set in a DataSet instance.
        /// </summary>
        /// 
		/// <returns>
		///	A <see cref='System.Data.DataSet'/> with one table containing the rows of results.
		/// </returns>
		/// <seealso cref="ExecuteReader()"/>
		public static DataSet ExecuteDataSet( string connectionString, 
                SqlString eventName ) 
		{
            // As in the reader overload, a Null eventName is sent as explicit NULL.
            var command = new proc_GetSubscribersForEvent
                            {
                                ConnectionString = connectionString,
                                PIn_EventName = eventName,
                            };

		    return command.ExecuteDataSet();
		}

        /// <summary>
        /// Creates a new <see cref="proc_GetSubscribersForEvent" /> instance and executes with a given ConnectionString, and
        /// all properties of the command set, yielding the result rows.
        /// </summary>
        public static proc_GetSubscribersForEventRowCollection Execute( string connectionString, 
                SqlString eventName ) 
		{
            // As in the reader overload, a Null eventName is sent as explicit NULL.
            var command = new proc_GetSubscribersForEvent
                            {
                                ConnectionString = connectionString,
                                PIn_EventName = eventName,
                            };

		    return command.Execute();
		}
    }

}
