using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Data.SqlTypes;
using jaltaRen.DataAccess.Commands.Communications;

namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// This class is used to work with the stored procedure <i>usp_SelecttblSubscriptions</i>.
	///  It allows the user to set all input parameters, execute the stored 
    /// procedure, and obtain any return data that's provided.
	/// </summary>
	public  class usp_SelecttblSubscriptions 
	{
        #region Constructors
        
        /// <summary>
		/// Creates a new instance of the <see cref="usp_SelecttblSubscriptions"/> class.
		/// </summary>
		public usp_SelecttblSubscriptions()   : this(ConnectionUtilty.GetConnectionString())
		{
		}

        /// <summary>
		/// Creates a new instance of the <see cref="usp_SelecttblSubscriptions"/> class.
		/// </summary>
		public usp_SelecttblSubscriptions( string connectionString )
		{
            // Stored as given; nothing is checked until a method opens the connection.
            ConnectionString = connectionString;
		}

        #endregion

        #region Public Properties

        /// <summary>
		/// the ConnectionString used for creating the SqlConnection
		/// </summary>
        protected string _connectionString = string.Empty;
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

		/// <summary>
		/// Gets the <i>RETURN_VALUE</i> of the stored procedure.
		/// </summary>
		/// <value>
		/// By default, if no return value is set within the stored 
		/// procedure, 0 will be returned.
		/// </value>
		protected int _returnValue;
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		/// <summary>
		/// Gets the number of records affected by the execution of the stored procedure.
		/// </summary>
		/// <value>
		/// For SELECT statements, this value is always -1.  For all other 
		/// actions, if used with a SqlDataAdapter's Update method, this
		/// property represents the total number of rows affected when 
		/// executing a batch statement.
		/// If SET NOCOUNT is ON, no count is returned.
		/// </value>
        protected int _recordsAffected = -1;
        public int RecordsAffected
		{
			get
			{
                return _recordsAffected;
			}
		}



    
		/// <summary>
        /// 'SubscriptionID'<br/>
		/// Column Name              : SubscriptionID<br/>
		/// Data Type                : nvarchar<br/>
		/// Length                   : 200<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlString _subscriptionID = SqlString.Null;
        /// <summary>
        /// Records whether the caller assigned the value at all, so an explicit SqlString.Null can
        /// be told apart from "never assigned".
        /// </summary>
        protected bool _subscriptionIDSet;
        /// <summary>
        /// 'SubscriptionID'<br/>
        /// Column Name              : SubscriptionID<br/>
        /// Data Type                : nvarchar<br/>
        /// Length                   : 200<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlString PIn_SubscriptionID
		{
			get
			{
				return _subscriptionID;
			}
			set
			{
                _subscriptionID = value;
                _subscriptionIDSet = true;
			}
		}

    
		/// <summary>
        /// 'EndTo'<br/>
		/// Column Name              : EndTo<br/>
		/// Data Type                : nvarchar<br/>
		/// Length                   : 200<br/>
		/// Nullable                 : False<br/>
		/// </summary>
		protected SqlString _endTo = SqlString.Null;
        protected bool _endToSet;
        /// <summary>
        /// 'EndTo'<br/>
        /// Column Name              : EndTo<br/>
        /// Data Type                : nvarchar<br/>
        /// Length                   : 200<br/>
        /// Nullable                 : False<br/>
        /// </summary>
        public SqlString PIn_EndTo
		{
			get
			{
				return _endTo;
			}
			set
			{
                _endTo = value;
                _endToSet = true;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Executes the procedure and returns a 
		/// SqlDataReader object (and a return value if applicable).
		/// </summary>
		/// <p><bf>This method will leave the connection to the 
        /// database open for use by the SqlDataReader.  Therefore you MUST
        /// call Close() on the SqlDataReader when you are finished in order
        /// to close the connection and avoid resource problems.</bf></p>
		/// <returns>An open <see cref="SqlDataReader"/> object.
		/// The underlying SqlConnection will be closed when the .Close()
		/// method is called on the SqlDataReader object.</returns>
		public virtual SqlDataReader ExecuteReader()
		{
			// Stays null if anything before ExecuteReader throws, in which case the exception
			// propagates and nothing is returned.
			SqlDataReader dr = null;

			SqlCommand cmd = new SqlCommand();
			// On success the connection is deliberately not disposed in this method. The returned
			// reader owns it through CommandBehavior.CloseConnection.
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter spReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spSubscriptionID = cmd.Parameters.Add("@SubscriptionID", SqlDbType.NVarChar);
				spSubscriptionID.Direction = ParameterDirection.Input;
				// Matches the nvarchar(200) column; longer values are truncated or rejected by
				// SqlClient rather than sent whole.
				spSubscriptionID.Size = 200;
                // The value is attached only when the caller assigned it or it is non-null.
                // Otherwise Value stays null, and SqlClient then omits the parameter so the
                // procedure's own default applies. Assigning SqlString.Null sends a database NULL
                // instead.
                if (_subscriptionIDSet || !PIn_SubscriptionID.IsNull)
                {
            		spSubscriptionID.Value = PIn_SubscriptionID;
                }
                SqlParameter spEndTo = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				spEndTo.Direction = ParameterDirection.Input;
				spEndTo.Size = 200;
                if (_endToSet || !PIn_EndTo.IsNull)
                {
            		spEndTo.Value = PIn_EndTo;
                }

				conn.Open();

				//Send CommandBehavior.CloseConnection so that
				//users do not have to explicitly close the 
				//underlying connection when working with the
				//returned SqlDataReader object.
				dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                
                // ReturnValue keeps its previous value (0 on a fresh instance) when the parameter
                // comes back null or DBNull.
                if (spReturnValue.Value != null && spReturnValue.Value != System.DBNull.Value) {
				    _returnValue = (int)spReturnValue.Value;
                }
			}
			catch
			{
				conn.Dispose();
				throw;
			}
			finally
			{
				// Disposing the command leaves the connection open, so the returned reader can
				// still be read.
				cmd.Dispose();
			}

			return dr;
		}

		/// <summary>
		/// Executes the procedure and returns a 
		/// <see cref="DataSet"/> object (and a return value if applicable).
		/// </summary>
		/// <returns>A new <see cref="DataSet"/> object.</returns>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter spReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spSubscriptionID = cmd.Parameters.Add("@SubscriptionID", SqlDbType.NVarChar);
				spSubscriptionID.Direction = ParameterDirection.Input;
				spSubscriptionID.Size = 200;
                if (_subscriptionIDSet || !PIn_SubscriptionID.IsNull)
                {
            		spSubscriptionID.Value = PIn_SubscriptionID;
                }
                SqlParameter spEndTo = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				spEndTo.Direction = ParameterDirection.Input;
				spEndTo.Size = 200;
                if (_endToSet || !PIn_EndTo.IsNull)
                {
            		spEndTo.Value = PIn_EndTo;
                }

				conn.Open();

				// Fill uses the connection already opened above, so the adapter leaves it open and
				// the finally block closes it.
				SqlDataAdapter da = new SqlDataAdapter(cmd);

				da.Fill(ds);
                // Here RecordsAffected holds the row count of the first result table, not a
                // server-reported count. A result with no table gives 0.
                if (ds.Tables.Count > 0)
                {
                    _recordsAffected = ds.Tables[0].Rows.Count;
                }
                else
                {
                    _recordsAffected = 0;
                }

                if (spReturnValue.Value != null && spReturnValue.Value != System.DBNull.Value) {
				    _returnValue = (int)spReturnValue.Value;
                }
			}
			finally
			{
				// Runs on success and on failure, so the connection is always released before the
				// method returns or throws.
				if ( conn.State == ConnectionState.Open )
					conn.Close();
				
				conn.Dispose();

				cmd.Dispose();
			}
			return ds;
		}

		/// <summary>
		/// Executes the procedure using an existing DataSet object.
		/// </summary>
		/// <param name="ds">An existing <see cref="DataSet"/> object.</param>
		/// <param name="tableName">The <see cref="DataTable"/> name to use for the fill operation.</param>
		/// <exception cref="ArgumentNullException">If a null <see cref="DataSet"/> is specified.</exception>
		/// <exception cref="ArgumentNullException">If a null or invalid table name is specified.</exception>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both checks throw ArgumentNullException, including for an empty table name, before
			// any connection is created.
			if ( ds == null )
				throw new System.ArgumentNullException("ds is null");

			if ( tableName == null || tableName.Length == 0 )
				throw new System.ArgumentNullException("tableName is null or not specified");

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter spReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spSubscriptionID = cmd.Parameters.Add("@SubscriptionID", SqlDbType.NVarChar);
				spSubscriptionID.Direction = ParameterDirection.Input;
				spSubscriptionID.Size = 200;
                if (_subscriptionIDSet || !PIn_SubscriptionID.IsNull)
                {
            		spSubscriptionID.Value = PIn_SubscriptionID;
                }
                SqlParameter spEndTo = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				spEndTo.Direction = ParameterDirection.Input;
				spEndTo.Size = 200;
                if (_endToSet || !PIn_EndTo.IsNull)
                {
            		spEndTo.Value = PIn_EndTo;
                }

				conn.Open();

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				
				// Rows go into the named table, which is created in the caller's set if it is
				// absent.
				da.Fill(ds, tableName);

                // Counts rows of the named table, whatever other tables precede it in the set.
                if (ds.Tables.Contains(tableName))
                {
                    _recordsAffected = ds.Tables[tableName].Rows.Count;
                }
                else
                {
                    _recordsAffected = 0;
                }

                if (spReturnValue.Value != null && spReturnValue.Value != System.DBNull.Value) {
				    _returnValue = (int)spReturnValue.Value;
                }
			}
			finally
			{
				if ( conn.State == ConnectionState.Open )
					conn.Close();
				
				conn.Dispose();

				cmd.Dispose();
			}
		}
		
		/// <summary>
		/// Executes the procedure and returns the results in a 
		/// typed collection (and a return value if applicable).
		/// </summary>
		/// <returns>A new <see cref="usp_SelecttblSubscriptionsRowCollection"/> object containing the results.</returns>
		public virtual usp_SelecttblSubscriptionsRowCollection Execute()
		{
			usp_SelecttblSubscriptionsRowCollection coll = new usp_SelecttblSubscriptionsRowCollection();

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[usp_SelecttblSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter spReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spSubscriptionID = cmd.Parameters.Add("@SubscriptionID", SqlDbType.NVarChar);
				spSubscriptionID.Direction = ParameterDirection.Input;
				spSubscriptionID.Size = 200;
                if (_subscriptionIDSet || !PIn_SubscriptionID.IsNull)
                {
            		spSubscriptionID.Value = PIn_SubscriptionID;
                }
                SqlParameter spEndTo = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				spEndTo.Direction = ParameterDirection.Input;
				spEndTo.Size = 200;
                if (_endToSet || !PIn_EndTo.IsNull)
                {
            		spEndTo.Value = PIn_EndTo;
                }

				conn.Open();

				// Plain ExecuteReader is used here because this method closes the reader and the
				// connection itself.
				SqlDataReader dr = cmd.ExecuteReader();
				try
				{
					while ( dr.Read() )
					{
						// Each row is materialised while the reader is positioned on it; the row
						// object must copy what it needs before the next Read.
						usp_SelecttblSubscriptionsRow rec = new usp_SelecttblSubscriptionsRow(dr);
						coll.Add(rec);
					}
				}
				finally
				{
					if ( !dr.IsClosed )
					{
						dr.Close();
                        // Read after Close, which is when SqlDataReader reports its final count.
                        // For a pure SELECT this is -1.
                        _recordsAffected = dr.RecordsAffected;
					}
				}

                // Reading after the reader is closed lets the return value arrive, since SqlClient
                // fills output and return parameters only once results are consumed.
                if (spReturnValue.Value != null && spReturnValue.Value != System.DBNull.Value) {
				    _returnValue = (int)spReturnValue.Value;
                }
			}
			finally
			{
				if ( conn.State == ConnectionState.Open )
					conn.Close();
				
				conn.Dispose();

				cmd.Dispose();
			}
			return coll;
		}
		
		public override string ToString()
		{
			// Builds a readable exec line for logging; values are wrapped in quotes as-is with no
			// escaping, so it is not meant to be executed.
			StringBuilder p = new StringBuilder("exec [dbo].[usp_SelecttblSubscriptions]");
            p.Append(string.Format(" '{0}' ,", PIn_SubscriptionID));
            p.Append(string.Format(" '{0}' ", PIn_EndTo));
			return p.ToString();
		}
		/// <summary>
		/// Executes the procedure and returns a 
		/// SqlDataReader object (and a return value if applicable).
		/// </summary>
		/// <p><bf>This method will leave the connection to the 
        /// database open for use by the SqlDataReader.  Therefore you MUST
        /// call Close() on the SqlDataReader when you are finished in order
        /// to close the connection and avoid resource problems.</bf></p>
		/// <returns>An open <see cref="SqlDataReader"/> object.
		/// The underlying SqlConnection will be closed when the .Close()
		/// method is called on the SqlDataReader object.</returns>
        public static SqlDataReader ExecuteReader(string connectionString, SqlString subscriptionID, SqlString endTo)
		{
			// The parameterless constructor first loads the default connection string, which the
			// next line replaces with the one passed in.
			usp_SelecttblSubscriptions procedure = new usp_SelecttblSubscriptions();
            procedure.ConnectionString = connectionString;
            // Assigning through the property marks the parameter as set, so a SqlString.Null
            // argument is sent as an explicit NULL rather than omitted.
            procedure.PIn_SubscriptionID = subscriptionID;
            procedure.PIn_EndTo = endTo;
			return procedure.ExecuteReader();
		}

		/// <summary>
		/// Executes the procedure and returns a 
		/// <see cref="DataSet"/> object (and a return value if applicable).
		/// </summary>
		/// <returns>A new <see cref="DataSet"/> object.</returns>
        public static DataSet ExecuteDataSet(string connectionString, SqlString subscriptionID, SqlString endTo)
		{
			usp_SelecttblSubscriptions procedure = new usp_SelecttblSubscriptions();
            procedure.ConnectionString = connectionString;
            procedure.PIn_SubscriptionID = subscriptionID;
            procedure.PIn_EndTo = endTo;
			return procedure.ExecuteDataSet();
		}

		/// <summary>
		/// Executes the procedure and returns the results in a 
		/// typed collection (and a return value if applicable).
		/// </summary>
		/// <returns>A new <see cref="usp_SelecttblSubscriptionsRowCollection"/> object containing the results.</returns>
        public static usp_SelecttblSubscriptionsRowCollection Execute(string connectionString, SqlString subscriptionID, SqlString endTo)
		{
			usp_SelecttblSubscriptions procedure = new usp_SelecttblSubscriptions();
            procedure.ConnectionString = connectionString;
            procedure.PIn_SubscriptionID = subscriptionID;
            procedure.PIn_EndTo = endTo;
			return procedure.Execute();
		}

		
		#endregion
	} 
}
