namespace jaltaRen.DataAccess.Commands.Communications
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;	
	using System.Text;

	/// <summary>
	/// Represents a single row returned by the usp_SelecttblServices_Queueing stored procedure.
	/// </summary>
	[Serializable]
	public class usp_SelecttblServices_QueueingRow
	{
		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlGuid _identifier = SqlGuid.Null;
		
		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlString _queueID = SqlString.Null;
		
		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlString _requestData = SqlString.Null;
		
		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlString _responseData = SqlString.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlDateTime _createdTimeStamp = SqlDateTime.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlDateTime _lastUpdatedTimeStamp = SqlDateTime.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlByte _priority = SqlByte.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlByte _customStatus = SqlByte.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlBoolean _markedForDeletion = SqlBoolean.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlInt64 _tTL = SqlInt64.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlByte _itemStatus = SqlByte.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlDateTime _executionTime = SqlDateTime.Null;

		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected SqlString _user = SqlString.Null;
		
		/// <summary>
		/// Every field starts as SqlXxx.Null, so an empty row reports IsNull for every column.
		/// </summary>
		public usp_SelecttblServices_QueueingRow()
		{
			// no-op
		}
		
		/// <summary>
		/// Copies the current row of a reader that has already been advanced with Read. The reader
		/// stays positioned on that row.
		/// </summary>
		public usp_SelecttblServices_QueueingRow(SqlDataReader reader)
		{
			this.LoadFromReader(reader);
		}
		
		/// <summary>
		/// Columns are read by ordinal 0 to 12, so the procedure's select list must keep this
		/// order. A DBNull column, or a null or closed reader, leaves the field at its SqlXxx.Null
		/// default.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{			
                  
				// Identifier
				if (!reader.IsDBNull(0))
                     _identifier = reader.GetGuid(0);
                                  
                 
				// QueueID
				if (!reader.IsDBNull(1))
                     _queueID = reader.GetString(1);
                                  
                 
				// RequestData
				if (!reader.IsDBNull(2))
                     _requestData = reader.GetString(2);
                                  
                 
				// ResponseData
				if (!reader.IsDBNull(3))
                     _responseData = reader.GetString(3);
                                  
                 
				// CreatedTimeStamp
				if (!reader.IsDBNull(4))
                     _createdTimeStamp = reader.GetFieldType(4) == typeof(DateTimeOffset) ? reader.GetDateTimeOffset(4).UtcDateTime : reader.GetDateTime(4);
                                  
                 
				// LastUpdatedTimeStamp
				if (!reader.IsDBNull(5))
                     _lastUpdatedTimeStamp = reader.GetFieldType(5) == typeof(DateTimeOffset) ? reader.GetDateTimeOffset(5).UtcDateTime : reader.GetDateTime(5);
                                  
                 
				// Priority
				if (!reader.IsDBNull(6))
                     _priority = reader.GetByte(6);
                                  
                 
				// CustomStatus
				if (!reader.IsDBNull(7))
                     _customStatus = reader.GetByte(7);
                                  
                 
				// MarkedForDeletion
				if (!reader.IsDBNull(8))
                     _markedForDeletion = reader.GetBoolean(8);
                                  
                 
				// TTL
				if (!reader.IsDBNull(9))
                     _tTL = reader.GetInt64(9);
                                  
                 
				// ItemStatus
				if (!reader.IsDBNull(10))
                     _itemStatus = reader.GetByte(10);
                                  
                 
				// ExecutionTime
				if (!reader.IsDBNull(11))
                     _executionTime = reader.GetFieldType(11) == typeof(DateTimeOffset) ? reader.GetDateTimeOffset(11).UtcDateTime : reader.GetDateTime(11);
                                  
                 
				// User
				if (!reader.IsDBNull(12))
                     _user = reader.GetString(12);
                              
			}
		}


		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[Identifier] (data type of [dbo].[tblServices_Queueing].[Identifier] is uniqueidentifier)		/// </summary>
		public SqlGuid Identifier
		{
			get { return this._identifier; }
			set { this._identifier = value; }
		}
		
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[QueueID] (data type of [dbo].[tblServices_Queueing].[QueueID] is nvarchar(256))		/// </summary>
		public SqlString QueueID
		{
			get { return this._queueID; }
			set { this._queueID = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[RequestData] (data type of [dbo].[tblServices_Queueing].[RequestData] is nvarchar(4000))		/// </summary>
		public SqlString RequestData
		{
			get { return this._requestData; }
			set { this._requestData = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[ResponseData] (data type of [dbo].[tblServices_Queueing].[ResponseData] is nvarchar(4000))		/// </summary>
		public SqlString ResponseData
		{
			get { return this._responseData; }
			set { this._responseData = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[CreatedTimeStamp] (data type of [dbo].[tblServices_Queueing].[CreatedTimeStamp] is datetimeoffset)		/// </summary>
		public SqlDateTime CreatedTimeStamp
		{
			get { return this._createdTimeStamp; }
			set { this._createdTimeStamp = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[LastUpdatedTimeStamp] (data type of [dbo].[tblServices_Queueing].[LastUpdatedTimeStamp] is datetimeoffset)		/// </summary>
		public SqlDateTime LastUpdatedTimeStamp
		{
			get { return this._lastUpdatedTimeStamp; }
			set { this._lastUpdatedTimeStamp = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[Priority] (data type of [dbo].[tblServices_Queueing].[Priority] is tinyint)		/// </summary>
		public SqlByte Priority
		{
			get { return this._priority; }
			set { this._priority = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[CustomStatus] (data type of [dbo].[tblServices_Queueing].[CustomStatus] is tinyint)		/// </summary>
		public SqlByte CustomStatus
		{
			get { return this._customStatus; }
			set { this._customStatus = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[MarkedForDeletion] (data type of [dbo].[tblServices_Queueing].[MarkedForDeletion] is bit)		/// </summary>
		public SqlBoolean MarkedForDeletion
		{
			get { return this._markedForDeletion; }
			set { this._markedForDeletion = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[TTL] (data type of [dbo].[tblServices_Queueing].[TTL] is bigint)		/// </summary>
		public SqlInt64 TTL
		{
			get { return this._tTL; }
			set { this._tTL = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[ItemStatus] (data type of [dbo].[tblServices_Queueing].[ItemStatus] is tinyint)		/// </summary>
		public SqlByte ItemStatus
		{
			get { return this._itemStatus; }
			set { this._itemStatus = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[ExecutionTime] (data type of [dbo].[tblServices_Queueing].[ExecutionTime] is datetimeoffset)		/// </summary>
		public SqlDateTime ExecutionTime
		{
			get { return this._executionTime; }
			set { this._executionTime = value; }
		}
		
		/// <summary>
		/// Maps to [dbo].[tblServices_Queueing].[User] (data type of [dbo].[tblServices_Queueing].[User] is nvarchar(256))		/// </summary>
		public SqlString User
		{
			get { return this._user; }
			set { this._user = value; }
		}					
	}
	
	/// <summary>
	/// Executes the usp_SelecttblServices_Queueing stored procedure
	/// </summary>
	public class usp_SelecttblServices_Queueing
	{
		/// <summary>
		/// Reads the shared connection string once per instance. The static helpers call this
		/// constructor and then overwrite ConnectionString.
		/// </summary>
		public usp_SelecttblServices_Queueing() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		/// <summary>
		/// Backing store for the ConnectionString property.
		/// </summary>
		protected string _connectionString = string.Empty;
		
		/// <summary>
		/// Maps to the return value of the stored procedure
		/// </summary>
		protected int _returnValue;
		
		/// <summary>
		/// Storage for the number of records affected by the last execution of this command.
		/// </summary> 
		protected int _recordsAffected = -1;

        /// <summary>
        /// Backing store for the @Identifier stored procedure parameter
        /// </summary>
        protected SqlGuid _identifier = SqlGuid.Null;

        /// <summary>
        /// Flag indicates whether the @Identifier parameter was specifically set
        /// </summary>
        protected bool _identifierSet;
		
		/// <param name="connectionString">The connection string to use when creating the SqlConnection object</param>
		public usp_SelecttblServices_Queueing(string connectionString)
		{
			this.ConnectionString = connectionString;
		}
		
		/// <summary>
		/// Gets or sets the ConnectionString
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return this._connectionString;
			}
			set
			{
				this._connectionString = value;	
			}
		}		
		
		/// <summary>
		/// The return value column of this stored procedure
		/// </summary>
		public int ReturnValue
		{
			get { return this._returnValue; }
		}
		
		/// <summary>
		/// Number of records affected by the last execution of this command.
		/// </summary>
		public int RecordsAffected
		{
			get { return this._recordsAffected; }
		}
		
/// <summary>
/// Maps to SqlParameter "@Identifier" Generated from a column which is primary key of table tblServices_Queueing (input).
/// </summary>
public SqlGuid PIn_Identifier
{
	get { return this._identifier; }
	// Assigning any value, including SqlGuid.Null, marks the parameter as set. The value is then
	// sent explicitly instead of falling back to the procedure default.
	set
	{
		this._identifier = value;
		this._identifierSet = true;
	}
}




		
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				// The procedure runs with a single @Identifier argument, so the four execute
				// methods must keep the same name and parameter setup.
				cmd.CommandText = "[dbo].[usp_SelecttblServices_Queueing]";
				cmd.CommandType = CommandType.StoredProcedure;				

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retValParam.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramIdentifier = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
                paramIdentifier.Direction = ParameterDirection.Input;
				// A parameter whose Value is left unset is sent to the procedure as DEFAULT, so
				// the procedure's own default for @Identifier applies. Once PIn_Identifier has
				// been assigned, even SqlGuid.Null is sent, and it goes as an explicit NULL.
				if (this._identifierSet || !this.PIn_Identifier.IsNull)
                    paramIdentifier.Value = this.PIn_Identifier;
                conn.Open();

				// CloseConnection hands ownership of the connection to the returned reader.
				// Closing or disposing the reader is what closes the connection, so the caller
				// must always do one of them. Disposing the command below does not close the
				// reader.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				
				// SqlClient fills the return value only after the reader is closed. Here the
				// reader is still open, so ReturnValue keeps whatever it held before unless the
				// provider already set the parameter.
				if(retValParam.Value != null && retValParam.Value != System.DBNull.Value)
					this._returnValue = (System.Int32)retValParam.Value;
				
			}
			finally
			{
				if(reader == null)
					conn.Dispose();
				cmd.Dispose();
			}
			
			return reader;
		}
		
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblServices_Queueing]";
				cmd.CommandType = CommandType.StoredProcedure;				

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retValParam.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramIdentifier = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
                paramIdentifier.Direction = ParameterDirection.Input;
				if (this._identifierSet || !this.PIn_Identifier.IsNull)
                    paramIdentifier.Value = this.PIn_Identifier;
                conn.Open();

				// RecordsAffected here holds the number of rows in the first result table, not a
				// count from the server.
				new SqlDataAdapter(cmd).Fill(ds);
				if(ds.Tables.Count > 0)
					this._recordsAffected = ds.Tables[0].Rows.Count;
				else
					_recordsAffected = 0;
				
				if(retValParam.Value != null && retValParam.Value != System.DBNull.Value)
					this._returnValue = (System.Int32)retValParam.Value;
				
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
					conn.Close();
					
				conn.Dispose();
				cmd.Dispose();
			}
			
			return ds;
		}
		
		/// <summary>
		/// Appends or merges the procedure's rows into ds under tableName. Throws
		/// ArgumentNullException for a null ds or an empty or null tableName before any connection
		/// is made.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// make sure the dataset isn't null
			if(ds == null)
				throw new ArgumentNullException("ds is null");

			// make sure the table name is specified
			if(tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblServices_Queueing]";
				cmd.CommandType = CommandType.StoredProcedure;				
				
				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retValParam.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramIdentifier = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
                paramIdentifier.Direction = ParameterDirection.Input;
				if (this._identifierSet || !this.PIn_Identifier.IsNull)
                    paramIdentifier.Value = this.PIn_Identifier;
                conn.Open();

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// An adapter given an already open connection leaves it open, so the finally block
				// must close it.
				da.Fill(ds, tableName);
				// This counts the rows of the table filled under tableName.
				if(ds.Tables.Contains(tableName))
					this._recordsAffected = ds.Tables[tableName].Rows.Count;
				else
					_recordsAffected = 0;
				
				
				if(retValParam.Value != null && retValParam.Value != System.DBNull.Value)
					this._returnValue = (System.Int32)retValParam.Value;
				
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
					conn.Close();

				conn.Dispose();
				cmd.Dispose();
			}
		}
		
		public virtual usp_SelecttblServices_QueueingRowCollection Execute()
		{
            
            usp_SelecttblServices_QueueingRowCollection coll = new usp_SelecttblServices_QueueingRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblServices_Queueing]";
				cmd.CommandType = CommandType.StoredProcedure;				

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retValParam.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramIdentifier = cmd.Parameters.Add("@Identifier", SqlDbType.UniqueIdentifier);
                paramIdentifier.Direction = ParameterDirection.Input;
				if (this._identifierSet || !this.PIn_Identifier.IsNull)
                    paramIdentifier.Value = this.PIn_Identifier;
                conn.Open();

				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					// Each row object copies its values at once, so the collection stays valid
					// after the reader and connection are closed.
					while(reader.Read())
					{
						usp_SelecttblServices_QueueingRow row = new usp_SelecttblServices_QueueingRow(reader);
						coll.Add(row);
					}
				}
				finally
				{
					// Closing the reader must come before reading RecordsAffected and the return
					// value.
					if(!reader.IsClosed)
					{
						reader.Close();
						// RecordsAffected becomes available once the reader is closed. For a
						// procedure that only selects, SqlClient reports -1, so the row count is
						// coll.Count.
						this._recordsAffected = reader.RecordsAffected;
					}
				}
				
				// This runs after the reader has closed, so the return value is populated by this
				// point.
				if(retValParam.Value != null && retValParam.Value != System.DBNull.Value)
					this._returnValue = (System.Int32)retValParam.Value;
				
			}
			finally
			{
				// Close is guarded because Open may have failed, leaving the connection closed.
				if(conn.State == ConnectionState.Open)
					conn.Close();
					
				conn.Dispose();
				cmd.Dispose();
			}

			return coll;
		}

        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid identifier)
        {
			// The parameterless constructor still calls ConnectionUtilty.GetConnectionString
			// before connectionString replaces it.
			usp_SelecttblServices_Queueing cmd = new usp_SelecttblServices_Queueing();
			cmd.ConnectionString = connectionString;
            // Setting the identifier here always sends it. A SqlGuid.Null argument passes NULL
            // instead of the procedure default.
            cmd.PIn_Identifier = identifier;
			// The caller owns the returned reader, and with it the open connection.
			return cmd.ExecuteReader();
        }

        public static DataSet ExecuteDataSet(string connectionString, SqlGuid identifier)
        {
			usp_SelecttblServices_Queueing cmd = new usp_SelecttblServices_Queueing();
			cmd.ConnectionString = connectionString;
            cmd.PIn_Identifier = identifier;
			return cmd.ExecuteDataSet();
        }

        public static usp_SelecttblServices_QueueingRowCollection Execute(string connectionString, SqlGuid identifier)
        {
			usp_SelecttblServices_Queueing cmd = new usp_SelecttblServices_Queueing();
			cmd.ConnectionString = connectionString;
            cmd.PIn_Identifier = identifier;
			return cmd.Execute();
        }
	}
}
