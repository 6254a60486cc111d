namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    /// Wraps the stored procedure [dbo].[usp_SelecttblServiceRegistration]. One instance holds one
    /// connection string and one identifier. ReturnValue and RecordsAffected keep the results of
    /// the most recent execution.
    /// </summary>
    public class usp_SelecttblServiceRegistration
    {
        protected int _returnValue;
        /// <summary>
        /// Records whether PIn_ServiceIdentifier was ever assigned. The flag stays true even if the
        /// caller later assigns SqlString.Null. That lets an explicit null be sent as a value
        /// rather than left as an unset parameter.
        /// </summary>
        protected bool _serviceIdentifierSet;

        /// <summary>
        /// Initializes a new instance of the 'usp_SelecttblServiceRegistration' class.
        /// </summary>
        public usp_SelecttblServiceRegistration()
            : this(ConnectionUtilty.GetConnectionString()) { }

        #region Variables
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until ExecuteDataSet, FillDataSet or Execute runs. ExecuteReader never changes
        /// it.
        /// </summary>
        protected int _recordsAffected = (-1);

        protected System.Data.SqlTypes.SqlString _serviceIdentifier = System.Data.SqlTypes.SqlString.Null;
        #endregion

        /// <summary>
        /// Initializes a new instance of the 'usp_SelecttblServiceRegistration' class with the specified connection string.
        /// </summary>
        public usp_SelecttblServiceRegistration(string connectionString)
        {
            // The parameterless constructor comes through here with
            // ConnectionUtilty.GetConnectionString(). The static helpers then overwrite this value
            // with their own argument.
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Gets or sets the ConnectionString of the Command Object.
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
        /// Gets the ReturnValue of the Command Object.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// Gets the number of rows affected.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }

        #region Input

        public System.Data.SqlTypes.SqlString PIn_ServiceIdentifier
        {
            get
            {
                return _serviceIdentifier;
            }
            set
            {
                _serviceIdentifier = value;
                // Setting the property, even to SqlString.Null, always marks the identifier as
                // supplied.
                _serviceIdentifierSet = true;
            }
        }

        #endregion

        /// <summary>
        /// Executes the command object and returns the results in a SqlDataReader.
        /// </summary>
        /// <returns>Returns a SqlDataReader object.</returns>
        public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
        {
            // The caller owns the returned reader and must close it.
            System.Data.SqlClient.SqlDataReader __rValue = null;
            var sqlCommand = new System.Data.SqlClient.SqlCommand();
            // Once a reader is returned, this connection is not disposed here, because the reader
            // still needs it. It closes when the reader is closed, through CommandBehavior.CloseConnection.
            var sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionString);

            try
            {
                // Initialize the SqlCommand.
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandText = "[dbo].[usp_SelecttblServiceRegistration]";
                sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // Set the return value parameter.
                var parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                var parameterPIn_ServiceIdentifier = sqlCommand.Parameters.Add("@ServiceIdentifier", System.Data.SqlDbType.NVarChar);
                parameterPIn_ServiceIdentifier.Direction = System.Data.ParameterDirection.Input;
                // ADO.NET truncates input strings longer than Size, so only the first 255
                // characters of a longer identifier reach the procedure.
                parameterPIn_ServiceIdentifier.Size = 255;
                // When the identifier was never assigned and is null, Value stays null. ADO.NET
                // then omits the parameter, so the procedure's own default applies. An explicitly
                // assigned SqlString.Null is sent as a database null instead.
                if (_serviceIdentifierSet || PIn_ServiceIdentifier.IsNull == false)
                {
                    parameterPIn_ServiceIdentifier.Value = PIn_ServiceIdentifier;
                }

                sqlConnection.Open();
                // Because of CloseConnection, closing the reader also closes the connection.
                // Disposing the command in the finally block leaves the reader open.
                __rValue = sqlCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                // Set the output parameters.
                if (parameterRETURN_VALUE.Value != null && !(System.Convert.IsDBNull(parameterRETURN_VALUE.Value)))
                {
                    _returnValue = (int)parameterRETURN_VALUE.Value;
                }
            }
            finally
            {
                if (__rValue == null)
                {
                    sqlConnection.Dispose();
                }
                sqlCommand.Dispose();
            }

            return __rValue;
        }

        /// <summary>
        /// Executes the command object and returns the results in a newly created Dataset.
        /// </summary>
        /// <returns>Returns a Dataset object filled with the results retrieved from the data source.</returns>
        public virtual System.Data.DataSet ExecuteDataSet()
        {
            System.Data.DataSet __DataSet = new System.Data.DataSet();
            var sqlCommand = new System.Data.SqlClient.SqlCommand();
            var sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionString);

            try
            {
                // Initialize the SqlCommand.
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandText = "[dbo].[usp_SelecttblServiceRegistration]";
                sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // Set the return value parameter.
                var parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                var parameterPIn_ServiceIdentifier = sqlCommand.Parameters.Add("@ServiceIdentifier", System.Data.SqlDbType.NVarChar);
                parameterPIn_ServiceIdentifier.Direction = System.Data.ParameterDirection.Input;
                parameterPIn_ServiceIdentifier.Size = 255;
                if (_serviceIdentifierSet || PIn_ServiceIdentifier.IsNull == false)
                {
                    parameterPIn_ServiceIdentifier.Value = PIn_ServiceIdentifier;
                }

                sqlConnection.Open();
                var adapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand);
                // The adapter opens and closes the connection itself only when it is closed. Here
                // it is already open, so the finally block below closes it.
                adapter.Fill(__DataSet);
                // Only the first result table is counted. Row counts of any further result sets
                // are ignored. When the procedure returns no result set, the count is 0.
                if (__DataSet.Tables.Count > 0)
                {
                    _recordsAffected = __DataSet.Tables[0].Rows.Count;
                }
                else
                {
                    _recordsAffected = 0;
                }

                // Set the output parameters.
                if (parameterRETURN_VALUE.Value != null && !(System.Convert.IsDBNull(parameterRETURN_VALUE.Value)))
                {
                    _returnValue = (int)parameterRETURN_VALUE.Value;
                }
            }
            finally
            {
                // This runs on both success and failure, so the connection is released even if
                // Fill throws.
                if (sqlConnection.State == System.Data.ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
                sqlCommand.Dispose();
            }

            return __DataSet;
        }

        /// <summary>
        /// Fills the provided Dataset with the results of the command object retrieved from the data source.
        /// </summary>
        /// <param name="ds">The Dataset or object that derives from Dataset that will be filled with the results of the command object.</param>
        /// <param name="tableName">The Tablename used by the Dataset's Fill method.</param>
        public virtual void FillDataSet(System.Data.DataSet ds, string tableName)
        {
            // Both arguments are checked before any connection is created, so invalid arguments
            // never reach the database.
            if ((ds == null))
            {
                throw new System.ArgumentNullException("ds is null");
            }
            // An empty name is rejected as well as null, because Fill needs a name to map the
            // first result table into ds.
            if (tableName == null || tableName.Length == 0)
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }

            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionString);

            try
            {
                // Initialize the SqlCommand.
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandText = "[dbo].[usp_SelecttblServiceRegistration]";
                sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // Set the return value parameter.
                System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                System.Data.SqlClient.SqlParameter parameterPIn_ServiceIdentifier = sqlCommand.Parameters.Add("@ServiceIdentifier", System.Data.SqlDbType.NVarChar);
                parameterPIn_ServiceIdentifier.Direction = System.Data.ParameterDirection.Input;
                parameterPIn_ServiceIdentifier.Size = 255;
                if (_serviceIdentifierSet || PIn_ServiceIdentifier.IsNull == false)
                {
                    parameterPIn_ServiceIdentifier.Value = PIn_ServiceIdentifier;
                }

                sqlConnection.Open();
                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand);
                int rowsBefore = ds.Tables.Contains(tableName) ? ds.Tables[tableName].Rows.Count : 0;
                adapter.Fill(ds, tableName);

                // This counts the rows added to the table named by tableName. Rows already present
                // in that table before the call are not counted.
                if (ds.Tables.Contains(tableName))
                {
                    _recordsAffected = ds.Tables[tableName].Rows.Count - rowsBefore;
                }
                else
                {
                    _recordsAffected = 0;
                }

                // Set the output parameters.
                if (parameterRETURN_VALUE.Value != null && !(System.Convert.IsDBNull(parameterRETURN_VALUE.Value)))
                {
                    _returnValue = (int)parameterRETURN_VALUE.Value;
                }
            }
            finally
            {
                if (sqlConnection.State == System.Data.ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
                sqlCommand.Dispose();
            }
        }

        /// <summary>
        /// Executes the command object and returns the results in a jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServiceRegistrationRowCollection object.
        /// </summary>
        /// <returns> Returns a jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServiceRegistrationRowCollection object.</returns>
		public virtual usp_SelecttblServiceRegistrationRowCollection Execute()
        {
            usp_SelecttblServiceRegistrationRowCollection __rValue = new usp_SelecttblServiceRegistrationRowCollection();
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionString);

            try
            {
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandText = "[dbo].[usp_SelecttblServiceRegistration]";
                sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                // Set the return value parameter.
                System.Data.SqlClient.SqlParameter parameterRETURN_VALUE = sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;

                System.Data.SqlClient.SqlParameter parameterPIn_ServiceIdentifier = sqlCommand.Parameters.Add("@ServiceIdentifier", System.Data.SqlDbType.NVarChar);
                parameterPIn_ServiceIdentifier.Direction = System.Data.ParameterDirection.Input;
                parameterPIn_ServiceIdentifier.Size = 255;
                if (_serviceIdentifierSet || PIn_ServiceIdentifier.IsNull == false)
                {
                    parameterPIn_ServiceIdentifier.Value = PIn_ServiceIdentifier;
                }

                sqlConnection.Open();
                // No CommandBehavior is given here, so the connection stays open after the reader
                // closes. The outer finally block closes it.
                System.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        // Each row object is built from the reader positioned on the current
                        // record, before the next Read advances it.
                        usp_SelecttblServiceRegistrationRow record = new usp_SelecttblServiceRegistrationRow(reader);
                        __rValue.Add(record);
                    }
                }
                finally
                {
                    // The reader is closed before the return value is read. It is closed in a
                    // finally block, so it is closed even if building a row throws.
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                        // This takes the reader's RecordsAffected, which is not the number of rows
                        // added to the collection. Use the collection's count for that.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }

                // Set the output parameters.
                if (parameterRETURN_VALUE.Value != null && !(System.Convert.IsDBNull(parameterRETURN_VALUE.Value)))
                {
                    _returnValue = (int)parameterRETURN_VALUE.Value;
                }
            }
            finally
            {
                if (sqlConnection.State == System.Data.ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
                sqlCommand.Dispose();
            }

            return __rValue;
        }

        /// <summary>
        /// Executes the command object without an open SqlConnection and returns the results in a SqlDataReader.
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <returns>Returns a SqlDataReader object.</returns>
        public static System.Data.SqlClient.SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlString serviceIdentifier)
        {
            // These helpers always assign the identifier, so a null argument is always sent as a
            // database null, never left to the procedure's default.
            usp_SelecttblServiceRegistration cmd = new usp_SelecttblServiceRegistration();
            cmd.ConnectionString = connectionString;

            // Assigning here sets _serviceIdentifierSet, which changes how a null identifier is
            // passed.
            cmd.PIn_ServiceIdentifier = serviceIdentifier;

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Executes the command object and returns the results in a newly created Dataset without an open connection.
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <returns>Returns a Dataset object filled with the results of the command.</returns>
        public static System.Data.DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlString serviceIdentifier)
        {
            // This creates a one-off instance. Its ReturnValue and RecordsAffected are discarded,
            // so callers who need them must use an instance method.
            usp_SelecttblServiceRegistration cmd = new usp_SelecttblServiceRegistration();
            cmd.ConnectionString = connectionString;

            cmd.PIn_ServiceIdentifier = serviceIdentifier;

            return cmd.ExecuteDataSet();
        }

        /// <summary>
        /// Executes the command object without an open connection and returns the results in a jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServiceRegistrationRowCollection object.
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <returns>Returns a collection of rows retrieved from the data source.</returns>
        public static usp_SelecttblServiceRegistrationRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlString serviceIdentifier)
        {
            // This creates a one-off instance, and only the row collection is returned to the
            // caller.
            usp_SelecttblServiceRegistration cmd = new usp_SelecttblServiceRegistration();
            cmd.ConnectionString = connectionString;

            cmd.PIn_ServiceIdentifier = serviceIdentifier;

            return cmd.Execute();
        }
    }
}
